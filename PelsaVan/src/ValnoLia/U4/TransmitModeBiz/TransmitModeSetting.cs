/*
 * Holds one transmit mode and its dependent records in memory and writes them to the database in a
 * single transaction through Save. ModeType decides which dependents are written: nothing extra
 * for TalkAround, the repeater row plus six access-code lists for Repeater, and the trunking row
 * plus its P25 parameters for Trunking. Save chooses between insert and update by looking up
 * EntityTransmitMode.ID. On update it replaces each access-code list by delete-then-insert and
 * copies the repeater's frequencies and protocol choices onto the channels stored under that mode.
 * CheckTransmitModeName reports whether GetOtherTransmitModeByName finds a clash before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.FilePath;
using PelsaVan.OrgData;

namespace ValnoLia.U4.TransmitModeBiz
{
    public class TransmitModeSetting
    {
        /// <summary>
        /// Fixed text exposed read-only through IfUsedByArmy; nothing in the class changes it.
        /// </summary>
        private string ifUsedByArmy = "军用还是非军用";
        public string IfUsedByArmy
        {
            get { return ifUsedByArmy; }
        }
        /// <summary>
        /// The root entity. Its ID is the key Save uses to find existing rows, and on the insert
        /// path it is stamped onto each access-code row.
        /// </summary>
        public TransmitMode EntityTransmitMode { get; set; }
        public RepeaterMode EntityRepeaterMode { get; set; }
        public TransmitModeArea EntityTransmitModeArea { get; set; }
        public TrunkingMode EntityTrunkingMode { get; set; }
        /// <summary>
        /// The six access-code lists are touched only when ModeType is Repeater, and they are
        /// enumerated without null checks. They must be non-null lists, possibly empty, before Save
        /// runs in that mode.
        /// </summary>
        public List<SaInfo> AccessCodeSaInfos { get; set; }
        public List<SingleToneActivationInfo> AccessCodeSingleToneActivationInfos { get; set; }
        public List<DtmfActivationInfo> AccessCodeDtmfActivationInfos { get; set; }
        public List<MDC1200AcativationInfo> AccessCodeMDC1200AcativationInfos { get; set; }
        public List<P25RampCodeParam> AccessCodeP25RampCodeParams { get; set; }
        public List<DMRRampCodeParam> AccessCodeDMRRampCodeParams { get; set; }
        /// <summary>
        /// Save branches on this property alone, not on the TransmitModeType stored inside
        /// EntityTransmitMode.
        /// </summary>
        public TransmitModeType ModeType { get; set; }

        /// <summary>
        /// Always returns true and leaves errorMsg untouched; Save does not call it.
        /// </summary>
        public bool CheckDataValidate(ref string errorMsg)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 on success and -1 on any exception, with errorMsg set. blnSaveWorkPlace
        /// controls whether EntityTransmitModeArea is written; on the update path, false deletes
        /// the stored area instead.
        /// </summary>
        public int Save(ref string errorMsg, bool blnSaveWorkPlace)
        {
            try
            {

                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // repMode and truMode are read before the transaction only so the update path can
                // choose between Update and Insert for the repeater and trunking rows. They
                // receive errorMsg by ref, so it may hold text even when Save returns 0.
                RepeaterMode repMode = rep.GetRepeaterMode(EntityTransmitMode.ID, ref errorMsg);
                TrunkingMode truMode = rep.GetTrunkingMode(EntityTransmitMode.ID, ref errorMsg);
                string strErr=""; 
                // This existence check passes a throwaway strErr so it cannot overwrite errorMsg.
                // A null result, or one whose ID is null, is treated as a new mode.
                TransmitMode transmitMode = rep.GetTransmitMode(EntityTransmitMode.ID,ref strErr);
                if (transmitMode == null || transmitMode.ID==null)
                {
                    // Insert path: the root row goes in first, then the dependents chosen by
                    // ModeType.
                    rep.BeginTransaction();
                    rep.Insert(EntityTransmitMode);
                    switch(this.ModeType)
                    {
                        case TransmitModeType.TalkAround:
                            //do nothing;
                            break;
                        case TransmitModeType.Repeater:
                            // Inserted as-is, so EntityRepeaterMode.TransmitModeID must already
                            // hold the root ID, as NewInstance(TransmitModeType) sets it.
                            rep.Insert(this.EntityRepeaterMode);
                            foreach (P25RampCodeParam p25 in this.AccessCodeP25RampCodeParams)
                            {
                                // Whatever TransmitModeID each access-code row carried is
                                // overwritten with the root ID before the insert. The same
                                // stamping is applied to all six lists.
                                p25.TransmitModeID = this.EntityTransmitMode.ID;
                                rep.Insert(p25);
                            }

                            foreach (DMRRampCodeParam dmr in this.AccessCodeDMRRampCodeParams)
                            {
                                dmr.TransmitModeID = this.EntityTransmitMode.ID;
                                rep.Insert(dmr);
                            }
                            foreach (SaInfo sa in this.AccessCodeSaInfos)
                            {
                                sa.TransmitModeID = this.EntityTransmitMode.ID;
                                rep.Insert(sa);
                            }

                            foreach (SingleToneActivationInfo info in this.AccessCodeSingleToneActivationInfos)
                            {
                                info.TransmitModeID = this.EntityTransmitMode.ID;
                                rep.Insert(info);
                            }
                            foreach (DtmfActivationInfo info in this.AccessCodeDtmfActivationInfos)
                            {
                                info.TransmitModeID = this.EntityTransmitMode.ID;
                                rep.Insert(info);
                            }

                            foreach (MDC1200AcativationInfo info in this.AccessCodeMDC1200AcativationInfos)
                            {
                                info.TransmitModeID = this.EntityTransmitMode.ID;
                                rep.Insert(info);
                            }

                            break;
                        case TransmitModeType.Trunking:
                            // Inserted with the TransmitModeID it already carries, which
                            // NewInstance sets to the root ID.
                            rep.Insert(this.EntityTrunkingMode);


                            // Only P25 has an extra parameter row; any other TrunkingModeType
                            // inserts just the trunking row.
                            switch (this.EntityTrunkingMode.TrunkingModeType)
                            {
                                case TrunkingType.P25:
                                    rep.Insert(this.EntityTrunkingMode.P25TrunkingModePram);
                                    break;

                            }
                            break;
                    }
                    // The area row is inserted only when blnSaveWorkPlace is true, with whatever
                    // TransmitModeID it already carries.
                    if (blnSaveWorkPlace) rep.Insert(this.EntityTransmitModeArea);
                    rep.CommitTransaction();
                }
                else
                {
                    // Update path: the root row is updated first, then each dependent for the
                    // current ModeType is updated or recreated.
                    rep.BeginTransaction();
                    rep.Update(this.EntityTransmitMode);
                    switch (this.ModeType)
                    {
                        case TransmitModeType.TalkAround:
                            //do nothing
                            break;
                        case TransmitModeType.Repeater:
                            // repMode from before the transaction decides the action. An existing
                            // repeater row is updated; otherwise the entity is linked to the
                            // stored mode's ID and inserted.
                            if(repMode!=null)
                                rep.Update(EntityRepeaterMode);
                            else
                            {
                                this.EntityRepeaterMode.TransmitModeID = transmitMode.ID;
                                rep.Insert(EntityRepeaterMode);
                            }
                            // Each access-code list is replaced wholesale: every stored row for
                            // the mode is deleted, then the in-memory list is inserted, so an
                            // empty list clears them. Here the rows are inserted with the
                            // TransmitModeID they already carry.
                            rep.DeleteAllDMRRampCodeParamByTransmitModeID(EntityTransmitMode.ID);
                            if (this.AccessCodeDMRRampCodeParams.Count > 0)
                            {
                                foreach (DMRRampCodeParam p25 in this.AccessCodeDMRRampCodeParams)
                                {
                                    rep.Insert(p25);
                                }
                            }


                            rep.DeleteAllDtmfActivationInfoByTransmitModeID(EntityTransmitMode.ID);
                            if (this.AccessCodeDtmfActivationInfos.Count > 0)
                            {
                                foreach (DtmfActivationInfo p25 in this.AccessCodeDtmfActivationInfos)
                                {
                                    rep.Insert(p25);
                                }
                            }

                            rep.DeleteAllMDC1200AcativationInfoByTransmitModeID(EntityTransmitMode.ID);
                            if (this.AccessCodeMDC1200AcativationInfos.Count > 0)
                            {
                                foreach (MDC1200AcativationInfo mdc1200 in this.AccessCodeMDC1200AcativationInfos)
                                {
                                    rep.Insert(mdc1200);
                                }
                            }


                            rep.DeleteAllP25RampCodeParamByTransmitModeID(EntityTransmitMode.ID);
                            if (this.AccessCodeP25RampCodeParams.Count > 0)
                            {
                                foreach (P25RampCodeParam p25 in this.AccessCodeP25RampCodeParams)
                                {
                                    rep.Insert(p25);
                                }
                            }


                            rep.DeleteAllSaInfoByTransmitModeID(EntityTransmitMode.ID);
                            if (this.AccessCodeSaInfos.Count() > 0)
                            {
                                foreach (SaInfo p25 in this.AccessCodeSaInfos)
                                {
                                    rep.Insert(p25);
                                }

                            }

                            rep.DeleteAllSingleToneActivationInfoByTransmitModeID(EntityTransmitMode.ID);
                            if (this.AccessCodeSingleToneActivationInfos.Count() > 0)
                            {
                                foreach (SingleToneActivationInfo p25 in this.AccessCodeSingleToneActivationInfos)
                                {
                                    rep.Insert(p25);
                                }
                            }
                            // Pushes the repeater settings onto each channel GetSingleChannelList
                            // returns for this mode. The step is skipped when the repeater entity
                            // has no TransmitModeID.
                            if (!string.IsNullOrEmpty(EntityRepeaterMode.TransmitModeID))
                            {
                                List<Channel> ds = rep.GetSingleChannelList(EntityRepeaterMode.TransmitModeID, ref errorMsg);
                                if (ds != null && ds.Count > 0)
                                {
                                    foreach (Channel row in ds)
                                    {
                                        // Frequencies and bandwidths are crossed, so each channel
                                        // receives on the repeater's transmit values and transmits
                                        // on its receive values. Example: repeater TxFreq 460 and
                                        // RxFreq 465 give the channel RxFreq 460 and TxFreq 465.
                                        row.RxFreq = EntityRepeaterMode.TxFreq;
                                        row.TxFreq = EntityRepeaterMode.RxFreq;
                                        row.RxBandWide = EntityRepeaterMode.TxBandWide;
                                        row.TxBandWide = EntityRepeaterMode.RxBandWide;
                                        rep.Update(row);
                                        

                                        // advInfo is read without a null check, so
                                        // GetChannelAdvInfo must return an object for every listed
                                        // channel.
                                        ChannelAdvInfo advInfo = rep.GetChannelAdvInfo(row.ID, ref errorMsg);
                                        // FirstProtocol values fall into three groups, each gated
                                        // by one flag: 0, 1, 2, 5, 6 and 7 by AnalogEnableFlag, 4
                                        // by DMREnableFlag, and 8 by P25EnableFlag. When the flag
                                        // for the current group is 0, the value moves to the first
                                        // other enabled group, in the order 0, 4, 8. Example:
                                        // FirstProtocol 5 with AnalogEnableFlag 0, DMREnableFlag 0
                                        // and P25EnableFlag 1 becomes 8. With all three flags 0 it
                                        // stays 5. Values outside the listed cases, such as 3, are
                                        // left alone.
                                        switch (advInfo.FirstProtocol)
                                        {
                                            case 0:
                                            case 1:
                                            case 2:
                                            case 5:
                                            case 6:
                                            case 7:
                                                if (EntityRepeaterMode.AnalogEnableFlag == 0)
                                                {
                                                    if (EntityRepeaterMode.DMREnableFlag == 1)
                                                        advInfo.FirstProtocol = 4;
                                                    else if (EntityRepeaterMode.P25EnableFlag == 1)
                                                        advInfo.FirstProtocol = 8;
                                                }
                                                break;
                                            case 4:
                                                if (EntityRepeaterMode.DMREnableFlag == 0)
                                                {
                                                    if (EntityRepeaterMode.AnalogEnableFlag == 1)
                                                        advInfo.FirstProtocol = 0;
                                                    else if (EntityRepeaterMode.P25EnableFlag == 1)
                                                        advInfo.FirstProtocol = 8;
                                                }
                                                break;
                                            case 8:
                                                if (EntityRepeaterMode.P25EnableFlag == 0)
                                                {
                                                    if (EntityRepeaterMode.AnalogEnableFlag == 1)
                                                        advInfo.FirstProtocol = 0;
                                                    else if (EntityRepeaterMode.DMREnableFlag == 1)
                                                        advInfo.FirstProtocol = 4;
                                                }
                                                break;
                                        }
                                        // SecondProtocol gets the same remapping, independently of
                                        // FirstProtocol, so both can end up with the same value.
                                        switch (advInfo.SecondProtocol)
                                        {
                                            case 0:
                                            case 1:
                                            case 2:
                                            case 5:
                                            case 6:
                                            case 7:
                                                if (EntityRepeaterMode.AnalogEnableFlag == 0)
                                                {
                                                    if (EntityRepeaterMode.DMREnableFlag == 1)
                                                        advInfo.SecondProtocol = 4;
                                                    else if (EntityRepeaterMode.P25EnableFlag == 1)
                                                        advInfo.SecondProtocol = 8;
                                                }
                                                break;
                                            case 4:
                                                if (EntityRepeaterMode.DMREnableFlag == 0)
                                                {
                                                    if (EntityRepeaterMode.AnalogEnableFlag == 1)
                                                        advInfo.SecondProtocol = 0;
                                                    else if (EntityRepeaterMode.P25EnableFlag == 1)
                                                        advInfo.SecondProtocol = 8;
                                                }
                                                break;
                                            case 8:
                                                if (EntityRepeaterMode.P25EnableFlag == 0)
                                                {
                                                    if (EntityRepeaterMode.AnalogEnableFlag == 1)
                                                        advInfo.SecondProtocol = 0;
                                                    else if (EntityRepeaterMode.DMREnableFlag == 1)
                                                        advInfo.SecondProtocol = 4;
                                                }
                                                break;
                                        }

                                        // Written back for every channel, even when neither
                                        // protocol changed.
                                        rep.Update(advInfo);

                                    }
                                }
                            }
                            break;
                        case TransmitModeType.Trunking:
                            // truMode decides the action: an existing trunking row is updated;
                            // otherwise the entity is linked to the stored mode's ID and inserted.
                            if (truMode != null)
                            {
                                rep.Update(this.EntityTrunkingMode);
                                switch (this.EntityTrunkingMode.TrunkingModeType)
                                {
                                    case TrunkingType.P25:
                                        // The P25 parameter row is replaced by deleting and then
                                        // inserting the same in-memory object rather than being
                                        // updated.
                                        rep.Delete(this.EntityTrunkingMode.P25TrunkingModePram);
                                        rep.Insert(this.EntityTrunkingMode.P25TrunkingModePram);
                                        break;

                                }
                            }
                            else
                            {
                                EntityTrunkingMode.TransmitModeID = transmitMode.ID;
                                rep.Insert(EntityTrunkingMode);
                                if (this.EntityTrunkingMode.TrunkingModeType == TrunkingType.P25)
                                    rep.Insert(this.EntityTrunkingMode.P25TrunkingModePram);

                            }
                            break;
                    }
                    // With blnSaveWorkPlace true, an area that already carries a TransmitModeID is
                    // updated; otherwise it is linked to the stored mode and inserted. With false,
                    // any stored area for the mode is deleted.
                    if (blnSaveWorkPlace)
                    {
                        if (EntityTransmitModeArea != null && EntityTransmitModeArea.TransmitModeID != null)
                        {

                            rep.Update(EntityTransmitModeArea);
                        }
                        else
                        {
                            EntityTransmitModeArea.TransmitModeID = transmitMode.ID;
                            rep.Insert(EntityTransmitModeArea);
                        }
                    }
                    else
                    {
                        rep.DeleteTransmitModeArea(EntityTransmitMode.ID);
                    }
                    rep.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown partway through the transaction, returns -1.
                // CommitTransaction is then never reached for this call.
                errorMsg = ex.Message;
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 without touching the database.
        /// </summary>
        public int Delete()
        {
            return 0;

        }

        /// <summary>
        /// Returns true when the name may be used. It returns false if GetOtherTransmitModeByName
        /// yields any row for this name and ID, and also false if the query throws, so a failed
        /// read blocks the name.
        /// </summary>
        public bool  CheckTransmitModeName(string name,string ID)
        {
            try
            {
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                DataTable dt=rep.GetOtherTransmitModeByName(name,ID);
                if (dt != null && dt.Rows.Count > 0) return false;
            }
            catch { return false; }
            return true;
        }
    }
}
