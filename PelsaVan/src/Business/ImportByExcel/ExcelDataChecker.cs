/*
 * Validates sheets of an import workbook row by row and marks bad cells through ExcelLib. A caller
 * first finds a sheet by its title in column 1 and checks the header row below it. FillDataTable
 * then copies the rows under that header into a DataTable and hands each new row to the checker
 * chosen by the title. The checkers share state on the instance. A passing Model Number
 * Information row stores the model, InitBandTypeInfoByModelNumber uses that model to load RF
 * bands, and the frequency checks use those bands. Site and control-channel rows also look up
 * their system alias in a list set through P25TrunkingSystemListInExcel.
 */
using Ionic.Zip;
using NLog;
using PPSLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using PelsaVan.BaseData;
using PelsaVan.FilePath;
using U4G_Project.Commom;
using UniqueID;


namespace PelsaVan.Business.ImportByExcel
{
    /// <summary>
    /// One instance carries state from sheet to sheet, so the same instance should check a whole
    /// workbook, in the order model number, band init, then frequency and P25 sheets.
    /// </summary>
    public class ExcelDataChecker
    {
        /// <summary>
        /// Workbook wrapper, read with 1-based row and column indices; the check methods also use
        /// it to highlight each cell that fails.
        /// </summary>
        private ExcelLib excelLib = null;

        /// <summary>
        /// Set-only. It supplies the system list that site and control-channel rows look up their
        /// System Alias in; while it is null that lookup is skipped.
        /// </summary>
        public System.Data.DataTable P25TrunkingSystemListInExcel
        {
            set
            {
                m_P25TrunkingSystemListInExcel = value;
            }
        }

        /// <summary>
        /// Set by CheckModeNumberRowValid. InitBandTypeInfoByModelNumber reads its DB folder, so it
        /// must hold a model before that call.
        /// </summary>
        private PelsaVan.BaseData.ModelNumberInfo m_ModelNumberInfo = null;

        private System.Data.DataTable m_P25TrunkingSystemListInExcel = null;

        /// <summary>
        /// Gets an entry with the value true for each protocol type enabled in the Protocol List
        /// sheet.
        /// </summary>
        public Dictionary<PelsaVan.BaseData.ProtocolType, bool> GroupAddressIsAllEmptyFlags = new Dictionary<ProtocolType, bool>();


        #region Logic20200908Factory
        #region BK:Logic_20200908_RF_Frequency_Band_Range_Expansion
        /// <summary>
        /// Loaded by InitBandTypeInfoByModelNumber and passed to Common.CheckRxTxFreqRange by the
        /// frequency checks, so it stays null until that call.
        /// </summary>
        private PelsaVan.BaseData.RFBandTypeInfo m_FirstBanTypeInfo = null;

        private PelsaVan.BaseData.RFBandTypeInfo m_SecondBanTypeInfo = null;

        /// <summary>
        /// Whichever of the two loaded bands has ID 8, with the first band preferred; null if
        /// neither has that ID.
        /// </summary>
        private PelsaVan.BaseData.RFBandTypeInfo m_7_800BandTypeInfo = null;

        private InitSet.RFBandType m_bandType = InitSet.RFBandType.Single;

        /// <summary>
        /// Filled only when Common.GetDefaultRFBandRange succeeds; otherwise it keeps its earlier
        /// value, which is zero at start.
        /// </summary>
        private decimal m_MinFreq = 0;

        private decimal m_MaxFreq = 0;

        IProfileManagerBiz m_profileBiz = new ProfileManagerBiz();
        #endregion

        public ExcelDataChecker(ExcelLib excel)
        {
            excelLib = excel;
        }

        /// <summary>
        /// check the title and column header row
        /// </summary>
        /// <param name="title">The title name.</param>
        /// <param name="columnHeader">The column header list.</param>
        /// <param name="strErrorMsg">The error message.</param>
        /// <returns>If success return ture, otherwise return false.</returns>
        public bool CheckTitleAndColumnHeader(string title, List<string> columnHeader, ref string strErrorMsg)
        {
            // Row of the title; it stays -1 when no cell in rows 1 to 9999 of column 1 equals the
            // title exactly, untrimmed.
            int iSt = -1;

            // judge the title row
            for (int iRw = 1; iRw < 10000; iRw++)
            {
                string cellValue = excelLib.getOneCellValue(iRw, 1);
                if (cellValue.ToString() == title)
                {
                    iSt = iRw;
                    break;
                }
            }

            if (iSt == -1)
            {
                // The message is appended, not replaced, so a caller can gather messages over
                // several sheets in one string.
                strErrorMsg = strErrorMsg + string.Format("Could not find {0}.", title);
                return false;
            }

            bool isTitleAndColumnHeaderOk = true;

            //judge the column header row.
            for (int iC = 1; iC <= columnHeader.Count; iC++)
            {
                // The header row is the row right below the title. Cells are compared trimmed,
                // from column 1 rightward, and only the first mismatch is reported.
                string cellValue = excelLib.getOneCellValue(iSt + 1, iC);
                if (cellValue.Trim() != columnHeader[iC - 1].Trim())
                {
                    isTitleAndColumnHeaderOk = false;
                    strErrorMsg = strErrorMsg + string.Format("Could not find {0} in {1}.", columnHeader[iC - 1].Trim(), title);
                    break;
                }
            }

            return isTitleAndColumnHeaderOk;
        }

        /// <summary>
        /// fill data table
        /// </summary>
        /// <param name="titleName"></param>
        /// <param name="dt"></param>
        /// <param name="errorMsg"></param>
        public bool FillDataTable(string titleName, string endSign, List<string> colHeaders, out DataTable dt, ref string errorMsg)
        {
            // Columns are named from the headers through ImpHelper.BuildValidColName, in sheet
            // order, so table column iC matches sheet column iC+1 and the checkers can look cells
            // up by the built name.
            dt = new DataTable();

            for (int colH = 0; colH < colHeaders.Count; colH++)
            {
                dt.Columns.Add(ImpHelper.BuildValidColName(colHeaders[colH]));

            }

            // Holds the header row (title row + 1), so data row iR is sheet row iSt + iR.
            int iSt = -1;

            // judge the title row

            for (int iRw = 1; iRw < 10000; iRw++)
            {
                string cellValue = excelLib.getOneCellValue(iRw, 1);

                if (cellValue.ToString() == titleName)
                {
                    iSt = iRw + 1;
                    break;
                }
            }


            // Reads at most 999 data rows. Blank rows are skipped, not taken as the end. The loop
            // stops at an end-sign row, at the first invalid row, or after one row when endSign is
            // empty.
            for (int iR = 1; iR < 1000; iR++)
            {
                DataRow dr = dt.NewRow();

                bool isNullRow = true;

                for (int iC = 0; iC < colHeaders.Count; iC++)
                {
                    // Blank cells are left unset, so they stay DBNull and the checkers' IsNull
                    // tests see them as empty.
                    string cellValue = excelLib.getOneCellValue(iSt + iR, iC + 1);
                    if (cellValue.Trim() != "")
                    {
                        // The end sign counts only in the first column; an "END" in column 2, for
                        // example, is stored as data.
                        if (iC == 0 && cellValue.Trim() == endSign)
                        {
                            return true;    // return true after reaching the end sign row
                        }

                        dr[iC] = cellValue;

                        isNullRow = false;
                    }
                }


                if (isNullRow) continue;


                // The row is added before it is validated because the duplicate checks walk
                // dataRow.Table.Rows up to this row, and every earlier row in the table has
                // already passed.
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                // Row data valid check.
                bool isValid = CheckRowDataVallid(iSt + iR, titleName, dt.Rows[dt.Rows.Count - 1], ref errorMsg);

                if (!isValid)
                {
                    // A failing row is removed and reading stops, so dt holds only rows that
                    // passed and the caller gets false.
                    dt.Rows.Remove(dr);
                    dt.AcceptChanges();
                    return isValid;
                }

                if (string.IsNullOrEmpty(endSign))
                {
                    return true;    // one row only
                }

            }


            return true;
        }

        /// <summary>
        /// Init the band type information by modelnumber.
        /// </summary>
        public void InitBandTypeInfoByModelNumber()
        {
            // Points the shared DB path at the model's folder before the band config is loaded.
            // Call this only after a Model Number Information row has passed, since it reads
            // m_ModelNumberInfo.
            string dbPath = m_ModelNumberInfo.DBFolderName + "\\" + PelsaVan.FilePath.PathsManagement.DB_U4MFG_Name;
            PelsaVan.FilePath.PathsManagement.DbFileFullPath = dbPath;

            // Loads the band type and up to two bands from the database that the path now points
            // at.
            m_profileBiz.GetRFBandTypeConfig(out m_bandType, out m_FirstBanTypeInfo, out m_SecondBanTypeInfo);
            if (m_FirstBanTypeInfo != null && m_FirstBanTypeInfo.ID == 8)
            {
                m_7_800BandTypeInfo = m_FirstBanTypeInfo;
            }
            else if (m_SecondBanTypeInfo != null && m_SecondBanTypeInfo.ID == 8)
            {
                m_7_800BandTypeInfo = m_SecondBanTypeInfo;
            }

            int minFreq = 0;

            int maxFreq = 0;

            // The default range is taken from the band type and both bands; on failure the stored
            // min and max are left as they were.
            if (Common.GetDefaultRFBandRange(m_bandType, m_FirstBanTypeInfo, m_SecondBanTypeInfo, out minFreq, out maxFreq))
            {
                m_MinFreq = Convert.ToDecimal(minFreq);
                m_MaxFreq = Convert.ToDecimal(maxFreq);
            }


        }


        /// <summary>
        /// Checks the row data vallid.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="titleName">Name of the title.</param>
        /// <param name="dataRow">The data row.</param>
        /// <param name="errorMsg">The error message.</param>
        /// <returns></returns>
        private bool CheckRowDataVallid(int rowIndex, string titleName, DataRow dataRow, ref string errorMsg)
        {
            // Dispatches on the exact title text, which must match the string passed to
            // FillDataTable. Any other title makes every row fail.
            switch (titleName)
            {
                case "Model Number Information":

                    return this.CheckModeNumberRowValid(rowIndex, dataRow, ref errorMsg);

                case "User Group Information Setting":
                    return CheckUserGroupInformationSettingRowValid(rowIndex, dataRow, ref errorMsg);


                case "Conventional Frequencty List":

                    return CheckConventionalFreq(rowIndex, dataRow, ref errorMsg);

                case "P25 Trunking System List":

                    return CheckP25TrunkingSystemList(rowIndex, dataRow, ref errorMsg);

                case "P25 Trunking System / Site List":

                    return CheckP25TrunkingSystemSiteList(rowIndex, dataRow, ref errorMsg);

                case "P25 Trunking System / Control Channel List":

                    return CheckP25TrunkingSystemControlChannelList(rowIndex, dataRow, ref errorMsg);

                case "Protocol List":

                    return CheckProtocolList(rowIndex, dataRow, ref errorMsg);

                case "Group List":

                    return CheckGroupList(rowIndex, dataRow, ref errorMsg);

                default:

                    return false;
            }
        }

        /// <summary>
        /// Checks the group list.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private bool CheckGroupList(int rowIndex, DataRow dataRow, ref string errorMsg)
        {
            bool isOk = true;
            {
                // Group Alias, sheet column 1, is required and may hold at most 14 characters.
                // Both failures mark the same cell.
                string colName = ImpHelper.BuildValidColName("Group Alias");
                if (dataRow.IsNull(colName) || dataRow[colName].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                // ToString on DBNull gives an empty string, so an empty alias still reaches the
                // length test.
                string aliasName = dataRow[colName].ToString();

                if (aliasName.Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }
            }

            {
                decimal maxValue = 0;
                decimal minValue = 0;

                bool isAllEmpty = true;
                // Table columns 1 to 7 hold one address per protocol in the order below; table
                // column i is sheet column i+1.
                for (int i = 1; i < 8; i++)
                {
                    string addrValue = dataRow[i].ToString();

                    if (addrValue.Trim() != "")
                    {

                        ProtocolType protocol = ProtocolType.None;

                        switch (i)
                        {
                            case 1:
                                protocol = ProtocolType.P25T;
                                break;
                            case 2:
                                protocol = ProtocolType.P25C;
                                break;
                            case 3:
                                protocol = ProtocolType.DMR;
                                break;
                            case 4:
                                protocol = ProtocolType.DVOA;
                                break;
                            case 5:
                                protocol = ProtocolType.MDC1200;
                                break;
                            case 6:
                                protocol = ProtocolType.TwoTone;
                                break;
                            case 7:
                                protocol = ProtocolType.FiveSixTone;
                                break;
                            default:
                                break;
                        }

                        if (protocol == ProtocolType.None) continue;

                        // TwoTone and FiveSixTone get no range here, so maxValue is cleared and
                        // those tones are not range-checked.
                        maxValue = 0;
                        minValue = 0;
                        switch (protocol)
                        {
                            case ProtocolType.P25C:
                                maxValue = 65535;
                                minValue = 1;

                                break;
                            case ProtocolType.P25T:
                                maxValue = 65535;
                                minValue = 1;
                                break;
                            case ProtocolType.DMR:
                                maxValue = Convert.ToDecimal(16776415);
                                minValue = Convert.ToDecimal(1);
                                break;
                            case ProtocolType.DVOA:                              
                            case ProtocolType.MDC1200:
                                maxValue = 65535;
                                minValue = 57344;
                                break;
                            case ProtocolType.CSQ:                              
                                maxValue = Convert.ToDecimal(255);
                                minValue = Convert.ToDecimal(67);
                                break;
                            default:                               
                                break;
                        }


                        // A non-blank tone cell has no range, so that cell alone counts as a
                        // present address.
                        if (maxValue == 0) isAllEmpty = false;
                        if (maxValue != 0)
                        {
                            decimal enterValue = 0;

                            // A value that does not parse as a number, such as "1F", marks the
                            // cell and moves on to the next protocol.
                            if (!decimal.TryParse(addrValue.Trim(), out enterValue))
                            {
                                excelLib.SetOneCellBackgroundColor(rowIndex, i + 1);
                                isOk = false;

                                continue;

                            }

                            // Example: an MDC1200 value of 60000 lies in 57344..65535 and passes,
                            // while 100 fails. DMR allows 1..16776415, and P25 allows 1..65535.
                            if (enterValue > maxValue || enterValue < minValue)
                            {
                                excelLib.SetOneCellBackgroundColor(rowIndex, i + 1);
                                isOk = false;

                                continue;
                            }
                            else
                            {
                                // A ranged address counts only when it parses and is in
                                // range. Out-of-range values do not count.
                                isAllEmpty = false;                               
                            }
                        }
                    }
                }


                // True when no non-blank cell gave a usable address. errorMsg is replaced here,
                // not appended.
                if (isAllEmpty)
                {
                    errorMsg = "TGID is empty";
                    isOk = false;
                }
                
            }

            return isOk;
        }


        private bool CheckProtocolList(int rowIndex, DataRow dataRow, ref string errorMsg)
        {


            // Stays true unless some cell is marked; this method never sets errorMsg.
            bool isRedraw = true;


            string type = "";

            string proNameColName = ImpHelper.BuildValidColName("Protocol Type");

            if (!dataRow.IsNull(proNameColName))
            {
                type = dataRow[proNameColName].ToString();

                // Any text other than the seven known names becomes "", which is then handled the
                // same as a blank type.
                switch (type)
                {
                    case "P25 Trunking":
                        break;

                    case "P25 Conventional":

                        break;

                    case "DMR":

                        break;

                    case "DVOA":

                        break;

                    case "MDC1200":

                        break;

                    case "2-Tone":

                        break;
                    case "5-Tone":

                        break;

                    default:

                        type = "";

                        break;
                }

            }

            string proAliasName = ImpHelper.BuildValidColName("Protocol Alias");

            string aliasName = dataRow[proAliasName].ToString();

            string enable = "";

            string colName = ImpHelper.BuildValidColName("Enable");

            if (!dataRow.IsNull(colName))
            {
                // Lower-cased, so "V" and "X" also work. "v" enables the row and "x" disables it.
                enable = dataRow[colName].ToString().ToLower();
            }


            if (!string.IsNullOrEmpty(type))
            {

                // Sheet columns are type (1), alias (2) and enable (3). An enabled row needs an
                // alias of 1 to 14 characters.
                if (enable == "v")
                {
                    if (string.IsNullOrEmpty(aliasName) || aliasName.Length > 14)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                        isRedraw = false;
                    }


                    // The duplicate alias test looks only at earlier rows, enabled or not; with
                    // two rows both named "Ops", the second is marked.
                    foreach (DataRow detailDataRow in dataRow.Table.Rows)
                    {
                        if (detailDataRow == dataRow)
                        {
                            break;
                        }

                        if (detailDataRow[proAliasName].ToString() == aliasName)
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                            isRedraw = false;
                        }
                    }

                    // Two enabled rows of the same type on one instance would add the same key
                    // twice, and Dictionary.Add throws on a repeated key.
                    switch (type)
                    {
                        case "P25 Trunking":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.P25T, true);
                            break;

                        case "P25 Conventional":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.P25C, true);
                            break;

                        case "DMR":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.DMR, true);
                            break;

                        case "DVOA":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.DVOA, true);
                            break;

                        case "MDC1200":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.MDC1200, true);
                            break;

                        case "2-Tone":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.TwoTone, true);
                            break;

                        case "5-Tone":
                            GroupAddressIsAllEmptyFlags.Add(ProtocolType.FiveSixTone, true);
                            break;

                        default:

                            break;
                    }

                }
                else if (!string.IsNullOrEmpty(aliasName) && enable != "x")
                {
                    // A known type with an alias but an enable cell other than "v" or "x" marks
                    // column 3; for example "DMR", "Ops" with an empty enable cell fails.
                    excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                    isRedraw = false;
                }

            }
            else
            {
                // Without a known type, the row may carry neither an alias nor a "v".
                if (enable == "v" || !string.IsNullOrEmpty(aliasName))
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isRedraw = false;
                }
            }

            return isRedraw;
        }


        private bool CheckP25TrunkingSystemControlChannelList(int rowIndex, DataRow dataRow, ref string errorMsg)
        {
            bool isOk = true;


            {
                string colname = ImpHelper.BuildValidColName("System Alias");
                if (dataRow.IsNull(colname) || dataRow[colname].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                // DBNull gives "" here, so the length test and the lookup still run after an empty
                // alias.
                string cellValue = dataRow[colname].ToString();

                if (cellValue.Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                if (m_P25TrunkingSystemListInExcel != null)
                {
                    // The alias must name a row of the system list. Single quotes are doubled to
                    // fit the DataTable.Select filter syntax, so A'B becomes A''B.
                    DataRow[] drP25 = m_P25TrunkingSystemListInExcel.Select(string.Format("{0}='{1}'", ImpHelper.BuildValidColName("System Alias"), cellValue.Replace("'", "''")));
                    if (drP25.Length == 0)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                        isOk = false;
                    }
                }


            }

            {
                // Rx frequency is required. It is entered in MHz and turned into Hz before the
                // band check, so 851.0125 becomes 851012500.
                string colname = ImpHelper.BuildValidColName("Rx Frequency(MHz)");
                if (!dataRow.IsNull(colname) && dataRow[colname].ToString().Trim() != "")
                {
                    decimal freqRx = 0;
                    if (decimal.TryParse(dataRow[colname].ToString(), out freqRx))
                    {
                        freqRx = freqRx * 1000000;

                        string strErrorMsg = "";
                        // Uses the bands loaded by InitBandTypeInfoByModelNumber, so that method
                        // must run before this sheet is checked.
                        if (!Common.CheckRxTxFreqRange(m_FirstBanTypeInfo, m_SecondBanTypeInfo, freqRx, null, ref strErrorMsg))
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                            isOk = false;
                        }
                    }
                    else
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                        isOk = false;
                    }
                }
                else
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    isOk = false;
                }
            }

            {
                // Note is optional and may hold up to 64 characters.
                string colName = ImpHelper.BuildValidColName("Note");
                if (!dataRow.IsNull(colName))
                {
                    string aliasName = dataRow[colName].ToString();

                    if (aliasName.Length > 64)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                        isOk = false;
                    }
                }


            }

            return isOk;
        }


        private bool CheckP25TrunkingSystemSiteList(int rowIndex, DataRow dataRow, ref string errorMsg)
        {
            bool isOk = true;


            {
                string colname = ImpHelper.BuildValidColName("System Alias");

                if (dataRow.IsNull(colname) || dataRow[colname].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                // DBNull gives "" here, so the length test and the lookup still run after an empty
                // alias.
                string strP25SysName = dataRow[colname].ToString();

                if (strP25SysName.Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                if (m_P25TrunkingSystemListInExcel != null)
                {
                    // Same lookup as for control channels: the system alias must exist in the
                    // system list, with quotes doubled for the filter.
                    DataRow[] drP25 = m_P25TrunkingSystemListInExcel.Select(string.Format("{0}='{1}'", ImpHelper.BuildValidColName("System Alias"), strP25SysName.Replace("'", "''")));
                    if (drP25.Length == 0)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                        isOk = false;
                    }
                }

            }
            
            {
                string colName = ImpHelper.BuildValidColName("Site Alias");
                if (dataRow.IsNull(colName) || dataRow[colName].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    isOk = false;
                }

                string cellValue = dataRow[colName].ToString();

                if (cellValue.Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    isOk = false;
                }

                // Site Alias must be unique among earlier rows of this sheet.
                foreach (DataRow detailDataRow in dataRow.Table.Rows)
                {
                    if (detailDataRow == dataRow) break;

                    if (detailDataRow[colName].ToString() == cellValue)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                        isOk = false;
                    }
                }


            }

            {
                int? rfssID = null;
                int? siteID = null;
                {
                    string colName = ImpHelper.BuildValidColName("RFSS ID(Hex)");
                    // The regex rejects blank cells, so the RFSS ID is required. It must be hex in
                    // 0..FF; "1A" gives 26 and passes, while "100" gives 256 and fails.
                    if (!Regex.IsMatch(dataRow[colName].ToString(), "^[0-9A-Fa-f]+$"))
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                        isOk = false;
                    }
                    else
                    {
                        rfssID = Convert.ToInt32(dataRow[colName].ToString(), 16);

                        if (rfssID < 0 || rfssID > 255)
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                            isOk = false;
                        }
                    }
                }

                {
                    string colName = ImpHelper.BuildValidColName("Site ID(Hex)");
                    // Site ID follows the same rule as the RFSS ID: hex digits only and a value of
                    // 0..FF.
                    if (!Regex.IsMatch(dataRow[colName].ToString(), "^[0-9A-Fa-f]+$"))
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 4);
                        isOk = false;
                    }
                    else
                    {
                        siteID = Convert.ToInt32(dataRow[colName].ToString(), 16);

                        if (siteID < 0 || siteID > 255)
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 4);
                            isOk = false;
                        }
                    }
                }
                
                // The pair check runs only when both IDs parsed. Every earlier row in the table
                // passed this method, so its hex cells parse; an equal pair marks both ID cells.
                if (rfssID != null && siteID != null)
                {

                    // check existed rfss system and site id
                    foreach (DataRow detailDatarow in dataRow.Table.Rows)
                    {
                        if (detailDatarow == dataRow)
                        {
                            break;
                        }

                        if (Convert.ToInt32(detailDatarow[ImpHelper.BuildValidColName("RFSS ID(Hex)")].ToString(), 16) == rfssID &&
                            Convert.ToInt32(detailDatarow[ImpHelper.BuildValidColName("Site ID(Hex)")].ToString(), 16) == siteID)
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                            excelLib.SetOneCellBackgroundColor(rowIndex, 4);
                            isOk = false;
                        }
                    }

                }
            }
            

            return isOk;
        }

        /// <summary>
        /// Checks the P25 trunking system list.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private bool CheckP25TrunkingSystemList(int rowIndex, DataRow dataRow, ref string errorMsg)
        {
            bool isOk = true;


            {
                string colname = ImpHelper.BuildValidColName("System Alias");
                if (dataRow.IsNull(colname) || dataRow[colname].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }
                // DBNull gives "" here, so an empty alias reaches the length test without a null
                // error.
                if (dataRow[colname].ToString().Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                // The alias must be unique among earlier rows, compared after trimming both sides.
                DataTable dt = dataRow.Table;

                //Check system alias is exists or not
                foreach (DataRow detailDataRow in dt.Rows)
                {
                    if (detailDataRow == dataRow) break;

                    if (detailDataRow[colname].ToString().Trim() == dataRow[colname].ToString().Trim())
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                        isOk = false;
                    }
                }

            }

            {
                string colName = ImpHelper.BuildValidColName("WACN ID(Hex)");
                // WACN ID is required and may hold at most 6 hex digits, which keeps the value
                // within 0..FFFFFF (16777215); for example "BEE00" gives 781824.
                if (!Regex.IsMatch(dataRow[colName].ToString(), "^[0-9A-Fa-f]+$"))
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    isOk = false;
                }
                else
                {

                    if (dataRow[colName].ToString().Length > 6)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                        isOk = false;
                    }
                    else
                    {
                        int wacnID = Convert.ToInt32(dataRow[colName].ToString(), 16);

                        if (wacnID < 0 || wacnID > 16777215)
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                            isOk = false;
                        }
                    }
                }
            }

            {
                // System ID is required and may hold at most 3 hex digits, so its value is 0..FFF
                // (4095).
                string colName = ImpHelper.BuildValidColName("System ID(Hex)");
                if (!Regex.IsMatch(dataRow[colName].ToString(), "^[0-9A-Fa-f]+$"))
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                    isOk = false;
                }
                else
                {

                    if (dataRow[colName].ToString().Length > 3)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                        isOk = false;
                    }
                    else
                    {
                        int systemID = Convert.ToInt32(dataRow[colName].ToString(), 16);

                        if (systemID < 0 || systemID > 4095)
                        {
                            excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                            isOk = false;
                        }
                    }
                }
            }

            

            return isOk;
        }


        /// <summary>
        /// Checks the conventional freq.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private bool CheckConventionalFreq(int rowIndex, DataRow dataRow, ref string errorMsg)
        {
            bool isOk = true;


            {
                // Frequency Alias, sheet column 1, is required and may hold at most 14 characters.
                string colName = ImpHelper.BuildValidColName("Frequency Alias");
                if (dataRow.IsNull(colName) || dataRow[colName].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }
                if (dataRow[colName].ToString().Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                // The alias must be unique among earlier rows, compared after trimming.
                DataTable dt = dataRow.Table;

                //Check frequency alias is exists or not
                foreach (DataRow detailDataRow in dt.Rows)
                {
                    if (detailDataRow == dataRow) break;

                    if (detailDataRow[colName].ToString().Trim() == dataRow[colName].ToString().Trim())
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                        isOk = false;
                    }
                }

            }

            {
                string colName = ImpHelper.BuildValidColName("Rx Frequency(MHz)");
                decimal freqRx = 0;

                // A blank or unparsable Rx value returns at once, so the bandwidth is not checked
                // for that row.
                if (dataRow[colName].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    return false;
                }

                if (!decimal.TryParse(dataRow[colName].ToString(), out freqRx))
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    return false;
                }

                // MHz to Hz, the unit the band checks take; 451.25 becomes 451250000.
                freqRx = freqRx * 1000000;

                string strErrorMsg = "";

                if (!Common.CheckRxTxFreqRange(m_FirstBanTypeInfo, m_SecondBanTypeInfo, freqRx,null, ref strErrorMsg))
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 2);
                    isOk = false;
                }

                // Rx Bandwidth, in KHz and sheet column 3, is required, and a blank or unparsable
                // value also returns at once.
                string bandWidthName = ImpHelper.BuildValidColName("Rx Bandwidth(KHz)");
                double bandWidth = 0;

                if (dataRow[bandWidthName].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                    return false;
                }

                if (!double.TryParse(dataRow[bandWidthName].ToString(), out bandWidth))
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                    return false;
                }

                // Only 12.5, 20 or 25 pass; "12.50" parses to 12.5 and is accepted.
                if (bandWidth != 12.5 && bandWidth != 25 && bandWidth != 20)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                    isOk = false;
                }

                // When a band with ID 8 is configured, 20 KHz is allowed only for frequencies
                // inside that band, so 20 at a frequency outside it marks column 3.
                if (m_7_800BandTypeInfo != null && !Common.CheckFreqWhetherBelongToTheRange(m_7_800BandTypeInfo, freqRx, 0))
                {
                    if (bandWidth == 20)
                    {
                        excelLib.SetOneCellBackgroundColor(rowIndex, 3);
                        isOk = false;
                    }
                }



                return isOk;
            }
        }

        /// <summary>
        /// Needs an exact match in InitSet.Instance.AllEnableModelNumbers. On success it stores the
        /// match for InitBandTypeInfoByModelNumber and GetModelNumberInfo; errorMsg is replaced,
        /// not appended.
        /// </summary>
        private bool CheckModeNumberRowValid(Int32 rowIndex, DataRow row, ref string errorMsg)
        {
            string colName = ImpHelper.BuildValidColName("Model Number");
            if (row.IsNull(colName) || row[colName].ToString() == "")
            {
                errorMsg = "Model Number is empty.";
                return false;
            }

            string modelNumber = row[colName].ToString();

            // A failed lookup also clears any model stored by an earlier call.
            m_ModelNumberInfo = InitSet.Instance.AllEnableModelNumbers.Find((n) => n.ModelNumber == modelNumber);

            if (m_ModelNumberInfo == null)
            {
                errorMsg = string.Format("Model Number \"{0}\" is not supported.", modelNumber);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only User Group Name in column 1 is checked: it is required and may hold at most 14
        /// characters.
        /// </summary>
        private bool CheckUserGroupInformationSettingRowValid(int rowIndex, DataRow dataRow, ref string errorMsg)
        {
            bool isOk = true;

            {
                string colName = ImpHelper.BuildValidColName("User Group Name");
                if (dataRow.IsNull(colName) || dataRow[colName].ToString() == "")
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

                if (dataRow[colName].ToString().Length > 14)
                {
                    excelLib.SetOneCellBackgroundColor(rowIndex, 1);
                    isOk = false;
                }

            }

            return isOk;
        }



        /// <summary>
        /// Returns null until a Model Number Information row has passed the check.
        /// </summary>
        public PelsaVan.BaseData.ModelNumberInfo GetModelNumberInfo()
        {
            return m_ModelNumberInfo;
        }

        #endregion

    }
}
