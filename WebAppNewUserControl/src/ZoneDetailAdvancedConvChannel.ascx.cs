/*
 * Renders a read-only summary of one advanced conventional channel. BindData fills labels from the
 * receiving mode and knob settings and looks up the channel's conventional frequency. It also
 * builds a talk-group table for the repeater. Rows for this channel are copied out of the shared
 * group table, given display columns, and filled from group, protocol-setting and group-address
 * lookups. The helper methods turn stored codes into text, and the protocol types seen while
 * filling rows decide whether the color-code and NAC rows are visible and whether encryption is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using Business = PelsaVan.Business;
using OrgData = PelsaVan.OrgData;
using ZoneData = PelsaVan.ZoneData;
using System.Data;
using View.CreateOrgDbFile;
using System.Resources;
using System.Web.UI.HtmlControls;
using PelsaVan.Business;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.SignalingStandard;
using PelsaVan.BaseData;

namespace WebApp.NewUserControl
{
    public partial class ZoneDetailAdvancedConvChannel : System.Web.UI.UserControl
    {
        IFreqBiz m_freqBiz = new Business.FreqBiz();
        IProtocolBiz proBiz = new Business.ProtocolBiz();
        /// <summary>
        /// Option texts come from the resources tied to the ucAdvancedConvCh type; the
        /// GetTxPowerName, GetUnmuteLogicName and GetAudioSquelchName helpers look up items by key.
        /// </summary>
        private ResourceManager resZone = new ResourceManager(typeof(ucAdvancedConvCh));

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The caller supplies the full group table and the complete group list; only rows whose
        /// ChannelID matches the knob are shown, and group names are taken from allGroups.
        /// </summary>
        public void BindData(ZoneData.ReceivingMode receivingMode, ZoneData.AdvancedConvCHKnob singleConvCHKnob, 
            DataTable dtAdvanChanngeGroups, List<OrgData.Group> allGroups)
        {
            txtChannelName.Text = receivingMode.ChannelName;
            txtChannelFreq.Text = "";
            DataTable dtTable = m_freqBiz.GetConvFreq();
            int indexNo = 0;
            if (dtTable != null)
            {
                // The loop counts from 1, so indexNo is the 1-based position of the matching
                // FreqID in the conventional frequency list, and it stays 0 when there is no list
                // or no match; a match on the third row gives Frequency# 3.
                for (int i = 1; i <= dtTable.Rows.Count; i++)
                {
                    if (dtTable.Rows[i - 1]["FreqID"].ToString() == singleConvCHKnob.ConvFreqID)
                    {
                        indexNo = i;
                        break;
                    }
                }
            }

            ConventionalFreq convFreq = this.m_freqBiz.GetConFreqById(singleConvCHKnob.ConvFreqID);
            // Placeholders are reordered so Rx ({3},{4}) prints before Tx ({1},{2}). When no
            // frequency is found, the index still prints but frequencies and bandwidths are blank.
            // The &nbsp; entities render as spaces in the label.
            txtChannelFreq.Text = string.Format("Frequency#&nbsp;{0}&nbsp;(&nbsp;Rx:&nbsp;{3}Hz&nbsp;BW:&nbsp;{4}&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;Tx:&nbsp;{1}Hz&nbsp;BW:&nbsp;{2}&nbsp;)", indexNo, (convFreq == null ? "" : convFreq.TxFreq.ToString()), (convFreq == null ? "" : Common.GetBandWide(convFreq.TxBandWidth)), (convFreq == null ? "" : convFreq.RxFreq.ToString()), (convFreq == null ? "" : Common.GetBandWide(convFreq.RxBandWidth)));

            txtEmphasis.Text = singleConvCHKnob.Emphasis == 1 ? "Yes" : "No";
            txtCompander.Text = singleConvCHKnob.Compander == 1 ? "Yes" : "No";
            txtTxPower.Text = GetTxPowerName(singleConvCHKnob.TxPowerLevel);
            // HangTime is stored in tenths of a second: 25 becomes 2.5 and displays as "2.5 s".
            txtHangTime.Text = string.Format("{0} s", (Convert.ToDecimal(singleConvCHKnob.HangTime) / 10).ToString("0.0"));
            txtAudioSquelch.Text = GetAudioSquelchName(singleConvCHKnob.AudioSquelch);
            txtUnmuteLogic.Text = GetUnmuteLogicName(singleConvCHKnob.OpenSpeakerLogic);
            // ChannelID is placed inside single quotes in a DataTable filter expression, so the
            // match is a string comparison on that column.
            DataRow[] drAdvanChangeGroups = dtAdvanChanngeGroups.Select(string.Format("ChannelID='{0}'", singleConvCHKnob.ChannelID), "");

            // Clone copies only the schema; the matching rows are imported, so the display columns
            // added next do not change the caller's table.
            DataTable dtNew = dtAdvanChanngeGroups.Clone();
            foreach (DataRow row in drAdvanChangeGroups)
            {
                dtNew.ImportRow(row);
            }
            dtNew.Columns.Add(new DataColumn()
            {
                ColumnName = "GroupNo",
                DataType = typeof(string)
            });

            dtNew.Columns.Add(new DataColumn()
            {
                ColumnName = "GroupName",
                DataType = typeof(string)
            });

            dtNew.Columns.Add(new DataColumn()
            {
                ColumnName = "ProtocolName",
                DataType = typeof(string)
            });

            dtNew.Columns.Add(new DataColumn()
            {
                ColumnName = "GID",
                DataType = typeof(string)
            });

            dtNew.Columns.Add(new DataColumn()
            {
                ColumnName = "RxName",
                DataType = typeof(string)
            });

            dtNew.Columns.Add(new DataColumn()
            {
                ColumnName = "TxName",
                DataType = typeof(string)
            });

            // The new columns start as DBNull on every imported row; AcceptChanges marks the rows
            // unchanged before the loop fills in the display fields.
            dtNew.AcceptChanges();

            // Protocol settings are fetched once per call and then searched in memory for each
            // row.
            IProtocolBiz proBiz = new ProtocolBiz();
            IOrganizationBiz orgBiz = new OrganizationBiz();

            List<OrgData.ProtocolSetting> proSettingList = proBiz.GetProtocolSetting();

            string groupID = string.Empty;
            string protocolSettingID = string.Empty;

            bool hasCDCSSOrNAC = false;
            bool hasNAC = false;
            bool hasMotBaud = false;

            int showNo = 0;

            // showNo numbers the rows 1, 2, 3... in table order, whatever the group.
            foreach (DataRow row in dtNew.Rows)
            {
                groupID = row["GroupID"].ToString();

                OrgData.Group group = allGroups.Find(g => g.GroupID == groupID);

                // For this GroupID the name is set to "All" without using the lookup result; every
                // other GroupID takes its name from the matching entry in allGroups.
                if (groupID == "0000000000000000")
                {
                    row["GroupName"] = "All";
                    row["GroupNo"] = ++showNo;
                }
                else
                {
                    row["GroupName"] = group.GroupName;
                    row["GroupNo"] = ++showNo;
                }

                protocolSettingID = row["ProtocolSettingID"].ToString();

                OrgData.ProtocolSetting proSetting = null;
                ProtocolType proType = ProtocolType.None;

                // When ProtocolSettingID equals this literal, the row gets protocol None and GID
                // N/A, with no setting or address lookup.
                if (protocolSettingID == "0000000000000000")
                {
                    proType = ProtocolType.None;
                    row["ProtocolName"] = ProtocolType.None.ToString();
                    row["GID"] = "N/A";
                }
                else
                {
                    proSetting = proSettingList.Find(p => p.ID == protocolSettingID);

                    proType = (ProtocolType)proSetting.ProtocolType;

                    row["ProtocolName"] = GetShowTextByProtocolType(proType);

                    // The address is looked up by both group and protocol type, so GID shows the
                    // address for this row's protocol, or N/A when none is returned.
                    GroupAddress address = orgBiz.GetGroupAddressByIDProtocolType(groupID, proSetting.ProtocolType);
                    if (address != null)
                    {
                        row["GID"] = address.Address;
                    }
                    else
                    {
                        row["GID"] = "N/A";
                    }
                }

                // Rx passes code 1 and Tx passes code 2; proType from above decides whether the
                // squelch columns are read at all.
                row["RxName"] = GetRxTxName(1, Convert.ToInt32(row["RxSaType"]), proType, row);
                row["TxName"] = GetRxTxName(2, Convert.ToInt32(row["TxSaType"]), proType, row);

                // The flags accumulate across all rows, so a single DPMR, M4800 or M9600 row is
                // enough to turn on the related display below.
                if (proType == ProtocolType.DPMR) hasCDCSSOrNAC = true;
                if (proType == ProtocolType.M4800) hasNAC = true;
                if (proType == ProtocolType.M9600) hasMotBaud = true;
            }

            rpTalkGroupList.DataSource = dtNew;
            rpTalkGroupList.DataBind();

            // Color codes are shown only when some row used DPMR; otherwise their table row is
            // hidden.
            if (hasCDCSSOrNAC)
            {
                this.trColorCode.Visible = true;

                txtColorCode.Text = string.Format("Rx:{0} Tx{1}",
                    singleConvCHKnob.RxColorCode,
                    singleConvCHKnob.TxColorCode);
            }
            else this.trColorCode.Visible = false;

            if (hasNAC)
            {
                this.trNAC.Visible = true;

                // NAC values print in uppercase hexadecimal, so 659 shows as 293.
                txtNAC.Text = string.Format("Rx:&nbsp;{0}&nbsp;&nbsp;&nbsp;&nbsp;Tx:&nbsp;{1}",
                    singleConvCHKnob.RxNAC.ToString("X"),
                    singleConvCHKnob.TxNAC.ToString("X"));
            }
            else this.trNAC.Visible = false;

            // Encryption shows Yes or No only when at least one row had DPMR, M4800 or M9600;
            // otherwise it shows N/A.
            if (hasCDCSSOrNAC || hasMotBaud || hasNAC)
            {
                this.txtEncryption.Text = (singleConvCHKnob.Encryption == 1 ? "Yes" : "No");
            }
            else
            {
                this.txtEncryption.Text = "N/A";
            }

            OrgData.Group defaultGroup = allGroups.Find(g => g.GroupID == singleConvCHKnob.DefaultGroupID);
            // If the default group is not found in allGroups, the label keeps its previous text.
            if(defaultGroup!=null)
            {
                this.txtDefaultPPTCall.Text = defaultGroup.GroupName;
            }

            // A value of 0 shows Normal; any other value shows High.
            this.txtRFPerformance.Text = (singleConvCHKnob.RFPerformance == 0 ? "Normal" : "High");
        }

        /// <summary>
        /// Only FiveTone and TwoTone get custom text; every other type uses its enum name.
        /// </summary>
        private string GetShowTextByProtocolType(ProtocolType protocol)
        {
            if (protocol == ProtocolType.FiveTone)
            {
                return "5-Tone";
            }
            else if (protocol == ProtocolType.TwoTone)
            {
                return "2-Tone";
            }
            else
            {
                return protocol.ToString();
            }
        }

        /// <summary>
        /// Builds one Rx or Tx squelch description. For CTCSS and CDCSS, RxOrTx 1 reads the Rx
        /// columns and any other value reads Tx, while the None case labels only 1 and 2. DPMR and
        /// M4800 return N/A. Protocol types not listed, and squelch types other than 0 to 2, return
        /// an empty string.
        /// </summary>
        private string GetRxTxName(int RxOrTx, int saType, ProtocolType protocolType, DataRow row)
        {
            string name = "";
            switch (protocolType)
            {
                case ProtocolType.None:
                case ProtocolType.TwoTone:
                case ProtocolType.FiveTone:
                case ProtocolType.M9600:
                case ProtocolType.DPMR1:
                    switch (saType)
                    {
                        case 0://Double_Tone_Squ_Type_None = 0,		
                            if (RxOrTx == 1)
                            {
                                name = "Rx:None";
                            }
                            else if (RxOrTx == 2)
                            {
                                name = "Tx:None";
                            }
                            break;
                        case 1://Double_Tone_Squ_Type_CTC = 1,
                            if (RxOrTx == 1)
                            {
                                // CT frequency is stored in tenths of a hertz, so 885 shows as
                                // "88.5Hz".
                                name = "Rx: CTCSS " + (Convert.ToDecimal(row["RxCTFreq"].ToString()) / 10).ToString("0.0") + "Hz";
                            }
                            else
                            {
                                name = "Tx: CTCSS " + (Convert.ToDecimal(row["TxCTFreq"].ToString()) / 10).ToString("0.0") + "Hz";
                            }

                            break;
                        case 2://Double_Tone_Squ_Type_CDC = 2,
                            // Both code words are converted before the direction check, so both
                            // columns must hold numeric values even when only one is displayed.
                            int rxCodeWord = Convert.ToInt32(row["RxCDCodeWord"]);
                            int txCodeWord = Convert.ToInt32(row["TxCDCodeWord"]);
                            if (RxOrTx == 1)
                            {
                                // The code word is shown in octal, padded to four digits: 19 is
                                // octal 23 and shows as 0023. A mod sense of 1 appends Invert.
                                name = "Rx: CDCSS " + Convert.ToString(rxCodeWord, 8).PadLeft(4, '0') +
                                    (Convert.ToInt32(row["RxCDModSense"]) == 1 ? " Invert" : "");
                            }
                            else
                            {
                                name = "Tx: CDCSS " + Convert.ToString(txCodeWord, 8).PadLeft(4, '0') +
                                    (Convert.ToInt32(row["TxCDModSense"]) == 1 ? " Invert" : "");
                            }
                            break;
                    }
                    break;
                case ProtocolType.DPMR:
                case ProtocolType.M4800://NAC
                    name = "N/A";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Levels 0 to 2 map to the three cboAdvancedTxPower items; any other value gives an empty
        /// string.
        /// </summary>
        private string GetTxPowerName(int txPowerLevel)
        {
            switch (txPowerLevel)
            {
                case 0:
                    return resZone.GetObject("cboAdvancedTxPower.Items").ToString();
                case 1:
                    return resZone.GetObject("cboAdvancedTxPower.Items1").ToString();
                case 2:
                    return resZone.GetObject("cboAdvancedTxPower.Items2").ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// Values 0 and 1 map to the two cboAdOpenSpeakerLogic items; anything else gives an empty
        /// string.
        /// </summary>
        private string GetUnmuteLogicName(int unmuteLogic)
        {
            switch (unmuteLogic)
            {
                case 0:
                    return resZone.GetObject("cboAdOpenSpeakerLogic.Items").ToString();
                case 1:
                    return resZone.GetObject("cboAdOpenSpeakerLogic.Items1").ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// Values 0 to 2 map to the three cboAdvancedAudioSquelch items; anything else gives an
        /// empty string.
        /// </summary>
        private string GetAudioSquelchName(int audioSquelch)
        {
            switch (audioSquelch)
            {
                case 0:
                    return resZone.GetObject("cboAdvancedAudioSquelch.Items").ToString();
                case 1:
                    return resZone.GetObject("cboAdvancedAudioSquelch.Items1").ToString();
                case 2:
                    return resZone.GetObject("cboAdvancedAudioSquelch.Items2").ToString();
                default:
                    return "";
            }
        }

        protected void rpTalkGroupList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {

        }
    }
}
