/*
 * Fills the input-summary parts of an Excel report: a version header, project details, the
 * flowsheet configuration, feed water data and flow-rate specifications. The values come from
 * shared data holders (WinflowsData tables, FlowsheetData flags, Globals settings) and go into
 * fixed cells or into cells found relative to named ranges such as FeedInfo, Feed_Information and
 * FlowSpec. Several methods delete preset rows that do not apply to the current flowsheet, which
 * moves everything below them up. A running row counter keeps each later write on the right row.
 * PrintFlowsheetConfiguration sets the shared PassType field that PrintFlowRateSpecifications
 * reads, so the latter depends on the former having run for the current flowsheet.
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL;

namespace AppUI
{
    public partial class ExcelReport
    {
        #region Export Result to Excel
        
        private void GetUFData(Excel.Workbook workbook)
        {

        }
        /// <summary>
        /// Makes the Excel application held in the app field visible on screen.
        /// </summary>
        public void VisibleExcel()
        {
            app.Visible = true;
        }
        /// <summary>
        /// Writes version into cell A2 and dbVersion into row 2 at a column that depends on the
        /// sheet name. Sheets with different layouts keep the database version in different
        /// columns, for example column 5 for the streams sheet and column 10 for CAPEX-OPEX. A
        /// sheet whose name is not listed gets column 7.
        /// </summary>
        private void PrintHeader(Excel.Worksheet workSheet)
        {
            workSheet.Cells[2, 1] = version;
            // The comparison is exact, so any language value other than "English", including
            // "Chinese", takes the second switch.
            if (WinflowsCalcDLL.Globals.cmbLanguage.Equals("English"))
            {
                // Names are compared upper-cased, so a sheet called "Streams Info" still matches
                // "STREAMS INFO".
                switch (workSheet.Name.ToUpper())
                {
                    case "STREAMS INFO":
                        workSheet.Cells[2, 5] = dbVersion;
                        break;
                    case "RESULTS SUMMARY":
                    case "ELEMENT DETAIL DATA":
                        workSheet.Cells[2, 6] = dbVersion;
                        break;
                    case "PELTON WHEEL":
                    case "WORK EXCHANGER":
                    case "TURBO":
                        workSheet.Cells[2, 4] = dbVersion;
                        break;
                    case "CAPEX-OPEX":
                        workSheet.Cells[2, 10] = dbVersion;
                        break;
                    case "EDI":
                        workSheet.Cells[2, 6] = dbVersion;
                        break;
                    default:
                        workSheet.Cells[2, 7] = dbVersion;
                        break;
                }
            }
            else
            {
                // ToUpper leaves Chinese characters unchanged and only affects Latin letters,
                // which is why the mixed name "PELTON轮" is written in upper case.
                switch (workSheet.Name.ToUpper())
                {
                    case "流股":
                        workSheet.Cells[2, 5] = dbVersion;
                        break;
                    case "膜元件信息":
                    case "涡轮":
                    case "功交换器":
                    case "EDI":
                        workSheet.Cells[2, 6] = dbVersion;
                        break;
                    case "CAPEX-OPEX":
                        workSheet.Cells[2, 10] = dbVersion;
                        break;
                    case "PELTON轮":
                        workSheet.Cells[2, 4] = dbVersion;
                        break;
                    default:
                        workSheet.Cells[2, 7] = dbVersion;
                        break;
                }
            }
        }
        /// <summary>
        /// Only the first row of ProjectInfo is used, and an empty table leaves rows 5–10 of column
        /// C untouched. ProjectName is written as the raw cell object, while the other fields are
        /// converted to text and trimmed.
        /// </summary>
        private void PrintProjectInformation(Excel.Worksheet workSheet)
        {
            if (WinflowsData.ProjectInfo.Rows.Count > 0)
            {
                workSheet.Cells[5, 3] = WinflowsData.ProjectInfo.Rows[0]["ProjectName"];
                workSheet.Cells[6, 3] = WinflowsData.ProjectInfo.Rows[0]["Engineer"].ToString().Trim();
                workSheet.Cells[7, 3] = WinflowsData.ProjectInfo.Rows[0]["Location"].ToString().Trim();
                workSheet.Cells[8, 3] = WinflowsData.ProjectInfo.Rows[0]["EMail"].ToString().Trim();
                workSheet.Cells[9, 3] = WinflowsData.ProjectInfo.Rows[0]["Phone"].ToString().Trim();
                workSheet.Cells[10, 3] = WinflowsData.ProjectInfo.Rows[0]["Notes"].ToString().Trim();
            }
        }
        /// <summary>
        /// Fills the flowsheet configuration block, which starts at row 13 of the sheet. Rows that
        /// the current pass layout does not use are deleted. As a result, the positions of the
        /// product, bypass and recycle rows depend on PassType.
        /// </summary>
        private void PrintFlowsheetConfiguration(Excel.Worksheet workSheet)
        {
            // Any ThreadStateException from changing the apartment state is swallowed, so the
            // export goes on in whatever state the thread already has.
            try { Thread.CurrentThread.ApartmentState = ApartmentState.STA; } catch (ThreadStateException) { }
            string flowsSheet = "";
            string feedPre = "";
            string feedPost = "";
            string prodPre = "";
            string prodPost = "";
            string feedStripper = "";
            string prodStripper = "";
            string feedBypass = "";
            string prodRecycle = "";
            Excel.Range ro;
            // PassType becomes 1 for a single pass, 2 for two pass or two stage, and 3 for either
            // three-pass flag. If no flag is set, PassType keeps its earlier value and the
            // flowsheet label stays empty.
            if (FlowsheetData.isSingleStage)
            {
                PassType = 1;
                flowsSheet = "Single Pass Flowsheet";
            }
            else if (FlowsheetData.isTwoPass)
            {
                PassType = 2;
                flowsSheet = "Two Pass Flowsheet";
            }
            else if (FlowsheetData.isTwoStage)
            {
                PassType = 2;
                flowsSheet = "Two Stage Flowsheet";
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                PassType = 3;
                flowsSheet = "Three Pass Flowsheet";
            }

            feedPre = (!FlowsheetData.isFeedPreDose) ? "No" : "Yes";
            feedPost = (!FlowsheetData.isFeedAfterDose) ? "No" : "Yes";
            prodPre = (!FlowsheetData.isProductDose) ? "No" : "Yes";
            prodPost = (!FlowsheetData.isProduct1Dose) ? "No" : "Yes";
            feedStripper = (!FlowsheetData.isFeedStripper) ? "No" : "Yes";
            prodStripper = (!FlowsheetData.isProductStripper) ? "No" : "Yes";
            feedBypass = (!FlowsheetData.isFeedByPass) ? "No" : "Yes";
            // Becomes "Yes" when any one of Recycle to Recycle5 in the first flow-specification
            // row is above zero.
            prodRecycle = ((Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) <= 0) && (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) <= 0) && (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) <= 0) && (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) <= 0) && (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) <= 0)) ? "No" : "Yes";
            workSheet.Cells[13, 4] = flowsSheet.ToString();
            workSheet.Cells[13, 10] = feedPre;
            workSheet.Cells[14, 10] = feedPost;
            workSheet.Cells[14, 4] = feedStripper;
            // row is a shared field, not a local. The code works down from row 15, the first row
            // whose presence depends on the pass count.
            row = 15;
            // Two- and three-pass flowsheets fill the intermediate row. A single pass deletes it,
            // so row 15 then holds the former row 16 and row stays at 15.
            if (PassType == 2 || PassType == 3)
            {
                if (FlowsheetData.isInterStripper)
                    workSheet.Cells[row, 4] = "Yes";
                else
                    workSheet.Cells[row, 4] = "No";
                if (FlowsheetData.isInterDose)
                    workSheet.Cells[row, 10] = "Yes";
                else
                    workSheet.Cells[row, 10] = "No";
                row++;
            }
            else
            {
                ro = (Excel.Range)((Excel.Range)workSheet.Cells[row, 1]).EntireRow;
                ro.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            // The pre-product row follows the same rule, and only three-pass flowsheets keep it.
            // Trace for a single pass: both deletes happen at row 15, so the product row ends up
            // at 15, bypass at 16 and recycle at 17.
            if (PassType == 3)
            {
                if (FlowsheetData.isPreProductStripper)
                    workSheet.Cells[row, 4] = "Yes";
                else
                    workSheet.Cells[row, 4] = "No";
                if (FlowsheetData.isPreProductDose)
                    workSheet.Cells[row, 10] = "Yes";
                else
                    workSheet.Cells[row, 10] = "No";
                row++;
            }
            else
            {
                ro = (Excel.Range)((Excel.Range)workSheet.Cells[row, 1]).EntireRow;
                ro.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            workSheet.Cells[row, 4] = prodStripper;
            workSheet.Cells[row, 10] = prodPost;
            row++;
            workSheet.Cells[row, 4] = feedBypass;
            workSheet.Cells[row, 10] = prodPre;
            row++;
            workSheet.Cells[row, 4] = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0) ? "Yes" : "No";
            // A single pass has no intermediate pump, so column 10 of the recycle row is always
            // "No" in that case.
            if (PassType == 2 || PassType == 3)
            {
                workSheet.Cells[row, 10] = (FlowsheetData.isInterPump) ? "Yes" : "No";
            }
            else
                workSheet.Cells[row, 10] = "No";
            row++;
            // Two-stage flowsheets have PassType 2 but are not two pass, so they fall to the else
            // branch. That branch deletes the three extra recycle rows at the current row.
            if (FlowsheetData.isTwoPass || PassType == 3)
            {
                workSheet.Cells[row, 4] = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0) ? "Yes" : "No";
                if (PassType == 2 || PassType == 3)
                {
                    workSheet.Cells[row, 10] = (FlowsheetData.isPreProductPump) ? "Yes" : "No";
                }
                row++;
                workSheet.Cells[row, 4] = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0) ? "Yes" : "No";
                // Trace for three pass: Recycle2 goes on row 20, Recycle3 and Recycle5 on row 21,
                // and Recycle4 on row 22, after which row is 23. For two pass, column 7 is cleared
                // and the unused Recycle4 row below it is deleted.
                if (PassType == 3)
                {
                    workSheet.Cells[row, 10] = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0) ? "Yes" : "No";
                    row++;
                    workSheet.Cells[row, 4] = (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0) ? "Yes" : "No";
                }
                else
                {
                    workSheet.Cells[row, 7] = "";
                    row++;
                    ro = (Excel.Range)((Excel.Range)workSheet.Cells[row, 1]).EntireRow;
                    ro.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                }
                row++;
            }
            else
            {
                ro = (Excel.Range)((Excel.Range)workSheet.Cells[row, 1]).EntireRow;
                ro.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                ro = (Excel.Range)((Excel.Range)workSheet.Cells[row, 1]).EntireRow;
                ro.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                ro = (Excel.Range)((Excel.Range)workSheet.Cells[row, 1]).EntireRow;
                ro.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            // Excel named ranges move with deleted rows, so going two rows above FeedInfo finds
            // the energy-recovery row however many rows were removed earlier.
            Excel.Range cell = (Excel.Range)workSheet.Range["FeedInfo", "FeedInfo"];
            int row1 = cell.Row;

            row1 -= 2;

            // The device label and the recovery "Yes" are written only when a turbo, Pelton or ERI
            // device is present; otherwise both cells keep what the sheet already holds.
            if (FlowsheetData.isTurbo || FlowsheetData.isPelton || FlowsheetData.isERI)
                prodRecycle = "Yes";
            if (FlowsheetData.isTurbo || FlowsheetData.isPelton || FlowsheetData.isERI)
                workSheet.Cells[row1, 10] = prodRecycle.ToString();
            // These checks run in order and each overwrites column 7. If several flags are set,
            // the last matching one wins, with the PEX label last.
            if (FlowsheetData.isTurbo)
                workSheet.Cells[row1, 7] = "Turbo Charger";
            if (FlowsheetData.isPelton)
                workSheet.Cells[row1, 7] = "Pelton Wheel";
            if (FlowsheetData.isERI && Globals.IsWEX)
                workSheet.Cells[row1, 7] = "Work Exchanger";
            if (FlowsheetData.isERI && Globals.IsPEX)
                workSheet.Cells[row1, 7] = "Pressure Exchanger";
        }
        /// <summary>
        /// Writes feed temperature, pH, SDI and the ion composition below the sheet's feed named
        /// range. With isEDISheet set, the values come from the EDI stream rather than from stream
        /// 0 and the layout changes.
        /// </summary>
        private void PrintFeedInformation(Excel.Worksheet workSheet, bool isEDISheet)
        {
            try { Thread.CurrentThread.ApartmentState = ApartmentState.STA; } catch (ThreadStateException) { }
            string RO1Temp = "";
            string WA = "";
            string RO2Temp = "";
            string FeedTemp = "";
            string RO3Temp = "";
            Excel.Range feedInfo;
            string Source = string.Empty;
            int EDIStreamNumber = 0;
            // The stream number is the first cell of EDILocator, remapped for a few values. 32 and
            // 76 both become 32, 46 becomes 49, 47 becomes 52, and anything else is used as is.
            // For example, 76 is first stored, then replaced by 32. An empty table leaves 0.
            if (WinflowsData.EDILocator.Rows.Count > 0)
            {
                EDIStreamNumber = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32 || Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 76)
                    EDIStreamNumber = 32;
                if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                    EDIStreamNumber = 49;
                else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                    EDIStreamNumber = 52;
            }

            // The sheet name is compared exactly, without upper-casing. The EDI sheet uses the
            // named range Feed_Information and every other sheet uses FeedInfo.
            if (workSheet.Name == "EDI")
            {
                feedInfo = (Excel.Range)workSheet.Range["Feed_Information", "Feed_Information"];
            }
            else
            {
                feedInfo = (Excel.Range)workSheet.Range["FeedInfo", "FeedInfo"];
            }

            // A FeedSource of 1 gets a fixed label in the current language. Any other value is
            // looked up by key in MasterData.FeedSource, and that row's Name is used.
            if (FlowsheetData.FeedSource == 1)
            {
                if (Globals.cmbLanguage == "English")
                    Source = "User defined";
                else
                    Source = "使用定义";
            }
            else
                Source = MasterData.FeedSource.Rows.Find(FlowsheetData.FeedSource)["Name"].ToString();

            // The named range marks the heading row, and the first data row is the one just below
            // it.
            int row1 = feedInfo.Row;

            WA = StreamsHelper.GetStreamSDI(0).ToString("0.00", UnitHelper.NumberFormat);
            row1++;
            if (Globals.cmbLanguage == "English")
                workSheet.Cells[row1, 1] = "Temperature, " + tempUnit;
            else
                workSheet.Cells[row1, 1] = "温度, " + tempUnit;

            // On the EDI sheet the EDI stream's temperature is converted to the display unit and
            // formatted with two decimals. Other sheets get Globals.FeedTemp as stored.
            if (isEDISheet)
                workSheet.Cells[row1, 4] = UnitHelper.ToExtTemp((double)StreamsHelper.GetStreamTemperature(EDIStreamNumber), UnitHelper.TempUnit).ToString("0.00");
            else
                workSheet.Cells[row1, 4] = Globals.FeedTemp;
            // The per-unit temperatures go in label/value column pairs 5–6, 7–8 and 9–10. The
            // first pair is always written, the second only for two-stage or multi-pass, and the
            // third only for three pass.
            if (!FlowsheetData.isEDIStandAlone && !isEDISheet)
            {
                workSheet.Cells[row1, 5] = "RO-1:";
                workSheet.Cells[row1, 6] = Globals.RO1Temp;
                if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
                {
                    workSheet.Cells[row1, 7] = "RO-2:";
                    workSheet.Cells[row1, 8] = Globals.RO2Temp;
                }
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    workSheet.Cells[row1, 7] = "RO-2:";
                    workSheet.Cells[row1, 8] = Globals.RO2Temp;
                    workSheet.Cells[row1, 9] = "RO-3:";
                    workSheet.Cells[row1, 10] = Globals.RO3Temp;
                }
            }
            row1++;

            // On the EDI sheet, pH is moved up onto the temperature row, in columns 6 and 9. The
            // labels in columns 1 and 6 of the now-unused pH row are then cleared.
            if (isEDISheet)
            {
                workSheet.Cells[row1 - 1, 6] = Globals.cmbLanguage == "English" ? "Feed pH" : "进料 pH";
                workSheet.Cells[row1 - 1, 9] = StreamsHelper.GetStreampH(EDIStreamNumber);
                workSheet.Cells[row1, 1] = "";
                workSheet.Cells[row1, 6] = "";
            }
            else
                workSheet.Cells[row1, 4] = StreamsHelper.GetStreampH(0);

            // When EDI is stand-alone, the sheet has SDI in column 8 instead of 9.
            if (!isEDISheet)
            {
                if (FlowsheetData.isEDIStandAlone)
                    workSheet.Cells[row1, 8] = StreamsHelper.GetStreamSDI(0);
                else
                    workSheet.Cells[row1, 9] = StreamsHelper.GetStreamSDI(0);
            }
            // Skipping three rows puts row1 on the first ion row. The composition heading goes
            // into the row just above it.
            row1 = row1 + 3;
            if (Globals.cmbLanguage == "English")
                workSheet.Cells[row1 - 1, 1] = "Feed Stream Composition(mg/L): Source - " + Source;
            else
                workSheet.Cells[row1 - 1, 1] = "给水组分(mg/L)：水源 - " + Source;
            System.Data.DataTable WAComposition = new System.Data.DataTable();
            // The EDI stream's composition is used only when the flowsheet has EDI and the EDI
            // sheet is being filled. Both operands are bools, so the single & gives the same
            // result as &&.
            if (FlowsheetData.isEDI & isEDISheet)
            {
                WAComposition = StreamsHelper.GetStreamCompositionForOutput(EDIStreamNumber);
            }
            else
                WAComposition = WinflowsData.WAComposition;
            // i counts every composition row, including those skipped below, so Chineseions[i]
            // stays at the same index as the current row of the table.
            string[] Chineseions = Globals.GetChineseIonNames(null);
            int i = 0;
            int Iniline = row1;
            foreach (System.Data.DataRow row in WAComposition.Rows)
            {
                // Rows whose Ion contains "Total" are not printed, but they still advance i.
                if (row["Ion"].ToString().Contains("Total"))
                    i++;
                else
                {
                    // From the 13th printed ion onward, row1 is past Iniline+11. A whole row is
                    // then inserted at row1 before the ion is written, which pushes everything
                    // below down by one.
                    if (row1 > Iniline + 11)
                    {
                        Excel.Range rows = (Excel.Range)workSheet.Cells[row1, 10];
                        Excel.Range temp = (Excel.Range)rows.EntireRow;
                        temp.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                    }
                    // The first nine ions fill columns 1 and 4 from Iniline downward. From the
                    // tenth on, ions wrap to columns 6 and 9, starting again at the top. For
                    // example, with Iniline 30, ions 1–9 go on rows 30–38 and ion 10 goes to row
                    // 30 on the right.
                    if (row1 < Iniline + 9)
                    {
                        if (Globals.cmbLanguage == "Chinese")
                            workSheet.Cells[row1, 1] = Chineseions[i];
                        else
                            workSheet.Cells[row1, 1] = row["Ion"].ToString();
                        workSheet.Cells[row1, 4] = row["mg/L"];
                    }
                    else if (row1 >= Iniline + 9)
                    {
                        if (Globals.cmbLanguage == "Chinese")
                            workSheet.Cells[row1 - 9, 6] = Chineseions[i];
                        else
                            workSheet.Cells[row1 - 9, 6] = row["Ion"].ToString();
                        workSheet.Cells[row1 - 9, 9] = row["mg/L"];
                    }
                    row1++;
                    i++;
                }
            }
        }
        /// <summary>
        /// Compares the label upper-cased and trimmed against the three English flow labels and
        /// returns the matching Chinese text. Any other input returns an empty string.
        /// </summary>
        private string GetChineseString(string OriginName)
        {
            string ChineseName = string.Empty;
            if (OriginName.ToUpper().Trim() == "Product Flow:".ToUpper().Trim())
            {
                ChineseName = "产水流量 :";
            }
            else if (OriginName.ToUpper().Trim() == "Feed Flow:".ToUpper().Trim())
            {
                ChineseName = "进水流量 :";
            }
            else if (OriginName.ToUpper().Trim() == "Concentrate Flow:".ToUpper().Trim())
            {
                ChineseName = "浓水流量 :";
            }
            return ChineseName;
        }

        /// <summary>
        /// Fills the flow-rate block below the FlowSpec named range: the specified flow,
        /// recoveries, bypass and the recycle rows. Rows that do not apply are deleted in place, so
        /// row1 is not advanced after a delete. PassType must already match the flowsheet.
        /// </summary>
        private void PrintFlowRateSpecifications(Excel.Worksheet workSheet)
        {
            try { Thread.CurrentThread.ApartmentState = ApartmentState.STA; } catch (ThreadStateException) { }
            int row1 = 0;
            Excel.Range flowSpecifications;
            flowSpecifications = (Excel.Range)workSheet.Range["FlowSpec", "FlowSpec"];
            row1 = flowSpecifications.Row;
            string getFlow = "";
            string getRecovery = "";
            // The named range is looked up before this check, but no cell is written when the
            // table is empty.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                return;
            DataRow dr = WinflowsData.FlowSpecification.Rows[0];
            // Flow Spec selects the label: 0 for product, 1 for feed, and any other value for
            // concentrate.
            int FlowSpec = Convert.ToInt32(dr["Flow Spec"]);
            string strProdHeader = string.Empty;
            if (FlowSpec == 0)
                strProdHeader = "Product Flow:";
            else if (FlowSpec == 1)
                strProdHeader = "Feed Flow:";
            else
                strProdHeader = "Concentrate Flow:";
            row1++;
            if (Globals.cmbLanguage == "Chinese")
            {
                strProdHeader = GetChineseString(strProdHeader);
            }
            // The flow value is read by column position, not by name. With Flow Spec 1, for
            // example, the second column of the row is used, so the table's column order has to
            // follow the spec codes.
            getFlow = dr[FlowSpec].ToString().Trim();
            getRecovery = Convert.ToString(dr["Recovery1"], UnitHelper.NumberFormat);
            workSheet.Cells[row1, 1] = strProdHeader;
            // The stored flow is converted to the external flow unit, and the unit label goes
            // beside it in column 5.
            workSheet.Cells[row1, 4] = UnitHelper.ToExtFlow((double)Utilities.GetValue(getFlow), UnitHelper.FlowUnit);
            workSheet.Cells[row1, 5] = flowUnit;
            row1++;
            // Recovery1 always goes in column 4. For PassType 2 or 3, Recovery2 is added with its
            // label in column 5 and its value in column 6. For PassType 3, Recovery3 is added with
            // its label in column 7 and its value in column 8.
            workSheet.Cells[row1, 4] = dr["Recovery1"];
            if (PassType == 2 || PassType == 3)
            {
                workSheet.Cells[row1, 6] = dr["Recovery2"];
                workSheet.Cells[row1, 5] = "RO2";
            }
            if (PassType == 3)
            {
                workSheet.Cells[row1, 8] = dr["Recovery3"];
                workSheet.Cells[row1, 7] = "RO3";
            }
            row1++;
            // Bypass is shown as a percentage or as a converted flow, depending on
            // isByPassPercent. Without a bypass the row is deleted and row1 stays, so the next row
            // moves up into its place.
            if (FlowsheetData.isFeedByPass)
            {
                if (Convert.ToBoolean(dr["isByPassPercent"]))
                {
                    workSheet.Cells[row1, 4] = dr["Bypass"];
                    workSheet.Cells[row1, 5] = "%";
                }
                else
                {
                    workSheet.Cells[row1, 4] = UnitHelper.ToExtFlow((double)Utilities.GetValue(dr["Bypass"]), UnitHelper.FlowUnit);
                    workSheet.Cells[row1, 5] = flowUnit;
                }
                row1++;
            }
            else
            {
                flowSpecifications = (Excel.Range)((Excel.Range)workSheet.Cells[row1, 1]).EntireRow;
                flowSpecifications.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            // One isRecyclePercent flag sets the unit for every recycle value in this method, not
            // only for Recycle.
            if (Utilities.GetValue(dr["Recycle"]) > 0)
            {
                if (Convert.ToBoolean(dr["isRecyclePercent"]))
                {
                    workSheet.Cells[row1, 4] = dr["Recycle"];
                    workSheet.Cells[row1, 5] = "%";
                }
                else
                {
                    workSheet.Cells[row1, 4] = UnitHelper.ToExtFlow((double)Utilities.GetValue(dr["Recycle"]), UnitHelper.FlowUnit);
                    workSheet.Cells[row1, 5] = flowUnit;
                }
                row1++;
            }
            else
            {
                flowSpecifications = (Excel.Range)((Excel.Range)workSheet.Cells[row1, 1]).EntireRow;
                flowSpecifications.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            // Recycle2 goes in columns 4–5 and Recycle3 in columns 9–10 of the same row. The row
            // is deleted when both are exactly zero.
            if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (Utilities.GetValue(dr["Recycle2"]) > 0 || Utilities.GetValue(dr["Recycle3"]) > 0)
                {
                    if (Convert.ToBoolean(dr["isRecyclePercent"]))
                    {
                        workSheet.Cells[row1, 4] = dr["Recycle2"];
                        workSheet.Cells[row1, 5] = "%";
                    }
                    else
                    {
                        workSheet.Cells[row1, 4] = UnitHelper.ToExtFlow((double)Utilities.GetValue(dr["Recycle2"]), UnitHelper.FlowUnit);
                        workSheet.Cells[row1, 5] = flowUnit;
                    }
                    if (Utilities.GetValue(dr["Recycle3"]) > 0)
                    {
                        if (Convert.ToBoolean(dr["isRecyclePercent"]))
                        {
                            workSheet.Cells[row1, 9] = dr["Recycle3"];
                            workSheet.Cells[row1, 10] = "%";
                        }
                        else
                        {
                            workSheet.Cells[row1, 9] = UnitHelper.ToExtFlow((double)Utilities.GetValue(dr["Recycle3"]), UnitHelper.FlowUnit);
                            workSheet.Cells[row1, 10] = flowUnit;
                        }
                    }
                    row1++;
                }
                else if (Utilities.GetValue(dr["Recycle2"]) == 0 && Utilities.GetValue(dr["Recycle3"]) == 0)
                {
                    flowSpecifications = (Excel.Range)((Excel.Range)workSheet.Cells[row1, 1]).EntireRow;
                    flowSpecifications.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                }
            }
            // For three-pass flowsheets, the Recycle4/Recycle5 row is filled the same way, or
            // deleted when both are zero or below.
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                if (Utilities.GetValue(dr["Recycle4"]) > 0 || Utilities.GetValue(dr["Recycle5"]) > 0)
                {
                    if (Convert.ToBoolean(dr["isRecyclePercent"]))
                    {
                        workSheet.Cells[row1, 4] = dr["Recycle4"];
                        workSheet.Cells[row1, 5] = "%";
                    }
                    else
                    {
                        workSheet.Cells[row1, 4] = UnitHelper.ToExtFlow((double)Utilities.GetValue(dr["Recycle4"]), UnitHelper.FlowUnit);
                        workSheet.Cells[row1, 5] = flowUnit;
                    }
                    if (Utilities.GetValue(dr["Recycle5"]) > 0)
                    {
                        if (Convert.ToBoolean(dr["isRecyclePercent"]))
                        {
                            workSheet.Cells[row1, 9] = dr["Recycle5"];
                            workSheet.Cells[row1, 10] = "%";
                        }
                        else
                        {
                            workSheet.Cells[row1, 9] = UnitHelper.ToExtFlow((double)Utilities.GetValue(dr["Recycle5"]), UnitHelper.FlowUnit);
                            workSheet.Cells[row1, 10] = flowUnit;
                        }
                    }
                    row1++;
                }
                else
                {
                    flowSpecifications = (Excel.Range)((Excel.Range)workSheet.Cells[row1, 1]).EntireRow;
                    flowSpecifications.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                }
            }
            else
            {
                // For flowsheets other than three pass, the Recycle4/5 row is deleted. Two-stage
                // and single-pass flowsheets never reached the Recycle2/3 row above, so a second
                // delete removes that row as well. Trace for two stage: the first delete removes
                // the Recycle2/3 row, and the second removes the Recycle4/5 row that has moved up
                // into its place.
                flowSpecifications = (Excel.Range)((Excel.Range)workSheet.Cells[row1, 1]).EntireRow;
                flowSpecifications.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                if (!FlowsheetData.isTwoPass)
                {
                    flowSpecifications = (Excel.Range)((Excel.Range)workSheet.Cells[row1, 1]).EntireRow;
                    flowSpecifications.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                }
            }
        }
        #endregion
    }
}
