/*
 * Builds the report's stream analysis pages: for each stream number returned by FindStreams it
 * prints a column of composition, physical-property and saturation figures, four streams to a
 * page. Labels come from a bilingual array indexed by stream number and chosen by
 * Globals.cmbLanguage. Each page is a six-column PdfPTable: a parameter-name column, a unit column
 * and up to four value columns. Every value column is a one-column nested table whose rows must
 * line up with the label rows. A separate header table naming the page's streams is added before
 * the page's body table, and counters m and a track streams printed overall and on the current
 * page.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    partial class PdfReport
    {
        /// <summary>
        /// Starts the section with pdfDoc.NewPage so it begins on a new page. It leaves
        /// Globals.Temperature holding the temperature of the last stream printed, and it leaves
        /// streams[31].Pressure equal to streams[32].Pressure.
        /// </summary>
        private void PrintStreams()
        {
            pdfDoc.NewPage();
            // Reused for every stream; density also briefly carries the ionic strength before that
            // is printed.
            double SolutePerKg = 0, density = 0;

            // Any language value other than "English" selects the Chinese text, here and in every
            // later language test in this method.
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "Streams Analytical Data");
            else
                PrintHeader(arialBold_gray, "流股水质分析数据");

            // Body table for the current page: column 0 holds parameter names, column 1 units, and
            // columns 2 to 5 one stream each. It is replaced with a new instance after each full
            // page.
            PdfPTable table = new PdfPTable(6);
            // Labels are looked up by stream number, not by list position:
            // streams[outputStreams[j]]. Inserting or removing an entry shifts every later label
            // onto the wrong stream.
            string[] streams = new string[] { };
            // Stream numbers to print, in print order. A zero after the first position acts as a
            // gap marker and is never printed.
            int[] outputStreams = WinflowsCalcDLL.Utility.Utilities.FindStreams();

            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                // Empty strings fill numbers that have no label. With isTwoStage false, indices 16
                // to 19 hold empty strings, so streams with those numbers would get a blank
                // header. In this table index 33 is "Product" and index 49 is "Dosed Upstream
                // RO1".
                streams = new string[] { "Raw Feed", "Feed Bypass", "Net Feed", "Predosed Feed", "Stripped Feed", "Treated Feed",
       "RO1 Element Feed", "RO1 Recycle", "RO1 Concentrate", "DownStream Perm RO1", "RO1 Concentrate", "Stripped Interpass", "Interpass EDI",
       "Dosed InterPass",  WinflowsCalcDLL.FlowsheetData.isTwoStage ? "RO1 Permeate" : "RO2 Element Feed",  
        WinflowsCalcDLL.FlowsheetData.isTwoStage ? "RO1 Concentrate" : "RO2 Concentrate",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "RO2 Element Feed" :"",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "Stripped RO2 Feed" :"",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "Dosed RO2 Feed" :"",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "RO2 Permeate" :"", "Downstream Perm RO2", "RO2 Stripped Permeate","", "RO2 Dosed Permeate", "RO3 Element Feed",
       "RO3 Concentrate", "", "", "", "", "Final RO Permeate", "Stripped Final Perm", "Dosed Final Permeate", "Product", "Concentrate", "",
       "", "", "RO1 Conc. After ERD", "", "", "", "", "", "EDI Product", "", "Upstream Perm RO1", "Upstream Perm RO2",
       "RO1 Stripped Permeate", "Dosed Upstream RO1", "EDI Product RO1", "RO2 Stripped Permeate", "Dosed Upstream RO2", "EDI Product RO2",
       "Recycled Permeate", "Mixed Product", "Mixed Product Dosed 1", "Mixed Product Dosed 2", "Product Dosed 1", "Product Dosed 2"
       ,"","","","","","","", "ByPass Perm RO1", "ByPass Perm RO2", "1st ByPass Perm Dosed", "2nd ByPass Perm Dosed",  "", "", "EDI Concentrate", "EDI Electrode Bleed"};
            }
            else
            {
                // Chinese labels in the same index order as the English array. The EDI relabelling
                // inside the loop writes the English text "EDI Feed" into whichever array is
                // active.
                streams = new string[] { "原进水", "进水勾兑", "净进水", "加药前进水", "脱气进水", "处理后进水",
       "第一级膜元件进水", "第一级浓水回流", "第一级浓水", "第一级下游产水", "第一级浓水", "级间脱气", "级间EDI",
       "级间加药",  WinflowsCalcDLL.FlowsheetData.isTwoStage ? "第一段产水" : "第二级膜元件进水",  
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "第一段浓水" : "第二级浓水",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "第二段膜元件进水" :"",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "脱气第二段进水" :"",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "加药第二段进水" :"",
       WinflowsCalcDLL.FlowsheetData.isTwoStage ? "第二段产水" : "", "第二级下游产水", "脱气第二级产水","",
       "加药第二级产水", "第三级膜元件进水",
       "第三级浓水", "", "", "", "", "最终反渗透水生产", "脱气最终产水", "加药最终产水", "产水", "浓水", "",
       "", "", "ERI之后的第一级浓水", "", "", "", "", "", "EDI产品", "", "第一级上游产水", "第二级上游产水", "脱气第一级产水", "加药第一级上游（产水）",
       "EDI产水 第一级", "脱气第二级产水", "加药第二级上游产水", "EDI参数 第二级", "参数回流", "混合产水", "加药混合产水1",
       "加药混合产水2", "加药产水1", "加药产水2",  "", "", "", "", "", "", "", "第一级产水勾兑", "第二级产水勾兑", "脱气第一级勾兑产水",
       "脱气第二级勾兑产水", "", "", "EDI浓水", "EDI极水"};
            }


            // The 21-element allocation is replaced by GetIonName's result, so the ion row count
            // comes from GetIonName. That count must equal the number of non-Total rows in each
            // stream's composition table, or the value columns drift out of line with the labels.
            string[] ionNames1 = new string[21];
            ionNames1 = GetIonName();

            // m counts streams printed so far and a counts those on the current page. Both grow
            // once per printed stream and a is reset at four, so m % 4 equals a at the top of
            // every iteration. The header and label columns are built when that value is zero.
            int m = 0, a = 0;

            // Writes stream 32's pressure into stream 31 in the shared WinflowsData.streams array
            // before any value is read, so the report shows the same pressure for both. The change
            // stays in the model after the report is finished.
            WinflowsCalcDLL.Data.WinflowsData.streams[31].Pressure
                = WinflowsCalcDLL.Data.WinflowsData.streams[32].Pressure;

            for (int j = 0; j < outputStreams.Length; j++)
            {
                // EDILocator's first cell changes the printed set: 32 drops every stream whose
                // label equals "Product", while 46 or 47 relabel entry 49 or 52 as "EDI Feed". The
                // skip happens before m and a are incremented, so a dropped stream takes no
                // column. The header scan below repeats this test and must stay identical, or
                // header names and value columns fall out of step.
                if (WinflowsCalcDLL.Data.WinflowsData.EDILocator != null && WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows.Count > 0)
                {
                    if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][0]) == 32)
                    {
                        if (streams[outputStreams[j]] == "Product")
                            continue;
                    }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][0]) == 46)
                    { streams[49] = "EDI Feed"; }
                    else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][0]) == 47)
                    { streams[52] = "EDI Feed"; }
                }

                // Zero entries after the first position are not printed. When a zero is the last
                // entry, blank borderless cells pad a partly filled row and the page table is
                // added. Example: five streams, then a trailing zero. The first four fill a page
                // and reset a, so the fifth leaves a = 1. Three blanks are then added, giving
                // label, unit, one value and three blanks, which makes six cells.
                if (outputStreams[j] == 0 && j != 0)
                {
                    if (j == outputStreams.Length - 1 && a < 4)
                    {
                        // Each padding count equals 4 - a. iTextSharp's PdfPTable omits an
                        // incomplete last row, so without the blanks the final stream column would
                        // not appear.
                        PdfPCell cell = new PdfPCell();
                        if (a == 1)
                        {
                            for (var k = 1; k < 4; k++)
                            {
                                PdfPTable nestedTable = new PdfPTable(1);
                                cell = new PdfPCell(nestedTable);
                                cell.Border = 0;
                                table.AddCell(cell);
                            }

                        }
                        else if (a == 2)
                        {
                            for (var k = 1; k < 3; k++)
                            {
                                PdfPTable nestedTable = new PdfPTable(1);
                                cell = new PdfPCell(nestedTable);
                                cell.Border = 0;
                                table.AddCell(cell);
                            }

                        }
                        else if (a == 3)
                        {
                            for (var k = 1; k < 2; k++)
                            {
                                PdfPTable nestedTable = new PdfPTable(1);
                                cell = new PdfPCell(nestedTable);
                                cell.Border = 0;
                                table.AddCell(cell);
                            }

                        }

                        // Same layout as the full-page flush at the end of the loop: 118 percent
                        // of the available width, with the label column taking 3/17 and the unit
                        // column 2/17 of the table.
                        table.WidthPercentage = 118;
                        table.SetWidths(new float[] { 3, 2, 3, 3, 3, 3 });
                        pdfDoc.Add(table);
                    }

                    // Gap entries never reach the counters, so they take no column and do not
                    // affect grouping.
                    continue;
                }
                // nestedTable1 and nestedTable2 collect parameter names and units. They are only
                // filled and attached on the first stream of a page; on other iterations they are
                // discarded.
                PdfPTable nestedTable1 = new PdfPTable(1);
                PdfPTable nestedTable2 = new PdfPTable(1);
                PdfPCell nestedCell = new PdfPCell();

                // A header row and a fresh pair of label columns are built only at the start of
                // each group of four streams. Every group gets them, so each stream column is
                // printed with labels.
                if (m % 4 == 0)
                {
                    // Header table for this page: a leading blank cell, then "Parameter", "Unit"
                    // and the labels of the next four printable streams.
                    PdfPTable nestedTable3 = new PdfPTable(6);
                    nestedCell = new PdfPCell();
                    nestedCell = WriteCellByCell(" ", arial, 6, 0, 1, 0);
                    nestedTable3.AddCell(nestedCell);
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        nestedCell = WriteCellByCell("Parameter", arialBold, 1, 0, 1, 1, 1);
                    else
                        nestedCell = WriteCellByCell("流股参数", ChinesefontBold, 1, 0, 1, 1, 1);
                    nestedTable3.AddCell(nestedCell);
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        nestedCell = WriteCellByCell("Unit", arialBold, 1, 0, 1, 1, 1);
                    else
                        nestedCell = WriteCellByCell("单位", ChinesefontBold, 1, 0, 1, 1, 1);
                    nestedTable3.AddCell(nestedCell);


                    // z counts printable streams found while scanning ahead from j. The scan skips
                    // the same entries as the main loop, so the header names match the value
                    // columns that follow.
                    int z = 0;
                    for (int x = j; x < outputStreams.Length; x++)
                    {
                        // A trailing zero ends a short last page. The header row is padded with 4
                        // - z blank cells in the header fill colour and the header table is added,
                        // matching the blanks the body padding adds for that page.
                        if (outputStreams[x] == 0 && x != 0)
                        {
                            if (x == outputStreams.Length - 1 && z < 4)
                            {
                                PdfPCell cell = new PdfPCell();
                                if (z == 1)
                                {
                                    for (var k = 1; k < 4; k++)
                                    {
                                        PdfPTable nestedTable = new PdfPTable(1);
                                        cell = new PdfPCell(nestedTable);
                                        cell.Border = 0;
                                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                                        nestedTable3.AddCell(cell);
                                    }

                                }
                                else if (z == 2)
                                {
                                    for (var k = 1; k < 3; k++)
                                    {
                                        PdfPTable nestedTable = new PdfPTable(1);
                                        cell = new PdfPCell(nestedTable);
                                        cell.Border = 0;
                                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                                        nestedTable3.AddCell(cell);
                                    }

                                }
                                else if (z == 3)
                                {
                                    for (var k = 1; k < 2; k++)
                                    {
                                        PdfPTable nestedTable = new PdfPTable(1);
                                        cell = new PdfPCell(nestedTable);
                                        cell.Border = 0;
                                        cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                                        nestedTable3.AddCell(cell);
                                    }

                                }

                                nestedTable3.WidthPercentage = 118;
                                nestedTable3.SetWidths(new float[] { 3, 2, 3, 3, 3, 3 });
                                pdfDoc.Add(nestedTable3);
                            }

                            continue;
                        }

                        if (WinflowsCalcDLL.Data.WinflowsData.EDILocator != null && WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows.Count > 0)
                        {
                            if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][0]) == 32)
                            {
                                if (streams[outputStreams[x]] == "Product")
                                    continue;
                            }
                            else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][0]) == 46)
                            { streams[49] = "EDI Feed"; }
                            else if (Convert.ToInt32(WinflowsCalcDLL.Data.WinflowsData.EDILocator.Rows[0][0]) == 47)
                            { streams[52] = "EDI Feed"; }
                        }

                        // The scan stops at the fifth printable stream, which belongs to the next
                        // page. When the fourth name is written, the header table is complete and
                        // is added to the document at once.
                        z++;
                        if (z > 4)
                        {
                            break;
                        }
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                            nestedCell = WriteCellByCell(streams[outputStreams[x]], arialBold, 1, 0, 1, 1, 1);
                        else
                            nestedCell = WriteCellByCell(streams[outputStreams[x]], ChinesefontBold, 1, 0, 1, 1, 1);


                        nestedTable3.AddCell(nestedCell);
                        if (z == 4)
                        {
                            nestedTable3.WidthPercentage = 118;
                            nestedTable3.SetWidths(new float[] { 3, 2, 3, 3, 3, 3 });
                            pdfDoc.Add(nestedTable3);
                        }
                    }


                }
                // Parameter and unit columns are rebuilt for each page because each page's body
                // table is a new PdfPTable. Rows in nestedTable1 and nestedTable2 must appear in
                // the same order as the values written into nestedTable4 below.
                if (m % 4 == 0)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    {
                        // One label row per ion name, each with the unit mg/L.
                        for (var i = 0; i < ionNames1.Length; i++)
                        {
                            nestedCell = WriteCellByCell(ionNames1[i], arial, 1, 0, 1, 0);
                            nestedTable1.AddCell(nestedCell);
                            nestedCell = WriteCellByCell("mg/L", arial, 1, 0, 1, 0);
                            nestedTable2.AddCell(nestedCell);
                        }

                        // Fixed rows after the ions come next: twelve property rows ending with a
                        // blank spacer and the "Saturation Data" heading, then eight saturation
                        // rows. Each row needs a matching unit cell and a matching value cell.
                        nestedCell = WriteCellByCell("TDS", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("Flow", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("Temperature", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Pressure", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Hardness", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Density", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Ionic Strength", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Osm. Pressure", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("pH", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Conductivity at 25°C", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Saturation Data", arialBold, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("BaSO4", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("CaF2", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("CaSO4", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("SiO2", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("SrSO4", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("Struvite", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("LSI", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("S&DI", arial, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        // Units follow the same order as the labels above. A space marks a
                        // quantity shown without a unit, and flowUnit, tempUnit and pressUnit are
                        // this class's current unit label strings.
                        nestedCell = WriteCellByCell("mg/L", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(flowUnit, arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(tempUnit, arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(pressUnit, arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        // NoWrap keeps the long unit text on one line inside the narrow unit
                        // column.
                        nestedCell = WriteCellByCell("ppmasCaCO3", arial, 1, 0, 1, 0);
                        nestedCell.NoWrap = true;
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("kg/m3", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(pressUnit, arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("µS/cm", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        // The six percentage rows belong to BaSO4, CaF2, CaSO4, SiO2, SrSO4 and
                        // Struvite, whose values are scaled by 100 below.
                        nestedCell = WriteCellByCell("%", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        // LSI and S&DI get blank units because their values are printed unscaled.
                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        // The label and unit tables become the first two cells of the page row,
                        // ahead of any stream column.
                        nestedCell = new PdfPCell(nestedTable1);
                        table.AddCell(nestedCell);

                        nestedCell = new PdfPCell(nestedTable2);
                        table.AddCell(nestedCell);
                    }
                    else
                    {
                        // Same row sequence as the English branch, with Chinese labels and fonts;
                        // only the pH label keeps the arial font.
                        for (var i = 0; i < ionNames1.Length; i++)
                        {
                            nestedCell = WriteCellByCell(ionNames1[i], ChinesefontNormal, 1, 0, 1, 0);
                            nestedTable1.AddCell(nestedCell);
                            nestedCell = WriteCellByCell("mg/L", ChinesefontNormal, 1, 0, 1, 0);
                            nestedTable2.AddCell(nestedCell);
                        }

                        nestedCell = WriteCellByCell("TDS", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("流量", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("温度", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("压力", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("硬度", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("密度", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("离子强度", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("渗透压", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("pH", arial, 1, 0, 1, 0);

                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("电导率 @ 25°C", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("难溶盐饱和度数据", ChinesefontBold, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("BaSO4", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("CaF2", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("CaSO4", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("SiO2", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("SrSO4", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("鸟粪石", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("LSI", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);
                        nestedCell = WriteCellByCell("S&DI", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable1.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("mg/L", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(flowUnit, ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(tempUnit, ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(pressUnit, ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("ppmasCaCO3", ChinesefontNormal, 1, 0, 1, 0);
                        nestedCell.NoWrap = true;
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("kg/m3", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(pressUnit, ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("µS/cm", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell("%", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = WriteCellByCell(" ", ChinesefontNormal, 1, 0, 1, 0);
                        nestedTable2.AddCell(nestedCell);

                        nestedCell = new PdfPCell(nestedTable1);
                        table.AddCell(nestedCell);

                        nestedCell = new PdfPCell(nestedTable2);
                        table.AddCell(nestedCell);
                    }
                }
                // One-column table holding this stream's values. Its row order must follow the
                // label rows exactly.
                PdfPTable nestedTable4 = new PdfPTable(1);
                nestedCell = null;

                // Globals.Temperature is shared state. It is set to this stream's temperature
                // before the chemistry calls and is passed to DensityFromMolal below, so this line
                // must stay ahead of them.
                WinflowsCalcDLL.Globals.Temperature = WinflowsCalcDLL.Data.StreamsHelper.GetStreamTemperature(outputStreams[j]);

                // Display composition for this stream. Its "mg/L" column feeds the ion rows and
                // its "ppm as CACO3" column feeds the hardness row.
                System.Data.DataTable dt2 = WinflowsCalcDLL.Data.StreamsHelper.GetStreamCompositionForOutput(outputStreams[j]);
                // Counted after the header work and before any value is written, so a page flush
                // at a == 4 includes this stream's column.
                a++;
                foreach (System.Data.DataRow dr in dt2.Rows)
                {
                    // Rows whose Ion text contains "Total" are left out, and TDS is printed
                    // separately from GetStreamTDS. The remaining rows fill one cell each, in
                    // table order, opposite the ion names.
                    if (dr["Ion"].ToString().Contains("Total"))
                        continue;
                    else
                    {
                        var value = Convert.ToDouble(dr["mg/L"]);
                        nestedCell = WriteCellByCell(value.ToString("0.00"), arial, 1, 0, 1, 0);
                        nestedTable4.AddCell(nestedCell);
                    }
                }

                // The TDS row comes from its own helper rather than from the composition table.
                nestedCell = WriteCellByCell(WinflowsCalcDLL.Data.StreamsHelper.GetStreamTDS(outputStreams[j]).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                string flow1 = string.Empty;
                // Flow is passed through ToExtFlow with the current FlowUnit. For FlowUnit 13 it
                // is printed in exponent form, so 12345.678 becomes "1.23e+04"; otherwise it gets
                // two decimals, giving "12345.68".
                if (WinflowsCalcDLL.Data.UnitHelper.FlowUnit == 13)
                    flow1 = WinflowsCalcDLL.Data.UnitHelper.ToExtFlow
                    (WinflowsCalcDLL.Data.WinflowsData.streams[outputStreams[j]].Flow, WinflowsCalcDLL.Data.UnitHelper.FlowUnit).ToString("0.00e+00");
                else
                    flow1 = WinflowsCalcDLL.Data.UnitHelper.ToExtFlow
           (WinflowsCalcDLL.Data.WinflowsData.streams[outputStreams[j]].Flow, WinflowsCalcDLL.Data.UnitHelper.FlowUnit).ToString("0.00");
                nestedCell = WriteCellByCell(flow1, arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Temperature and pressure are likewise converted with ToExtTemp and ToExtPres
                // using the current TempUnit and PresUnit.
                nestedCell = WriteCellByCell(WinflowsCalcDLL.Data.UnitHelper.ToExtTemp
                   (WinflowsCalcDLL.Data.WinflowsData.streams[outputStreams[j]].Temperature, WinflowsCalcDLL.Data.UnitHelper.TempUnit).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                nestedCell = WriteCellByCell(WinflowsCalcDLL.Data.UnitHelper.ToExtPres
                 (WinflowsCalcDLL.Data.WinflowsData.streams[outputStreams[j]].Pressure, WinflowsCalcDLL.Data.UnitHelper.PresUnit).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Hardness is the sum of the "ppm as CACO3" values in rows 0 and 1 of the display
                // table. That table therefore needs at least two rows, and whatever sits in those
                // two rows is what gets summed.
                nestedCell = WriteCellByCell((Convert.ToDouble(dt2.Rows[0]["ppm as CACO3"]) + Convert.ToDouble(dt2.Rows[1]["ppm as CACO3"])).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Density input: grams of solute per kg of water are computed from
                // GetStreamComposition, not from the display table. The result is converted by
                // WeightPercentSolute and then passed with the stream temperature to
                // DensityFromMolal.
                SolutePerKg = WinflowsCalcDLL.Data.Chemistry.WeightPercentSolute(WinflowsCalcDLL.Data.Chemistry.CalculateGramSolutePerKgWater
                  (WinflowsCalcDLL.Data.StreamsHelper.GetStreamComposition(outputStreams[j])));
                density = WinflowsCalcDLL.Data.Chemistry.DensityFromMolal(SolutePerKg,
                    WinflowsCalcDLL.Globals.Temperature);
                // Only NaN is replaced by 0. The float cast serves the check alone; the printed
                // value is the original double formatted to two decimals.
                if (float.IsNaN((float)density))
                    density = 0;
                nestedCell = WriteCellByCell(density.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // density is reused to carry the ionic strength, which goes through the same NaN
                // guard.
                density = WinflowsCalcDLL.Data.Chemistry.IonicStrengthMolal(WinflowsCalcDLL.Data.StreamsHelper.GetStreamComposition(outputStreams[j]));
                if (float.IsNaN((float)density))
                    density = 0;
                nestedCell = WriteCellByCell(density.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Slots of this list are read out of order to match the label rows. Slot 10 goes
                // under Osm. Pressure and slot 11 under Conductivity. Slots 0, 1, 4, 2, 3 and 8 go
                // under the six salts, and slots 6 and 7 under LSI and S&DI. Reordering the labels
                // requires reordering these reads.
                System.Collections.ArrayList Saturation = WinflowsCalcDLL.Data.StreamsHelper.CalculateStreamSaturation
                    (outputStreams[j]);
                nestedCell = WriteCellByCell(Convert.ToDouble(Saturation[10]).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // pH sits between slots 10 and 11 because its label row lies between Osm. Pressure
                // and Conductivity.
                nestedCell = WriteCellByCell(WinflowsCalcDLL.Data.WinflowsData.streams[outputStreams[j]].PH.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                nestedCell = WriteCellByCell(Convert.ToDouble(Saturation[11]).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Two blank cells stand opposite the spacer row and the "Saturation Data" heading.
                nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                nestedCell = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Saturation fractions are multiplied by 100 to match the % unit; a slot value of
                // 0.4567 prints as "45.67".
                double Sat = WinflowsCalcDLL.Utility.Utilities.GetValue(Saturation[0]) * 100;
                nestedCell = WriteCellByCell(Sat.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                Sat = WinflowsCalcDLL.Utility.Utilities.GetValue(Saturation[1]) * 100;
                nestedCell = WriteCellByCell(Sat.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // Slot 4 is read before slot 2 because CaSO4 is the third salt row in the labels.
                Sat = WinflowsCalcDLL.Utility.Utilities.GetValue(Saturation[4]) * 100;
                nestedCell = WriteCellByCell(Sat.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                Sat = WinflowsCalcDLL.Utility.Utilities.GetValue(Saturation[2]) * 100;
                nestedCell = WriteCellByCell(Sat.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                Sat = WinflowsCalcDLL.Utility.Utilities.GetValue(Saturation[3]) * 100;
                nestedCell = WriteCellByCell(Sat.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);

                // Struvite, the last percentage row, reads slot 8.
                Sat = WinflowsCalcDLL.Utility.Utilities.GetValue(Saturation[8]) * 100;
                nestedCell = WriteCellByCell(Sat.ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                // LSI and S&DI are printed as returned, without the percentage scaling.
                nestedCell = WriteCellByCell(Convert.ToDouble(Saturation[6]).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);
                nestedCell = WriteCellByCell(Convert.ToDouble(Saturation[7]).ToString("0.00"), arial, 1, 0, 1, 0);
                nestedTable4.AddCell(nestedCell);

                // Adding the value table fills the next of columns 2 to 5 in the current page row.
                nestedCell = new PdfPCell(nestedTable4);
                table.AddCell(nestedCell);

                // With the fourth column filled, the six-cell row is complete. The page table is
                // added, a new page is started, and a fresh table and counter are prepared for the
                // next group. Example: the eighth printed stream brings a back to 4 and flushes
                // the second page.
                if (a == 4)
                {
                    table.WidthPercentage = 118;
                    table.SetWidths(new float[] { 3, 2, 3, 3, 3, 3 });
                    pdfDoc.Add(table);
                    pdfDoc.NewPage();
                    table = new PdfPTable(6);
                    a = 0;
                }

                // m advances only for printed streams, which keeps m % 4 equal to a for the next
                // iteration's header test.
                m++;
            }
        }

       

    }
}
