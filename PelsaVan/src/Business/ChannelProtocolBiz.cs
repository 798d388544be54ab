/*
 * Reads and saves the signaling settings of a radio programming database through
 * U4PPSDataRepository, one entity per protocol family (CTCSS, CDCSS, two-tone, five-tone, MDC,
 * DMR, P25). Each getter opens a fresh repository on PathsManagement.DbFileFullPath, reads its
 * entity and turns any exception into a null result. UpdateAllEntitys writes every entity back
 * inside one repository transaction and also rewrites the five-tone group address from the
 * frequency set. One frequency-set lookup reads a second database path instead, and
 * GetAllProtocolsForAllChannels gathers the distinct protocols that channels refer to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelsaVan.FilePath;
using PelsaVan.SignalingStandard;
using System.Data;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public class ChannelProtocolBiz : BizBaze, IChannelProtocolBiz
    {
        /// <summary>
        /// Key passed to each single-record signaling read below; the frequency-set lookups use
        /// their own ID instead.
        /// </summary>
        string keyID = "000000000000";
        /// <summary>
        /// Passed by reference into every repository call from every method, so the repository may
        /// overwrite it from any of them.
        /// </summary>
        string errorMsg = "";


        /// <summary>
        /// Pattern shared by the getters below: a new repository per call, a read by keyID, and any
        /// exception becomes null, so callers must check the result for null.
        /// </summary>
        public CTCSS GetCTCSSSignaling()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetCTCSSSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public CDCSS GetCDCSSSignaling()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetCDCSSSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public TwoTone GetTwoToneSignaling()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetTwoToneSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the other getters, this looks up by the caller's set ID, passed as its decimal
        /// string (3 becomes "3"), not by keyID.
        /// </summary>
        public FiveToneFreqSets GetFiveToneFreqSets(int freqSetID)
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetFiveToneFreqSets(freqSetID.ToString(), ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public FiveTone GetFiveTone()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetFiveToneSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public FiveToneRepeaterSetting GetFiveToneRepeaterSetting()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetFiveToneRepeaterSetting(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public MDCUDC GetMDCUDC()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetMDCUDCSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public MDCRepeater GetMDCRepeater()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetMDCRepeaterSetting(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public DMR GetDMR()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetDMRSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public DMRRepeater GetDMRRepeater()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetDMRRepeaterSetting(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }

        }


        public P25 GetP25()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetP25Signaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public P25T GetP25T()
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsRepository.GetP25TSignaling(keyID, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Saves all twelve signaling entities in one transaction and returns true only after
        /// CommitTransaction; any exception stops the sequence and returns false without reaching
        /// the commit.
        /// </summary>
        public bool UpdateAllEntitys(CDCSS cDCSS, CTCSS cTCSS, TwoTone twoTone,
                                    FiveTone fiveTone, FiveToneFreqSets fiveToneFreqSets, FiveToneRepeaterSetting fiveToneRepeaterSetting,
                                    MDCUDC mDCUDC, MDCRepeater mDCRepeater,
                                    DMR dMR, DMRRepeater dMRRepeater,
                                    P25 p25, P25T p25T)
        {
            try
            {
                U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Opened before the first update so that the writes below commit together.
                ppsRepository.BeginTransaction();
                ppsRepository.Update(cDCSS);
                ppsRepository.Update(cTCSS);
                ppsRepository.Update(twoTone);

                ppsRepository.Update(fiveTone);
                // Frequency sets are replaced rather than updated: existing rows are deleted and
                // the given set inserted, so the delete has to come before the insert.
                ppsRepository.DeleteFiveToneFreqSets();
                ppsRepository.Insert(fiveToneFreqSets);

                // The group ID is rewritten only when five-tone address rows exist, and only the
                // GroupID of the first row is used.
                DataTable c5ToneAddressInDB = ppsRepository.Get5ToneAddressInDB();
                if (c5ToneAddressInDB != null && c5ToneAddressInDB.Rows.Count > 0)
                {
                    string cFIVEToneID = "";
                    string gROUPID = c5ToneAddressInDB.Rows[0]["GroupID"].ToString();
                    // Upper-case hex of the group tone index, repeated five times below: index 10
                    // gives "A" and the ID "AAAAA"; index 26 gives "1A" and the ten-character
                    // "1A1A1A1A1A".
                    string refinedGroupIDString = fiveToneFreqSets.GroupToneIdx.ToString("X");
                    for (int i = 0; i < 5; i++)
                    {
                        cFIVEToneID += refinedGroupIDString;
                    }
                    ppsRepository.Update(gROUPID, cFIVEToneID);
                }

                ppsRepository.Update(fiveToneRepeaterSetting);
                ppsRepository.Update(mDCUDC);
                ppsRepository.Update(mDCRepeater);

                ppsRepository.Update(dMR);
                ppsRepository.Update(dMRRepeater);
                ppsRepository.Update(p25);
                ppsRepository.Update(p25T);
                // Reached only when every update, delete and insert above has succeeded.
                ppsRepository.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads from the database at GetDataDbPathFullName rather than the working database, and
        /// has no try/catch, so exceptions reach the caller instead of becoming null.
        /// </summary>
        public PelsaVan.SignalingStandard.FiveToneFreqSets GetFiveToneFreqSetsFromBaseConfig(
                                                                                                    int ID
                                                                                                )
        {
            U4PPSDataRepository ppsRepository = new U4PPSDataRepository(PathsManagement.GetDataDbPathFullName());
            return ppsRepository.GetFiveToneFreqSets(ID.ToString(), ref errorMsg);
        }


        /// <summary>
        ///获取有关联信来的信令类型 
        /// </summary>
        /// <returns></returns>
        public List<Protocol> GetAllProtocolsForAllChannels()
        {
            // Builds one Protocol per distinct protocol type used as a first or second protocol by
            // any channel.
            List<Protocol> protocolLst = new List<Protocol>();

            string errMsg = null;
            U4PPSDataRepository res = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            List<Channel> chLstCon = res.GetChannelLst(ref errMsg);
            List<ChannelAdvInfo> chlAdvLst = res.GetAllChannelAdvInfos();
            Protocol tempProtocol = null;

            // For a type seen more than once, SaType comes from its first occurrence. Example:
            // channel A has first 2 (SaType 1) and second -1; channel B has first 2 (SaType 3) and
            // second 5 (SaType 0); the result is [2 with SaType 1, 5 with SaType 0].
            foreach (ChannelAdvInfo chAdv in chlAdvLst)
            {
                // Negative protocol values are skipped; the Exists check keeps each type once, in
                // the order first met.
                if (chAdv.FirstProtocol > -1 && !protocolLst.Exists(f => f.ProtocolType == chAdv.FirstProtocol))
                {
                    tempProtocol = new Protocol();
                    tempProtocol.ProtocolType = chAdv.FirstProtocol;
                    tempProtocol.SaType = chAdv.FirstSaType;
                    protocolLst.Add(tempProtocol);
                }
                if (chAdv.SecondProtocol > -1 && !protocolLst.Exists(f => f.ProtocolType == chAdv.SecondProtocol))
                {
                    tempProtocol = new Protocol();
                    tempProtocol.ProtocolType = chAdv.SecondProtocol;
                    tempProtocol.SaType = chAdv.SecondSaType;
                    protocolLst.Add(tempProtocol);
                }
            }

            return protocolLst;
        }
    }
}
