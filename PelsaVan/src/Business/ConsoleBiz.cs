/*
 * Stores console (terminal) settings and console addresses in the profile database at
 * PathsManagement.DbFileFullPath. Each method opens its own U4PPSDataRepository, so no connection
 * or state is carried between calls. Save, Delete and SaveConsoleAddress run inside a transaction.
 * They report failure by returning false, with the exception message in their ref string. The two
 * list readers swallow exceptions and return an empty list. The two IsExistSame checks have no try
 * block, so their exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    /// <summary>
    /// Implements IConsoleBiz with no fields, so one instance can serve any sequence of calls in
    /// any order.
    /// </summary>
    public class ConsoleBiz:IConsoleBiz
    {
        #region IConsole Members

        /// <summary>
        /// 保存终端基本参数
        /// </summary>
        /// <param name="consoleEntity"></param>
        /// <param name="opcode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Save(ConsoleSettingParam consoleEntity,OpCode opcode, ref string errMsg)
        {
            U4PPSDataRepository repository = null;
            try
            {
                // A new repository is built on every call from the current
                // PathsManagement.DbFileFullPath, so a change to that path takes effect on the
                // next call.
                repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                // Only New and Edit do any work; any other opcode skips both branches, commits an
                // empty transaction and still returns true.
                switch (opcode)
                {
                    case OpCode.New:
                        repository.Insert(consoleEntity);
                        break;
                    case OpCode.Edit:
                        repository.Update(consoleEntity);
                        break;
                }
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Any failure, from opening the database through the commit, ends here: errMsg
                // gets the exception text and false is returned; on success errMsg is left
                // untouched.
                errMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除单个终端基本参数
        /// </summary>
        /// <param name="consoleEntity"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Delete(ConsoleSettingParam consoleEntity, ref string errMsg)
        {
            U4PPSDataRepository repository = null;
            try
            {
                repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                // The entity is passed to the repository as it is; which of its fields picks the
                // row to delete is decided by the repository.
                repository.Delete(consoleEntity);
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断终端是否已经存在相同的台号参数
        /// </summary>
        /// <param name="consoleEntity"></param>
        /// <returns></returns>
        public bool IsExistSameRadioNo(ConsoleSettingParam consoleEntity)
        {
            U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

            // The repository's error text is kept only locally and discarded; a null or empty
            // assignment list simply yields false.
            string errMsg = null;
            List<DeviceAssign> deviceAssignList = repository.GetDeviceAssign(ref errMsg);
            if (deviceAssignList != null && deviceAssignList.Count > 0)
            {
                // Both sides go through Convert.ToInt32 before comparing, so a device assignment
                // matches when its RadioNo converts to the same integer as the console's
                // ConsoleNo; a value that cannot be converted throws out of this method.
                if (deviceAssignList.Exists(L => Convert.ToInt32(L.RadioNo) == Convert.ToInt32(consoleEntity.ConsoleNo)))
                {
                    return true;
                }          
            }

            return false;
        }

        /// <summary>
        /// 判断终端是否已经存在相同的台号参数
        /// </summary>
        /// <param name="consoleEntity"></param>
        /// <returns></returns>
        public bool IsExistSameConsoleNo(ConsoleSettingParam consoleEntity)
        {
            U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);           
            List<ConsoleSettingParam> consoleSetList = repository.GetAllConsoleList();
            if (consoleSetList != null && consoleSetList.Count > 0)
            {
                // Same integer comparison, but against the ConsoleNo of every stored console, so
                // checking an entity that is already saved finds itself and returns true.
                if (consoleSetList.Exists(L => Convert.ToInt32(L.ConsoleNo) == Convert.ToInt32(consoleEntity.ConsoleNo)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取所有终端地址
        /// </summary>
        /// <returns></returns>
        public List<ConsoleAddress> GetAllConsoleAddress()
        {
            U4PPSDataRepository repository = null;
            List<ConsoleAddress> scilist = null;
            try
            {
                repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);               
                scilist = repository.GetAllConsoleAddress();
            }
            catch (Exception)
            {
                // On failure callers get an empty list rather than null; a null returned by the
                // repository itself is passed through unchanged.
                scilist = new List<ConsoleAddress>();
            }
            return scilist;
        }

        /// <summary>
        /// 获取所有终端列表
        /// </summary>
        /// <returns></returns>
        public List<ConsoleSettingParam> GetAllConsoleList()
        {
            U4PPSDataRepository repository = null;
            List<ConsoleSettingParam> scilist = null;
            try
            {
                repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                scilist = repository.GetAllConsoleList();
            }
            catch (Exception)
            {
                // As in GetAllConsoleAddress, an exception is turned into an empty list and the
                // message is lost.
                scilist = new List<ConsoleSettingParam>();
            }
            return scilist;
        }

        /// <summary>
        /// 保存终端地址
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool SaveConsoleAddress(List<ConsoleAddress> list,ref string errorMsg)
        {
            U4PPSDataRepository repository = null;
            try
            {
                repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                // Saving replaces the whole address table: every existing row is deleted first, so
                // an empty list leaves the table empty and still returns true.
                repository.DeleteAllConsoleAddress();
                foreach (ConsoleAddress address in list)
                {
                    // Addresses whose Protocoltype is CSQ are not inserted, so after the delete
                    // above they drop out of the stored set.
                    if (address.Protocoltype == ProtocolType.CSQ)
                    {
                        continue;
                    }
                    repository.Insert(address);
                }
                repository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception returns false with its message in errorMsg; the true above is
                // returned only after the commit succeeds.
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (repository != null)
                {
                    repository = null;
                }
            }
        }
        #endregion
    }
}
