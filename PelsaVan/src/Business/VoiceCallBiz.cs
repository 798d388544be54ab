/*
 * Reads and writes configuration records stored in a database file. Every method that touches data
 * opens its own U4PPSDataRepository on PathsManagement.DbFileFullPath, so calls share no
 * repository or connection state and can run in any order. Each write wraps a single Insert or
 * Update in BeginTransaction/CommitTransaction and signals failure by returning false with the
 * exception message in the ref error string. The reads either pass errors back the same way or
 * swallow them and return null. GetAllNormalAndLeaderMembersByChID is the one method that combines
 * data, matching a channel's groups from ChannelBiz against each member's group list.
 */
using System;
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;
using PelsaVan.FilePath;
using System.Collections.Generic;

namespace PelsaVan.Business
{
	/// <summary>
	/// 呼叫设置业务
	/// </summary>
	public class VoiceCallBiz : BizBaze, IVoiceCallBiz
	{
		#region 呼叫设置
		/// <summary>
		/// 获取语音呼叫设置数据库实体
		/// </summary>
		/// <param name="errorMsg">错误消息</param>
		/// <returns>语音呼叫设置</returns>
		public VoiceCall GetVoiceCallEntity(ref string errorMsg)
		{
			// Stays null if the lookup throws, so callers must check for a null return or for
			// errorMsg. On success, the object GetVoiceCallByID returns for ID 1 is passed
			// straight back.
			VoiceCall voiceCall = null;

			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// The key is fixed at 1, in line with the single-record rule in the summaries of
				// the add and update methods.
				voiceCall = dataRepository.GetVoiceCallByID(1);
			}
			catch (Exception ex)
			{
				// errorMsg is written only on failure, and a success leaves any earlier text in
				// place, so callers should clear it before the call.
				errorMsg = ex.Message;
			}

			return voiceCall;
		}

		/// <summary>
		/// 增加数据 （只准一条记录）
		/// </summary>
		/// <param name="voiceCall">语音呼叫</param>
		/// <param name="errMsg">错误信息</param>
		/// <returns>是否成功</returns>
		public bool AddNewVoiceCallSetting(VoiceCall voiceCall, ref string errMsg)
		{
			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// The insert is committed only if Insert returns without throwing. Any exception,
				// from opening the repository through to the commit, lands in the catch.
				dataRepository.BeginTransaction();
				dataRepository.Insert(voiceCall);
				dataRepository.CommitTransaction();
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				// Returning false with errMsg set is the failure signal. true is reached only
				// after CommitTransaction has returned.
				return false;
			}

			return true;
		}

		/// <summary>
		/// 更新数据 （只准一条记录）
		/// </summary>
		/// <param name="voiceCall">语音呼叫</param>
		/// <param name="errMsg">错误信息</param>
		/// <returns>是否成功</returns>
		public bool UpdateVoiceCallSetting(VoiceCall voiceCall, ref string errMsg)
		{
			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Same transaction pattern as AddNewVoiceCallSetting, with Update in place of
				// Insert. Neither method checks whether the record already exists, so the caller
				// chooses which one to call.
				dataRepository.BeginTransaction();
				dataRepository.Update(voiceCall);
				dataRepository.CommitTransaction();
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				return false;
			}

			return true;
		}

        /// <summary>
        /// Builds a default ImageMessage with ID "1" in memory without touching the database.
        /// AvailableTime works out to 24*3600 = 86400, and the other values are plain literals.
        /// </summary>
        public ImageMessage GetDefaultImageMessage()
        { 
            return new ImageMessage(){
                ID="1",
                MaxVoiceNoteLen=10, 
                MaxTextNoteLen=120,
                SplitTime=10,
                SplitRestTime=5,
                EnableAutoResendReq=1,
                CheckResendReqIntv=120,
                ResendDataCount=3,
                HdphotoPercentForShow=90,
                AutoResendReqCount=3,
                ResendReqIntv=80,
                AvailableTime=24*3600
            };
        }
        /// <summary>
        /// Gives no error text: any exception becomes a null return, so a null here may also mean
        /// the read failed.
        /// </summary>
        public ImageMessage GetImageMessageByID(string ID)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
               ImageMessage imageMessage = dataRepository.GetImageMessageByID(ID);
               return imageMessage;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Same Begin/Update/Commit pattern and false-plus-errMsg failure signal as
        /// UpdateVoiceCallSetting.
        /// </summary>
        public bool UpdateImageMessage(ImageMessage imageMessage, ref string errMsg)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                dataRepository.Update(imageMessage);
                dataRepository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }

		/// <summary>
		/// 增加数据 （只准一条记录）
		/// </summary>
		/// <param name="entity">紧急呼叫设置</param>
		/// <param name="errMsg">错误信息</param>
		/// <returns>是否成功</returns>
		public bool AddNewEmergencySetting(EmergencySetting entity, ref string errMsg)
		{
			// Mirrors AddNewVoiceCallSetting for the emergency entity; errMsg is left untouched on
			// success.
			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				dataRepository.BeginTransaction();
				dataRepository.Insert(entity);
				dataRepository.CommitTransaction();
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// 更新数据 （只准一条记录）
		/// </summary>
		/// <param name="entity">紧急呼叫设置</param>
		/// <param name="errMsg">错误信息</param>
		/// <returns>是否成功</returns>
		public bool UpdateEmergencySetting(EmergencySetting entity, ref string errMsg)
		{
			// Mirrors UpdateVoiceCallSetting for the emergency entity, within its own transaction.
			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				dataRepository.BeginTransaction();
				dataRepository.Update(entity);
				dataRepository.CommitTransaction();
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				return false;
			}

			return true;
		}

		/// <summary>
		/// 获取紧急呼叫设置的详细配置
		/// </summary>
		/// <param name="errorMsg">错误消息</param>
		/// <returns>紧急呼叫设置</returns>
		public EmergencySetting GetEmergencyCallEntity(ref string errorMsg)
		{
			EmergencySetting voiceCall = null;

			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Reads the fixed record under the string key "1", where the voice call lookup
				// passes the integer 1. Returns null with errorMsg set on failure.
				voiceCall = dataRepository.GetEmergencySettingByID("1");
			}
			catch (Exception ex)
			{
				errorMsg = ex.Message;
			}

			return voiceCall;
		}

        /// <summary>
        /// 按频道获取所有专属和互联班组包含的普通成员和组长成员
        /// </summary>
        /// <param name="ChID">
        /// 频道
        /// </param>
        /// <returns></returns>
        public List<Member> GetAllNormalAndLeaderMembersByChID(string ChID)
        {
            List<Member> mResult = new List<Member>();
            string sErr = null;

            try
            {
                // The channel's groups come from ChannelBiz. A member is included only if one of
                // its groups has a GroupID in this list. If GetGroupsByChannelID returns null, the
                // .lstGroup access throws and the method returns null.
                IChannelBiz cBll = new ChannelBiz();
                List<Group> gLsts = cBll.GetGroupsByChannelID(ChID).lstGroup;

                U4PPSDataRepository dataRepository = null;

                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Every member is loaded and filtered in memory, which costs one
                // GetGroupListByMemberID query for each Leader or Normal member.
                List<Member> lstMem = dataRepository.GetMemberList();

                foreach (var m in lstMem)
                {
                    // Only Leader and Normal identities qualify. The Exists check on ID keeps a
                    // member out of the result a second time if GetMemberList yields the same ID
                    // twice.
                    if ((m.Identity == type_Identity.Leader || m.Identity == type_Identity.Normal) && !mResult.Exists(t=>t.ID==m.ID))
                    {
                        bool bAdd = false;
                        List<Group> mgLst = dataRepository.GetGroupListByMemberID(m.ID);
                        // Stops at the first group the member shares with the channel. Example: a
                        // member in groups A and C, with channel groups {B, C}: A misses, C hits,
                        // and the member is added.
                        foreach (var g in mgLst)
                        {
                            if (gLsts.Exists(gg => gg.GroupID == g.GroupID))
                            {
                                bAdd = true;
                                break;
                            }
                        }
                        
                        if (bAdd)
                            mResult.Add(m);
                    }
                }
            }
            catch
            {
                // Any failure returns null rather than a partial list. An empty list means the
                // query worked but no member matched.
                return null;
            }

            return mResult;
        }

		/// <summary>
		/// 获取所有卓面信息
		/// </summary>
		/// <returns>卓面信息</returns>
		public DataTable GetAllConsole()
		{
			string sErr = null;
			// The lookups from here on share one shape: a single repository call, with null
			// returned on any exception. GetAllConsoleInfo's error text in sErr is never passed
			// out.
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				return dataRepository.GetAllConsoleInfo(ref sErr);
			}
			catch
			{
				return null;
			}
			finally
			{
				// Setting the local to null only drops this method's reference. It does not close
				// or dispose the repository.
				if (dataRepository != null) dataRepository = null;
			}
		}


		/// <summary>
		/// 获取所有群组
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllChannelGroup()
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Returns the repository's DataTable unchanged; null means the call threw.
				return dataRepository.GetAllChannelGroup();
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

        public DataTable GetAllLeaderMemberAndChannel()
        {
            U4PPSDataRepository dataRepository = null;

            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's DataTable unchanged; null means the call threw.
                return dataRepository.GetAllLeaderMemberAndChannel();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (dataRepository != null) dataRepository = null;
            }
        }

		public Group GetGroupByID(string groupID)
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Delegates to GetGroupByIDNew. A null result may come from a failed read as well
				// as from the repository itself.
				return dataRepository.GetGroupByIDNew(groupID);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

		public Channel GetChannelByID(string channelID)
		{
			U4PPSDataRepository dataRepository = null;
			string err = "";

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// GetChannelBasicInfo reports through a ref string, but err is a local that is
				// discarded, so only the Channel or null reaches the caller.
				return dataRepository.GetChannelBasicInfo(channelID, ref err);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

		public Member GetMemberByID(string ID)
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Any exception while opening the repository or reading the member turns into
				// null.
				return dataRepository.GetMemberByID(ID);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}


		/// <summary>
		/// 获取所有区域
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.List<Zone> GetAllZone()
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// List results also become null on failure, never an empty list, unlike
				// GetMembersByGroupID at the end of the class.
				return dataRepository.GetAllZone();
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}


		/// <summary>
		/// 获取所有单常规频道旋钮设置
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.List<SingleConvCHKnob> GetAllSingleConvCHKnob()
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Returns the repository's list as-is, or null if the call threw.
				return dataRepository.GetAllSingleConvCHKnob();
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

		/// <summary>
		/// 获取所有高级常规频道旋钮设置
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.List<AdvancedConvCHKnob> GetAllAdvancedConvCHKnob()
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Returns the repository's list as-is, or null if the call threw.
				return dataRepository.GetAllAdvancedConvCHKnob();
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

		/// <summary>
		/// 获取所有集群系统旋钮设置
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.List<P25TrunkingSystemKnob> GetAllTrunkingSystemKnob()
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Returns the repository's list as-is, or null if the call threw.
				return dataRepository.GetAllTrunkingSystemKnob();
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

        /// <summary>
        /// 获取所有区域自动接收模式列表
        /// </summary>
        /// <returns>所有区域自动接收模式列表</returns>
        public System.Collections.Generic.List<ReceivingMode> GetAllZoneRecevingModeLst()
        {
            U4PPSDataRepository dataRepository = null;

            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's list as-is, or null if the call threw.
                return dataRepository.GetAllZoneRecevingModeLst();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (dataRepository != null) dataRepository = null;
            }
        }

		/// <summary>
		/// 获取群组中的成员
		/// </summary>
		/// <param name="strGroupID"></param>
		/// <returns></returns>
		public DataTable GetAllGroupMembers(string strGroupID)
		{
			U4PPSDataRepository dataRepository = null;

			try
			{
				dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// Passes strGroupID straight to the repository; null means the query threw.
				return dataRepository.GetAllGroupMembers(strGroupID);
			}
			catch
			{
				return null;
			}
			finally
			{
				if (dataRepository != null) dataRepository = null;
			}
		}

		#endregion

		public System.Collections.Generic.List<Member> GetMembersByGroupID(string groupID)
		{
			try
			{
				U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
				// The only read here that turns a failure into an empty list. Callers can iterate
				// the result without a null check, but cannot tell a failed read from a group with
				// no members.
				return dataRepository.GetAllMembersByGroupID(groupID);
			}
			catch
			{
				return new System.Collections.Generic.List<Member>();
			}
		}
	}
}
