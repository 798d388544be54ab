/*
 * Reads and writes the console settings, the console addresses and the artillery parameters of the
 * profile database. Getters query at once; Insert, Update and the Delete methods only append SQL
 * to the pending strSql text. DeleteAllConsoleAddress is meant to come before the address inserts,
 * since the statements run in the order they were appended.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    /// <summary>
    /// The console part of the profile database: consoles, their addresses and the artillery
    /// parameters.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region 调度台
        public ConsoleSettingParam GetConsoleByID(string strId)
        {
            return ExcFirst<ConsoleSettingParam>(Sql("select * from tabConsoleSetting where ID = {0};", strId));
        }

        public void Insert(ConsoleSettingParam consoleEntity)
        {
            strSql += InsertSql("tabConsoleSetting", consoleEntity);
        }

        public void Update(ConsoleSettingParam consoleEntity)
        {
            strSql += UpdateSql("tabConsoleSetting", consoleEntity, "ID");
        }

        public void Delete(ConsoleSettingParam consoleEntity)
        {
            // Only the entity's ID is used; its other values play no part.
            strSql += Sql("delete from tabConsoleSetting where ID = {0};", consoleEntity.ID);
        }

        public List<ConsoleAddress> GetAllConsoleAddress()
        {
            return ExcList<ConsoleAddress>("select * from tabConsoleAddress;");
        }

        public void DeleteAllConsoleAddress()
        {
            // Appended before the Insert(ConsoleAddress) calls, this leaves only the newly
            // inserted addresses once the batch runs; appended after them, it would wipe them too.
            strSql += "delete from tabConsoleAddress;";
        }

        public void Insert(ConsoleAddress address)
        {
            strSql += InsertSql("tabConsoleAddress", address);
        }
        #endregion

        #region 炮兵参数
        public List<ArtilleryParam> GetAllArtillery(ref string errMsg)
        {
            return ExcList<ArtilleryParam>("select * from tabArtilleryParam;");
        }

        public ArtilleryParam GetArtilleryById(string strId, ref string errMsg)
        {
            return ExcFirst<ArtilleryParam>(Sql("select * from tabArtilleryParam where ID = {0};", strId));
        }

        public void Insert(ArtilleryParam artilleryEntity)
        {
            strSql += InsertSql("tabArtilleryParam", artilleryEntity);
        }

        public void Update(ArtilleryParam artilleryEntity)
        {
            strSql += UpdateSql("tabArtilleryParam", artilleryEntity, "ID");
        }

        public void DeleteArtilleryById(string strId)
        {
            strSql += Sql("delete from tabArtilleryParam where ID = {0};", strId);
        }
        #endregion
    }
}
