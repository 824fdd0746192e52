/*
 * Fills an Excel worksheet template with per-element results for each pass and stage of an RO
 * flowsheet, then removes template rows for passes and stages the design does not use.
 * ElementDetailData picks a pass count from the flowsheet type, sets the shared
 * Globals.Temperature for each pass, and loads that pass's data into tempROData through
 * Utilities.CheckMultipleElement. It then writes one worksheet column per element: flows,
 * pressures, osmotic pressure, recovery, beta, flux, A-value, permeate ion composition, TDS, pH
 * and saturation values. GetBankTDS totals an ion array for that block, and ResizeImage is a
 * standalone bitmap-scaling helper.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace AppUI
{
    public partial class ExcelReport
    {
        /// <summary>
        /// Rows are found through range names of the form "p{pass}s{stage}" (for example "p2s3"),
        /// so row deletions must happen before those names are looked up for writing. Each
        /// element's block is written downward from eight rows below its stage marker, with element
        /// k in column k+2; column 1 gets the row labels.
        /// </summary>
        private void ElementDetailData(Worksheet ws)
        {
            double stageBankConc, bankDensity, flowTotal;
            // In the two-stage layout every cell whose text contains "Pass" has that part replaced
            // by "RO"; the match is partial and not case-sensitive.
            if (FlowsheetData.isTwoStage)
            {
                ws.Cells.Replace("Pass", "RO", Excel.XlLookAt.xlPart, Excel.XlSearchOrder.xlByColumns, false, false);
            }
            Excel.Range tempRange;
            int headerRow = 0;
            // One pass for single-stage, two for two-stage or two-pass, three for any other
            // layout.
            int arrayPass = (FlowsheetData.isSingleStage ? 1 : (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass) ? 2 : 3);
            // Whole rows of unused pass templates are deleted with an upward shift, so later
            // passes' named ranges move up with them.
            if (arrayPass == 1)
            {
                tempRange = ws.Range["p2s1", "p3s6"].EntireRow;
                tempRange.Delete(XlDeleteShiftDirection.xlShiftUp);
            }
            else if (arrayPass == 2)
            {
                tempRange = ws.Range["p3s1", "p3s6"].EntireRow;
                tempRange.Delete(XlDeleteShiftDirection.xlShiftUp);
            }
            for (int i = 0; i < arrayPass; i++)
            {
                // Globals.Temperature is shared state read below by the density, osmotic pressure
                // and A-value calculations, so it is set first for each pass from that pass's
                // stream.
                if (i == 0)
                {
                    Globals.Temperature = WinflowsData.streams[6].Temperature;
                }
                else if (i == 1)
                {
                    if (FlowsheetData.isTwoStage)
                    {
                        Globals.Temperature = WinflowsData.streams[16].Temperature;
                    }
                    else
                        Globals.Temperature = WinflowsData.streams[14].Temperature;
                }
                else
                {
                    Globals.Temperature = WinflowsData.streams[24].Temperature;
                }

                // Also fills the tempROData field for pass i; every read of element data below
                // uses it.
                int[,] checkMultipleElement = Utilities.CheckMultipleElement(i, out tempROData);
                int stageNums = RODataHelper.GetRONumBanks(tempROData);
                int calcStageNums = 0;
                // Counts rows of the 6×6 array that hold at least one nonzero entry; for example,
                // nonzero entries only in rows 0 and 2 give 2 stages.
                for (int a = 0; a < 6; a++)
                {
                    for (int b = 0; b < 6; b++)
                    {
                        if (checkMultipleElement[a, b] != 0)
                        {
                            calcStageNums++;
                            break;
                        }
                    }
                }
                // Without stage combining, the bank count from the pass data replaces the counted
                // value.
                if (!Globals.isCombineStages)
                {
                    calcStageNums = stageNums;
                }
                // Deletes template rows from stage calcStageNums+1 through stage 6; for example,
                // with 2 stages the rows named "p{pass}s3" to "p{pass}s6" go.
                if (stageNums < 6)
                {
                    tempRange = ws.Range["p" + (i + 1) + "s" + (calcStageNums + 1), "p" + (i + 1) + "s6"].EntireRow;
                    tempRange.Delete(XlDeleteShiftDirection.xlShiftUp);
                }
                int rowColNum = 2;
                for (int j = 0; j < calcStageNums; j++)
                {
                    // The stage's named marker row is the starting point for every element block
                    // in that stage.
                    tempRange = ws.Range["p" + (i + 1) + "s" + (j + 1), "p" + (i + 1) + "s" + (j + 1)];
                    headerRow = tempRange.Row;
                    // Number of elements in stage j; each becomes one column.
                    int stageNumElements = RODataHelper.GetROStageElements(tempROData, j);
                    rowColNum = 2;
                    int stageCol = 1;

                    #region Include Stages of a Pass to Excel

                    // Each pass of this loop writes one element column, moving down headerRow in
                    // fixed steps, so inserting or dropping a value shifts every row below it.
                    for (int k = 0; k < stageNumElements; k++)
                    {
                        // headerRow was advanced by the previous element, so it is reset to the
                        // stage marker row before writing the next column.
                        if (k > 0)
                        {
                            rowColNum++;
                            tempRange = ws.Range["p" + (i + 1) + "s" + (j + 1), "p" + (i + 1) + "s" + (j + 1)];
                            headerRow = tempRange.Row;
                        }
                        // Values start eight rows below the marker; the element title goes two
                        // rows above that and the flow label one row above.
                        headerRow = headerRow + 5;
                        headerRow = headerRow + 3;
                        if (Globals.cmbLanguage == "English") ws.Cells[headerRow - 2, rowColNum] = "Elem " + (k + 1);
                        else if (Globals.cmbLanguage == "Chinese") ws.Cells[headerRow - 2, rowColNum] = "膜元件 " + (k + 1);
                        // Row labels in column 1 are written only with the first element (column
                        // 2).
                        if (rowColNum == 2)
                        {
                            if (Globals.cmbLanguage == "English") ws.Cells[headerRow - 1, 1] = "Flow, " + flowUnit;
                            else if (Globals.cmbLanguage == "Chinese") ws.Cells[headerRow - 1, 1] = "流量, " + flowUnit;
                        }

                        //flows
                        flowTotal = tempROData.stage[j].module[k].feedFlow;
                        // Weight percent solute of the element feed, from grams of solute per kg
                        // of water.
                        stageBankConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(tempROData, j, k)));
                        bankDensity = Chemistry.DensityFromMolal(stageBankConc, Globals.Temperature);
                        // The feed flow is divided by solution density and by the water fraction
                        // (1 − wt%/100); for example 3.5 wt% and density 1.02 give flow / 1.02 /
                        // 0.965.
                        flowTotal = flowTotal / bankDensity / (1 - 0.01f * stageBankConc);
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtFlow(flowTotal, UnitHelper.FlowUnit);

                        headerRow = headerRow + 1;
                        flowTotal = tempROData.stage[j].module[k].permFlow;
                        stageBankConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(tempROData, j, k)));
                        bankDensity = Chemistry.DensityFromMolal(stageBankConc, Globals.Temperature);
                        // Permeate flow is divided by density only, with no water-fraction term.
                        flowTotal = flowTotal / bankDensity;
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtFlow(flowTotal, UnitHelper.FlowUnit);

                        //press
                        headerRow = headerRow + 2;
                        if (rowColNum == 2)
                        {
                            if (Globals.cmbLanguage == "English") ws.Cells[headerRow - 1, 1] = "Pressure, " + pressUnit;
                            else if (Globals.cmbLanguage == "Chinese") ws.Cells[headerRow - 1, 1] = "压力, " + pressUnit;
                        }
                        // Feed pressure, net pressure and dp are written on three consecutive
                        // rows.
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtPres(tempROData.stage[j].module[k].feedPress, UnitHelper.PresUnit);

                        headerRow = headerRow + 1;
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtPres(tempROData.stage[j].module[k].netPress, UnitHelper.PresUnit);

                        headerRow = headerRow + 1;
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtPres(tempROData.stage[j].module[k].dp, UnitHelper.PresUnit);

                        //osmoticPress
                        headerRow = headerRow + 1;
                        // Local copy of the first 34 feed ion values; pairs is a scratch buffer of
                        // MAX_PAIRS entries for the osmotic pressure calculation.
                        double[] feedIons = new double[34];
                        double[] pairs = new double[(int)ArrayCalculation.MAX_PAIRS];
                        Array.Copy(tempROData.stage[j].module[k].feedIons, feedIons, 34);
                        float pHg = tempROData.stage[j].module[k].feedPH;
                        //bankFeed Osmo
                        double OsmoticPress = Chemistry.OsmoticPressureFromPairs(feedIons, pairs, Globals.Temperature, pHg, false);
                        // A NaN osmotic pressure, detected by comparing text forms, is written as
                        // 0.
                        OsmoticPress = (OsmoticPress.ToString() == float.NaN.ToString()) ? 0 : OsmoticPress;
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtPres(OsmoticPress, UnitHelper.PresUnit);

                        //percents
                        headerRow = headerRow + 2;
                        // Recovery percent is permeate flow over feed flow times 100; for example
                        // 12 over 80 gives 15.
                        ws.Cells[headerRow, rowColNum] = (tempROData.stage[j].module[k].permFlow / tempROData.stage[j].module[k].feedFlow) * 100;
                        headerRow = headerRow + 1;

                        //beta
                        ws.Cells[headerRow, rowColNum] = tempROData.stage[j].module[k].beta;

                        //FluxFinal
                        headerRow = headerRow + 1;
                        // Any language other than English gets the Chinese flux label here, unlike
                        // the flow and pressure labels, which are set only for those two
                        // languages.
                        if (Globals.cmbLanguage == "English")
                        {
                            if (rowColNum == 2) ws.Cells[headerRow, rowColNum - 1] = "Flux, " + fluxUnit;
                        }
                        else
                        {
                            if (rowColNum == 2) ws.Cells[headerRow, rowColNum - 1] = "通量, " + fluxUnit;
                        }
                        stageBankConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempROData.stage[j].module[k].permIons));
                        bankDensity = Chemistry.DensityFromMolal(stageBankConc, Globals.Temperature);
                        // Flux gets the same density and water-fraction correction as the feed
                        // flow, using permeate ion concentration.
                        ws.Cells[headerRow, rowColNum] = UnitHelper.ToExtFlux(tempROData.stage[j].module[k].flux / bankDensity / (1 - 0.01f * stageBankConc), UnitHelper.FluxUnit);
                        // Display format depends on the flux unit: one decimal for GFD or LMH,
                        // scientific notation for LMD, two decimals otherwise.
                        if (UnitHelper.FluxUnit == (uint)FluxUnits.GFD || UnitHelper.FluxUnit == (uint)FluxUnits.LMH)
                            (ws.Cells[headerRow, rowColNum] as Excel.Range).NumberFormat = "0.0";
                        else if (UnitHelper.FluxUnit == (uint)FluxUnits.LMD)
                            (ws.Cells[headerRow, rowColNum] as Excel.Range).NumberFormat = "0.00E+00";
                        else
                            (ws.Cells[headerRow, rowColNum] as Excel.Range).NumberFormat = "0.00";

                        //A-Value
                        headerRow = headerRow + 1;
                        // Base A-value comes from the element catalog entry matched to the module
                        // number; the correction factors below multiply it in order.
                        double AvalueVal = ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].AValue;
                        // With DAPC on, the stage value is a percent loss per unit of age; for
                        // example age 3 and value 5 give a factor of 1 − 15/100 = 0.85. Otherwise
                        // the stage value is a direct multiplier.
                        if (Globals.isDAPC)
                            AvalueVal = AvalueVal * (1 - (tempROData.stage[j].age * (float)(RODataHelper.GetROStageAValue(tempROData, j))) / 100);
                        else
                            AvalueVal = AvalueVal * RODataHelper.GetROStageAValue(tempROData, j);
                        // The temperature coefficient is chosen by side of 25; exactly 25 uses the
                        // below-25 coefficient.
                        if (Globals.Temperature <= 25)
                        {
                            AvalueVal = AvalueVal * CalcsHelper.AValueTemperature(ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].TempeCoefBelow25, Globals.Temperature);
                        }
                        else if (Globals.Temperature > 25)
                        {
                            AvalueVal = AvalueVal * CalcsHelper.AValueTemperature(ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].TempeCoefAbove25, Globals.Temperature);
                        }
                        // Element ID, age and back pressure are read from RODataHelper.roData[i]
                        // for the same pass and stage.
                        int elemID = RODataHelper.GetROStageElementID(RODataHelper.roData[i], j);
                        // Compaction factor from the element's Compaction data, its age and a
                        // fixed 3f argument.
                        AvalueVal = AvalueVal * CalcsHelper.AValueCompaction(elemID, Utilities.GetValue(DataHelper.GetElementData(elemID, "Compaction")), RODataHelper.GetROStageElementAge(RODataHelper.roData[i], j), 3f);
                        double bkpressure = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[i], j), UnitHelper.PresUnit);
                        // Average pressure on the element is feed pressure minus back pressure
                        // minus half the element's dp, worked in display units and then converted
                        // back to internal units for AValueP.
                        double tmppress = (UnitHelper.ToExtPres(tempROData.stage[j].module[k].feedPress, UnitHelper.PresUnit) - bkpressure - UnitHelper.ToExtPres(tempROData.stage[j].module[k].dp, UnitHelper.PresUnit) / 2);
                        tmppress = UnitHelper.ToIntPres(tmppress, UnitHelper.PresUnit);
                        // Pressure correction built from the element's catalog coefficients, split
                        // by low/high pressure and low/high temperature.
                        AvalueVal = AvalueVal * CalcsHelper.AValueP(ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].A_PCoef,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].aPCoefBreak,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].NANO_0, (float)tmppress, Globals.Temperature,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].minPInAoVsP,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].coInPexpALowPLowT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].c1InPexpALowPLowT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].coInPexpAHighPLowT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].c1InPexpAHighPLowT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].coInPexpALowPHighT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].c1InPexpALowPHighT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].coInPexpAHighPHighT,
                            ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[j].module[k].moduleNum)].c1InPexpAHighPHighT);

                        // For elements flagged HPElement, a permeate ionic-strength term is added
                        // as a series resistance: 1/A = 1/A + 1/A_IS.
                        if (Utilities.GetValue(DataHelper.GetElementData(elemID, "HPElement")) > 0)
                        {
                            AvalueVal = 1 / ((1 / AvalueVal) + ((Single)1 / CalcsHelper.AValueISPermeate(Globals.Temperature, Utilities.GetValue(DataHelper.GetElementData(elemID, "maxISInAc")), Utilities.GetValue(DataHelper.GetElementData(elemID, "constInAcVsIS")), Utilities.GetValue(DataHelper.GetElementData(elemID, "expInAcVsIS")), StreamsHelper.CalculateStreamIS(RODataHelper.roData[i].stage[j].module[k].permIons))));
                        }
                        // Rescales to the µm/(s-MPa) unit shown in the row label before rounding
                        // to two decimals.
                        AvalueVal = AvalueVal * 100 * 100 / 1.013;
                        if (Globals.cmbLanguage == "English")
                        {
                            if (rowColNum == 2) ws.Cells[headerRow, rowColNum - 1] = "A-Value, µm/(s-MPa)";
                        }
                        else
                        {
                            if (rowColNum == 2) ws.Cells[headerRow, rowColNum - 1] = "A-值, µm/(s-MPa)";
                        }
                        ws.Cells[headerRow, rowColNum] = Math.Round(AvalueVal, 2);

                        System.Data.DataTable reportTable3 = StreamsHelper.GetStreamCompositionForOutput(feedIons);
                        // feedIons now holds the element's permeate ions, so composition, TDS,
                        // saturation, density and ionic strength written below all describe the
                        // permeate.
                        Array.Copy(tempROData.stage[j].module[k].permIons, feedIons, 34);

                        headerRow = headerRow + 2;

                        //Ions -- Ammonia - Ferrous
                        System.Data.DataTable reportTable2 = StreamsHelper.GetStreamCompositionForOutput(feedIons);
                        // One row per ion in the order StreamsHelper returns them; rows whose name
                        // contains "Total" are skipped, so the row count depends on that table.
                        foreach (DataRow dr in reportTable2.Rows)
                        {
                            if (dr["Ion"].ToString().Contains("Total")) continue;
                            ws.Cells[headerRow, rowColNum] = dr["mg/L"];
                            headerRow++;
                        }

                        //TDS
                        float TDS = GetBankTDS(feedIons); // Calc TDS
                        // TDS comes from the same permeate composition, followed by a blank row.
                        ws.Cells[headerRow, rowColNum] = TDS;
                        headerRow = headerRow + 2;

                        //pH
                        pHg = tempROData.stage[j].module[k].permPH;
                        ws.Cells[headerRow, rowColNum] = pHg;
                        headerRow = headerRow + 1;

                        //Calculate Saturation and Scaling Indices
                        float percentRecovery = ((float)tempROData.stage[j].module[k].permFlow / (float)tempROData.stage[j].module[k].feedFlow) * 100;
                        ArrayList ret = new ArrayList(20);
                        try
                        {
                            // Callers read positions 0–5, 7, 10 and 11 of the returned list.
                            ret = Utilities.CalculateSaturation(feedIons, Globals.Temperature, pHg, TDS, (int)percentRecovery);
                        }
                        catch
                        {
                            // Saturation could not be calculated for this element: fill every read
                            // position so the cells show 0 and the report carries on.
                            ret = new ArrayList(20);
                            // Positions 4, 10 and 11 become NaN so the checks below write 0; the
                            // rest become "0 %", which trims to "0".
                            for (int s = 0; s < 12; s++) ret.Add((s == 4 || s == 10 || s == 11) ? (object)float.NaN : "0 %");
                        }
                        // Position 10 is written first; NaN is written as 0.
                        ws.Cells[headerRow, rowColNum] = (ret[10].ToString() == float.NaN.ToString()) ? 0 : Utilities.GetValue(ret[10]);
                        headerRow = headerRow + 1;
                        // Sums the "ppm as CACO3" column of the first two composition rows,
                        // formatted to two decimals.
                        ws.Cells[headerRow, rowColNum] = (Convert.ToSingle(reportTable2.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(reportTable2.Rows[1]["ppm as CACO3"])).ToString("0.00");
                        headerRow = headerRow + 1;

                        //Density FeedSG TDS/calculate group
                        stageBankConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedIons));
                        // Density at the pass temperature, written as text with two decimals.
                        ws.Cells[headerRow, rowColNum] = Chemistry.DensityFromMolal(stageBankConc, Globals.Temperature).ToString("0.00");
                        headerRow = headerRow + 1;

                        //ionic strength
                        ws.Cells[headerRow, rowColNum] = Chemistry.IonicStrengthMolal(feedIons).ToString("0.00");
                        // Two rows are skipped before the saturation block.
                        headerRow = headerRow + 3;

                        //Saturation batch
                        double tmpResultVal = Utilities.GetValue(ret[0].ToString().Substring(0, ret[0].ToString().LastIndexOf("%") - 1));
                        ws.Cells[headerRow, rowColNum] = tmpResultVal;
                        headerRow = headerRow + 1;
                        tmpResultVal = Utilities.GetValue(ret[1].ToString().Substring(0, ret[1].ToString().LastIndexOf("%") - 1));
                        ws.Cells[headerRow, rowColNum] = tmpResultVal;
                        headerRow = headerRow + 1;
                        tmpResultVal = Utilities.GetValue(ret[5].ToString().Substring(0, ret[5].ToString().LastIndexOf("%") - 1));
                        ws.Cells[headerRow, rowColNum] = tmpResultVal;
                        headerRow = headerRow + 1;
                        tmpResultVal = Utilities.GetValue(ret[2].ToString().Substring(0, ret[2].ToString().LastIndexOf("%") - 1));
                        ws.Cells[headerRow, rowColNum] = tmpResultVal;
                        headerRow = headerRow + 1;
                        tmpResultVal = Utilities.GetValue(ret[3].ToString().Substring(0, ret[3].ToString().LastIndexOf("%") - 1));
                        ws.Cells[headerRow, rowColNum] = tmpResultVal;
                        headerRow = headerRow + 1;
                        tmpResultVal = Utilities.GetValue(ret[7].ToString().Substring(0, ret[7].ToString().LastIndexOf("%") - 1));
                        ws.Cells[headerRow, rowColNum] = tmpResultVal;
                        headerRow = headerRow + 1;

                        // Positions 4 and 11 are numeric; NaN is written as 0.
                        ws.Cells[headerRow, rowColNum] = (ret[4].ToString() == float.NaN.ToString()) ? 0 : Utilities.GetValue(ret[4]);
                        headerRow = headerRow + 1;
                        ws.Cells[headerRow, rowColNum] = (ret[11].ToString() == float.NaN.ToString()) ? 0 : Utilities.GetValue(ret[11]);
                        headerRow = headerRow + 1;

                        // Clears column 1 of the trailing spacer row.
                        ws.Cells[headerRow, 1] = "";
                        headerRow = headerRow + 1;
                        stageCol = headerRow + 4;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// The composition table is rebuilt from the ion array, its TDS is computed with argument
        /// 2, and the result is parsed to float.
        /// </summary>
        private float GetBankTDS(double[] ions)
        {
            float bankTDS = 0;
            bankTDS = Utilities.GetValue(Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(ions), 2));
            return (bankTDS);
        }

        /// <summary>
        /// Returns a new Bitmap scaled to the given size from the source image; the caller owns and
        /// disposes the result, and the source is left unchanged.
        /// </summary>
        public static Image ResizeImage(Image imgToResize, Size size)
        {
            //create a new Bitmap object
            return (Image)(new Bitmap(imgToResize, size));
        }
    }
}
