/*
 * Writes the array summary section of the PDF report. It adds a heading, then for each RO pass a
 * recovery and concentrate summary row, a column header, one row per bank and a totals row. The
 * number of passes comes from the FlowsheetData flags. The figures come from RODataHelper.roData,
 * StreamsHelper stream values and Chemistry conversions. Globals.Temperature is set at the start
 * of each pass and read by every density conversion in that pass, so it must be assigned before
 * them. Tables go into the shared pdfDoc in order, and each pass's converted permeate flows are
 * added to the class's TotalPermPass fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;
using PathIO = System.IO.Path;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;
namespace AppUI
{
    partial class PdfReport
    {
        /// <summary>
        /// Expects WinflowsData.streams and RODataHelper.roData to be filled for every pass before
        /// it runs, since the pass loop indexes both directly by fixed positions.
        /// </summary>
        private void PrintArraySummeryData()
        {
            // product_tds, product_sg and concFlow are scratch values reused for every flow
            // conversion below. Whatever their names, they hold the weight percent, density and
            // flow of whichever stream is being converted at that moment.
            double product_tds = 0;
            double product_sg = 0;
            double concFlow = 0;
            PdfPTable pdfTableTitle = new PdfPTable(1);
            PdfPCell title_cell = new PdfPCell();
            ArrayList pdfTableData = new ArrayList();
            // These three strings are filled through ref by Utilities.GetRecovery, one per pass,
            // and are printed as they come back.
            String product_recv = string.Empty;
            String product1_recv = string.Empty;
            String product2_recv = string.Empty;

            // The blank first row spaces the heading away from whatever was written to the
            // document before it.
            title_cell = WriteCellByCell(" ", arialBold, 1, 0, 5, 0);
            pdfTableTitle.AddCell(title_cell);

            // Any language value other than exactly "English" falls to the Chinese text and fonts;
            // the same test repeats throughout the method.
            if (Globals.cmbLanguage == "English")
                title_cell = WriteCellByCell("Array Data", arialBold, 1, 0, 5, 0);
            else
                title_cell = WriteCellByCell("膜堆数据", ChinesefontBold, 1, 0, 5, 0);

            title_cell.BackgroundColor = new iTextSharp.text.BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
            pdfTableTitle.AddCell(title_cell);
            // iText's WidthPercentage is relative to the page's usable width, so 118 lets the
            // table run past the side margins. Every table in this section uses the same value so
            // their edges line up.
            pdfTableTitle.WidthPercentage = 118;
            pdfTableTitle.SetWidths(new float[] { 3f });
            pdfDoc.Add(pdfTableTitle);
            string strPass = "Pass";

            if (Globals.cmbLanguage == "English")
                strPass = "Pass";
            else
                strPass = "级";

            // Two-stage flowsheets label each block "RO 1", "RO 2" in both languages, overriding
            // the pass word chosen above.
            if (FlowsheetData.isTwoStage)
                strPass = "RO";
            float Recovery = 0;
            Utilities.GetRecovery(ref Recovery, ref product_recv, ref product1_recv, ref product2_recv);

            // Single stage gives one pass, two-pass or two-stage gives two, and any other
            // flowsheet gives three. This count drives the loop and the stream indexes chosen
            // inside it.
            int Pass;
            if (FlowsheetData.isSingleStage)
                Pass = 1;
            else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                Pass = 2;
            else
                Pass = 3;
            // For a single pass with the RO1 pump discharge pressure option, the GetRecovery value
            // is replaced by the flowsheet recovery at one decimal, e.g. 74.96 becomes "75.0". If
            // streams is null, the GetRecovery value stays.
            if (Pass == 1)
            {
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.streams != null)
                    {
                        float _flowRecovery = Utilities.GetFlowSheetRecovery();
                        product_recv = String.Format("{0:0.0}", _flowRecovery);
                    }
                }
            }

            for (int numPass = 0; numPass < Pass; numPass++)
            {
                // Each pass takes its temperature from a fixed stream: 6 for the first, 16
                // (two-stage) or 14 for the second, 24 for the third. DensityFromMolal reads this
                // global below, and it keeps the last pass's value after the method returns.
                if (numPass == 0)
                    Globals.Temperature = WinflowsData.streams[6].Temperature;
                else if (numPass == 1)
                {
                    if (FlowsheetData.isTwoStage)
                        Globals.Temperature = WinflowsData.streams[16].Temperature;
                    else
                        Globals.Temperature = WinflowsData.streams[14].Temperature;
                }
                else
                    Globals.Temperature = WinflowsData.streams[24].Temperature;
                // Builds the pass summary row: label, recovery label and value, then, only when
                // the pass has banks, concentrate TDS and flow label/value pairs, giving 3 or 7
                // items.
                pdfTableTitle = new PdfPTable(6);
                title_cell = null;
                pdfTableData = new ArrayList();
                // numPass is zero-based, so the printed label reads "Pass 1", "级 2" or "RO 2".
                pdfTableData.Add(strPass + " " + (numPass + 1).ToString());

                if (Globals.cmbLanguage == "English")
                    pdfTableData.Add("Recovery %:");
                else
                    pdfTableData.Add("回收率 %：");

                // The recovery string is picked by pass position: product_recv, then
                // product1_recv, then product2_recv.
                if (numPass == 0)
                    pdfTableData.Add(product_recv);
                else if (numPass == 1)
                    pdfTableData.Add(product1_recv);
                else if (numPass == 2)
                    pdfTableData.Add(product2_recv);

                // A pass with no banks gets no concentrate figures. This also keeps numBanks - 1
                // below from indexing stage[-1].
                if (RODataHelper.roData[numPass].numBanks != 0)
                {

                    if (Globals.cmbLanguage == "English")
                        pdfTableData.Add("Conc. TDS mg/L:");
                    else
                        pdfTableData.Add("浓水TDS mg/L：");
                    // The single pass reads stream 34 and formats it to two decimals. The
                    // multi-pass branches add the returned value itself, so it prints with its
                    // default ToString.
                    if (Pass == 1)
                    {
                        pdfTableData.Add(StreamsHelper.GetStreamTDS(34).ToString("0.00"));
                    }
                    else
                    {

                        // Concentrate stream by position: first pass uses 15 (two-stage) or 10,
                        // second uses 34 (two-stage) or 15, third uses 25.
                        if (numPass == 0)
                        {
                            if (FlowsheetData.isTwoStage)
                                pdfTableData.Add(StreamsHelper.GetStreamTDS(15));
                            else
                                pdfTableData.Add(StreamsHelper.GetStreamTDS(10));
                        }
                        else if (numPass == 1)
                        {
                            if (FlowsheetData.isTwoStage)
                                pdfTableData.Add(StreamsHelper.GetStreamTDS(34));
                            else
                                pdfTableData.Add(StreamsHelper.GetStreamTDS(15));
                        }
                        else if (numPass == 2)
                            pdfTableData.Add(StreamsHelper.GetStreamTDS(25));
                    }
                    if (Globals.cmbLanguage == "English")
                        pdfTableData.Add("Conc. Flow " + flowUnit + ":");
                    else
                        pdfTableData.Add("浓水流量 " + flowUnit + ":");
                    // The last bank's concentrate flow stands for the pass concentrate. It is
                    // converted using the composition of the pass's concentrate stream from
                    // GetROConcStream.
                    concFlow = RODataHelper.roData[numPass].stage[RODataHelper.roData[numPass].numBanks - 1].concFlow;
                    product_tds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(StreamsHelper.GetStreamComposition((RODataHelper.GetROConcStream(RODataHelper.roData[numPass])))));
                    product_sg = Chemistry.DensityFromMolal(product_tds, Globals.Temperature);
                    // Divides by density and by (1 - weight fraction). For example, flow 10, 3.5
                    // wt% and density 1.02 give 10 / 1.02 / 0.965 ≈ 10.16 before unit conversion.
                    concFlow = concFlow / product_sg / (1 - product_tds * 0.01f);
                    // Flow unit 13 is printed in scientific notation, so 12345 shows as
                    // "1.23e+04". Every other unit uses two fixed decimals.
                    if (UnitHelper.FlowUnit == 13)
                        pdfTableData.Add(UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit).ToString("0.00e+00"));
                    else
                        pdfTableData.Add(UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit).ToString("0.00"));
                }
                // Item 0, the pass label, gets the bold font and blue fill. Every later item
                // satisfies the second test and is written as a plain cell.
                for (int i = 0; i < pdfTableData.Count; i++)
                {
                    if (i == 0)
                    {
                        if (Globals.cmbLanguage == "English")
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arialBold, 7, 2, 5, 0);
                        else
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontBold, 7, 2, 5, 0);
                        title_cell.BackgroundColor = new iTextSharp.text.BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                        pdfTableTitle.AddCell(title_cell);
                    }
                    else if (i == 1 || i < pdfTableData.Count)
                    {
                        if (Globals.cmbLanguage == "English")
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arial, 1, 0, 5, 0);
                        else
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontNormal, 1, 0, 5, 0);
                        pdfTableTitle.AddCell(title_cell);
                    }
                }
                pdfTableTitle.WidthPercentage = 118;
                // SetWidths needs exactly one width per column, six here; iText rejects an array
                // of another length.
                pdfTableTitle.SetWidths(new float[] { 3f, 3, 5f, 3, 5f, 3 });
                pdfDoc.Add(pdfTableTitle);

                // Sixteen header labels follow: a blank cell, six group labels, then nine column
                // labels in the same order as the nine values written for each bank below.
                pdfTableTitle = new PdfPTable(9);
                title_cell = null;
                pdfTableData.Clear();
                if (Globals.cmbLanguage == "English")
                {
                    pdfTableData.Add(" ");
                    pdfTableData.Add("");
                    pdfTableData.Add("Total");
                    pdfTableData.Add("");
                    pdfTableData.Add("Flow " + flowUnit);
                    pdfTableData.Add("Pressure " + pressUnit);
                    pdfTableData.Add("Perm TDS");
                    pdfTableData.Add("Stage");
                    pdfTableData.Add("Housing");
                    pdfTableData.Add("Element");
                    pdfTableData.Add("Element Type");
                    pdfTableData.Add("Feed");
                    pdfTableData.Add("Perm");
                    pdfTableData.Add("Feed");
                    pdfTableData.Add("DP");
                    pdfTableData.Add("mg/L");

                    for (int i = 0; i < pdfTableData.Count; i++)
                    {
                        if (i == 0)
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arial, 9, 5, 5, 0);
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else if (i == 1 || i == 3)
                        {
                            // Cells 1 and 3 have no bottom border, and labels 7 and 10 have no top
                            // border. Each pair therefore reads as one tall cell spanning two
                            // header rows.
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arialBold_gray, 1, 5, 5, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else if (i == 2 || i == 4 || i == 5 || i == 6)
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arialBold_gray, 2, 1, 5, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else if (i == 7 || i == 10)
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arialBold_gray, 1, 1, 4, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), arialBold_gray, 1, 1, 5, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                    }
                }
                else
                {
                    // The Chinese labels must keep the same count and order as the English ones,
                    // because the styling branches below choose borders by index, not by text.
                    pdfTableData.Add(" ");
                    pdfTableData.Add("");
                    pdfTableData.Add("数量");
                    pdfTableData.Add("");
                    pdfTableData.Add("流量 " + flowUnit);
                    pdfTableData.Add("压力 " + pressUnit);
                    pdfTableData.Add("产水TDS");
                    pdfTableData.Add("段");
                    pdfTableData.Add("膜壳");
                    pdfTableData.Add("膜元件");
                    pdfTableData.Add("膜元件类型");
                    pdfTableData.Add("进水");
                    pdfTableData.Add("产水");
                    pdfTableData.Add("进水");
                    pdfTableData.Add("压降");
                    pdfTableData.Add("mg/L");
                    for (int i = 0; i < pdfTableData.Count; i++)
                    {
                        if (i == 0)
                        {
                            // Unlike the English branch, the Chinese leading cell sets all four
                            // borders explicitly.
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontNormal, 9, 5, 5, 0);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else if (i == 1 || i == 3)
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontBold, 1, 5, 5, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else if (i == 2 || i == 4 || i == 5 || i == 6)
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontBold, 2, 1, 5, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else if (i == 7 || i == 10)
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontBold, 1, 1, 4, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                        else
                        {
                            title_cell = WriteCellByCell(pdfTableData[i].ToString(), ChinesefontBold, 1, 1, 5, 1);
                            title_cell.Border = iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER;
                            title_cell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                            pdfTableTitle.AddCell(title_cell);
                        }
                    }
                }
                pdfTableTitle.WidthPercentage = 118;
                // These nine widths match the bank table at the end of the pass so header and data
                // columns line up.
                pdfTableTitle.SetWidths(new float[] { 2f, 3f, 3f, 4f, 3f, 3f, 3f, 3f, 3f });
                pdfDoc.Add(pdfTableTitle);
                pdfTableData.Clear();
                // Vessel and element totals restart for each pass and feed the totals row.
                int TotalVessel = 0;
                int TotalElement = 0;
                for (int i = 0; i < RODataHelper.roData[numPass].numBanks; i++)
                {
                    // A new table is made on every bank, but pdfTableData keeps growing across
                    // banks. All bank rows are written after the loop into the table made last.
                    pdfTableTitle = new PdfPTable(9);
                    title_cell = null;
                    pdfTableData.Add(i + 1);
                    pdfTableData.Add(RODataHelper.roData[numPass].stage[i].numVessels);
                    // Element count per bank is elements per vessel times vessels, e.g. 6 × 4 =
                    // 24, and is added to TotalElement the same way.
                    pdfTableData.Add(RODataHelper.roData[numPass].stage[i].numElements * RODataHelper.roData[numPass].stage[i].numVessels);
                    TotalVessel += RODataHelper.roData[numPass].stage[i].numVessels;
                    TotalElement += RODataHelper.roData[numPass].stage[i].numElements * RODataHelper.roData[numPass].stage[i].numVessels;
                    // The element model comes from the stage's element ID, mapped through
                    // MasterData.FindElement to an index into ArrayCalculation.elementInfo.
                    pdfTableData.Add(ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(RODataHelper.roData[numPass], i))].model);
                    // The feed flow goes through the same density and weight-percent conversion as
                    // the concentrate, using the stage feed ions.
                    concFlow = RODataHelper.roData[numPass].stage[i].feedFlow;
                    product_tds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[numPass], i)));
                    product_sg = Chemistry.DensityFromMolal(product_tds, Globals.Temperature);
                    concFlow = concFlow / product_sg / (1 - product_tds * 0.01f);
                    if (UnitHelper.FlowUnit == 13)
                        pdfTableData.Add(UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit).ToString("0.00e+00"));
                    else
                        pdfTableData.Add(UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit).ToString("0.00"));
                    // The permeate flow is converted with the stage permeate ions. concFlow keeps
                    // this result for the running totals below.
                    concFlow = RODataHelper.roData[numPass].stage[i].permFlow;
                    product_tds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[numPass], i)));
                    product_sg = Chemistry.DensityFromMolal(product_tds, Globals.Temperature);
                    concFlow = concFlow / product_sg / (1 - product_tds * 0.01f);
                    if (UnitHelper.FlowUnit == 13)
                        pdfTableData.Add(UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit).ToString("0.00e+00"));
                    else
                        pdfTableData.Add(UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit).ToString("0.00"));
                    // Feed pressure and pressure drop use PresUnit and always two decimals, even
                    // when flow uses scientific notation.
                    pdfTableData.Add(UnitHelper.ToExtPres(RODataHelper.roData[numPass].stage[i].feedPress, UnitHelper.PresUnit).ToString("0.00"));
                    pdfTableData.Add(UnitHelper.ToExtPres(RODataHelper.roData[numPass].stage[i].dp, UnitHelper.PresUnit).ToString("0.00"));
                    pdfTableData.Add(GetBankTDS(RODataHelper.roData[numPass].stage[i].permIons).ToString("0.00"));
                    // concFlow still holds the converted permeate flow here, so this must stay
                    // after the permeate conversion. The TotalPermPass fields are only added to in
                    // this method, never reset.
                    if (numPass == 0)
                        TotalPermPass1 += UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit);
                    else if (numPass == 1)
                        TotalPermPass2 += UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit);
                    else if (numPass == 2)
                        TotalPermPass3 += UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit);
                }
                // Nine values per bank fill the nine columns, so each bank lands on its own row in
                // bank order.
                for (int i = 0; i < pdfTableData.Count; i++)
                {
                    title_cell = WriteCellByCell(pdfTableData[i].ToString(), arial, 1, 1, 5, 0);
                    pdfTableTitle.AddCell(title_cell);
                }
                // The totals row puts a label, the vessel total and the element total under Stage,
                // Housing and Element.
                if (Globals.cmbLanguage == "English")
                    title_cell = WriteCellByCell("Total", arial, 1, 1, 5, 0);
                else
                    title_cell = WriteCellByCell("数量", ChinesefontNormal, 1, 1, 5, 0);
                pdfTableTitle.AddCell(title_cell);
                title_cell = WriteCellByCell(TotalVessel.ToString(), arial, 1, 1, 5, 0);
                pdfTableTitle.AddCell(title_cell);
                title_cell = WriteCellByCell(TotalElement.ToString(), arial, 1, 1, 5, 0);
                pdfTableTitle.AddCell(title_cell);
                // A blank cell closes the totals row after its three filled cells.
                title_cell = WriteCellByCell(" ", arial, 6, 0, 5, 0);
                pdfTableTitle.AddCell(title_cell);
                pdfTableTitle.WidthPercentage = 118;
                pdfTableTitle.SetWidths(new float[] { 2f, 3f, 3f, 4f, 3f, 3f, 3f, 3f, 3f });
                pdfDoc.Add(pdfTableTitle);
            }
        }
    }
}
