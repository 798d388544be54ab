/*
 * Business layer for artillery parameter records. Each method opens its own repository on the
 * shared database path and hands the read or write to it. Any exception becomes a message in
 * errMsg instead of being thrown. Reads return null on failure. Writes return false on failure,
 * and run inside a repository transaction that is committed only after the insert, update or
 * delete call returns.
 */
using System;
using System.Collections.Generic;
using PelsaVan.FilePath;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public class ArtilleryBiz : IArtilleryBiz
    {
        /// <summary>
        /// Returns the repository's list as is. On an exception, errMsg holds its message and the
        /// result is null, so callers must check both.
        /// </summary>
        public List<ArtilleryParam> GetAllArtillery(ref string errMsg)
        {
            U4PPSDataRepository orgData = null;
            try
            {
                orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return orgData.GetAllArtillery(ref errMsg); ;
            }
            catch(Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
            finally
            {
                if (null != orgData)
                    orgData = null;
            }
        }

        public ArtilleryParam GetArtilleryById(string strId, ref string errMsg)
        {
            U4PPSDataRepository orgData = null;
            try
            {
                orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return orgData.GetArtilleryById(strId, ref errMsg);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return null;
            }
            finally
            {
                if (null != orgData)
                    orgData = null;
            }
        }

        /// <summary>
        /// op picks Insert for New and Update for Edit. Any other value opens and commits an empty
        /// transaction and still returns true.
        /// </summary>
        public bool SaveArtilleryParam(ArtilleryParam artilleryEntity, OpCode op, ref string errMsg)
        {
            U4PPSDataRepository orgData = null;
            try
            {
                orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The write sits between BeginTransaction and CommitTransaction. If Insert or
                // Update throws, control jumps to the catch before the commit.
                orgData.BeginTransaction();
                switch (op)
                {
                    case OpCode.New:
                        orgData.Insert(artilleryEntity);
                        break;
                    case OpCode.Edit:
                        orgData.Update(artilleryEntity);
                        break;
                    default:
                        break;
                }
                orgData.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (null != orgData)
                    orgData = null;
            }
        }

        /// <summary>
        /// Removes the record whose id is strId inside a transaction. Returns true once the commit
        /// returns, or false with errMsg set on any exception.
        /// </summary>
        public bool Delete(string strId, ref string errMsg)
        {
            U4PPSDataRepository orgData = null;
            try
            {
                orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                orgData.BeginTransaction();
                orgData.DeleteArtilleryById(strId);
                orgData.CommitTransaction();
                return true;
            }
            catch(Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (null != orgData)
                    orgData = null;
            }
        }
    }
}
