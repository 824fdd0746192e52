/*
 * Fills an Excel results-summary sheet from the calculated RO data. It writes stream flows and
 * TDS, temperatures and system recovery, per-pass and per-stage flux, per-bank array results,
 * stream analyses, saturation values and calculation warnings. Most blocks are found through a
 * named range on the sheet, and cells are then written at offsets from that row. Rows are deleted
 * for unused split-flow and array sections and inserted for each bank and most warnings, so each
 * later block is found by its name again rather than by a carried row number. Values come from
 * static helpers and globals, and Globals.Temperature is set for each pass before that pass's
 * density conversions read it.
 */
namespace AppUI
{
        using System;
        using System.Collections;
        using System.Data;
        using WinflowsCalcDLL.Data;
        using WinflowsCalcDLL.Utility;
        using Excel = Microsoft.Office.Interop.Excel;
        using Microsoft.Office.Interop.Excel;
        using Microsoft.Win32;
        using System.Windows.Forms;
        using WinflowsCalcDLL;

public partial class ExcelReport
    {
        /// <summary>
        /// Writes the sheet in a fixed order: flow block, system row and flux table, array
        /// sections, analytical data, then warnings. The order matters because each row delete or
        /// insert shifts every cell below it. Excel names move with the shifted rows, but row
        /// numbers held in locals do not, so row is reset from a named range at the start of each
        /// block. Side effects: it sets Globals.Temperature and adds to TotalPermPass1 to
        /// TotalPermPass3 rather than assigning them.
        /// </summary>
        private void PrintFlowData(Excel.Worksheet ws)
        {
            double concVal = 0.0;
            double tVal = 0.0;
            double rval = 0;
            string s = "";
            double iTmpValue = 0.0;
            string pass1Recovery = string.Empty;
            string pass2Recovery = string.Empty;
            string pass3Recovery = string.Empty;
            Excel.Range o = null;
            int row = 0;
            // Only the row of the flowData name is used; columns 3 and 9 are fixed positions for
            // flow and TDS on every flow line.
            o = (Excel.Range)ws.get_Range("flowData", "flowData");
            row = o.Row;
            o = (Excel.Range)ws.get_Range("flowUnit", "flowUnit");
            ws.Cells[o.Row, o.Column] = flowUnit;
            // Flows are read in internal units, converted to the selected flow unit with
            // UnitHelper.ToExtFlow, and then formatted by Get3digitVal.
            rval = StreamsHelper.GetStreamFlow(0);
            iTmpValue = UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
            ws.Cells[row, 3] = this.Get3digitVal(iTmpValue);
            ws.Cells[row, 9] = StreamsHelper.GetStreamTDS(0);
            // 33 here and 0x21 on the TDS line are the same index written two ways, so the flow
            // and TDS on this row belong to one stream.
            iTmpValue = UnitHelper.ToExtFlow((double) StreamsHelper.GetStreamFlow(33), UnitHelper.FlowUnit);
            ws.Cells[row + 1, 3] = this.Get3digitVal(iTmpValue);
            ws.Cells[row + 1, 9] = StreamsHelper.GetStreamTDS(0x21);
            try
            {
                // Split-permeate lines: each RO row whose SplitFlow is above zero gets its own
                // line after row + 1. Each split that is not used has its named row deleted, which
                // moves the rows below it up. RO rows are looked up by keys 1 and 2 with
                // Rows.Find.
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    int lastFlowRow = 0;
                    lastFlowRow = row + 1;
                    if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0.0)
                    {
                        lastFlowRow++;
                        iTmpValue = UnitHelper.ToExtFlow((double) StreamsHelper.GetStreamFlow(0x2e), UnitHelper.FlowUnit);
                        ws.Cells[lastFlowRow, 3] = this.Get3digitVal(iTmpValue);
                        ws.Cells[lastFlowRow, 9] = StreamsHelper.GetStreamTDS(0x2e);
                    }
                    else
                    {
                        o = (Excel.Range)ws.get_Range("SplitPermeateFlow1", "SplitPermeateFlow1").EntireRow;
                        o.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    }
                    if (WinflowsData.ROData.Rows.Count > 1)
                    {
                        if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0.0)
                        {
                            lastFlowRow++;
                            iTmpValue = UnitHelper.ToExtFlow((double) StreamsHelper.GetStreamFlow(0x2f), UnitHelper.FlowUnit);
                            ws.Cells[lastFlowRow, 3] = this.Get3digitVal(iTmpValue);
                            ws.Cells[lastFlowRow, 9] = StreamsHelper.GetStreamTDS(0x2f);
                        }
                        else
                        {
                            o = (Excel.Range)ws.get_Range("SplitPermeateFlow2", "SplitPermeateFlow2").EntireRow;
                            o.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                        }
                    }
                    else
                    {
                        o = (Excel.Range)ws.get_Range("SplitPermeateFlow2", "SplitPermeateFlow2").EntireRow;
                        o.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                    }
                    row = lastFlowRow - 1;
                }
            }
            catch (System.Exception ex)
            {

                // A failure anywhere in the split block is caught and its message kept in s. Any
                // rows already written or deleted stay as they are, and row keeps its value from
                // before the block.
                s = ex.Message;
            }
            // This stream is written two rows below row, which after the adjustment above is the
            // line right after the last split line.
            rval = StreamsHelper.GetStreamFlow(0x22);
            iTmpValue = UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
            ws.Cells[row + 2, 3] = this.Get3digitVal(iTmpValue);
            ws.Cells[row + 2, 9] = StreamsHelper.GetStreamTDS(0x22);
            o = (Excel.Range)ws.get_Range("design", "design");
            ws.Cells[o.Row, o.Column] = designName;
            o = (Excel.Range)ws.get_Range("system", "system");
            row = o.Row;
            ws.Cells[row, 2] = tempUnit;
            ws.Cells[row, 3] = "RO-1:";
            ws.Cells[row, 4] = Globals.RO1Temp;
            // Two-pass and two-stage layouts add the RO-2 temperature. Three-pass layouts write
            // RO-2 again in the same cells and add RO-3 in columns 7 and 8.
            if ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage))
            {
                ws.Cells[row, 5] = "RO-2:";
                ws.Cells[row, 6] = Globals.RO2Temp;
            }
            if ((FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
            {
                ws.Cells[row, 5] = "RO-2:";
                ws.Cells[row, 6] = Globals.RO2Temp;
                ws.Cells[row, 7] = "RO-3:";
                ws.Cells[row, 8] = Globals.RO3Temp;
            }
            row++;
            // Any language value other than "English" gets the Chinese text here, while the array
            // column titles further down test for "English" and "Chinese" explicitly.
            if (Globals.cmbLanguage == "English")
            {
                ws.Cells[row, 7] = "System Rec.";
            }
            else
            {
                ws.Cells[row, 7] = "系统回收率";
            }
            // The recovery is written as text with a percent sign appended, not as a number.
            ws.Cells[row, 9] = Globals.SystemRecovery.ToString() + "%";
            if (Globals.cmbLanguage == "English")
            {
                row++;
                ws.Cells[row, 1] = "Average Flux (" + fluxUnit + "), Pass and Stage";
                row++;
                ws.Cells[row, 1] = "Pass";
                ws.Cells[row, 2] = "Average";
            }
            else
            {
                row++;
                ws.Cells[row, 1] = "平均通量 (" + fluxUnit + "), 级和段";
                row++;
                ws.Cells[row, 1] = "级";
                ws.Cells[row, 2] = "平均";
            }
            // Number of passes or stages reported: 1 for single stage, 2 for two pass or two
            // stage, and 3 otherwise. The same count is used again for passCount below.
            int fluxPassCount = FlowsheetData.isSingleStage ? 1 : ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) ? 2 : 3);
            // Each pass takes one row below the Pass/Average title row. Because row is advanced
            // first, pass k sits k + 1 rows below that title row.
            for (int k = 0; k < fluxPassCount; k++)
            {
                row++;
                // The stage loop below passes Globals.Temperature to DensityFromMolal, so it must
                // be set first. The stream it is read from depends on the pass index and on the
                // two-stage layout.
                if (k == 0)
                {
                    Globals.Temperature = WinflowsData.streams[6].Temperature;
                }
                else if (k == 1)
                {
                    if (FlowsheetData.isTwoStage)
                        Globals.Temperature = WinflowsData.streams[0x10].Temperature;
                    else
                        Globals.Temperature = WinflowsData.streams[14].Temperature;
                }
                else
                    Globals.Temperature = WinflowsData.streams[0x18].Temperature;
                // For flux unit 4 the average cell gets an exponent format; the stage cells get
                // the same treatment further down.
                if (UnitHelper.FluxUnit == 4)
                {
                    ((Excel.Range)ws.Cells[row, 2]).NumberFormat = "0.00E+00";
                }
                if (k == 0)
                {
                    if (Globals.cmbLanguage == "English")
                    {
                        if (FlowsheetData.isTwoStage)
                            ws.Cells[row, 1] = "RO 1";
                        else
                            ws.Cells[row, 1] = "Pass 1";
                    }
                    else
                    {
                        if (FlowsheetData.isTwoStage)
                            ws.Cells[row, 1] = "一级RO";
                        else
                            ws.Cells[row, 1] = "一级";
                    }
                    ws.Cells[row, 2] = Globals.Pass1_Flux;
                }
                else if (k == 1)
                {
                    if (Globals.cmbLanguage == "English")
                    {
                        if (FlowsheetData.isTwoStage)
                            ws.Cells[row, 1] = "RO 2";
                        else
                            ws.Cells[row, 1] = "Pass 2";
                    }
                    else
                    {
                        if (FlowsheetData.isTwoStage)
                            ws.Cells[row, 1] = "二级RO";
                        else
                            ws.Cells[row, 1] = "二级";
                    }
                    ws.Cells[row, 2] = Globals.Pass2_Flux;
                }
                else if (k == 2)
                {
                    if (Globals.cmbLanguage == "English")
                        ws.Cells[row, 1] = "Pass 3";
                    else
                        ws.Cells[row, 1] = "三级";
                    ws.Cells[row, 2] = Globals.Pass3_Flux;
                }
                int stageColumn = 3;
                // There is one flux column per bank, starting at column 4 because stageColumn is
                // increased before it is used.
                for (int m = 0; m < RODataHelper.roData[k].numBanks; m++)
                {
                    double number = RODataHelper.GetROStagePermFlow(RODataHelper.roData[k], m);
                    double gNum = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[k], m)));
                    double density = Chemistry.DensityFromMolal(gNum, Globals.Temperature);
                    // Stage permeate flow is divided by the solution density and by the water
                    // fraction 1 - wt%/100. Example: 2 wt% solute and a density of 1.01 give flow
                    // / 1.01 / 0.98. A NaN result is written as 0.
                    number = (number / density) / (1.0 - (0.01f * gNum));
                    if (double.IsNaN(number))
                        number = 0.0;
                    number = UnitHelper.ToExtFlow(number, UnitHelper.FlowUnit);
                    // Membrane area is vessels × elements per vessel × the element's Area value. A
                    // zero area gives a flux of 0 instead of a division.
                    double number2 = ((RODataHelper.GetROStageVessels(RODataHelper.roData[k], m) * RODataHelper.GetROStageElements(RODataHelper.roData[k], m)) * Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[k], m), "Area")));
                    if (number2 != 0.0)
                    {
                        // The flow goes back to internal units before the division, so flux is
                        // computed in internal units and only then converted with ToExtFlux.
                        number2 = UnitHelper.ToIntFlow(number, UnitHelper.FlowUnit) / number2;
                    }
                    else
                        number2 = 0.0;
                    number2 = UnitHelper.ToExtFlux(number2, UnitHelper.FluxUnit);
                    string fluxText = number2.ToString("0.00");
                    if ((UnitHelper.FluxUnit == 1) || (UnitHelper.FluxUnit == 2))
                    {
                        fluxText = number2.ToString("0.00");
                    }
                    else
                        fluxText = number2.ToString("0.00E+00");
                    stageColumn++;
                    // row - (k + 1) is the Pass/Average title row for every pass, so all stage
                    // titles share that one row. A pass with more banks than earlier passes adds
                    // titles further to the right.
                    if (Globals.cmbLanguage == "English")
                    {
                        if (k == 0)
                            ws.Cells[row - 1, stageColumn] = "Stage " + (m + 1).ToString();
                        else if (k == 1)
                            ws.Cells[row - 2, stageColumn] = "Stage " + (m + 1).ToString();
                        else if (k == 2)
                            ws.Cells[row - 3, stageColumn] = "Stage " + (m + 1).ToString();
                    }
                    else
                    {
                        if (k == 0)
                            ws.Cells[row - 1, stageColumn] = (m + 1).ToString() + "段";
                        else if (k == 1)
                            ws.Cells[row - 2, stageColumn] = (m + 1).ToString() + "段";
                        else if (k == 2)
                            ws.Cells[row - 3, stageColumn] = (m + 1).ToString() + "段";
                    }
                    if (UnitHelper.FluxUnit == 4)
                    {
                        ((Excel.Range)ws.Cells[row, stageColumn]).NumberFormat = "0.00E+00";
                    }
                    ws.Cells[row, stageColumn] = Convert.ToDouble(fluxText);
                }
            }
            row++;
            string passLabel = "Pass";
            if (FlowsheetData.isTwoStage)
                passLabel = "RO";
            // Pass 1's block is placed from two rows above arrayHeader; later passes are placed
            // from their own arraySection names.
            o = (Excel.Range)ws.get_Range("arrayHeader", "arrayHeader");
            row = o.Row;
            row -= 2;
            int passCount = FlowsheetData.isSingleStage ? 1 : ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) ? 2 : 3);
            float flowSheetRecovery = 0f;
            // GetRecovery fills the flowsheet recovery and the three per-pass recovery strings
            // through ref parameters.
            Utilities.GetRecovery(ref flowSheetRecovery, ref pass1Recovery, ref pass2Recovery, ref pass3Recovery);
            // For a single pass with the RO-1 pump discharge pressure option, pass 1 recovery is
            // replaced by GetFlowSheetRecovery formatted to one decimal; for example, 74.96
            // becomes "75.0".
            if (passCount == 1)
            {
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.streams != null)
                    {
                        flowSheetRecovery = Utilities.GetFlowSheetRecovery();
                        pass1Recovery = string.Format("{0:0.0}", flowSheetRecovery);
                    }
                }
            }
            for (int n = 0; n < passCount; n++)
            {
                if (n == 0)
                {
                    Globals.Temperature = WinflowsData.streams[6].Temperature;
                }
                else if (n > 0)
                {
                    if (n == 1)
                    {
                        if (FlowsheetData.isTwoStage)
                            Globals.Temperature = WinflowsData.streams[0x10].Temperature;
                        else
                            Globals.Temperature = WinflowsData.streams[14].Temperature;
                    }
                    else
                        Globals.Temperature = WinflowsData.streams[0x18].Temperature;
                    // Each section is looked up by name on every pass because bank rows inserted
                    // for earlier passes have pushed it down. Writing starts one row below the
                    // name.
                    o = (Excel.Range)ws.get_Range("arraySection" + (n + 1).ToString(), "arraySection" + (n + 1).ToString());
                    row = o.Row;
                    row++;
                }
                // The pass title goes in column 9 of the row above the recovery row, for example
                // "Pass 2", or "RO 2" in a two-stage layout.
                ws.Cells[row - 1, 9] = passLabel + " " + (n + 1).ToString();
                if (Globals.cmbLanguage == "English")
                    ws.Cells[row, 1] = "Recovery %:";
                else
                    ws.Cells[row, 1] = " 回收率 %:";
                if (n == 0)
                    ws.Cells[row, 2] = pass1Recovery;
                else if (n == 1)
                    ws.Cells[row, 2] = pass2Recovery;
                else if (n == 2)
                    ws.Cells[row, 2] = pass3Recovery;
                // A pass with no banks gets no TDS or concentrate flow. The stream used for column
                // 5 depends on the pass count, the pass index and the two-stage layout.
                if (RODataHelper.roData[n].numBanks != 0)
                {
                    if (passCount == 1)
                    {
                        ws.Cells[row, 5] = StreamsHelper.GetStreamTDS(0x22);
                    }
                    else
                    {
                        if (n == 0)
                        {
                            if (FlowsheetData.isTwoStage)
                                ws.Cells[row, 5] = StreamsHelper.GetStreamTDS(15);
                            else
                                ws.Cells[row, 5] = StreamsHelper.GetStreamTDS(10);
                        }
                        else if (n == 1)
                        {
                            if (FlowsheetData.isTwoStage)
                                ws.Cells[row, 5] = StreamsHelper.GetStreamTDS(0x22);
                            else
                                ws.Cells[row, 5] = StreamsHelper.GetStreamTDS(15);
                        }
                        else if (n == 2)
                            ws.Cells[row, 5] = StreamsHelper.GetStreamTDS(0x19);
                    }
                    // The last bank's concentrate flow is converted the same way as the stage
                    // flows: it is divided by density and by the water fraction of the concentrate
                    // stream's composition.
                    rval = RODataHelper.roData[n].stage[RODataHelper.roData[n].numBanks - 1].concFlow;
                    concVal = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(StreamsHelper.GetStreamComposition(RODataHelper.GetROConcStream(RODataHelper.roData[n]))));
                    tVal = Chemistry.DensityFromMolal(concVal, Globals.Temperature);
                    rval = (rval / tVal) / (1.0 - (0.01f * concVal));
                    ws.Cells[row, 8] = UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
                    ws.Cells[row, 9] = flowUnit;
                }
                // Bank rows start four rows below the recovery row, and their column titles go two
                // rows above the first bank.
                row += 4;
                int firstBankRow = row;
                for (int bank = 0; bank < RODataHelper.roData[n].numBanks; bank++)
                {
                    if (bank == 0)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            ws.Cells[row - 2, 5] = "Flow, " + flowUnit;
                            ws.Cells[row - 2, 7] = "Pressure, " + pressUnit;
                        }
                        else if (Globals.cmbLanguage == "Chinese")
                        {
                            ws.Cells[row - 2, 5] = "流量, " + flowUnit;
                            ws.Cells[row - 2, 7] = "压力, " + pressUnit;
                        }
                    }
                    // A row is inserted below each bank row before it is filled, so the Total row
                    // and everything after it move down one row per bank.
                    o = ((Excel.Range)ws.Cells[row + 1, 1]).EntireRow;
                    o.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                    ws.Cells[row, 1] = bank + 1;
                    ws.Cells[row, 2] = RODataHelper.roData[n].stage[bank].numVessels;
                    // The element count is per-vessel elements × vessels; for example, 6 vessels
                    // of 7 elements give 42.
                    ws.Cells[row, 3] = RODataHelper.roData[n].stage[bank].numElements * RODataHelper.roData[n].stage[bank].numVessels;
                    // The element model is found by turning the stage's element ID into an index
                    // with MasterData.FindElement.
                    ws.Cells[row, 4] = ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(RODataHelper.roData[n], bank))].model;
                    rval = RODataHelper.roData[n].stage[bank].feedFlow;
                    concVal = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[n], bank)));
                    tVal = Chemistry.DensityFromMolal(concVal, Globals.Temperature);
                    rval = (rval / tVal) / (1.0 - (0.01f * concVal));
                    ws.Cells[row, 5] = UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
                    // rval is reused here: after these lines it holds this bank's converted
                    // permeate flow, which is the value the pass totals below add.
                    rval = RODataHelper.roData[n].stage[bank].permFlow;
                    concVal = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[n], bank)));
                    tVal = Chemistry.DensityFromMolal(concVal, Globals.Temperature);
                    rval = (rval / tVal) / (1.0 - (0.01f * concVal));
                    ws.Cells[row, 6] = UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
                    ws.Cells[row, 7] = UnitHelper.ToExtPres((double)RODataHelper.roData[n].stage[bank].feedPress, UnitHelper.PresUnit);
                    ws.Cells[row, 8] = UnitHelper.ToExtPres((double)RODataHelper.roData[n].stage[bank].dp, UnitHelper.PresUnit);
                    ws.Cells[row, 9] = GetBankTDS(RODataHelper.roData[n].stage[bank].permIons);
                    // The pass totals are kept in external flow units and are added to here, not
                    // reset.
                    if (n == 0)
                        TotalPermPass1 += UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
                    else if (n == 1)
                        TotalPermPass2 += UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
                    else if (n == 2)
                        TotalPermPass3 += UnitHelper.ToExtFlow(rval, UnitHelper.FlowUnit);
                    row++;
                }
                if (Globals.cmbLanguage == "Chinese")
                    ws.Cells[row, 1] = "总数";
                else if (Globals.cmbLanguage == "English")
                    ws.Cells[row, 1] = "Total";
                // The sum formulas cover only the rows of this pass's banks, from firstBankRow to the row
                // just before the total row.
                ws.Cells[row, 2] = "=Sum(B" + firstBankRow.ToString() + ":B" + (row - 1).ToString() + ")";
                // Example: banks on rows 30 and 31 put the Total on row 32 with =Sum(B30:B31) and
                // =Sum(C30:C31).
                ws.Cells[row, 3] = "=Sum(C" + firstBankRow.ToString() + ":C" + (row - 1).ToString() + ")";
                // row moves past the Total row; the next pass then resets it from its own named
                // section.
                row++;
            }
            // Sections beyond the pass count are deleted only after the loop, which never looks
            // them up.
            if (FlowsheetData.isSingleStage)
            {
                o = (Excel.Range)ws.get_Range("arraySection2", "arraySection2").EntireRow;
                o.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                o = (Excel.Range)ws.get_Range("arraySection3", "arraySection3").EntireRow;
                o.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            if ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage))
            {
                o = (Excel.Range)ws.get_Range("arraySection3", "arraySection3").EntireRow;
                o.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            // The mg/L values of streams 6, 0x21 and 0x22 are copied in table row order into
            // arrays of 0x17 (23) slots. Slots past a table's last row stay 0.
            System.Data.DataTable table = StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(6));
            System.Data.DataTable table2 = StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(0x21));
            System.Data.DataTable table3 = StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(0x22));
            int nextSlot = 0;
            double[] numArray = new double[0x17];
            double[] numArray2 = new double[0x17];
            double[] numArray3 = new double[0x17];
            foreach (DataRow row4 in table.Rows)
            {
                numArray[nextSlot] = Convert.ToDouble(row4["mg/L"]);
                nextSlot++;
            }
            nextSlot = 0;
            foreach (DataRow row5 in table2.Rows)
            {
                numArray2[nextSlot] = Convert.ToDouble(row5["mg/L"]);
                nextSlot++;
            }
            nextSlot = 0;
            foreach (DataRow row6 in table3.Rows)
            {
                numArray3[nextSlot] = Convert.ToDouble(row6["mg/L"]);
                nextSlot++;
            }
            // When PassType is above 2, a page break is added at the row after the last array
            // section; when PassType is exactly 2, the break goes before the warnings instead.
            if (PassType > 2)
            {
                ws.HPageBreaks.Add(ws.get_Range("A" + row.ToString(), System.Type.Missing));
            }
            o = (Excel.Range)ws.get_Range("analyticalDataCat", "analyticalDataCat");
            row = o.Row;
            int rowOffset = 9;
            // The first nine values go down columns B to D. Slots 9 and 22 are skipped. The
            // remaining slots go into columns G to I, starting back at the top row: rowOffset counts
            // down from 9, so the row offset shrinks by one after each entry.
            for (int slot = 0; slot < 0x17; slot++)
            {
                if (slot == 9 || slot == 0x16) { continue; }
                if (slot < 9)
                {
                    ws.Cells[row, 2] = numArray2[slot];
                    ws.Cells[row, 3] = numArray[slot];
                    ws.Cells[row, 4] = numArray3[slot];
                    row++;
                }
                else
                {
                    ws.Cells[row - rowOffset, 7] = numArray2[slot];
                    ws.Cells[row - rowOffset, 8] = numArray[slot];
                    ws.Cells[row - rowOffset, 9] = numArray3[slot];
                    rowOffset--;
                }
            }
            // After the loop, with slots 9 and 0x16 skipped, nine values have gone down the left
            // columns and twelve down the right. That leaves row at start + 9 and rowOffset at -3.
            // Subtracting rowOffset + 1, which is -2, gives start + 11, so TDS lands at start + 9
            // and pH at start + 10, directly below the left-hand values.
            row -= rowOffset + 1;
            // Columns B, C and D hold streams 0x21, 6 and 0x22, the same order used for the
            // analysis values.
            ws.Cells[row - 2, 2] = StreamsHelper.GetStreamTDS(0x21);
            ws.Cells[row - 2, 3] = StreamsHelper.GetStreamTDS(6);
            ws.Cells[row - 2, 4] = StreamsHelper.GetStreamTDS(0x22);
            ws.Cells[row - 1, 2] = StreamsHelper.GetStreampH(0x21);
            ws.Cells[row - 1, 3] = StreamsHelper.GetStreampH(6);
            ws.Cells[row - 1, 4] = StreamsHelper.GetStreampH(0x22);
            // Saturation lists are read by position. Entries 0, 1, 2, 3, 4 and 8 are written × 100
            // as float, while entries 6 and 10 are written unchanged.
            ArrayList saturations1 = StreamsHelper.CalculateStreamSaturation(6);
            ArrayList saturations2 = StreamsHelper.CalculateStreamSaturation(0x21);
            ArrayList saturations3 = StreamsHelper.CalculateStreamSaturation(0x22);
            // The saturation rows start two rows below the pH row.
            row += 2;
            ws.Cells[row, 2] = (float)(Utilities.GetValue(saturations2[0]) * 100.0);
            ws.Cells[row, 3] = (float)(Utilities.GetValue(saturations1[0]) * 100.0);
            ws.Cells[row, 4] = (float)(Utilities.GetValue(saturations3[0]) * 100.0);
            ((Excel.Range)ws.Cells[row, 6]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            ws.Cells[row, 7] = (float)(Utilities.GetValue(saturations2[1]) * 100.0);
            ws.Cells[row, 8] = (float)(Utilities.GetValue(saturations1[1]) * 100.0);
            ws.Cells[row, 9] = (float)(Utilities.GetValue(saturations3[1]) * 100.0);
            row++;
            ws.Cells[row, 2] = (float)(Utilities.GetValue(saturations2[4]) * 100.0);
            ws.Cells[row, 3] = (float)(Utilities.GetValue(saturations1[4]) * 100.0);
            ws.Cells[row, 4] = (float)(Utilities.GetValue(saturations3[4]) * 100.0);
            ws.Cells[row, 7] = (float)(Utilities.GetValue(saturations2[2]) * 100.0);
            ws.Cells[row, 8] = (float)(Utilities.GetValue(saturations1[2]) * 100.0);
            ws.Cells[row, 9] = (float)(Utilities.GetValue(saturations3[2]) * 100.0);
            row++;
            ws.Cells[row, 2] = (float)(Utilities.GetValue(saturations2[3]) * 100.0);
            ws.Cells[row, 3] = (float)(Utilities.GetValue(saturations1[3]) * 100.0);
            ws.Cells[row, 4] = (float)(Utilities.GetValue(saturations3[3]) * 100.0);
            ws.Cells[row, 6] = "LSI";
            // Each unscaled entry is written in its own try block, so a missing entry or a failed
            // write leaves only that one cell empty.
            try
            {
                ws.Cells[row, 7] = saturations2[6];
            }
            catch
            {
            }
            try
            {
                ws.Cells[row, 8] = saturations1[6];
            }
            catch
            {
            }
            try
            {
                ws.Cells[row, 9] = saturations3[6];
            }
            catch
            {
            }
            row++;
            ws.Cells[row, 2] = (float)(Utilities.GetValue(saturations2[8]) * 100.0);
            ws.Cells[row, 3] = (float)(Utilities.GetValue(saturations1[8]) * 100.0);
            ws.Cells[row, 4] = (float)(Utilities.GetValue(saturations3[8]) * 100.0);
            ws.Cells[row, 6] = "Pi " + pressUnit;
            try
            {
                ws.Cells[row, 7] = saturations2[10];
            }
            catch
            {
            }
            try
            {
                ws.Cells[row, 8] = saturations1[10];
            }
            catch
            {
            }
            try
            {
                ws.Cells[row, 9] = saturations3[10];
            }
            catch
            {
            }
            row++;
            // Columns A and F of the row after the saturation block are set to empty text.
            ws.Cells[row, 1] = "";
            ws.Cells[row, 6] = "";
            o = (Excel.Range)ws.get_Range("ResultWarnings", "ResultWarnings");
            if (PassType == 2)
            {
                ws.HPageBreaks.Add(ws.get_Range("A" + o.Row.ToString(), System.Type.Missing));
            }
            // Warnings are written starting one row below the ResultWarnings name.
            row = o.Row + 1;
            CalcErrors.DisplayList(false);
            for (int warningIndex = 0; warningIndex < ErrorHelper.dtDisplayWarnings.Rows.Count; warningIndex++)
            {
                if (Convert.ToInt32(ErrorHelper.dtDisplayWarnings.Rows[warningIndex]["ID"]) == 0xa3)
                {
                    Excel.Range warningRange = (Excel.Range)ws.Range[ws.Cells[row, 1], ws.Cells[row, 9]];
                    warningRange.WrapText = true;
                    warningRange.Merge(System.Type.Missing);
                    warningRange.Style.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                    ws.Cells[row++, 1] = ErrorHelper.dtDisplayWarnings.Rows[warningIndex]["Error"].ToString();
                    warningRange.EntireRow.AutoFit();
                    // The fixed height of 35 is set after AutoFit, so it is the height that
                    // remains.
                    warningRange.RowHeight = 35;
                }
                else
                {
                    ws.Cells[row++, 1] = ErrorHelper.dtDisplayWarnings.Rows[warningIndex]["Error"].ToString();
                    o = ((Excel.Range)ws.Cells[row, 1]).EntireRow;
                    o.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                }
            }
            // After the last warning, one more empty row is inserted below it.
            o = ((Excel.Range)ws.Cells[row, 1]).EntireRow;
            o.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
        }
    }
}
