/*
 * Mixes several feed streams into one combined stream, and writes an Excel worksheet report for an
 * ED/EDI unit. MixStreams weights each stream's species, ionic strength, SDI and pH by its water
 * mass rate. It then charge-balances the averaged composition and stores the result in slot 55 of
 * the shared WinflowsData.streams table. EDIData fills a template sheet located by named ranges:
 * headers, the stack model, operating parameters (ParamType 1) and stack specification values
 * (ParamType 2). Each parameter list flows from a left column pair into a right one once a row
 * limit is passed. Template rows are deleted only after these lists are written, then
 * EDIFlows_Calculate runs, warnings are listed and unused rows and column J are removed.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace AppUI {
    public partial class ExcelReport {
        #region Methods
        /// <summary>
        /// Mixes every stream in Globals.streams into stream 55. Each stream's water mass rate is
        /// the weight for its species, ionic strength, SDI and pH, and the sums are divided by the
        /// total mass rate at the end. The mixed ions come from ChargeBalance, and the mixed flow
        /// is converted back from total water mass using the mix's own density.
        /// </summary>
        private void MixStreams() {
            int inp = 0;
            double[] stdStreamCompo = null;

            // Mixing needs at least two streams; with zero or one, stream 55 is left as it was.
            if (WinflowsCalcDLL.Globals.streams.Count < 2) return;

            float stdMixTFRC = 0.0f;
            float stdMixTFRCAlk = 0.0f;
            float stdMixTFRCpH = 0.0f;
            float stdMixTFRCpHFlow = 0.0f;
            float stdMixTFRCSDI = 0.0f;
            float stdMixTFRCIS = 0.0f;
            float stdSolutionDensity = 0.0f;
            float stdSoluteWeightPercent = 0.0f;
            // Running mass-weighted sum of the species totals; only indices 0 to 18 of
            // GetTotalSpecies' result are read.
            double[] stdMixComposition = new double[19];

            foreach (var sid in WinflowsCalcDLL.Globals.streams) {
                float stdStreamDensity = 0.0f;
                float stdStreamAlk = 0.0f;
                double stdStreamHardness = 0.0;
                stdStreamCompo
                    = WinflowsCalcDLL.Data.StreamsHelper.GetStreamComposition(Convert.ToInt32(sid));
                // Solute weight percent, from grams of solute per kg of water; it sets the density
                // and the water fraction used in the next steps.
                stdSoluteWeightPercent =
                    (float)
                        WinflowsCalcDLL.Data.Chemistry.WeightPercentSolute(
                            WinflowsCalcDLL.Data.Chemistry.CalculateGramSolutePerKgWater(stdStreamCompo));
                stdSolutionDensity =
                    (float)
                        WinflowsCalcDLL.Data.Chemistry.DensityFromMolal(stdSoluteWeightPercent,
                            WinflowsCalcDLL.Globals.Temperature);
                double[] stdStreamIM = WinflowsCalcDLL.Data.StreamsHelper.GetTotalSpecies(stdStreamCompo);

                // Holds the stream's water mass rate (flow × solution density × water fraction),
                // the weight for every average. Example: flow 10, density 1.0 and 2 wt% solute
                // give 10 × 1.0 × 0.98 = 9.8.
                stdStreamDensity =
                    (float) WinflowsCalcDLL.Data.StreamsHelper.GetStreamFlow(Convert.ToInt32(sid)) * stdSolutionDensity *
                    (1.0f - 0.01f * stdSoluteWeightPercent);

                // Ionic strength is accumulated as a mass-weighted sum and averaged below, like
                // SDI, before it is passed to ChargeBalance.
                stdMixTFRCIS +=
                    (float) WinflowsCalcDLL.Data.StreamsHelper.CalculateStreamIS(Convert.ToInt32(sid)) *
                    stdStreamDensity;
                // SDI is weighted by water mass only, with no alkalinity term.
                stdMixTFRCSDI +=
                    (float) WinflowsCalcDLL.Data.StreamsHelper.GetStreamSDI(Convert.ToInt32(sid)) * stdStreamDensity;
                stdStreamAlk =
                    (float)
                        WinflowsCalcDLL.Data.StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(sid),
                            out stdStreamHardness);
                // The main pH sum weights by alkalinity times mass; the next line keeps a
                // mass-only sum for the fallback used when total alkalinity is zero.
                stdMixTFRCpH +=
                    (float) WinflowsCalcDLL.Data.StreamsHelper.GetStreampH(Convert.ToInt32(sid)) * stdStreamAlk *
                    stdStreamDensity;
                stdMixTFRCpHFlow += (float) WinflowsCalcDLL.Data.StreamsHelper.GetStreampH(Convert.ToInt32(sid)) * stdStreamDensity;
                stdMixTFRCAlk += stdStreamAlk * stdStreamDensity;
                // Total water mass rate, the common divisor for every average and the basis for
                // the mixed flow.
                stdMixTFRC += stdStreamDensity;

                for (int i = 0; i < 19; i++)
                    stdMixComposition[i] += stdStreamIM[i] * stdStreamDensity;
            }

            // Turns the summed species back into mass-weighted averages, e.g. values 1.0 and 2.0
            // at masses 9.8 and 10 give (9.8 + 20) / 19.8 ≈ 1.505.
            for (int i = 0; i < 19; i++)
                stdMixComposition[i] = stdMixComposition[i] / stdMixTFRC;

            // The divisor is the alkalinity-weighted total, which matches the weighting above.
            // Example: pH 7 with alkalinity 2 and mass 9.8, and pH 8 with alkalinity 1 and mass
            // 10, give (137.2 + 80) / (19.6 + 10) ≈ 7.34. With no alkalinity at all the pH is
            // weighted by water mass alone.
            stdMixTFRCpH = stdMixTFRCAlk != 0.0f ? stdMixTFRCpH / stdMixTFRCAlk : stdMixTFRCpHFlow / stdMixTFRC;
            stdMixTFRCSDI = stdMixTFRCSDI / stdMixTFRC;
            stdMixTFRCIS = stdMixTFRCIS / stdMixTFRC;

            // Hydrogen ion activity from the averaged pH, e.g. pH 7.34 gives about 4.6e-8.
            // ChargeBalance starts from it and returns the balanced pH through the out argument,
            // which overwrites the averaged value.
            double stdMixHPlus = Math.Pow(10.0, -stdMixTFRCpH);
            double[] stdMixIons = WinflowsCalcDLL.Data.StreamsHelper.ChargeBalance(stdMixComposition,
                      stdMixHPlus, stdMixTFRCIS, out stdMixTFRCpH);

            // Copies 34 ion entries into stream 55, so ChargeBalance's result must hold at least
            // 34 values, although only 19 species were averaged going in.
            for (inp = 0; inp < 34; inp++)
                WinflowsCalcDLL.Data.WinflowsData.streams[55].Ions[inp] = stdMixIons[inp];

            // Density is recomputed from the balanced ions now stored in stream 55, so the ions
            // must be written before GetStreamComposition(55) is read.
            stdSoluteWeightPercent =
                    (float)
                        WinflowsCalcDLL.Data.Chemistry.WeightPercentSolute(
                            WinflowsCalcDLL.Data.Chemistry.CalculateGramSolutePerKgWater(
                                WinflowsCalcDLL.Data.StreamsHelper.GetStreamComposition(55)));
            stdSolutionDensity =
                (float)
                    WinflowsCalcDLL.Data.Chemistry.DensityFromMolal(stdSoluteWeightPercent,
                        WinflowsCalcDLL.Globals.Temperature);
            // Inverts the per-stream mass formula: 9.8 / 1.0 / 0.98 = 10 when the mix has the
            // example's density and solute share. The pH stored is the charge-balanced one, and
            // the temperature is the global one.
            WinflowsCalcDLL.Data.WinflowsData.streams[55].Flow = 
                WinflowsCalcDLL.Utility.Utilities.GetValue(
                (stdMixTFRC / stdSolutionDensity / (1 - 0.01 * stdSoluteWeightPercent)));
            WinflowsCalcDLL.Data.WinflowsData.streams[55].PH = stdMixTFRCpH;
            WinflowsCalcDLL.Data.WinflowsData.streams[55].SDI = stdMixTFRCSDI;
            WinflowsCalcDLL.Data.WinflowsData.streams[55].Temperature = WinflowsCalcDLL.Globals.Temperature;
        }

        /// <summary>
        ///     Generates Excel report for ED or EDI module
        /// </summary>
        private void EDIData(Excel.Worksheet ws) {
            // stdOffset is the current sheet row; stdOffsetTitle is the value column, 4 for the
            // left block and 9 for the right. stdOffsetValue and stdOffsetSpec are the ParamType
            // filters 1 and 2, and stdOffsetValue also serves once as a column index.
            int stdOffset = 0;
            int stdOffsetTitle = 4;
            int stdOffsetValue = 1;
            int stdOffsetSpec = 2;

            // Standalone reports also get the project block; integrated ones call
            // PrintFeedInformation with true.
            if (WinflowsCalcDLL.FlowsheetData.isEDIStandAlone) {
                PrintProjectInformation(ws);
                PrintFeedInformation(ws, false);
            }
            else {
                PrintFeedInformation(ws, true);
            }

            // Writing starts at the row of the template's named range "first"; later blocks start
            // at "second", "third" and "forth".
            Excel.Range r = ws.Range["first", "first"];
            stdOffset = r.Row;

            System.Data.DataTable dtEDI = new System.Data.DataTable();
            // Works on a copy, so the unit conversions and translations below change only the
            // report, not WinflowsData.EDI.
            dtEDI = WinflowsCalcDLL.Data.WinflowsData.EDI.Copy();

            #region foreach...
            // For UnitID 1, 2, 3 and 5, Value is converted with the temperature, pressure, flow or
            // power helper and Unit gets that unit's name; UnitID 0, 4 and any other ID are
            // printed as stored.
            foreach (System.Data.DataRow dr in dtEDI.Rows) {
                if (Convert.ToDouble(dr["UnitID"]) == 0) {
                }
                else if (Convert.ToDouble(dr["UnitID"]) == 1) {
                    dr["Unit"] = WinflowsCalcDLL.Data.UnitHelper.GetUnitName(1, WinflowsCalcDLL.Data.UnitHelper.TempUnit);
                    dr["Value"] = WinflowsCalcDLL.Data.UnitHelper.ToExtTemp(
                                    Convert.ToDouble(dr["Value"]),
                                    WinflowsCalcDLL.Data.UnitHelper.TempUnit);
                }
                else if (Convert.ToDouble(dr["UnitID"]) == 2) {
                    dr["Unit"] = WinflowsCalcDLL.Data.UnitHelper.GetUnitName(2, WinflowsCalcDLL.Data.UnitHelper.PresUnit);
                    dr["Value"] = WinflowsCalcDLL.Data.UnitHelper.ToExtPres(
                                    Convert.ToDouble(dr["Value"]),
                                    WinflowsCalcDLL.Data.UnitHelper.PresUnit);
                }
                else if (Convert.ToDouble(dr["UnitID"]) == 3) {
                    dr["Unit"] = WinflowsCalcDLL.Data.UnitHelper.GetUnitName(3, WinflowsCalcDLL.Data.UnitHelper.FlowUnit);
                    dr["Value"] = WinflowsCalcDLL.Data.UnitHelper.ToExtFlow(
                                    Convert.ToDouble(dr["Value"]),
                                    WinflowsCalcDLL.Data.UnitHelper.FlowUnit);
                }
                else if (Convert.ToDouble(dr["UnitID"]) == 5) {
                    dr["Unit"] = WinflowsCalcDLL.Data.UnitHelper.GetUnitName(5, WinflowsCalcDLL.Data.UnitHelper.PowerUnit);
                    dr["Value"] = WinflowsCalcDLL.Data.UnitHelper.ToExtPower(
                                    Convert.ToDouble(dr["Value"]),
                                    WinflowsCalcDLL.Data.UnitHelper.PowerUnit);
                }
            }
            #endregion

            #region if...
            // For Chinese, each row whose column index 3 matches a row of objDAL.GetEDIData()
            // takes that row's column index 4 text. If several rows match, the last one wins; rows
            // with no match keep their original text.
            if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese") {
                System.Data.DataTable dtEDIZH = objDAL.GetEDIData();
                for (int d = 0; d < dtEDI.Rows.Count; d++) {
                    for (int j = 0; j < dtEDIZH.Rows.Count; j++) {
                        if (dtEDIZH.Rows[j][3].ToString() == dtEDI.Rows[d][3].ToString()) {
                            dtEDI.Rows[d][4] = dtEDIZH.Rows[j][4].ToString();
                        }
                    }
                }
            } 
            #endregion

            if (dtEDI.Rows.Count > 0) {
                #region if...
                // Maps the radio-button name in EDILocator row 0, column 1 to a model name. An
                // unknown name, or a null or empty EDILocator, leaves EDIStackModel at whatever it
                // already held.
                if (WinflowsCalcDLL.Data.WinflowsData.EDILocator != null && WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows.Count > 0) {
                    if (WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3") {
                        EDIStackModel = "MK-3";
                    }
                    else if (WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbEcell3X") {
                        EDIStackModel = "E-Cell-3X";
                    }
                    else if (WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK7") {
                        EDIStackModel = "MK-7";
                    }
                    else if (WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3Pharm") {
                        EDIStackModel = "MK-3PharmHT";
                    }
                    else if (WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3MiniPharm")
                        EDIStackModel = "MK-3 MiniHT Pharm";
                    else if (WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3Mini")
                        EDIStackModel = "MK-3 MiniHT Industrial";
                }

                ws.Cells[stdOffset, 1] = "EDI Stack Model";
                if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese") {
                    ws.Cells[stdOffset, 1] = "EDI型号";
                }

                // The model name goes right-aligned in column D, and stdOffset then moves to the
                // next row for the parameter list.
                ws.Cells[stdOffset, 4].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                ws.Cells[stdOffset++, 4] = EDIStackModel; 
                #endregion

                // Operating parameters are the ParamType 1 rows; stdOffsetValue supplies the
                // filter value.
                System.Data.DataRow[] rows = dtEDI.Select("ParamType = " + stdOffsetValue);
                int stdClientRows = 0;
                int stdFlowSpecRows = 0;

                #region if...else...
                // These are absolute sheet row limits after which a block overflows to its
                // right-hand column pair. 15 + 24 is 39, so the operating block's limit is 39 in
                // both modes. The specification limit is 19 standalone (9 + 13 − 3) and 52
                // otherwise.
                if (WinflowsCalcDLL.FlowsheetData.isEDIStandAlone) {
                    stdClientRows = 15 + 24;
                    stdFlowSpecRows = 9 + 13 - 3;
                }
                else {
                    stdClientRows = 39;
                    stdFlowSpecRows = 52;
                } 
                #endregion

                #region foreach...
                // Rows fill the left block (label column A, value column D) until stdOffset passes
                // stdClientRows. They then continue from the "second" range's row in the right
                // block (label column F, value column I), with no return to the left block.
                foreach (System.Data.DataRow row in rows) {
                    if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Concentrate && WinflowsCalcDLL.FlowsheetData.isEDIStandAlone)
                        continue;

                    // Because && binds tighter than ||, the English row height of 22 applies to
                    // every parameter except Voltage and Current, and also to Flux.
                    if (Convert.ToInt32(row["ParamID"]) != (int)WinflowsCalcDLL.CalcErrors.EDI_Feed.Voltage
                        && Convert.ToInt32(row["ParamID"]) != (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Current || Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Flux)
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                            ws.Cells[stdOffset, 1].RowHeight = 22;

                    // In Chinese, the flow-rate label reads as feed flow. The exception is
                    // standalone mode when the flow specification's Feed value is not positive;
                    // there it reads as product flow.
                    if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.FlowRate)
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese") {
                            System.Data.DataRow xr = WinflowsCalcDLL.Data.WinflowsData.FlowSpecification.Rows[0];
                            if (WinflowsCalcDLL.FlowsheetData.isEDIStandAlone) {
                                if (Convert.ToDouble(xr["Feed"]) > 0)
                                    row["Parameter"] = "进水流量";
                                else
                                    row["Parameter"] = "产水流量";
                            }
                            else
                                row["Parameter"] = "进水流量";
                        }

                    // ParamID 17 is never printed.
                    if (Convert.ToInt32(row["ParamID"]) == 17) continue;

                    #region if...
                    if (stdOffsetTitle == 4) {
                        if (row["Unit"].ToString() == "")
                            ws.Cells[stdOffset, 1] = row["Parameter"];
                        else
                            ws.Cells[stdOffset, 1] = row["Parameter"].ToString() + ", " + row["Unit"].ToString();

                        // A value of 0 for ParamID "4" is written as "NA" for the pharm models and
                        // "No Target" otherwise, before the rounding step below runs.
                        if (row["ParamID"].ToString() == "4" && Convert.ToInt32(row["Value"]) == 0) {
                            ws.Cells[stdOffset, stdOffsetValue].HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
                            if (WinflowsCalcDLL.Globals.EDI_MK_Pharm || WinflowsCalcDLL.Globals.EDI_MK3_Mini_Pharm)
                                ws.Cells[stdOffset, stdOffsetTitle] = WinflowsCalcDLL.Globals.IsChinese ? "不适用" : "NA";
                            else
                                ws.Cells[stdOffset, stdOffsetTitle] = WinflowsCalcDLL.Globals.IsChinese ? "没有目标" : "No Target";
                        }
                        else
                            ws.Cells[stdOffset, stdOffsetTitle] = row["Value"];

                        // Rounding by parameter: Voltage and Current to whole numbers, FlowRate
                        // and Flux to one decimal, and everything else to two (12.345 becomes
                        // 12.35). The Concentrate row keeps the unrounded value written above.
                        if (Convert.ToInt32(row["ParamID"]) != (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Concentrate) {
                            if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Voltage 
                                || Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Current)
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 0);
                            else if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.FlowRate 
                                    || Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Flux)
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 1);
                            else
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 2);
                        }

                        stdOffset += 1;
                        // The check follows the increment, so row 39 itself is still filled on the
                        // left and the next parameter starts at the "second" row.
                        if (stdOffset > stdClientRows) {
                            r = ws.Range["second", "second"];
                            stdOffset = r.Row;

                            stdOffsetTitle = 9;
                        }
                    }
                    else if (stdOffsetTitle == 9) {
                        // The right block writes no value for Concentrate and has no row limit.
                        if (row["Unit"].ToString() == "")
                            ws.Cells[stdOffset, 6] = row["Parameter"];
                        else
                            ws.Cells[stdOffset, 6] = row["Parameter"].ToString() + ", " + row["Unit"].ToString();

                        if (Convert.ToInt32(row["ParamID"]) != (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Concentrate) {
                            if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Voltage 
                                || Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Current)
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 0);
                            else if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.FlowRate 
                                    || Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDI_Feed.Flux)
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 1);
                            else
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 2);
                        }

                        stdOffset += 1;
                    } 
                    #endregion
                }
                #endregion

                #region if...
                // Specification rows (ParamType 2) start a fresh left block at the "third" range's
                // row. They use stdFlowSpecRows as the limit and "forth" as the overflow start.
                rows = dtEDI.Select("ParamType = " + stdOffsetSpec);
                r = ws.Range["third", "third"];
                stdOffset = r.Row;
                stdOffsetTitle = 4;


                // Flow specification row 0 decides below whether the target product row is left
                // out.
                System.Data.DataRow drFlowSpec = WinflowsCalcDLL.Data.WinflowsData.FlowSpecification.Rows[0];
                #endregion

                #region foreach...
                foreach (System.Data.DataRow row in rows) {
                    // ParamID 33 is the only specification row given the taller English row
                    // height.
                    if (Convert.ToInt32(row["ParamID"]) == 33)
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                            ws.Cells[stdOffset, 1].RowHeight = 22;

                    // The pharm models skip ParamIDs 21 to 25 inclusive, so the no-guarantee case
                    // for ID 21 never reaches them.
                    if (WinflowsCalcDLL.Globals.EDI_MK3_Mini_Pharm || WinflowsCalcDLL.Globals.EDI_MK_Pharm)
                        if (Convert.ToInt32(row["ParamID"]) >= 21 
                            && Convert.ToInt32(row["ParamID"]) <= 25)
                            continue;

                    // In standalone mode, TargetProduct is left out when the flow specification's
                    // Product value is zero or negative.
                    if (WinflowsCalcDLL.FlowsheetData.isEDIStandAlone && Convert.ToDouble(drFlowSpec["Product"]) <= 0)
                        if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDIStackSpec.TargetProduct)
                            continue;

                    #region if...
                    if (stdOffsetTitle == 4) {
                        if (row["Unit"].ToString() == "")
                            ws.Cells[stdOffset, 1] = row["Parameter"];
                        else
                            ws.Cells[stdOffset, 1] = row["Parameter"].ToString() + ", " + row["Unit"].ToString();
                        
                        // A zero value for ParamID 21 prints a no-guarantee note in the sheet's
                        // language instead of a number.
                        if (Convert.ToInt32(row["ParamID"]) == 21 && Convert.ToDouble(row["Value"]) == 0)
                            ws.Cells[stdOffset, stdOffsetTitle] = WinflowsCalcDLL.Globals.cmbLanguage == "English" ? "No guarantee" : "不保证";
                        else {
                            // Left-block rounding: MaxInitialVoltage and MaxVoltsCell to whole
                            // numbers, IDs below MaxVoltsCell to one decimal, and the rest to two.
                            if (Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDIStackSpec.MaxInitialVoltage 
                                || Convert.ToInt32(row["ParamID"]) == (int) WinflowsCalcDLL.CalcErrors.EDIStackSpec.MaxVoltsCell)
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 0);
                            else if (Convert.ToInt32(row["ParamID"]) < (int) WinflowsCalcDLL.CalcErrors.EDIStackSpec.MaxVoltsCell)
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 1);
                            else
                                ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 2);
                        }

                        stdOffset += 1;
                        if (stdOffset > stdFlowSpecRows)
                        {
                            r = ws.Range["forth", "forth"];
                            stdOffset = r.Row;

                            stdOffsetTitle = 9;
                        }
                    }
                    else if (stdOffsetTitle == 9)
                    {
                        if (row["Unit"].ToString() == "")
                            ws.Cells[stdOffset, 6] = row["Parameter"];
                        else
                            ws.Cells[stdOffset, 6] = row["Parameter"].ToString() + ", " + row["Unit"].ToString();

                        // Right-block rounding uses literal IDs: 27 and 29 to whole numbers, other
                        // IDs below 29 to one decimal, and the rest to two.
                        if (Convert.ToInt32(row["ParamID"]) == 27 || Convert.ToInt32(row["ParamID"]) == 29)
                            ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 0);
                        else if (Convert.ToInt32(row["ParamID"]) < 29)
                            ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 1);
                        else
                            ws.Cells[stdOffset, stdOffsetTitle] = Math.Round(Convert.ToDouble(row["Value"]), 2);

                        stdOffset += 1;
                    } 
                    #endregion
                }
                #endregion
            }

            #region if...
            // Integrated reports drop sheet rows 4 to 10 only after both parameter blocks are
            // written, so the fixed row limits above refer to the template's unshifted layout.
            // EDIFlows_Calculate runs after this deletion.
            if (!WinflowsCalcDLL.FlowsheetData.isEDIStandAlone){
                r = ws.Range["A4:A10"];
                r.EntireRow.Delete();
            } 
            #endregion

            EDIFlows_Calculate(ws);

            #region if...
            if (WinflowsCalcDLL.FlowsheetData.isEDIStandAlone) {
                r = ws.Range["warnings", "warnings"];
                stdOffset = r.Row + 1;

                // DisplayList(true) is called before dtDisplayWarnings is read.
                WinflowsCalcDLL.CalcErrors.DisplayList(true);

                if (WinflowsCalcDLL.Data.ErrorHelper.dtDisplayWarnings.Rows.Count > 0) {
                    // Each warning goes into column A at stdOffset, then an empty row is inserted
                    // below it, pushing the rest of the template down. Example: with "warnings" at
                    // row 30, warnings land in rows 31, 32 and so on, and the final insert leaves
                    // one blank row after the last one.
                    for (int i = 0; i < WinflowsCalcDLL.Data.ErrorHelper.dtDisplayWarnings.Rows.Count; i++) {
                        ws.Cells[stdOffset++, 1] = WinflowsCalcDLL.Data.ErrorHelper.dtDisplayWarnings.Rows[i]["Error"];
                        r = (ws.Cells[stdOffset, 1] as Excel.Range).EntireRow;
                        r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                    }

                    r = (ws.Cells[stdOffset, 1] as Excel.Range).EntireRow;
                    r.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                }
                else {
                    // With no warnings the "warnings" heading row is removed; integrated reports
                    // always remove it.
                    r = ws.Range["warnings", "warnings"];
                    r.EntireRow.Delete();
                }
            }
            else {
                r = ws.Range["warnings", "warnings"];
                r.EntireRow.Delete();
            } 
            #endregion

            #region if...
            if (!WinflowsCalcDLL.FlowsheetData.isEDIStandAlone)
            {
                // Integrated reports also remove sheet row 7 as it stands after rows 4 to 10 and
                // the warnings row were deleted.
                r = ws.Cells[7, 7].EntireRow;
                r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            #endregion

            // Column J is removed from every report, then cell A1 is selected.
            ws.Columns["J"].Delete();
            ws.Cells[1, 1].Select();
        }
        #endregion
    }
}
