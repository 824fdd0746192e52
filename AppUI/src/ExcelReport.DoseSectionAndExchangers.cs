/*
 * Writes the chemical dosing, work exchanger and pressure exchanger sections of an Excel report
 * worksheet from the WinflowsData tables. ProcessDoseSection writes one row per configured dose
 * point in a fixed order and saves the next free row in RowAfterPumpSection. It also records each
 * chemical ID in SoftnerID and reloads MasterData.Chemicals. WorkExchanger and PressExchanger
 * first copy the Parameter text from the DAL parameter data into the exchanger table for English
 * or Chinese, then write input and output rows below the named ranges in the template. Both
 * exchanger methods reuse the class field rng and the unit labels pressUnit and flowUnit held by
 * the class.
 */
using System;
using System.Linq;
using System.Data;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
namespace AppUI
{
    public partial class ExcelReport
    {
        /// <summary>
        /// Writes up to six dose lines starting at row, in this order: Feed (key 1), AfterFeed (key
        /// 2), Inter (key 3), PreProduct (key 4), Product 1 (key 6), Product 2 (key 5). Column 1
        /// gets the chemical type and location, column 5 the scaled flow, column 6 the scaled added
        /// amount, column 8 the target label and column 9 the target value. row advances only when
        /// a line is written, so skipped dose points leave no blank rows.
        /// </summary>
        private void ProcessDoseSection(Excel.Worksheet ws, int row)
        {

            DataRow dRow = null;
            string became = string.Empty;
            string DosedValue;
            Excel.Range rng = null;
            float temp = 0;
            float dosedvalue = 0;
            string s1 = string.Empty;
            // The FlowRateKGPS value of every dose point is multiplied by this factor before it is
            // written to column 5.
            dosedvalue = 86400;
            // Reloads the chemicals table on every call and replaces the shared
            // MasterData.Chemicals, so other code that reads it afterwards sees this fresh copy.
            MasterData.Chemicals = objDAL.GetDosingChemcicals();
            // The ChemicalID primary key is required because the label lookups below use
            // Rows.Find, and DataRowCollection.Find throws when the table has no primary key.
            MasterData.Chemicals.PrimaryKey = new DataColumn[] { MasterData.Chemicals.Columns["ChemicalID"] };
            if (FlowsheetData.isFeedPreDose)
            {
                // Dose rows are looked up by primary key. A missing row or a chemicalID of 0
                // writes nothing, and row is left unchanged.
                dRow = WinflowsData.Dosing.Rows.Find(1);
                if (dRow != null)
                {
                    if (Convert.ToInt32(dRow["chemicalID"]) != 0)
                    {
                        // Chemical ID 10 gets a "#" appended to its location label. Every other
                        // non-zero ID gets the plain label.
                        if (Convert.ToInt32(dRow["chemicalID"]) == 10)
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Feed#";
                        }
                        else
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Feed";
                        // Each dose point stores its chemical ID in a fixed SoftnerID slot,
                        // indexed 0 to 5 in the order the points are handled here. A slot is
                        // written only when its dose line is written, so a skipped point leaves
                        // whatever value the slot already held.
                        SoftnerID[0] = Convert.ToInt32(dRow["chemicalID"]);
                        // Example: a FlowRateKGPS of 0.001 gives 0.001 × 86400 = 86.4, written as
                        // "86.40".
                        temp = Utilities.GetValue(dRow["FlowRateKGPS"]) * dosedvalue;
                        ws.Cells[row, 5] = (temp).ToString("0.00");
                        temp = 0;
                        // Example: an AddedKGPCM of 0.005 gives 5, written as "5.00". Reassigning
                        // temp makes the reset on the line before it have no effect.
                        temp = Utilities.GetValue(dRow["AddedKGPCM"]) * 1000;
                        ws.Cells[row, 6] = (temp).ToString("0.00");
                        // The DosingOption picks which target column is shown. The pH,
                        // TotalHardness and Alkalinity options map to their own columns, and every
                        // other value falls through to TargetLSI with the label "LSI".
                        if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.pH)
                        {
                            became = "pH";
                            DosedValue = Convert.ToString(dRow["Targetph"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.TotalHardness)
                        {
                            became = "ppm TH";
                            DosedValue = Convert.ToString(dRow["TotalHardness"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.Alkalinity)
                        {
                            // Only this Feed branch chooses the alkalinity label by language. Any
                            // language value other than "English" gets the Chinese label, while
                            // the later dose points always write "Alkalinity".
                            if (Globals.cmbLanguage == "English")
                                became = "Alkalinity";
                            else
                                became = "碱度";
                            DosedValue = Convert.ToString(dRow["TargetAlkalinity"]);
                        }
                        else
                        {
                            became = "LSI";
                            DosedValue = Convert.ToString(dRow["TargetLSI"]);
                        }
                        ws.Cells[row, 8] = became;
                        ws.Cells[row, 9] = DosedValue;
                        // Moves to the next row only after a line has been written, so the next
                        // dose point starts directly below this one.
                        row++;
                    }
                }
            }
            if (FlowsheetData.isFeedAfterDose)
            {

                // The AfterFeed dose uses Dosing key 2 and SoftnerID slot 1. Apart from the label,
                // it follows the same steps as the Feed block.
                dRow = WinflowsData.Dosing.Rows.Find(2);
                if (dRow != null)
                {
                    if (Convert.ToInt32(dRow["chemicalID"]) != 0)
                    {
                        if (Convert.ToInt32(dRow["chemicalID"]) == 10)
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in AfterFeed#";
                        }
                        else
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in AfterFeed";
                        SoftnerID[1] = Convert.ToInt32(dRow["chemicalID"]);
                        temp = Utilities.GetValue(dRow["FlowRateKGPS"]) * dosedvalue;
                        ws.Cells[row, 5] = (temp).ToString("0.00");
                        temp = 0;
                        temp = Utilities.GetValue(dRow["AddedKGPCM"]) * 1000;
                        ws.Cells[row, 6] = (temp).ToString("0.00");
                        if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.pH)
                        {
                            became = "pH";
                            DosedValue = Convert.ToString(dRow["Targetph"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.TotalHardness)
                        {
                            became = "ppm TH";
                            DosedValue = Convert.ToString(dRow["TotalHardness"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.Alkalinity)
                        {
                            became = "Alkalinity";
                            DosedValue = Convert.ToString(dRow["TargetAlkalinity"]);
                        }
                        else
                        {
                            became = "LSI";
                            DosedValue = Convert.ToString(dRow["TargetLSI"]);
                        }
                        ws.Cells[row, 9] = DosedValue;
                        ws.Cells[row, 8] = became;
                        row++;
                    }
                }
            }
            // The Inter and PreProduct dose points are written only for two-stage, two-pass,
            // three-pass or three-pass-inter flowsheets. For other layouts they are skipped even
            // if their dose flags are set.
            if ((FlowsheetData.isTwoStage || FlowsheetData.isTwoPass || FlowsheetData.isThreePass) || FlowsheetData.isThreePassInter)
            {
                if (FlowsheetData.isInterDose)
                {
                    // The Inter dose uses Dosing key 3 and SoftnerID slot 2.
                    dRow = WinflowsData.Dosing.Rows.Find(3);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["chemicalID"]) != 0)
                        {
                            if (Convert.ToInt32(dRow["chemicalID"]) == 10)
                            {
                                ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Inter#";
                            }
                            else
                                ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Inter";
                            SoftnerID[2] = Convert.ToInt32(dRow["chemicalID"]);
                            temp = Utilities.GetValue(dRow["FlowRateKGPS"]) * dosedvalue;
                            ws.Cells[row, 5] = (temp).ToString("0.00");
                            temp = 0;
                            temp = Utilities.GetValue(dRow["AddedKGPCM"]) * 1000;
                            ws.Cells[row, 6] = (temp).ToString("0.00");
                            if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.pH)
                            {
                                became = "pH";
                                DosedValue = Convert.ToString(dRow["Targetph"]);
                            }
                            else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.TotalHardness)
                            {
                                became = "ppm TH";
                                DosedValue = Convert.ToString(dRow["TotalHardness"]);
                            }
                            else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.Alkalinity)
                            {
                                became = "Alkalinity";
                                DosedValue = Convert.ToString(dRow["TargetAlkalinity"]);
                            }
                            else
                            {
                                became = "LSI";
                                DosedValue = Convert.ToString(dRow["TargetLSI"]);
                            }
                            ws.Cells[row, 9] = DosedValue;
                            ws.Cells[row, 8] = became;
                            row++;
                        }
                    }
                }
                if (FlowsheetData.isPreProductDose)
                {

                    // The PreProduct dose uses Dosing key 4 and SoftnerID slot 3.
                    dRow = WinflowsData.Dosing.Rows.Find(4);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["chemicalID"]) != 0)
                        {
                            if (Convert.ToInt32(dRow["chemicalID"]) == 10)
                            {
                                ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in PreProduct#";
                            }
                            else
                                ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in PreProduct";
                            SoftnerID[3] = Convert.ToInt32(dRow["chemicalID"]);
                            temp = Utilities.GetValue(dRow["FlowRateKGPS"]) * dosedvalue;
                            ws.Cells[row, 5] = (temp).ToString("0.00");
                            temp = 0;
                            temp = Utilities.GetValue(dRow["AddedKGPCM"]) * 1000;
                            ws.Cells[row, 6] = (temp).ToString("0.00");
                            if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.pH)
                            {
                                became = "pH";
                                DosedValue = Convert.ToString(dRow["Targetph"]);
                            }
                            else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.TotalHardness)
                            {
                                became = "ppm TH";
                                DosedValue = Convert.ToString(dRow["TotalHardness"]);
                            }
                            else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.Alkalinity)
                            {
                                became = "Alkalinity";
                                DosedValue = Convert.ToString(dRow["TargetAlkalinity"]);
                            }
                            else
                            {
                                became = "LSI";
                                DosedValue = Convert.ToString(dRow["TargetLSI"]);
                            }
                            ws.Cells[row, 9] = DosedValue;
                            ws.Cells[row, 8] = became;
                            row++;
                        }
                    }
                }
            }
            if (FlowsheetData.isProduct1Dose)
            {

                // Product 1 reads Dosing key 6 and is written before Product 2, which reads key 5.
                // The sheet order therefore differs from the key order, while the SoftnerID slots
                // (4 and 5) follow the sheet order.
                dRow = WinflowsData.Dosing.Rows.Find(6);
                if (dRow != null)
                {
                    if (Convert.ToInt32(dRow["chemicalID"]) != 0)
                    {
                        if (Convert.ToInt32(dRow["chemicalID"]) == 10)
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Product 1#";
                        }
                        else
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Product 1";
                        SoftnerID[4] = Convert.ToInt32(dRow["chemicalID"]);
                        temp = Utilities.GetValue(dRow["FlowRateKGPS"]) * dosedvalue;
                        ws.Cells[row, 5] = (temp).ToString("0.00");
                        temp = 0;
                        temp = Utilities.GetValue(dRow["AddedKGPCM"]) * 1000;
                        ws.Cells[row, 6] = (temp).ToString("0.00");
                        if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.pH)
                        {
                            became = "pH";
                            DosedValue = Convert.ToString(dRow["Targetph"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.TotalHardness)
                        {
                            became = "ppm TH";
                            DosedValue = Convert.ToString(dRow["TotalHardness"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.Alkalinity)
                        {
                            became = "Alkalinity";
                            DosedValue = Convert.ToString(dRow["TargetAlkalinity"]);
                        }
                        else
                        {
                            became = "LSI";
                            DosedValue = Convert.ToString(dRow["TargetLSI"]);
                        }
                        ws.Cells[row, 9] = DosedValue;
                        ws.Cells[row, 8] = became;
                        row++;
                    }
                }
            }
            if (FlowsheetData.isProductDose)
            {
                dRow = WinflowsData.Dosing.Rows.Find(5);
                if (dRow != null)
                {
                    if (Convert.ToInt32(dRow["chemicalID"]) != 0)
                    {
                        if (Convert.ToInt32(dRow["chemicalID"]) == 10)
                        {
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Product 2#";
                        }
                        else
                            ws.Cells[row, 1] = MasterData.Chemicals.Rows.Find(dRow["chemicalID"])["Type"].ToString() + " in Product 2";
                        SoftnerID[5] = Convert.ToInt32(dRow["chemicalID"]);
                        temp = Utilities.GetValue(dRow["FlowRateKGPS"]) * dosedvalue;
                        ws.Cells[row, 5] = (temp).ToString("0.00");
                        temp = 0;
                        temp = Utilities.GetValue(dRow["AddedKGPCM"]) * 1000;
                        ws.Cells[row, 6] = (temp).ToString("0.00");
                        if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.pH)
                        {
                            became = "pH";
                            DosedValue = Convert.ToString(dRow["Targetph"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.TotalHardness)
                        {
                            became = "ppm TH";
                            DosedValue = Convert.ToString(dRow["TotalHardness"]);
                        }
                        else if (Utilities.GetValue(dRow["DosingOption"]) == (int)Utilities.enDosingOption.Alkalinity)
                        {
                            became = "Alkalinity";
                            DosedValue = Convert.ToString(dRow["TargetAlkalinity"]);
                        }
                        else
                        {
                            became = "LSI";
                            DosedValue = Convert.ToString(dRow["TargetLSI"]);
                        }
                        ws.Cells[row, 9] = DosedValue;
                        ws.Cells[row, 8] = became;
                        row++;
                    }
                }
            }
            // Stores the first row below the last written dose line in a class field. If no dose
            // line was written, this is the row passed in.
            RowAfterPumpSection = row;
        }
        /// <summary>
        /// Fills the work exchanger input block below the "WeXInput" named range and the output
        /// block below "WeXOutput". Values are converted to the report's pressure, flow and power
        /// units, and labels come from the exchanger table's Parameter column, which is localized
        /// first. Column 6 (Dcol) holds values and column 4 (Dcol - 2) holds units.
        /// </summary>
        void WorkExchanger(Excel.Worksheet ws)
        {
            // This start value is replaced by the named range positions before any cell is
            // written.
            int row = 6;
            int Dcol = 6;

            double Value = 0;
            int locatorChecker = 0;
            // The DAL view is fetched on every call, but it is only used when the exchanger table
            // has rows and the language is exactly "Chinese" or "English".
            DataView dv = objDAL.GetWorkExchangerData();
            DataRow[] wre;
            if (WinflowsData.WorkExchanger.Rows.Count > 0)
            {
                DataTable dt = dv.ToTable();
                // Both language branches do the same matching: every Parameter text whose ParamID
                // equals the ParamID of a DAL row is overwritten with the DAL text. The match
                // compares ParamID as strings, so the two tables need not use the same column
                // type. Any other language leaves the table unchanged.
                if (Globals.cmbLanguage == "Chinese")
                {
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        foreach (DataRow dr in WinflowsData.WorkExchanger.Rows)
                        {
                            if (dr1["ParamID"].ToString() == dr["ParamID"].ToString())
                                dr["Parameter"] = dr1["Parameter"];
                        }
                    }
                }
                else if (Globals.cmbLanguage == "English")
                {
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        foreach (DataRow dr in WinflowsData.WorkExchanger.Rows)
                        {
                            if (dr1["ParamID"].ToString() == dr["ParamID"].ToString())
                                dr["Parameter"] = dr1["Parameter"];
                        }
                    }
                }
            }

            #region Input Section

            rng = (Range)ws.Range["WeXInput", "WeXInput"];
            // Input rows start two rows below the named cell. The named range must exist in the
            // workbook, because the Range lookup fails on an unknown name.
            row = rng.Row + 2;
            if (WinflowsData.ERDLocator.Rows.Count > 0)
            {
                // The locator group is read from the first column of the first ERDLocator row.
                // With no rows it stays 0, which only matters if 0 equals one of the ERDLocGroup
                // values checked below.
                locatorChecker = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
            }
            // Only parameters with ParamType 1 are inputs. Select returns them in the order the
            // DataTable filter yields them, and each one takes one row.
            wre = WinflowsData.WorkExchanger.Select("ParamType = 1");
            foreach (DataRow drWe in wre)
            {
                // Pressure, flow and power values are converted to the external unit chosen in
                // UnitHelper, and the matching unit label is written. Any other unit ID keeps the
                // stored value and shows the row's own Unit text.
                if (Utilities.GetValue(drWe["UnitID"]) == (int)Utilities.unitID.pressure)
                {
                    Value = UnitHelper.ToExtPres(Utilities.GetValue(drWe["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Dcol - 2] = this.pressUnit;
                }
                else if (Utilities.GetValue(drWe["UnitID"]) == (int)Utilities.unitID.flow)
                {
                    Value = UnitHelper.ToExtFlow(Utilities.GetValue(drWe["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Dcol - 2] = this.flowUnit;
                }
                else if (Utilities.GetValue(drWe["UnitID"]) == (int)Utilities.unitID.power)
                {
                    Value = UnitHelper.ToExtPower(Utilities.GetValue(drWe["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Dcol - 2] = UnitHelper.GetUnitName((short)Utilities.unitID.power, UnitHelper.PowerUnit);
                }
                else
                {
                    Value = Utilities.GetValue(drWe["Value"]);
                    ws.Cells[row, Dcol - 2] = Convert.ToString(drWe["Unit"]);
                }
                // ParamID values above 1 are written as numbers. ParamID 1 or lower is shown as a
                // mode: a value of exactly 1 becomes "Auto" and anything else, for example 0,
                // becomes "Manual".
                if (Convert.ToInt32(drWe["ParamID"]) > 1)
                    ws.Cells[row, Dcol] = (object)Value;
                else
                    ws.Cells[row, Dcol] = Value == 1 ? "Auto" : "Manual";
                row++;
            }

            // For the AfterPS locator group, an extra recirculation pump flow row is added below
            // the inputs. Its value is MainFeedFlow rounded to two decimals, so 123.456 becomes
            // 123.46, and it is written only when the exchanger table has rows.
            if (locatorChecker == (int)Utilities.ERDLocGroup.AfterPS)
            {
                if (Globals.cmbLanguage == "English")
                    ws.Cells[row, 1] = "Recirculation Pump Flow Rate";
                else
                    ws.Cells[row, 1] = "循环泵流量";
                ws.Cells[row, Dcol - 2] = this.flowUnit;
                if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    ws.Cells[row, Dcol] = (object)Math.Round(MainFeedFlow, 2);
                row++;
            }
            else
                row++;

            #endregion

            #region Output Section
            rng = (Range)ws.Range["WeXOutput", "WeXOutput"];
            // Output rows also start two rows below their named cell. Rows that are skipped with
            // continue do not advance row, so the written rows stay contiguous.
            row = rng.Row + 2;
            // The output block gathers ParamType 2, 3 and 4 rows into a single list.
            wre = WinflowsData.WorkExchanger.Select("ParamType = 2 or ParamType = 3 or ParamType = 4");
            foreach (DataRow dr in wre)
            {
                // For the Copeland locator group, parameters 13 through 17 are left out of the
                // report.
                if (locatorChecker == (int)Utilities.ERDLocGroup.Copeland)
                {
                    if (((Convert.ToInt32(dr["ParamID"]) == 13 || Convert.ToInt32(dr["ParamID"]) == 14) || (Convert.ToInt32(dr["ParamID"]) == 15 || Convert.ToInt32(dr["ParamID"]) == 16)) || Convert.ToInt32(dr["ParamID"]) == 17)
                    {
                        continue;
                    }
                }
                if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.pressure)
                {
                    Value = UnitHelper.ToExtPres(Utilities.GetValue(dr["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Dcol - 2] = this.pressUnit;
                }
                else if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.flow)
                {
                    Value = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Dcol - 2] = this.flowUnit;
                }
                else if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.power)
                {
                    // Column index 3 is read by position, so this check depends on the column
                    // order of the exchanger table. Power rows whose position-3 value matches
                    // either recVessel value are skipped.
                    if (Utilities.GetValue(dr[3]) == (int)Utilities.recVessel.VesselBookSimRecQ || Utilities.GetValue(dr[3]) == (int)Utilities.recVessel.RecVesselCalcQ)
                        continue;
                    Value = UnitHelper.ToExtPower(Utilities.GetValue(dr["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Dcol - 2] = UnitHelper.GetUnitName((short)Utilities.unitID.power, UnitHelper.PowerUnit);
                }
                else
                {
                    // For rows with other units, the listed conductivity values in column position
                    // 3 are skipped. The remaining rows take their label from column position 4,
                    // their raw value, and their own Unit text.
                    if (!(Utilities.GetValue(dr[3]) == (int)Utilities.Conductivity.ESTConductivity || Utilities.GetValue(dr[3]) == (int)Utilities.Conductivity.ESPConductivity
                        || Utilities.GetValue(dr[3]) == (int)Utilities.Conductivity.EDPConductivity || Utilities.GetValue(dr[3]) == (int)Utilities.Conductivity.EIPConductivity
                        || Utilities.GetValue(dr[3]) == (int)Utilities.Conductivity.CalcEIPConductivity))
                    {
                        ws.Cells[row, 1] = dr[4].ToString();
                        Value = Utilities.GetValue(dr["Value"]);
                        ws.Cells[row, Dcol - 2] = Convert.ToString(dr["Unit"]);
                    }
                    else
                        continue;
                }
                // The model parameter stores a model ID. That ID is used as the key into
                // WorkExchModels, so the model name is shown instead of the number. The ID must be
                // present in that table, since the name is read directly from the Find result.
                if (Convert.ToInt32(dr["ParamID"]) == (int)Utilities.worksExModel.ModelID)
                {
                    ws.Cells[row, 1] = dr["Parameter"];
                    ws.Cells[row, Dcol] = MasterData.WorkExchModels.Rows.Find(Value)["WorkExchModelName"];
                }
                else
                {
                    ws.Cells[row, 1] = dr["Parameter"];
                    ws.Cells[row, Dcol] = (object)Value;
                }
                // The EIPSOPPerc row writes the raw stored value again into the same cells. This
                // replaces any unit-converted value written just above.
                if (Convert.ToInt32(dr["ParamID"]) == (int)Utilities.worksExModel.EIPSOPPerc)
                {
                    ws.Cells[row, 1] = dr["Parameter"];
                    Value = Utilities.GetValue(dr["Value"]);
                    ws.Cells[row, Dcol] = (object)Value;
                }
                row++;
            }
            #endregion
        }

        /// <summary>
        /// Fills the turbo/pressure exchanger input block below "TurboInput" and the output block
        /// below "TUrboOuput", using the same unit conversion as the work exchanger. It ends with a
        /// bold note stating which stage the turbo charger precedes, taken from
        /// Globals.TurboOnStage.
        /// </summary>
        void PressExchanger(Excel.Worksheet ws)
        {
            int row = 6;
            int Dcol = 6;
            double Value = 0;
            DataView dv = objDAL.GetPressureExchangerData();
            DataRow[] pre;
            // Localizes the Parameter text by ParamID in the same way as WorkExchanger. Any
            // language other than "Chinese" or "English" leaves the text unchanged.
            if (WinflowsData.PressureExchanger.Rows.Count > 0)
            {
                DataTable dt = dv.ToTable();
                if (Globals.cmbLanguage == "Chinese")
                {
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        foreach (DataRow dr in WinflowsData.PressureExchanger.Rows)
                        {
                            if (dr1["ParamID"].ToString() == dr["ParamID"].ToString())
                                dr["Parameter"] = dr1["Parameter"];
                        }
                    }
                }
                else if (Globals.cmbLanguage == "English")
                {
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        foreach (DataRow dr in WinflowsData.PressureExchanger.Rows)
                        {
                            if (dr1["ParamID"].ToString() == dr["ParamID"].ToString())
                                dr["Parameter"] = dr1["Parameter"];
                        }
                    }
                }
            }

            // Input rows are the ParamType 1 parameters, written from two rows below the named
            // cell.
            pre = WinflowsData.PressureExchanger.Select("ParamType = 1");
            rng = (Range)ws.Range["TurboInput", "TurboInput"];
            row = rng.Row + 2;
            foreach (DataRow dr in pre)
            {
                // Input parameters whose ID is above PressExModel.PT are not written, and they do
                // not use a row.
                if (Utilities.GetValue(dr["ParamId"]) > (int)Utilities.PressExModel.PT)
                    continue;
                if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.pressure)
                {
                    Value = UnitHelper.ToExtPres(Utilities.GetValue(dr["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Dcol - 2] = this.pressUnit;
                }
                else if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.flow)
                {
                    Value = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Dcol - 2] = this.flowUnit;
                }
                else if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.power)
                {
                    Value = UnitHelper.ToExtPower(Utilities.GetValue(dr["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Dcol - 2] = UnitHelper.GetUnitName((short)Utilities.unitID.power, UnitHelper.PowerUnit);
                }
                else
                {
                    Value = Utilities.GetValue(dr["Value"]);
                    ws.Cells[row, Dcol - 2] = Convert.ToString(dr["Unit"]);
                }

                ws.Cells[row, 1] = dr["Parameter"];
                ws.Cells[row, Dcol] = (object)Value;
                row++;
            }


            // Output rows are the ParamType 2 parameters, written from one row below the named
            // cell instead of two.
            pre = WinflowsData.PressureExchanger.Select("ParamType = 2");
            rng = (Range)ws.Range["TUrboOuput", "TUrboOuput"];
            row = rng.Row + 1;
            foreach (DataRow dr in pre)
            {
                // When the turbo charger precedes a stage after the first, parameters with IDs
                // strictly between RecOption and PXEfficiency are skipped.
                if (Globals.TurboOnStage > 1)
                {
                    if (Utilities.GetValue(dr["ParamId"]) > (int)Utilities.PressExModel.RecOption && Utilities.GetValue(dr["ParamId"]) < (int)Utilities.PressExModel.PXEfficiency)
                        continue;
                }
                // Whatever the stage, parameters with IDs strictly between RecVlvOpenPerc and
                // PXEfficiency are skipped as well. Skipped parameters do not advance row.
                if (Utilities.GetValue(dr["ParamId"]) > (int)Utilities.PressExModel.RecVlvOpenPerc && Utilities.GetValue(dr["ParamId"]) < (int)Utilities.PressExModel.PXEfficiency)
                    continue;
                if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.pressure)
                {
                    Value = UnitHelper.ToExtPres(Utilities.GetValue(dr["Value"]), UnitHelper.PresUnit);
                    ws.Cells[row, Dcol - 2] = this.pressUnit;
                }
                else if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.flow)
                {
                    Value = UnitHelper.ToExtFlow(Utilities.GetValue(dr["Value"]), UnitHelper.FlowUnit);
                    ws.Cells[row, Dcol - 2] = this.flowUnit;
                }
                else if (Utilities.GetValue(dr["UnitID"]) == (int)Utilities.unitID.power)
                {
                    Value = UnitHelper.ToExtPower(Utilities.GetValue(dr["Value"]), UnitHelper.PowerUnit);
                    ws.Cells[row, Dcol - 2] = UnitHelper.GetUnitName((short)Utilities.unitID.power, UnitHelper.PowerUnit);
                }
                else
                {
                    Value = Utilities.GetValue(dr["Value"]);
                    if (rng.Row > 17)   //Just to display unit
                        ws.Cells[row, Dcol - 2] = Convert.ToString(dr["Unit"]);
                }

                // The PXModel parameter is always written to fixed row 8, not at the current
                // output row. row still advances for it, so its slot in the output block stays
                // empty.
                if (Utilities.GetValue(dr["ParamId"]) == (int)Utilities.PressExModel.PXModel)
                {
                    ws.Cells[8, 1] = dr["Parameter"];
                    ws.Cells[8, Dcol] = (object)Value;
                }
                else
                {
                    ws.Cells[row, 1] = dr["Parameter"];
                    ws.Cells[row, Dcol] = (object)Value;
                }

                row++;

            }
            // The note is placed three rows below the row after the last output line. Example: if
            // the last output went to row 20, row is 21 here and the note goes to row 24.
            row += 3;
            // Any language other than "English" gets the Chinese note. For stages after the first,
            // the stage number is appended, so stage 2 gives "Note: Turbo Charger placed before
            // Stage-2".
            if (Globals.cmbLanguage == "English")
            {
                if (Globals.TurboOnStage == 1)
                    ws.Cells[row, 1] = "Note: Turbo Charger placed in front of 1st Stage";
                else
                    ws.Cells[row, 1] = "Note: Turbo Charger placed before Stage-" + Globals.TurboOnStage;
            }
            else
            {
                if (Globals.TurboOnStage == 1)
                    ws.Cells[row, 1] = "注：涡轮增压置于一段前";
                else
                    ws.Cells[row, 1] = "注：涡轮增压置于某段前" + Globals.TurboOnStage;
            }

            // A one-cell range built from the note cell is reused through the rng field so that
            // the note can be made bold.
            Range c1 = (Range)ws.Cells[row, 1];
            rng = (Excel.Range)ws.Range[c1, c1];
            rng.Font.Bold = true; //cell address, bold
        }
    }
}
