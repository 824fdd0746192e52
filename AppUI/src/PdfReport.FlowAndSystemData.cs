/*
 * Renders two sections of a PDF report with iTextSharp, in English or Chinese depending on
 * WinflowsCalcDLL.Globals.cmbLanguage. The first is a four-column table of stream flows and TDS;
 * the second is a system-data block followed by a table of average flux per pass and per bank.
 * Each method first collects label and value entries into an ArrayList in reading order, then
 * walks that list and turns each entry into a cell through WriteCellByCell, so the order and
 * number of entries decide the table layout. Values are read from shared calculation state
 * (StreamsHelper, RODataHelper, Globals, FlowsheetData) and converted to display units through
 * UnitHelper before formatting. Each finished table is appended to pdfDoc, so the order of calls
 * sets the order of sections in the document.
 */
using System;
using System.Collections;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI {
    partial class PdfReport {
        /// <summary>
        /// Builds the flow table as a header row followed by one row per stream: raw feed, product,
        /// optional split permeates and concentrate. Each row is a flow label, the flow in the
        /// display unit, a TDS label and the TDS value.
        /// </summary>
        void PrintFlowData() {
            double extConcFlow = 0, intRawFlow = 0;
            double value = 0;

            // Flow unit 13 gets scientific notation (1234 prints as 1.23e+03); every other unit
            // gets two decimals.
            string format = (UnitHelper.FlowUnit == 13) ? "0.00e+00" : "0.00";


            // Four columns, and every stream below adds exactly four entries (flow label, flow,
            // TDS label, TDS), so each stream fills exactly one table row.
            PdfPTable table = new PdfPTable(4);
            
            PdfPCell cell;

            ArrayList cellData = new ArrayList();

            // The two language branches build the same layout. Only the texts and fonts differ,
            // plus the source of the raw-feed TDS in the Chinese branch.
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                // The first four entries become the header row: the section titles, the current
                // flow unit and the concentration unit.
                cellData.Add("Flow Data");
                cellData.Add(flowUnit);
                cellData.Add("Analytical Data");
                cellData.Add("mg/L");


                // Flows are read in internal units, converted to the selected display unit and
                // passed through Get3digitVal before the format string is applied.
                intRawFlow = StreamsHelper.GetStreamFlow(0);
                value = UnitHelper.ToExtFlow(intRawFlow, UnitHelper.FlowUnit);
                cellData.Add("Raw Feed");
                cellData.Add(Get3digitVal(value).ToString(format));

                cellData.Add("Raw Feed TDS");

                // Without a water analysis the method returns before pdfDoc.Add. The flow table is
                // then left out of the report entirely instead of being printed half filled.
                if (WinflowsData.WaterAnalysis.Rows.Count == 0)
                    return;

                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.Raw));

                cellData.Add("Product");
                value = 0;
                value = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.Product), UnitHelper.FlowUnit);
                cellData.Add(Get3digitVal(value).ToString(format));

                cellData.Add("Product TDS");
                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.Product));
                // Split-permeate rows are added only for RO rows whose SplitFlow is positive. The
                // rows are looked up by primary-key values 1 and 2 through Rows.Find.
                try
                {
                    if (WinflowsData.ROData.Rows.Count > 0)
                    {
                        // If key 1 is absent, Find returns null and the indexer throws; the catch
                        // below then skips the remaining split rows, and the table continues with
                        // the concentrate row.
                        if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                        {
                            cellData.Add("Split Perm 1 Flow");
                            value = 0;
                            value = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.SplitPerm1), UnitHelper.FlowUnit);
                            cellData.Add(Get3digitVal(value).ToString(format));
                            cellData.Add("Split Perm 1 TDS");
                            cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.SplitPerm1).ToString("0.00"));
                        }

                        // The second split line is checked only when the RO table holds at least
                        // two rows.
                        if (WinflowsData.ROData.Rows.Count > 1)
                        {
                            if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                            {
                                cellData.Add("Split Perm 2 Flow");
                                value = 0;
                                value = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.SplitPerm2), UnitHelper.FlowUnit);
                                cellData.Add(Get3digitVal(value).ToString(format));
                                cellData.Add("Split Perm 2 TDS");
                                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.SplitPerm2).ToString("0.00"));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is swallowed; its message is only stored in a local.
                    string str = ex.Message;
                }
                

                cellData.Add("Concentrate");

                extConcFlow = StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.Concentrate);
                value = UnitHelper.ToExtFlow(extConcFlow, UnitHelper.FlowUnit);                
                cellData.Add(Get3digitVal(value).ToString(format));

                cellData.Add("Concentrate TDS");
                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.Concentrate).ToString("0.00"));

                // Entries 0 to 3 become blue header cells and every later entry becomes a plain
                // cell; the else-if test is true for every remaining index. Without split rows the
                // list holds 16 entries, which gives four rows: header, raw feed, product and
                // concentrate.
                for (int i = 0; i < cellData.Count; i++)
                {

                    if (i == 0 || i < 4)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), arialBold, 0, 0, 5, 0);
                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                        table.AddCell(cell);

                    }
                    else if (i == 4 || i < cellData.Count)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), arial, 0, 0, 1, 0);
                        table.AddCell(cell);
                    }


                }
            }
            else
            {
                // Chinese branch: same entry order and row structure as the English branch, with
                // Chinese labels and fonts.
                cellData.Add("流量数据");
                cellData.Add(flowUnit);
                cellData.Add("水质分析数据");
                cellData.Add("毫克/升");

                intRawFlow = StreamsHelper.GetStreamFlow(0);
                value = UnitHelper.ToExtFlow(intRawFlow, UnitHelper.FlowUnit);
                cellData.Add("原水");
                cellData.Add(Get3digitVal(value).ToString(format));

                cellData.Add("原水TDS");

                if (WinflowsData.WaterAnalysis.Rows.Count == 0)
                    return;

                // Unlike the English branch, the raw-feed TDS here comes from the tds column of
                // the first water-analysis row, formatted to two decimals, not from
                // StreamsHelper.GetStreamTDS.
                cellData.Add(Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["tds"]).ToString("0.00"));

                cellData.Add("产水:");
                value = 0;
                value = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.Product), UnitHelper.FlowUnit);
                cellData.Add(Get3digitVal(value).ToString(format));

                cellData.Add("产水TDS");
                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.Product));
                try
                {
                    if (WinflowsData.ROData.Rows.Count > 0)
                    {
                        if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0)
                        {
                            cellData.Add("产水分流1流量");
                            value = 0;
                            value = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.SplitPerm1), UnitHelper.FlowUnit);
                            cellData.Add(Get3digitVal(value).ToString(format));
                            cellData.Add("产水分流1 TDS");
                            cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.SplitPerm1).ToString("0.00"));
                        }

                        if (WinflowsData.ROData.Rows.Count > 1)
                        {
                            if (Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]) > 0)
                            {
                                cellData.Add("产水分流2流量");
                                value = 0;
                                value = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.SplitPerm2), UnitHelper.FlowUnit);
                                cellData.Add(Get3digitVal(value).ToString(format));
                                cellData.Add("产水分流2 TDS");
                                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.SplitPerm2).ToString("0.00"));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                }
                

                cellData.Add("浓水:");

                extConcFlow = StreamsHelper.GetStreamFlow((int)StreamsHelper.StreamIndex.Concentrate);
                value = UnitHelper.ToExtFlow(extConcFlow, UnitHelper.FlowUnit);
                cellData.Add(Get3digitVal(value).ToString(format));

                cellData.Add("浓水TDS");
                cellData.Add(StreamsHelper.GetStreamTDS((int)StreamsHelper.StreamIndex.Concentrate).ToString("0.00"));

                // Same header and body split as the English loop: indices below 4 get the bold
                // Chinese font on blue, and the rest get the normal Chinese font.
                for (int i = 0; i < cellData.Count; i++)
                {

                    if (i == 0 || i < 4)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), ChinesefontBold, 0, 0, 5, 0);
                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                        table.AddCell(cell);

                    }
                    else if (i == 4 || i < cellData.Count)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), ChinesefontNormal, 0, 0, 1, 0);
                        table.AddCell(cell);
                    }


                }
            }


            // A width of 118 percent makes the table wider than the page's content area. The four
            // equal relative widths split that width evenly.
            table.WidthPercentage = 118;
            table.SetWidths(new float[] { 3, 3, 3, 3 });

            // The table is added here, after both branches, so the early returns above skip it.
            pdfDoc.Add(table);
        }

        /// <summary>
        /// Writes three blocks in order: a ten-column system header with design name, per-RO
        /// temperatures and recovery; an eight-column flux heading; and one eight-column row table
        /// per pass. Each pass row holds the pass-average flux and a flux computed for each bank
        /// from its permeate flow and membrane area.
        /// </summary>
        void PrintSystemData() {
            PdfPTable table = new PdfPTable(10);

            PdfPCell cell = new PdfPCell();

            ArrayList cellData = new ArrayList();

            // A blank bold cell is added before any of the collected entries.
            cell = WriteCellByCell(" ", arialBold, 10, 0, 5, 0);
            table.AddCell(cell);
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                cellData.Add("System Data");
                cellData.Add(designName);

                cellData.Add("Temperature:");
                cellData.Add(tempUnit);

                cellData.Add("RO-1:");
                cellData.Add(WinflowsCalcDLL.Globals.RO1Temp);

                // Two-pass and two-stage flowsheets add an RO-2 pair, and three-pass layouts add
                // RO-2 and RO-3 in the next block. A single-stage flowsheet therefore lists only
                // RO-1.
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                {
                    cellData.Add("RO-2:");
                    cellData.Add(WinflowsCalcDLL.Globals.RO2Temp);
                }
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    cellData.Add("RO-2:");
                    cellData.Add(WinflowsCalcDLL.Globals.RO2Temp);

                    cellData.Add("RO-3:");
                    cellData.Add(WinflowsCalcDLL.Globals.RO3Temp);
                }

                cellData.Add("System Rec.");
                // Recovery is rounded to two places and given a percent sign, so 74.567 prints as
                // 74.57%.
                cellData.Add((Math.Round(WinflowsCalcDLL.Globals.SystemRecovery, 2)).ToString() + "%");
                // Twelve slots: two bold header cells, then the collected pairs, then blank
                // padding. Single stage gives 8 entries plus 4 blanks, two-pass or two-stage gives
                // 10 plus 2, and three-pass fills all 12.
                for (int i = 0; i < 12; i++)
                {
                    if (i == 0 || i < 2)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), arialBold, 5, 0, 5, 0);
                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                        table.AddCell(cell);
                    }
                    else if (i == 2 || i < cellData.Count)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), arial, 1, 0, 1, 0);
                        table.AddCell(cell);

                    }
                    else
                    {
                        // Padding keeps the cell count at twelve no matter how many RO
                        // temperatures were listed.
                        cell = WriteCellByCell("", arial, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }
                }
            }
            else
            {
                // Chinese branch: same entries and twelve-slot loop as the English branch, with
                // Chinese labels and fonts.
                cellData.Add("系统数据");
                cellData.Add(designName);

                cellData.Add("温度 :");
                cellData.Add(tempUnit);

                cellData.Add("RO-1:");
                cellData.Add(WinflowsCalcDLL.Globals.RO1Temp);

                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                {
                    cellData.Add("RO-2:");
                    cellData.Add(WinflowsCalcDLL.Globals.RO2Temp);
                }
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    cellData.Add("RO-2:");
                    cellData.Add(WinflowsCalcDLL.Globals.RO2Temp);

                    cellData.Add("RO-3:");
                    cellData.Add(WinflowsCalcDLL.Globals.RO3Temp);
                }

                cellData.Add("系统回收率");
                cellData.Add((Math.Round(WinflowsCalcDLL.Globals.SystemRecovery, 2)).ToString() + "%");
                for (int i = 0; i < 12; i++)
                {
                    if (i == 0 || i < 2)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), ChinesefontBold, 5, 0, 5, 0);
                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                        table.AddCell(cell);
                    }
                    else if (i == 2 || i < cellData.Count)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }
                    else
                    {
                        // The blank padding cells use arial in this branch as well.
                        cell = WriteCellByCell("", arial, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }
                }
            }

            

            table.WidthPercentage = 118;
            // Ten relative widths, one for each column of the system-data table.
            table.SetWidths(new float[] { 4, 3, 3, 3, 4, 3, 4, 3, 4, 3});

            pdfDoc.Add(table);


            // Pass count is 1 for single stage, 2 for two-pass or two-stage, and otherwise 3. It
            // also bounds the roData indices read below.
            int stages = (FlowsheetData.isSingleStage) ? 1 : ((FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) ? 2 : 3);
            int numBanks = 0;

            // numBanks ends as the largest bank count among the passes: passes with 2 and 3 banks
            // give 3. It sets how many stage headings the flux header shows.
            for (int i = 0; i < stages; i++)
            {
                for (int j = 0; j < RODataHelper.roData[i].numBanks; j++)
                {
                    if (j + 1 > numBanks)
                        numBanks = j + 1;
                }
            }


            table = new PdfPTable(8);
            cell = null;

            cellData = new ArrayList();
            // Entry 0 is a placeholder that lines up with the blank cell written at index 0 of the
            // loop below.
            cellData.Add(" ");
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                cellData.Add("Average Flux (" + fluxUnit + "), Pass and Stage");
                cellData.Add("Pass");
                cellData.Add("Average");
                // One stage heading is added per bank, up to six; a larger numBanks matches no
                // branch and adds no stage headings.
                if (numBanks == 1)
                {
                    cellData.Add("Stage 1");
                }
                if (numBanks == 2)
                {
                    cellData.Add("Stage 1");
                    cellData.Add("Stage 2");
                }
                if (numBanks == 3)
                {
                    cellData.Add("Stage 1");
                    cellData.Add("Stage 2");
                    cellData.Add("Stage 3");
                }
                if (numBanks == 4)
                {
                    cellData.Add("Stage 1");
                    cellData.Add("Stage 2");
                    cellData.Add("Stage 3");
                    cellData.Add("Stage 4");
                }
                if (numBanks == 5)
                {
                    cellData.Add("Stage 1");
                    cellData.Add("Stage 2");
                    cellData.Add("Stage 3");
                    cellData.Add("Stage 4");
                    cellData.Add("Stage 5");
                }
                if (numBanks == 6)
                {
                    cellData.Add("Stage 1");
                    cellData.Add("Stage 2");
                    cellData.Add("Stage 3");
                    cellData.Add("Stage 4");
                    cellData.Add("Stage 5");
                    cellData.Add("Stage 6");
                }


                // Ten iterations: a blank cell, the title, then eight cells for the column row
                // (Pass, Average, one heading per bank, blank padding). For example, numBanks 2
                // yields Pass, Average, Stage 1, Stage 2 and four blanks; with six banks the eight
                // columns are filled exactly.
                for (int i = 0; i < 10; i++)
                {

                    if (i == 0)
                    {
                        cell = WriteCellByCell(" ", arialBold, 8, 0, 5, 0);
                        table.AddCell(cell); ;
                    }
                    else if (i == 1)
                    {
                        // The English title uses the gray bold font, while the Chinese branch uses
                        // ChinesefontBold.
                        cell = WriteCellByCell(cellData[i].ToString(), arialBold_gray, 8, 0, 1, 0);
                        table.AddCell(cell);

                    }
                    else if (i == 2 || i < cellData.Count)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), arial, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }
                    else
                    {
                        cell = WriteCellByCell("", arial, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }




                }
            }
            else
            {
                // Chinese headings follow the same order: title, pass column, average column, then
                // one heading per bank up to six.
                cellData.Add("平均通量 (" + fluxUnit + "), 级 and 段");
                cellData.Add("级");
                cellData.Add("平均");
                if (numBanks == 1)
                {
                    cellData.Add("段 1");
                }
                if (numBanks == 2)
                {
                    cellData.Add("段 1");
                    cellData.Add("段 2");
                }
                if (numBanks == 3)
                {
                    cellData.Add("段 1");
                    cellData.Add("段 2");
                    cellData.Add("段 3");
                }
                if (numBanks == 4)
                {
                    cellData.Add("段 1");
                    cellData.Add("段 2");
                    cellData.Add("段 3");
                    cellData.Add("段 4");
                }
                if (numBanks == 5)
                {
                    cellData.Add("段 1");
                    cellData.Add("段 2");
                    cellData.Add("段 3");
                    cellData.Add("段 4");
                    cellData.Add("段 5");
                }
                if (numBanks == 6)
                {
                    cellData.Add("段 1");
                    cellData.Add("段 2");
                    cellData.Add("段 3");
                    cellData.Add("段 4");
                    cellData.Add("段 5");
                    cellData.Add("段 6");
                }


                for (int i = 0; i < 10; i++)
                {

                    if (i == 0)
                    {
                        cell = WriteCellByCell(" ", ChinesefontBold, 8, 0, 5, 0);
                        table.AddCell(cell); ;
                    }
                    else if (i == 1)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), ChinesefontBold, 8, 0, 1, 0);
                        table.AddCell(cell);

                    }
                    else if (i == 2 || i < cellData.Count)
                    {
                        cell = WriteCellByCell(cellData[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }
                    else
                    {
                        cell = WriteCellByCell("", ChinesefontNormal, 1, 0, 1, 0);
                        table.AddCell(cell);
                    }




                }
            }


            table.WidthPercentage = 118;
            // Eight equal relative widths, matching the per-pass tables below so their columns
            // line up under this heading.
            table.SetWidths(new float[] { 3, 3, 3, 3, 3, 3, 3, 3 });

            pdfDoc.Add(table);

            cellData = new ArrayList();


            // Each pass gets its own eight-column table holding a single row, written directly
            // below the heading table.
            for (int i = 0; i < stages; i++)
            {
                table = new PdfPTable(8);
                cell = null;



                // The list is reused across passes and cleared first, so each row starts with its
                // own label.
                cellData.Clear();

                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                {
                    // Two-stage flowsheets are labeled RO 1 and RO 2, other layouts Pass 1 and
                    // Pass 2. The third entry is always labeled Pass 3.
                    if (i == 0)
                    {
                        if (FlowsheetData.isTwoStage)
                            cellData.Add("RO 1");
                        else
                            cellData.Add("Pass 1");

                        // Flux unit 4 forces scientific formatting of the pass average. Otherwise
                        // the Globals value is stored as is and printed through its ToString.
                        if (UnitHelper.FluxUnit == 4)
                            cellData.Add(WinflowsCalcDLL.Globals.Pass1_Flux.ToString("0.00E+00"));
                        else
                            cellData.Add(WinflowsCalcDLL.Globals.Pass1_Flux);

                    }
                    else if (i == 1)
                    {
                        if (FlowsheetData.isTwoStage)
                            cellData.Add("RO 2");
                        else
                            cellData.Add("Pass 2");

                        if (UnitHelper.FluxUnit == 4)
                            cellData.Add(WinflowsCalcDLL.Globals.Pass2_Flux.ToString("0.00E+00"));
                        else
                            cellData.Add(WinflowsCalcDLL.Globals.Pass2_Flux);
                    }
                    else if (i == 2)
                    {
                        cellData.Add("Pass 3");

                        if (UnitHelper.FluxUnit == 4)
                            cellData.Add(WinflowsCalcDLL.Globals.Pass3_Flux.ToString("0.00E+00"));
                        else
                            cellData.Add(WinflowsCalcDLL.Globals.Pass3_Flux);
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        if (FlowsheetData.isTwoStage)
                            cellData.Add("RO 1");
                        else
                            cellData.Add("一级");

                        // The Chinese branch adds the pass averages without the flux-unit-4
                        // formatting used in English.
                        cellData.Add(WinflowsCalcDLL.Globals.Pass1_Flux);
                    }
                    else if (i == 1)
                    {
                        if (FlowsheetData.isTwoStage)
                            cellData.Add("RO 2");
                        else
                            cellData.Add("二级");

                        cellData.Add(WinflowsCalcDLL.Globals.Pass2_Flux);
                    }
                    else if (i == 2)
                    {
                        cellData.Add("三级");

                        cellData.Add(WinflowsCalcDLL.Globals.Pass3_Flux);
                    }
                }

                // For each bank, the permeate flow is corrected by density and dissolved solids,
                // then divided by total membrane area to give flux.
                for (int k = 0; k < RODataHelper.roData[i].numBanks; k++)
                {
                    double flow = RODataHelper.GetROStagePermFlow(RODataHelper.roData[i], k);

                    // TDS is a weight percent derived from the bank's permeate ions through grams
                    // of solute per kilogram of water. It feeds both the density lookup at the
                    // global temperature and the correction below.
                    double TDS = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[i], k)));
                    double density = Chemistry.DensityFromMolal(TDS, WinflowsCalcDLL.Globals.Temperature);
                    // Divides by density and by the water fraction (1 - TDS/100). For example,
                    // flow 10, density 1.0 and TDS 0.5 give 10 / 1.0 / 0.995, about 10.05.
                    flow = flow / density / (1 - .01f * TDS);

                    // A NaN result, for example from a zero-over-zero division, is replaced by
                    // zero so the cell prints 0.00 instead of NaN.
                    if (Double.IsNaN(flow))
                        flow = 0;

                    // The flow is converted to display units here and converted back with
                    // ToIntFlow before it is divided by the area.
                    flow = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit);

                    // Total membrane area is the vessel count times the element count times the
                    // Area value of the bank's element, looked up through DataHelper. For example,
                    // 4, 6 and 37 give 888.
                    double area = RODataHelper.GetROStageVessels(RODataHelper.roData[i], k) * RODataHelper.GetROStageElements(RODataHelper.roData[i], k)
                        * Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[i], k), "Area"));
                    // The variable area is reused to hold the flux: internal-unit flow divided by
                    // total area. Zero area gives zero flux instead of an infinite value.
                    if (area != 0)
                        area = UnitHelper.ToIntFlow(flow, UnitHelper.FlowUnit) / area;
                    else
                        area = 0;

                    area = UnitHelper.ToExtFlux(area, UnitHelper.FluxUnit);

                    string perm_roFlux = area.ToString("0.00");

                    // LMH and GFD print with two decimals; any other flux unit uses scientific
                    // notation such as 1.23E-05.
                    if (UnitHelper.FluxUnit == (int)FluxUnits.LMH
                        || UnitHelper.FluxUnit == (int)FluxUnits.GFD)
                    {
                        perm_roFlux = area.ToString("0.00");
                    }
                    else
                        perm_roFlux = area.ToString("0.00E+00");




                    // Each bank appends one flux value after the label and pass average, so bank k
                    // lands in column k + 2.
                    cellData.Add(perm_roFlux);

                }


                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                {
                    // Exactly eight cells per pass: entries first, then blanks. Only the first
                    // eight entries (label, average and six bank fluxes) can be written.
                    for (int x = 0; x < 8; x++)
                    {

                        if (x == 0 || x < cellData.Count)
                        {
                            cell = WriteCellByCell(cellData[x].ToString(), arial, 1, 0, 1, 0);

                        }
                        else
                        {
                            cell = WriteCellByCell(" ", arial, 1, 0, 1, 0);

                        }
                        table.AddCell(cell);
                    }
                }
                else
                {
                    // Chinese rendering of the same eight-cell row, with the normal Chinese font
                    // for both values and blanks.
                    for (int x = 0; x < 8; x++)
                    {

                        if (x == 0 || x < cellData.Count)
                        {
                            cell = WriteCellByCell(cellData[x].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                        }
                        else
                        {
                            cell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        }
                        table.AddCell(cell);
                    }
                }



                // Same width and equal column widths as the heading table, so bank fluxes sit
                // under their stage headings.
                table.WidthPercentage = 118;
                table.SetWidths(new float[] { 3, 3, 3, 3, 3, 3, 3, 3 });

                // The table is added inside the loop, so the passes appear in order below the flux
                // heading.
                pdfDoc.Add(table);
            }

            
        }
    }

}
