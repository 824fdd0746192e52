/*
 * Fills the streams part of an analysis worksheet. It counts the streams that `FindStreams`
 * reports and deletes unused template rows so only the needed blocks of four stream columns
 * remain. For each stream it then writes the name, ion concentrations, TDS, flow, temperature,
 * pressure, hardness, density, ionic strength, pH and saturation figures down one column, moving
 * to a new named anchor row every four streams. Leftover template rows are deleted next. For each
 * RO pass it appends a formatted table of per-stage permeate data. `Globals.Temperature` is
 * reassigned per stream and per pass before the chemistry calls that follow it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Data = WinflowsCalcDLL.Data;
using Utility = WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class ExcelReport
    {
        //This subroutine fills in the streams in the Analysis Excel report//
        #region PrintStreams
        private void PrintStreams(Excel.Worksheet ws)
        {
            int[] streams;
            // `streams` holds stream numbers, which index both the name arrays and
            // `WinflowsData.streams`; a zero entry after index 0 marks an unused slot.
            streams = WinflowsCalcDLL.Utility.Utilities.FindStreams();
            double Sg;
            double Sgg;
            Excel.Range r = null;
            Excel.Range r1 = null;
            Excel.Range r2 = null;
            string[] arr;
            int row = 0, col = 0;
            int ccol;
            int count = 0;
            int i;
            // Alerts are switched off before the row deletions below, and this method never
            // switches them back on.
            app.DisplayAlerts = false;
            //Delete one stream column on multipass systems (since last stream is a repeat of first)//
            for (i = 0; i < streams.Length; i++)
            {
                // Index 0 is always counted, even when its value is zero; later entries count only
                // when nonzero. For example, {0, 3, 0, 7} gives a count of 3.
                if (i == 0) count++;
                else if (streams[i] > 0) count++;
            }
            // With permeate recycle on, one fewer column is needed, so the count drops by one
            // before the template is trimmed.
            if (FlowsheetData.isPermeateRecycle)
                count--;
            // Each named range siP2 to siP6 marks a block row of the template. The smaller the
            // count, the more of these rows are deleted, shifting the sheet up. A count of 6
            // deletes siP3 to siP6 and keeps two blocks, while a count above 20 deletes nothing.
            if (count <= 4)
            {
                r = ws.get_Range("siP2", "siP6").EntireRow;
                r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            else if (count <= 8)
            {
                r = ws.get_Range("siP3", "siP6").EntireRow;
                r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            else if (count <= 12)
            {
                r = ws.get_Range("siP4", "siP6").EntireRow;
                r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            else if (count <= 16)
            {
                r = ws.get_Range("siP5", "siP6").EntireRow;
                r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            else if (count <= 20)
            {
                r = ws.get_Range("siP6", "siP6").EntireRow;
                r.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
            }
            //Set up stream names//
            arr = new string[0];
            // Any language other than English gets the second array. Both arrays are indexed by
            // stream number, so each position must stay aligned with the same stream. Blank
            // entries only hold a position.
            if (Globals.cmbLanguage == "English")
            {
                // Entries 14 to 19 depend on `isTwoStage`: two-stage layouts label those streams
                // as stage streams, otherwise as second-pass streams, with blanks where no stream
                // is expected.
                arr = new string[]{"Raw Feed","Feed Bypass","Net Feed","Predosed Feed","Stripped Feed","Treated Feed",
                                      "RO1 Element Feed","RO1 Recycle","RO1 Concentrate","DownStream Perm RO1","RO1 Concentrate",
                                      "Stripped Interpass","Interpass EDI","Dosed InterPass",
                                      (FlowsheetData.isTwoStage?"RO1 Permeate":"RO2 Element Feed"),(FlowsheetData.isTwoStage?"RO1 Concentrate":"RO2 Concentrate"),(FlowsheetData.isTwoStage?"RO2 Element Feed":""),(FlowsheetData.isTwoStage?"Stripped RO2 Feed":""),(FlowsheetData.isTwoStage?"Dosed RO2 Feed":""),(FlowsheetData.isTwoStage?"RO2 Permeate":""),
                                      "Downstream Perm RO2","RO2 Stripped Permeate","","RO2 Dosed Permeate",
                                      "RO3 Element Feed","RO3 Concentrate","","","","","Final RO Permeate",
                                      "Stripped Final Perm","Dosed Final Permeate","Product","Concentrate",
                                      "","","","RO1 Conc. After ERD","","","","","","EDI Product","",
                                      "Upstream Perm RO1","Upstream Perm RO2","RO1 Stripped Permeate",
                                      "Dosed Upstream RO1","EDI Product RO1","RO2 Stripped Permeate","Dosed Upstream RO2",
                                      "EDI Product RO2","Recycled Permeate","Mixed Product","Mixed Product Dosed 1","Mixed Product Dosed 2",
                                      "Product Dosed 1","Product Dosed 2","","","","","","","","ByPass Perm RO1","ByPass Perm RO2",
                                      "1st ByPass Perm Dosed","2nd ByPass Perm Dosed","","","EDI Concentrate","EDI Electrode Bleed"};
            }
            else
            {
                // This array mirrors the English one position for position and uses the same
                // `isTwoStage` choices for entries 14 to 19.
                arr = new string[]{"原进水","进水勾兑","净进水","加药前进水","脱气进水","处理后进水",
                                                  "第一级膜元件进水","第一级浓水回流","第一级浓水","第一级下游产水","第一级浓水",
                                                  "级间脱气","级间EDI","级间加药",
                                                  (FlowsheetData.isTwoStage?"第一段产水":"第二级膜元件进水"),(FlowsheetData.isTwoStage?"第一段浓水":"第二级浓水"),(FlowsheetData.isTwoStage?"第二段膜元件进水":""),(FlowsheetData.isTwoStage?"脱气第二段进水":""),(FlowsheetData.isTwoStage?"加药第二段进水":""),(FlowsheetData.isTwoStage?"第二段产水":""),
                                                  "第二级下游产水","脱气第二级产水","","加药第二级产水","第三级膜元件进水",
                                                  "第三级浓水","","","","","最终反渗透水生产","脱气最终产水","加药最终产水","产水",
                                                  "浓水","","","","ERI之后的第一级浓水","","","","","","EDI产品","",
                                                  "第一级上游产水","第二级上游产水","脱气第一级产水","加药第一级上游（产水）",
                                                  "EDI产水 第一级","脱气第二级产水","加药第二级上游产水","EDI参数 第二级",
                                                  "参数回流","混合产水","加药混合产水1","加药混合产水2","加药产水1","加药产水2","","","","","","","",
                                                  "第一级产水勾兑","第二级产水勾兑","脱气第一级勾兑产水","脱气第二级勾兑产水","","",
                                                  "EDI浓水","EDI极水"};

            }

            /////// Print Stream Values///////
            int numCol = 0;
            // `numRow` is the sheet column being filled, starting at column 3, while `numCol`
            // counts the streams printed so far.
            int numRow = 3;

            // The named cell "one" anchors the first block. Its row is where the first ion value
            // goes, and the stream name sits two rows above it.
            Excel.Range rangeStream = ws.get_Range("one", "one");
          
            row = rangeStream.Row;
            col = rangeStream.Column;

            for (i = 0; i < streams.Length; i++)
            {
               
                // Zero entries are skipped, except at index 0. Skipped entries advance neither the
                // column nor the block.
                if (streams[i] == 0 && i != 0) continue;
                // Streams 0 to 3 use the "one" anchor, 4 to 7 "six", 8 to 11 "eleven", and so on
                // up to "twenty6". Entering each new block resets the column to 3, so every block
                // fills columns 3 to 6.
                if (numCol < 4)
                {
                    row = ws.get_Range("one", "one").Row;
                }
                if (numCol > 3 & numCol < 8)
                {
                    row = ws.get_Range("six", "six").Row;
                    if (numCol == 4) numRow = 3;
                }
                else if (numCol > 7 & numCol < 12)
                {
                    row = ws.get_Range("eleven", "eleven").Row;
                    if (numCol == 8) numRow = 3;
                }
                else if (numCol > 11 & numCol < 16)
                {
                    row = ws.get_Range("sixteen", "sixteen").Row;
                    if (numCol == 12) numRow = 3;
                }
                else if (numCol > 15 & numCol < 20)
                {
                    row = ws.get_Range("twenty1", "twenty1").Row;
                    if (numCol == 16) numRow = 3;
                }
                else if (numCol > 19 & numCol < 24)
                {
                    row = ws.get_Range("twenty6", "twenty6").Row;
                    if (numCol == 20) numRow = 3;
                }
                // Only the first cell of `EDILocator` is read, and only when the table has rows.
                if (WinflowsData.EDILocator != null && WinflowsData.EDILocator.Rows.Count > 0)
                {
                    // When that cell holds 32, a stream labelled as product in either language is
                    // skipped entirely. Because the skip comes before the counters advance, it
                    // leaves no gap column.
                    if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                    {
                        if (arr[streams[i]] == "Product" || arr[streams[i]] == "产水")
                            continue;
                    }
                    else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                        arr[49] = "EDI Feed";
                    else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                        arr[52] = "EDI Feed";
                }
                // The stream name goes two rows above the anchor row of the current block.
                ws.Cells[row - 2, numRow] = arr[streams[i]];

                // The temperature is set per stream before its composition and chemistry values
                // are computed.
                Globals.Temperature = StreamsHelper.GetStreamTemperature(streams[i]);
                DataTable theData = StreamsHelper.GetStreamCompositionForOutput(streams[i]);
                // Rows whose ion name contains "Total" still advance the row but write nothing, so
                // the sheet keeps one line per composition row.
                foreach (DataRow row1 in theData.Rows)
                {
                    if (row1["Ion"].ToString().Contains("Total"))
                    {
                        row = row + 1;
                    }
                    else
                    {
                        ws.Cells[row, numRow] = row1["mg/L"];
                        row = row + 1;
                    }
                }

                // This copy runs on every pass of the loop, so stream 31 always reports stream
                // 32's pressure by the time either is printed.
                WinflowsData.streams[31].Pressure = WinflowsData.streams[32].Pressure;
                // TDS is written at `row - 1`, the row of the last composition entry, using two
                // decimals.
                ws.Cells[row - 1, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(Math.Round(WinflowsCalcDLL.Utility.Utilities.CalculateTDS(theData, 2), 2));

                row = row + 1;
                // Unit labels go into column 2 only once per block, when the first column of that
                // block (column 3) is being filled. The label rows match the flow, temperature,
                // pressure, hardness, density, blank and pressure rows written next.
                if (numRow == 3)
                {
                    ws.Cells[row, numRow - 1] = flowUnit;
                    ws.Cells[row + 1, numRow - 1] = tempUnit;
                    ws.Cells[row + 2, numRow - 1] = pressUnit;
                    ws.Cells[row + 3, numRow - 1] = "ppm as CaCO3";
                    ws.Cells[row + 4, numRow - 1] = "kg/m3";
                    ws.Cells[row + 5, numRow - 1] = "";
                    ws.Cells[row + 6, numRow - 1] = pressUnit;
                }
                ws.Cells[row, numRow] = UnitHelper.ToExtFlow(WinflowsData.streams[streams[i]].Flow, UnitHelper.FlowUnit);
                row = row + 1;

                ws.Cells[row, numRow] = UnitHelper.ToExtTemp((double)WinflowsData.streams[streams[i]].Temperature, UnitHelper.TempUnit);

                row = row + 1;

                ws.Cells[row, numRow] = UnitHelper.ToExtPres((double)WinflowsData.streams[streams[i]].Pressure, UnitHelper.PresUnit);
                row = row + 1;
                // Hardness is the sum of the "ppm as CACO3" values of the first two composition
                // rows, so the table needs at least two rows.
                ws.Cells[row, numRow] = (Convert.ToSingle(theData.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(theData.Rows[1]["ppm as CACO3"]));
                row = row + 1;
                // The weight-percent solute feeds the density calculation at the stream
                // temperature. A NaN result is written as 0.00 rather than left as NaN.
                Sg = Data.Chemistry.WeightPercentSolute(Data.Chemistry.CalculateGramSolutePerKgWater(StreamsHelper.GetStreamComposition(streams[i])));
                Sgg = Data.Chemistry.DensityFromMolal(Sg, Globals.Temperature);
                if (float.IsNaN((float)Sgg)) Sgg = 0;
                ws.Cells[row, numRow] = Sgg.ToString("0.00");
                row = row + 1;
                // Ionic strength reuses `Sgg` and applies the same NaN-to-zero rule.
                Sgg = Data.Chemistry.IonicStrengthMolal(StreamsHelper.GetStreamComposition(streams[i]));
                if (float.IsNaN((float)Sgg)) Sgg = 0;
                ws.Cells[row, numRow] = Sgg.ToString("0.00");
                row = row + 1;
                // The saturation list is read by fixed positions. Positions 10 and 11 are guarded,
                // so if either is absent its cell stays empty and the row still advances.
                ArrayList arrSaturation = StreamsHelper.CalculateStreamSaturation(streams[i]);
                try
                {
                    ws.Cells[row, numRow] = arrSaturation[10];
                }
                catch { }
                row = row + 1;
                ws.Cells[row, numRow] = WinflowsData.streams[streams[i]].PH;
                row = row + 1;
                try
                {
                    ws.Cells[row, numRow] = arrSaturation[11];
                }
                catch { }
                // Advancing three rows leaves two template rows untouched between the second
                // guarded value and the percentage block.
                row = row + 3;
                // Positions 0, 1, 4, 2, 3 and 8 are written in that sheet order and scaled by 100.
                // For example, a ratio of 0.35 is shown as 35.
                ws.Cells[row, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(arrSaturation[0]) * 100;
                row = row + 1;
                ws.Cells[row, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(arrSaturation[1]) * 100;
                row = row + 1;
                ws.Cells[row, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(arrSaturation[4]) * 100;
                row = row + 1;
                ws.Cells[row, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(arrSaturation[2]) * 100;
                row = row + 1;
                ws.Cells[row, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(arrSaturation[3]) * 100;
                row = row + 1;
                ws.Cells[row, numRow] = WinflowsCalcDLL.Utility.Utilities.GetValue(arrSaturation[8]) * 100;
                row = row + 1;
                // Positions 6 and 7 are written unscaled.
                ws.Cells[row, numRow] = arrSaturation[6];
                row = row + 1;
                ws.Cells[row, numRow] = arrSaturation[7];
                row = row + 1;
                // This clears the label columns on the row after the saturation values. The zero
                // is written only if that clearing throws.
                try
                {
                    ws.Cells[row, 1] = "";
                    ws.Cells[row, 2] = "";
                }
                catch
                {
                    ws.Cells[row, numRow] = "0.00";
                }
                row = row + 1;
                // After each stream, the next one moves one column to the right within the block.
                numRow = numRow + 1;
                numCol = numCol + 1;
                continue;
            }

            // Everything from the row after the last stream's block down 300 more rows is deleted,
            // removing unused template rows before the permeate tables are appended.
            ccol = row + 300;
            r1 = ws.get_Range("A" + row.ToString(), "A" + ccol.ToString());
            r2 = r1.EntireRow;
            r2.Delete(Type.Missing);
            #region Second PrintStream Section

            float tdsS;
            float permFlow;
            float Osm;
            float permPress;
            float perm_Ph;
            float sgmol;
            float conductivity;
            float ionminusconductivity;
            float Sggy;

            Sgg = 0;
            tdsS = 0;
            permFlow = 0;
            permPress = 0;
            Osm = 0;
            perm_Ph = 0;
            sgmol = 0;
            conductivity = 0;
            ionminusconductivity = 0;
            Sggy = 0;
            // The bank count is 1 by default, 2 for two-pass or two-stage designs, and 3 for
            // three-pass designs. The three-pass check runs last, so it wins if several flags are
            // set.
            int Numberofbank = 1;

            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                Numberofbank = 2;

            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                Numberofbank = 3;

            // Any exception in the per-stage tables ends the section silently. Rows already
            // written stay on the sheet.
            try
            {
                // `arrr` holds up to 34 ion labels for column 1 of the permeate tables.
                string[] arrr = new string[34];
                if (Globals.cmbLanguage == "English")
                {
                    DataTable theData = new DataTable();
                    // English labels come from the ion names of `WAComposition`, skipping "Total"
                    // rows, so slot order follows that table's row order.
                    theData = WinflowsData.WAComposition;
                    int nextSlot = 0;
                    foreach (DataRow row2 in theData.Rows)
                    {
                        if (row2["Ion"].ToString().Contains("Total"))
                        {
                        }
                        else
                        {
                            string val = string.Empty;
                            val = row2["Ion"].ToString();
                            arrr[nextSlot] = val;
                            nextSlot++;
                        }
                    }
                }
                else
                {
                    // Chinese names at list positions 9 and 22 are not copied. Every name read
                    // after position 9 is stored one slot lower than its position, so the 11th
                    // name lands in slot 9.
                    string[] ionName_Chinese = Globals.GetChineseIonNames(null);
                    int ik = 0;
                    bool steps = false;
                    foreach (string ions in ionName_Chinese)
                    {
                        string val = string.Empty;
                        if (ik == 9 || ik == 22)
                        {
                            ik++;
                            steps = true;
                        }
                        else
                        {
                            if (!steps)
                            {
                                val = ions.ToString();
                                arrr[ik] = val;
                                ik++;
                            }
                            if (steps)
                            {
                                val = ions.ToString();
                                arrr[ik - 1] = val;
                                ik++;
                            }
                        }
                    }
                }

                // One table is built per RO pass, with `KK` running from 1 to the bank count.
                for (int KK = 1; KK <= Numberofbank; KK++)
                {
                    // Pass 1 takes its temperature from stream 6. Pass 2 uses stream 16 for
                    // two-stage designs and stream 14 otherwise, and pass 3 uses stream 24. This
                    // value is later printed for every stage of the pass.
                    if (KK == 1)
                    {
                        Globals.Temperature = WinflowsData.streams[6].Temperature;
                    }
                    else if (KK == 2)
                    {
                        if (FlowsheetData.isTwoStage)
                            Globals.Temperature = WinflowsData.streams[16].Temperature;
                        else Globals.Temperature = WinflowsData.streams[14].Temperature;
                    }
                    else Globals.Temperature = WinflowsData.streams[24].Temperature;

                    // The stage count comes from the "numBanks" entry for this pass and sets how
                    // many stage columns follow.
                    int numStag = Convert.ToInt32(DataHelper.GetArrayData(KK,"numBanks"));
                    // An 11-row gap separates this table from what came before. A banner is then
                    // merged across columns 1 to 6 with a blue fill and white bold text.
                    row = row + 11;
                    ws.Cells[row, 4] = "Prironex Water Technologies & Solutions";
                    r = ws.Cells[row, 1];
                    r1 = ws.Cells[row, 6];
                    r2 = ws.get_Range(r, r1);
                    r2.MergeCells = true;
                    r2.Interior.Color = (Color.FromArgb(0, 98, 169));
                    r2.Font.Color = (Color.FromArgb(255, 255, 255));
                    r2.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    r2.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                    r2.Font.Bold = true;
                    row = row + 2;
                    // The pass title is merged across columns 3 and 4.
                    if (Globals.cmbLanguage == "English")
                        ws.Cells[row, 3] = "Stage Permeate Data RO " + KK;
                    else ws.Cells[row, 3] = "RO-" + KK + "的段产水数据";
                    r = ws.Cells[row, 3];
                    r1 = ws.Cells[row, 4];
                    r2 = ws.get_Range(r, r1);
                    r2.MergeCells = true;
                    r2.Font.Color = (Color.FromArgb(3, 15, 64));
                    r2.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    r2.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                    r2.Font.Bold = true;
                    // The header row is 26 points high, with a blue fill across columns 1 to 6.
                    // Column 1 carries the "Permeate, mg/L" label, and each stage name is placed
                    // in this row.
                    row = row + 2;
                    r = ws.Cells[row, 1];
                    r1 = ws.Cells[row, 6];
                    r2 = ws.get_Range(r, r1);
                    r2.EntireRow.RowHeight = 26;
                    r2.Interior.Color = (Color.FromArgb(0, 98, 169));
                    r2.Font.Color = (Color.FromArgb(255, 255, 255));
                    r2.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    r2.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                    r = ws.Cells[row, 1];
                    r1 = ws.Cells[row, 1];
                    r2 = ws.get_Range(r, r1);
                  
                    if (Globals.cmbLanguage == "English")
                        ws.Cells[row, 1] = "Permeate, mg/L";
                    else ws.Cells[row, 1] = "产水, mg/L";
                    r2.Font.Color = (Color.FromArgb(255, 255, 255));
                    r2.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    r2.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                    r2.Font.Bold = true;
                    int finalRow = 0;
                    int finalCol = 0;
                    // Stages fill columns from 3 rightward, one column per stage.
                    finalCol = 3;

                    for (int stageNo = 1; stageNo <= numStag; stageNo++)
                    {
                        double[] permIons = new double[34];
                        double[] permIons2 = new double[34];
                        // Each stage restarts at the header row, so all stage columns share the
                        // same rows.
                        finalRow = 0;
                        finalRow = row;
                        if (Globals.cmbLanguage == "English")
                            ws.Cells[finalRow, finalCol] = "RO " + KK + " Stage " + stageNo;
                        else ws.Cells[finalRow, finalCol] = "RO " + KK + " 段 " + stageNo;
                        r = ws.Cells[finalRow, finalCol];
                        r2 = ws.get_Range(r, r);
                        r2.Font.Color = (Color.FromArgb(255, 255, 255));
                        r2.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                        r2.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                        r2.Font.Bold = true;
                        finalRow = finalRow + 1;

                        // Exactly 34 values are copied from the stage's permeate ions, so that
                        // array must hold at least 34.
                        Array.Copy(RODataHelper.roData[KK - 1].stage[stageNo - 1].permIons, permIons, 34);

                        DataTable theData = new DataTable();
                        theData = StreamsHelper.GetStreamCompositionForOutput(permIons);
                        // `j` counts only non-Total rows, so labels in `arrr` stay aligned with
                        // the written values even when Total rows leave a gap.
                        int j = 0;
                        foreach (DataRow row2 in theData.Rows)
                        {
                            if (row2["Ion"].ToString().Contains("Total"))
                            {
                                finalRow = finalRow + 1;
                            }
                            else
                            {
                                ws.Cells[finalRow, 1] = arrr[j];
                                ws.Cells[finalRow, finalCol] = row2["mg/L"];
                                finalRow = finalRow + 1;
                                j++;
                            }
                        }

                        // TDS comes from `GetBankTDS` on the same 34 ion values and is written
                        // with two decimals.
                        tdsS = GetBankTDS(permIons);
                        ws.Cells[finalRow, 1] = "TDS";
                        ws.Cells[finalRow, 2] = "mg/L";
                        ws.Cells[finalRow, finalCol] = tdsS.ToString("0.00");
                        finalRow = finalRow + 1;

                        // The stage flow is divided by the permeate density and by (1 - weight
                        // fraction of solute) before unit conversion. For example, a raw flow of
                        // 100 with 2 weight percent solute and a density of 1.01 becomes 100 /
                        // 1.01 / 0.98, about 101.03.
                        permFlow = RODataHelper.GetROStagePermFlow(RODataHelper.roData[KK - 1], stageNo - 1);
                        sgmol = Convert.ToSingle(Data.Chemistry.WeightPercentSolute(Data.Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[KK - 1], stageNo - 1))));
                        Sggy = Convert.ToSingle(Data.Chemistry.DensityFromMolal(sgmol, Globals.Temperature));
                        permFlow = permFlow / Sggy / (1 - 0.01f * sgmol);

                        if (Globals.cmbLanguage == "English")
                            ws.Cells[finalRow, 1] = "Flow";
                        else ws.Cells[finalRow, 1] = "流量";
                        ws.Cells[finalRow, 2] = flowUnit;
                        permFlow = Convert.ToSingle(UnitHelper.ToExtFlow(permFlow, UnitHelper.FlowUnit));
                        // Flow unit code 13 is written in scientific notation. All other units use
                        // two decimals.
                        if (UnitHelper.FlowUnit == 13)
                            ws.Cells[finalRow, finalCol] = permFlow.ToString("0.00e+00");
                        else ws.Cells[finalRow, finalCol] = permFlow.ToString("0.00");
                        finalRow = finalRow + 1;
                        Globals.Temperature = (float)Globals.Temperature;
                        if (Globals.cmbLanguage == "English")
                            ws.Cells[finalRow, 1] = "Temperature";
                        else ws.Cells[finalRow, 1] = "温度";
                        ws.Cells[finalRow, 2] = tempUnit;
                        // The pass temperature chosen above is written as stored, without the
                        // `ToExtTemp` conversion used in the stream section.
                        ws.Cells[finalRow, finalCol] = Globals.Temperature;
                        finalRow = finalRow + 1;
                        // The pressure shown is the stage back pressure, converted to the display
                        // pressure unit.
                        permPress = Convert.ToSingle(UnitHelper.ToExtPres((double)RODataHelper.GetROStageBackPress(RODataHelper.roData[KK - 1], stageNo - 1), UnitHelper.PresUnit));
                        if (Globals.cmbLanguage == "English")
                            ws.Cells[finalRow, 1] = "Pressure";
                        else ws.Cells[finalRow, 1] = "压力";
                        ws.Cells[finalRow, 2] = pressUnit;
                        ws.Cells[finalRow, finalCol] = permPress;
                        finalRow = finalRow + 1;
                        // One buffer sized `MasterData.maxIonPair` is passed to both the
                        // osmotic-pressure and conductivity calls for this stage.
                        double[] ionStrengthBank = new double[MasterData.maxIonPair];
                        // The osmotic pressure uses this stage's permeate pH.
                        perm_Ph = (float)RODataHelper.roData[KK - 1].stage[stageNo - 1].permPh;
                        string val = UnitHelper.ToExtPres(Data.Chemistry.OsmoticPressureFromPairs(permIons, ionStrengthBank, Globals.Temperature, (double)perm_Ph, false), UnitHelper.PresUnit).ToString("0.00");

                        if (Globals.cmbLanguage == "English")
                            ws.Cells[finalRow, 1] = "Osm. Pressure";
                        else ws.Cells[finalRow, 1] = "渗透压";
                        ws.Cells[finalRow, 2] = pressUnit;
                        ws.Cells[finalRow, finalCol] = val;
                        finalRow = finalRow + 1;
                        // pH is read again from the same stage field and printed with two
                        // decimals.
                        perm_Ph = (float)RODataHelper.roData[KK - 1].stage[stageNo - 1].permPh;
                        ws.Cells[finalRow, 1] = "pH";
                        ws.Cells[finalRow, finalCol] = perm_Ph.ToString("0.00");
                        finalRow = finalRow + 1;
                        // Conductivity is computed from the permeate ions at this stage's pH and
                        // then reformatted by size: 8.456 is shown as "8.5", while 123.4 is shown
                        // as "123".
                        string valconductivity = Data.Chemistry.CalculateConductivityFromPairs(permIons, ionStrengthBank, Globals.Temperature, (double)perm_Ph, true).ToString("0.00");
                        if (WinflowsCalcDLL.Utility.Utilities.GetValue(valconductivity) < 10)
                            valconductivity = WinflowsCalcDLL.Utility.Utilities.GetValue(valconductivity).ToString("0.0");
                        else valconductivity = WinflowsCalcDLL.Utility.Utilities.GetValue(valconductivity).ToString("0");
                        if (Globals.cmbLanguage == "English")
                            ws.Cells[finalRow, 1] = "Conductivity at 25°C";
                        else ws.Cells[finalRow, 1] = "电导率 @ 25°C";
                        ws.Cells[finalRow, 2] = "µS/cm";
                        ws.Cells[finalRow, finalCol] = valconductivity;
                        finalRow = finalRow + 1;
                        // The next stage writes one column to the right.
                        finalCol = finalCol + 1;
                    }
                    // After the last stage, `row` resumes from the last filled row. A 13-row gap
                    // then follows before the next pass's banner.
                    row = finalRow;
                    row = row + 13;
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }
        #endregion
    }
}
