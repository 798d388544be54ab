/*
 * Reads every group through the repository and returns them as a list. Any exception is swallowed
 * and an empty list, not null, is returned.
 */
using System;
using System.Collections.Generic;
using RenleVik.Properties;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
namespace PelsaVan.Business.OrgBusiness
{
    public class GroupBiz : BizBaze, IGroupBiz
    {
        public List<Group> GetAllGroups()
        {
            List<Group> lst = new List<Group>();
            try
            {
                U4PPSDataRepository repos = new U4PPSDataRepository(DbFileFullPath);
                //TONEG 群组信息
                lst = repos.GetAllGroupEntity();
            }
            catch (Exception)
            {

            }

            return lst;
        }
    }
}
