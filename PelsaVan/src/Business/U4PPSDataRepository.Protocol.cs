/*
 * Reads and writes the signaling parameters of each protocol, with one row per protocol setting ID
 * in a table per kind and C_DefaultProtocolID marking the default row. The getters share
 * GetSignaling, which looks a row up by table and ID. The Update, Insert and delete methods append
 * statements to strSql and take effect only when that batch runs. SaveProtocol instead builds and
 * runs its own begin/commit batch that replaces every non-default row at once. The knob queries
 * list the rows that refer to a given protocol setting.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    /// <summary>
    /// The signaling part of the profile database: the protocol settings and the parameters of each
    /// protocol, one table a kind, one row a protocol setting (its ID); the row of ID
    /// C_DefaultProtocolID holds the defaults. The same tables in Data.db hold the base tone tables.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        /// <summary>
        /// ReplaceSignalingSql deletes every row but this ID, while DeleteFiveToneFreqSets deletes
        /// only this ID.
        /// </summary>
        private const string C_DefaultProtocolID = "000000000000";

        #region 信令参数
        public ProtocolMode GetProtocolMode()
        {
            // Each Enable column is aliased to the matching ProtocolMode property name, for
            // example EnableCSQ becomes CarrierSquelch; CommraldafenMode keeps its own name.
            return ExcFirst<ProtocolMode>("select CommraldafenMode, EnableCSQ as CarrierSquelch, EnableCtcssCdcss as CtcssCdcss, EnableTwoTone as TwoTone, EnableFiveTone as FiveTone, EnableDTMF as DTMF, EnableMDC1200 as MDC1200, EnableARDS as ARDS, EnableDVOA as DVOA, EnableP25C as P25C, EnableDMRC as DMRC, EnableP25T as P25T, EnableDMRT as DMRT, EnableMPT1327 as MPT1327, EnablePOCSAG as POCSAG, EnableFLEX as FLEX from tabProductProtocol;");
        }

        /// <summary>
        /// The table name is concatenated into the SQL while ID goes through Sql as an argument, so
        /// table must be one of the fixed names the getters below pass.
        /// </summary>
        private T GetSignaling<T>(string table, string ID) where T : class, new()
        {
            return ExcFirst<T>(Sql("select * from " + table + " where ID = {0};", ID));
        }

        /// <summary>
        /// Each getter pairs a type with its table, and the Update overloads and SaveProtocol use
        /// the same pairings; a mismatch would read or write another protocol's rows.
        /// </summary>
        public CTCSS GetCTCSSSignaling(string ID, ref string errorMsg) { return GetSignaling<CTCSS>("tabCTCSS", ID); }

        public CDCSS GetCDCSSSignaling(string ID, ref string errorMsg) { return GetSignaling<CDCSS>("tabCDCSS", ID); }

        public TwoTone GetTwoToneSignaling(string ID, ref string errorMsg) { return GetSignaling<TwoTone>("tabTwoToneSignaling", ID); }

        public FiveTone GetFiveToneSignaling(string ID, ref string errorMsg) { return GetSignaling<FiveTone>("tabFiveToneSignaling", ID); }

        public FiveToneFreqSets GetFiveToneFreqSets(string ID, ref string errorMsg) { return GetSignaling<FiveToneFreqSets>("tabFiveToneFreqSets", ID); }

        public FiveToneRepeaterSetting GetFiveToneRepeaterSetting(string ID, ref string errorMsg) { return GetSignaling<FiveToneRepeaterSetting>("tabFiveToneRepeaterSetting", ID); }

        public MDCUDC GetMDCUDCSignaling(string ID, ref string errorMsg) { return GetSignaling<MDCUDC>("tabMDCUDCSignaling", ID); }

        public MDCRepeater GetMDCRepeaterSetting(string ID, ref string errorMsg) { return GetSignaling<MDCRepeater>("tabMDCRepeaterSetting", ID); }

        public DMR GetDMRSignaling(string ID, ref string errorMsg) { return GetSignaling<DMR>("tabDMRSignaling", ID); }

        public DMRRepeater GetDMRRepeaterSetting(string ID, ref string errorMsg) { return GetSignaling<DMRRepeater>("tabDMRRepeaterSetting", ID); }

        public P25 GetP25Signaling(string ID, ref string errorMsg) { return GetSignaling<P25>("tabP25Signaling", ID); }

        public P25T GetP25TSignaling(string ID, ref string errorMsg) { return GetSignaling<P25T>("tabP25TSignaling", ID); }

        /// <summary>
        /// Matches on the ID column, so an item whose ID has no row changes nothing and adds no
        /// row.
        /// </summary>
        public void Update(CTCSS item) { strSql += UpdateSql("tabCTCSS", item, "ID"); }

        public void Update(CDCSS item) { strSql += UpdateSql("tabCDCSS", item, "ID"); }

        public void Update(TwoTone item) { strSql += UpdateSql("tabTwoToneSignaling", item, "ID"); }

        public void Update(FiveTone item) { strSql += UpdateSql("tabFiveToneSignaling", item, "ID"); }

        public void Update(FiveToneRepeaterSetting item) { strSql += UpdateSql("tabFiveToneRepeaterSetting", item, "ID"); }

        public void Update(MDCUDC item) { strSql += UpdateSql("tabMDCUDCSignaling", item, "ID"); }

        public void Update(MDCRepeater item) { strSql += UpdateSql("tabMDCRepeaterSetting", item, "ID"); }

        public void Update(DMR item) { strSql += UpdateSql("tabDMRSignaling", item, "ID"); }

        public void Update(DMRRepeater item) { strSql += UpdateSql("tabDMRRepeaterSetting", item, "ID"); }

        public void Update(P25 item) { strSql += UpdateSql("tabP25Signaling", item, "ID"); }

        public void Update(P25T item) { strSql += UpdateSql("tabP25TSignaling", item, "ID"); }

        /// <summary>
        /// The default frequency set (the only one UpdateAllEntitys keeps).
        /// </summary>
        public void DeleteFiveToneFreqSets()
        {
            // Append this before Insert when replacing the default set, because appended after it,
            // it would delete a default-ID row just inserted.
            strSql += Sql("delete from tabFiveToneFreqSets where ID = {0};", C_DefaultProtocolID);
        }

        public void Insert(FiveToneFreqSets item)
        {
            strSql += InsertSql("tabFiveToneFreqSets", item);
        }

        /// <summary>
        /// The five-tone address of the all-group.
        /// </summary>
        public DataTable Get5ToneAddressInDB()
        {
            // Yields an empty table when the all-group has no five-tone address row.
            return ExcDataTable(Sql("select * from tabGroupAddress where GroupID = {0} and Protocoltype = {1};", BizConstants.AllGroup_GroupID, ProtocolType.FiveSixTone));
        }

        /// <summary>
        /// Sets the five-tone address of the group.
        /// </summary>
        public void Update(string groupID, string fiveToneAddress)
        {
            // Only rewrites an existing row: if the group has no five-tone address row, nothing is
            // stored.
            strSql += Sql("update tabGroupAddress set Address = {0} where GroupID = {1} and Protocoltype = {2};", fiveToneAddress, groupID, ProtocolType.FiveSixTone);
        }

        /// <summary>
        /// Replaces the protocol settings and the parameters of every protocol with those given, in
        /// one transaction; the default rows stay.
        /// </summary>
        public bool SaveProtocol(AllProtocolParam allProtocolParam)
        {
            // The begin/commit wrapper makes the deletes and inserts of all eleven tables one
            // transaction, which runs at once through ExeNonQuery, apart from strSql.
            StringBuilder strb = new StringBuilder("begin;");
            // Goes through ReplaceSql rather than ReplaceSignalingSql, so the default-row rule of
            // the signaling tables is not applied by this line.
            strb.Append(ReplaceSql("tabProtocolSetting", allProtocolParam.ProtocolSettingList.Cast<object>()));
            // tabCTCSS and tabCDCSS are not part of this batch, so their rows stay as stored.
            strb.Append(ReplaceSignalingSql("tabTwoToneSignaling", allProtocolParam.TwoToneList));
            strb.Append(ReplaceSignalingSql("tabFiveToneSignaling", allProtocolParam.FiveToneList));
            strb.Append(ReplaceSignalingSql("tabFiveToneFreqSets", allProtocolParam.FiveToneFreqSetList));
            strb.Append(ReplaceSignalingSql("tabFiveToneRepeaterSetting", allProtocolParam.FiveToneRepeaterSettingList));
            strb.Append(ReplaceSignalingSql("tabMDCUDCSignaling", allProtocolParam.MDCUDCList));
            strb.Append(ReplaceSignalingSql("tabMDCRepeaterSetting", allProtocolParam.MDCRepeaterList));
            strb.Append(ReplaceSignalingSql("tabDMRSignaling", allProtocolParam.DMRList));
            strb.Append(ReplaceSignalingSql("tabDMRRepeaterSetting", allProtocolParam.DMRRepeaterList));
            strb.Append(ReplaceSignalingSql("tabP25Signaling", allProtocolParam.P25List));
            strb.Append(ReplaceSignalingSql("tabP25TSignaling", allProtocolParam.P25TList));
            strb.Append("commit;");
            return ExeNonQuery(strb.ToString());
        }

        private static string ReplaceSignalingSql<T>(string table, List<T> items)
        {
            // Example: a table holding the default row and X, with items A and B, ends with the
            // default row, A and B. An empty list leaves just the default row, and a null list
            // throws from Select.
            return Sql("delete from " + table + " where ID <> {0};", C_DefaultProtocolID) + string.Concat(items.Select(item => InsertSql(table, item)).ToArray());
        }
        #endregion

        #region 进阶页面中使用信令的 Knob
        public DataTable GetSingleConvCHKnobByProtocolSettingID(string ProtocolSettingID)
        {
            // An empty table means no single conventional channel knob refers to that setting; the
            // two queries below work the same way on their own tables.
            return ExcDataTable(Sql("select * from tabSingleConvCHKnob where ProtocolSettingID = {0};", ProtocolSettingID));
        }

        public DataTable GetP25TrunkingSystemKnobByProtocolSettingID(string ProtocolSettingID)
        {
            return ExcDataTable(Sql("select * from tabP25TrunkingSystemKnob where ProtocolSettingID = {0};", ProtocolSettingID));
        }

        public DataTable GetAdvancedConvCHKnobByProtocolSettingID(string ProtocolSettingID)
        {
            return ExcDataTable(Sql("select * from tabAdvancedConvCHKnob where ProtocolSettingID = {0};", ProtocolSettingID));
        }
        #endregion
    }
}
