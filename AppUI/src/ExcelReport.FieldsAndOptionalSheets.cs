/*
 * Fills the optional parts of an Excel report: the Pelton wheel input and output tables, and a
 * CAPEX/OPEX sheet whose cells hold live formulas. It also reads the app configuration to decide
 * which report sections are on. The fields hold state shared across the partial class. The unit
 * labels are written beside converted values, the section flags are set by CheckReportOptions, and
 * rng is a scratch range that the sheet writers reuse. Both sheet writers place data relative to
 * named cells in the workbook template. CapexOpexSheet names a cell "MembTotalRow" while writing,
 * then looks it up again to build its final totals.
 */
using System;
using System.Linq;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL;
using System.Configuration;
using System.Diagnostics;

namespace AppUI
{
    public partial class ExcelReport
    {
        #region Variables
        
        private System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
        private string path = string.Empty;

        private double FlowPass1 = 0;
        private double FlowPass2 = 0;
        private double FlowPass3 = 0;
        private double MainFeedFlow = 0;
        private double PressPass1 = 0;
        private double PressPass2 = 0;
        private double PressPass3 = 0;
        private double TotalPermPass1 = 0;
        private double TotalPermPass2 = 0;
        private double TotalPermPass3 = 0;
        private double TurboTotalPower = 0;

        //Sec... Data tables
        private int[] SoftnerID = new int[6];

        //db-Data Layer
        private DAL objDAL = new DAL();
        public string EDIStackModel = string.Empty;
        private int RowAfterPumpSection = 0;
        /// <summary>
        /// Display unit labels; PeltonWheel writes flowUnit and pressUnit next to converted values,
        /// so they need to be set before it runs.
        /// </summary>
        private string flowUnit = string.Empty;
        private string pressUnit = string.Empty;
        private string tempUnit = string.Empty;
        private string fluxUnit = string.Empty;
        private string designName = string.Empty;
        private string version = string.Empty;
        private string dbVersion = string.Empty;

        /// <summary>
        /// Defaults for the report sections; CheckReportOptions overwrites every one of these
        /// except isUF.
        /// </summary>
        private bool isInputSummary = true;
        private bool isResultsSummary = true;
        private bool isProcessSummary = true;
        private bool isStreamsInfo = true;
        private bool isElementDetail = false;
        private bool isEDI = true;
        private bool isERD = false;
        private bool isCapex = false;
        private bool isUF = false;

        private ROData tempROData = new ROData(6);
        /// <summary>
        /// Scratch range reassigned by each writer to locate named anchor cells; it holds no
        /// meaning between calls.
        /// </summary>
        private Excel.Range rng = null; 
        #endregion
        #region HelperMethods

        /// <summary>
        /// Write Pelton Wheel
        /// </summary>
        private void PeltonWheel(Excel.Worksheet ws)
        {
            // Values go in column 6 (F) and unit labels two columns left in column 4 (D); the
            // starting row is replaced once the named anchor is found.
            int iRow = 6; int iCol = 6;
            double dValue = 0;

            // Parameter names from the database, used only to relabel the in-memory Pelton rows.
            DataView dvData = objDAL.GetPeltonWheelData();

            // Both language branches copy the database Parameter text into the PeltonWheel row
            // with the same ParamID, so the report shows names in the selected language; any other
            // language leaves names as they are.
            if (WinflowsData.PeltonWheel.Rows.Count > 0)
            {
                DataTable dtData = dvData.ToTable();
                if (Globals.cmbLanguage == "Chinese")
                {
                    foreach (DataRow rwChinese in dtData.Rows)
                    {
                        foreach (DataRow rwEnglish in WinflowsData.PeltonWheel.Rows)
                        {
                            if (rwChinese["ParamID"].ToString() == rwEnglish["ParamID"].ToString())
                                rwEnglish["Parameter"] = rwChinese["Parameter"];
                        }
                    }
                }
                else if (Globals.cmbLanguage == "English")
                {
                    foreach (DataRow rwEnglish in dtData.Rows)
                    {
                        foreach (DataRow rwChinese in WinflowsData.PeltonWheel.Rows)
                        {
                            if (rwEnglish["ParamID"].ToString() == rwChinese["ParamID"].ToString())
                                rwChinese["Parameter"] = rwEnglish["Parameter"];
                        }
                    }
                }
            }
            // Input rows start two rows below the cell named "PeltonInput", one row per parameter.
            rng = ws.Range["PeltonInput"];
            iRow = rng.Row + 2;

            DataRow[] rows = null;

            // ParamType 1 rows fill the input block; for example, the third such row lands at
            // PeltonInput.Row + 4.
            rows = WinflowsData.PeltonWheel.Select("ParamType = 1");
            foreach (DataRow row in rows)
            {
                // Pressure, flow and power values are converted from internal units to the user's
                // display units. Any other unit is written raw, with the row's own Unit text as
                // its label.
                if (Utilities.GetValue(row["UnitID"]) == (float)Unit.Pressure)
                {
                    dValue = UnitHelper.ToExtPres(Utilities.GetValue(row["Value"]), UnitHelper.PresUnit);
                    ws.Cells[iRow, iCol - 2] = pressUnit;
                }
                else if (Utilities.GetValue(row["UnitID"]) == (float)Unit.Flow)
                {
                    dValue = UnitHelper.ToExtFlow(Utilities.GetValue(row["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[iRow, iCol - 2] = flowUnit;
                }
                else if (Utilities.GetValue(row["UnitID"]) == (float)Unit.Power)
                {
                    dValue = UnitHelper.ToExtPower(Utilities.GetValue(row["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[iRow, iCol - 2] = UnitHelper.GetUnitName((short)(Unit.Power), UnitHelper.PowerUnit);
                }
                else
                {
                    dValue = Utilities.GetValue(row["Value"]);
                    ws.Cells[iRow, iCol - 2] = Convert.ToString(row["Unit"]);
                }

                ws.Cells[iRow, iCol] = dValue;
                iRow = iRow + 1;
            }

            // Output rows (ParamType 2) use the same layout below the cell named "PeltonOutput".
            rng = ws.Range["PeltonOutput"];
            iRow = rng.Row + 2;
            rows = WinflowsData.PeltonWheel.Select("ParamType = 2");
            foreach (DataRow row in rows)
            {
                if (Utilities.GetValue(row["UnitID"]) == (float)Unit.Pressure)
                {
                    dValue = UnitHelper.ToExtPres(Utilities.GetValue(row["Value"]), UnitHelper.PresUnit);
                    ws.Cells[iRow, iCol - 2] = pressUnit;
                }
                else if (Utilities.GetValue(row["UnitID"]) == (float)Unit.Flow)
                {
                    dValue = UnitHelper.ToExtFlow(Utilities.GetValue(row["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[iRow, iCol - 2] = flowUnit;
                }
                else if (Utilities.GetValue(row["UnitID"]) == (float)Unit.Power)
                {
                    dValue = UnitHelper.ToExtPower(Utilities.GetValue(row["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[iRow, iCol - 2] = UnitHelper.GetUnitName((short)(Unit.Power), UnitHelper.PowerUnit);
                }
                else
                {
                    dValue = Utilities.GetValue(row["Value"]);
                    ws.Cells[iRow, iCol - 2] = Convert.ToString(row["Unit"]);
                }
                ws.Cells[iRow, iCol] = dValue;
                iRow = iRow + 1;
            }
        }

        /// <summary>
        /// Locate the settigns for showing or hiding report sections
        /// for both Filtration and RO calculations
        /// </summary>
        private void CheckReportOptions()
        {
            // Check the app.config for the report sections to display
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Each key must exist in appSettings and hold a value Convert.ToBoolean accepts
            // ("True"/"False"), otherwise this line throws.
            isInputSummary = Convert.ToBoolean(config.AppSettings.Settings["InputSummary"].Value);
            isResultsSummary = Convert.ToBoolean(config.AppSettings.Settings["ResultSummary"].Value);
            isProcessSummary = Convert.ToBoolean(config.AppSettings.Settings["ProcessSummary"].Value);
            isStreamsInfo = Convert.ToBoolean(config.AppSettings.Settings["StreamsInfo"].Value);
            isElementDetail = Convert.ToBoolean(config.AppSettings.Settings["ElementDetail"].Value);
            isEDI = Convert.ToBoolean(config.AppSettings.Settings["EDI"].Value);
            isERD = Convert.ToBoolean(config.AppSettings.Settings["ERD"].Value);
            isCapex = Convert.ToBoolean(config.AppSettings.Settings["CapexOpex"].Value);

            // The CapexOpex setting is read but then overridden, so the CAPEX flag is false
            // whenever this method has run.
            isCapex = false;

            // The configuration can only switch sections off; the flowsheet decides whether EDI
            // and ERD data exist at all.
            if (!FlowsheetData.isEDI)
                isEDI = false;

            // The ERD section stays on only if at least one of the ERI, turbo or Pelton devices is
            // in the flowsheet.
            if (!FlowsheetData.isERI && !FlowsheetData.isTurbo && !FlowsheetData.isPelton)
                isERD = false;

            // A stand-alone EDI design shows only the EDI section, whatever the configuration
            // says.
            if (FlowsheetData.isEDIStandAlone)
            {
                isInputSummary = isResultsSummary = isProcessSummary = isElementDetail = isERD = isStreamsInfo = isCapex = false;
                isEDI = true;
            }
        }

        /// <summary>
        /// Write CAPEX OPEX Columns
        /// </summary>
        private void CapexOpexSheet(Excel.Worksheet ws)
        {
            Excel.Range rng1 = null;
            // The sheet is left untouched when either the other-costs table or the membrane-costs
            // table is empty.
            if (WinflowsData.WinflowsDataBase.CapexOthers.Rows.Count == 0) return;
            if (WinflowsData.WinflowsDataBase.CapexMemb.Rows.Count == 0) return;

            int iRow = 6;
            double dQty = 0;

            //Flow 
            var flow = WinflowsData.CapexOthers.Select("item = 'Flow'");
            // D6 holds the flow value (0 if there is no Flow row); later formulas divide by D6 and
            // by D7.
            if (flow.Length > 0)
                dQty = Utilities.GetValue(flow[0]["Cost"]);
            ws.Cells[iRow, 4] = dQty;
            iRow = iRow + 1;

            //Electric cost
            dQty = Utilities.GetValue(WinflowsData.WinflowsDataBase.CapexOthers.Rows.Find(0)["Cost"]);
            // D7 receives the Cost of the other-costs row whose primary key is 0.
            ws.Cells[iRow, 4] = dQty;

            //Capex Section....
            iRow = 12;
            // Membrane rows start at row 12. Each row after the first inserts a new sheet row, so
            // the template's lower sections shift down instead of being overwritten; three
            // membranes fill rows 12–14 and leave the total on row 15.
            int iRowStart = 12;
            int iCount = WinflowsData.CapexMemb.Rows.Count;
            foreach (DataRow row in WinflowsData.CapexMemb.Rows)
            {
                if (iRow > 12)
                {
                    rng1 = (ws.Cells[iRow, 1] as Excel.Range).EntireRow;
                    rng1.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                }

                // ElementID 900 marks a cartridge-filter row, whose label is cut from the first CF
                // text instead of the element catalog.
                if (Utilities.GetValue(row["ElementID"]) == 900)
                {
                    string eleMeb = string.Empty;
                    if (WinflowsData.CF.Rows.Count > 0)
                    {
                        string soft = Convert.ToString(WinflowsData.CF.Rows[0][1]);
                        if (soft.Trim().Length > 0)
                        {
                            // The label runs from the first space up to " Filter Cartridges at ".
                            // For "5 Micron Filter Cartridges at ...", fir is "5" and the phrase
                            // starts at index 8, so Substring(1, 7) gives " Micron". The text must
                            // contain both a space and that phrase.
                            string fir = soft.Substring(0, soft.IndexOf(" "));
                            eleMeb = soft.Substring(soft.IndexOf(" "), soft.IndexOf(" Filter Cartridges at ") - fir.Length);
                        }
                    }
                    ws.Cells[iRow, 1] = eleMeb;
                }
                else
                    ws.Cells[iRow, 1] = ArrayCalculation.elementInfo[MasterData.FindElement(Convert.ToInt32(row["elementid"]))].model;

                ws.Cells[iRow, 2] = Convert.ToInt32(row["ElemCount"]);
                ws.Cells[iRow, 3] = (int)Utilities.GetValue(row["HousingCount"]);
                ws.Cells[iRow, 4] = Convert.ToInt32(row["ElementCost"]);
                ws.Cells[iRow, 5] = Utilities.GetValue(row["HousingCost"]);
                ws.Cells[iRow, 6] = Utilities.GetValue(row["MembLife"]);
                ws.Cells[iRow, 7] = Utilities.GetValue(row["HousingLife"]);
                ws.Cells[iRow, 8] = string.Format("=B{0}*D{0}", iRow);
                ws.Cells[iRow, 9] = string.Format("=C{0}*E{0}", iRow);
                ws.Cells[iRow, 10] = string.Format("=H{0}/D6/24/D7/F{0}", iRow);

                if (Utilities.GetValue(row["ElementID"]) == 900)
                    ws.Cells[iRow, 11] = 0;
                else
                    ws.Cells[iRow, 11] = string.Format("=I{0}/D6/24/D7/G{0}", iRow);

                iRow = iRow + 1;
            }

            #region Total Row
            // Totals sum each column from row 12 to the last membrane row. The cell is named so
            // that later code can find it after the row insertions.
            ws.Cells[iRow, 5] = string.Format("=sum(E{0}:E{1})", iRowStart, iRow - 1);
            ws.Cells[iRow, 8] = string.Format("=sum(H{0}:H{1})", iRowStart, iRow - 1);
            ws.Cells[iRow, 9] = string.Format("=sum(I{0}:I{1})", iRowStart, iRow - 1);
            ws.Cells[iRow, 10] = string.Format("=sum(J{0}:J{1})", iRowStart, iRow - 1);
            ws.Cells[iRow, 11] = string.Format("=sum(k{0}:K{1})", iRowStart, iRow - 1);
            (ws.Cells[iRow, 1] as Excel.Range).Name = "MembTotalRow";
            #endregion

            //Chem Section....
            DataRow[] rows = WinflowsData.CapexOthers.Select("item = 'Chem'");
            // The chemical block starts four rows below the membrane total.
            iRow = iRow + 4;

            iCount = rows.Length;
            iRowStart = iRow;
            foreach (DataRow row in rows)
            {
                ws.Cells[iRow, 1] = Convert.ToString(row["Name"]);
                ws.Cells[iRow, 3] = Utilities.GetValue(row["Misc"]);
                ws.Cells[iRow, 2] = Utilities.GetValue(row["Cost"]);
                // D is quantity times unit cost, divided by D6.
                ws.Cells[iRow, 4] = string.Format("=B{0}*C{0}/D6", iRow);

                iRow = iRow + 1;
            }
            // The sum formula always spans five rows from the block start and sits on the sixth,
            // so the template reserves five chemical rows.
            ws.Cells[iRowStart + 5, 4] = string.Format("=Sum(D{0}:D{1})", iRowStart, iRowStart + 4);


            //Pump Section....
            iRow = iRowStart;
            // Pump rows share the chemical block's rows but use columns G–K, with K = I*J and a
            // five-row sum in the same place.
            rows = WinflowsData.CapexOthers.Select("item = 'Pump'");
            foreach (DataRow row in rows)
            {
                ws.Cells[iRow, 7] = Convert.ToString(row["Name"]);
                ws.Cells[iRow, 9] = Utilities.GetValue(row["Misc"]);
                ws.Cells[iRow, 10] = Utilities.GetValue(row["Cost"]);
                ws.Cells[iRow, 11] = string.Format("=I{0}*J{0}", iRow);

                iRow = iRow + 1;
            }
            ws.Cells[iRowStart + 5, 11] = string.Format("=Sum(K{0}:K{1})", iRowStart, iRowStart + 4);

            #region Stripper Tower
            // The stripper block starts eight rows below the chemical start, in column D. With a
            // block start of 20, rows 28–30 get Misc, Cost and EquipmentCost, and row 31 gets
            // =D29*D28.
            iRow = iRowStart + 8;
            rows = WinflowsData.CapexOthers.Select("item = 'Stripper'");
            foreach (DataRow row in rows)
            {
                ws.Cells[iRow, 4] = Convert.ToInt32(row["Misc"]);
                iRow = iRow + 1;
                ws.Cells[iRow, 4] = Utilities.GetValue(row["Cost"]);

                iRow = iRow + 1;
                ws.Cells[iRow, 4] = Utilities.GetValue(row["EquipmentCost"]);
                iRow = iRow + 1;
                ws.Cells[iRow, 4] = string.Format("=D{0}*D{1}", iRow - 2, iRow - 3);
                iRow = iRow + 1;

                // Row 32 then gets =D31/D6/24/D7/D30 when Misc is positive, otherwise 0.
                if (Convert.ToInt32(row["Misc"]) > 0)
                    ws.Cells[iRow, 4] = string.Format("=D{0}/D6/24/D7/D{1}", iRow - 1, iRow - 2);
                else
                    ws.Cells[iRow, 4] = 0;
            }
            #endregion

            //SUM Membrane and Additive. 
            iRow = iRow + 4;
            // The membrane total row is found again by name because insertions moved it away from
            // row 12.
            rng1 = ws.Range["MembTotalRow"];
            iRowStart = rng1.Row;
            ws.Cells[iRow, 5] = string.Format("=H{0}+I{0}+D{1}", iRowStart, iRow - 5);
            iRow = iRow + 1;

            // E37 adds J+K of the total row, the chemical sum D25, the pump sum K25 and the
            // stripper per-unit cost D32.
            ws.Cells[iRow, 5] = string.Format("=J{0}+K{0}+D{1}+K{2}+D{3}", iRowStart, iRow - 12, iRow - 12, iRow - 5);
        }
        #endregion
    }
}
