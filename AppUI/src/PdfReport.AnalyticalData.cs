/*
 * Writes one section of the PDF report: a nine-column grid of ion concentrations, TDS, pH and
 * saturation figures for streams 6, 33 and 34, then a table of design notes, warnings and a
 * disclaimer. Every caption switches between English and Chinese text and fonts on
 * Globals.cmbLanguage. Ion names come from WinflowsData.WAComposition and values from
 * StreamsHelper. Both are paired by position after skipping rows whose Ion contains "Total". The
 * grid is built as nine one-column tables filled row by row in a left and a right half, then
 * wrapped as cells of one outer table so each half stacks on its own.
 */
using System;
using System.Data;
using System.Collections;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Drawing;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    partial class PdfReport
    {
        #region Analytical Data
        /// <summary>
        /// Adds three tables to pdfDoc in order: the captions, the value grid and the notes. Both
        /// the caption table and the grid use the same nine relative widths and the same 118%
        /// width, so their columns line up on the page.
        /// </summary>
        private void PrintAnalyticalData()
        {
            // A multi-stage flowsheet starts this section on a fresh page. A single-stage one
            // continues on the current page.
            if (!FlowsheetData.isSingleStage) pdfDoc.NewPage();

            // First table should be header for selected language
            PdfPTable tableHeaders = new PdfPTable(9);
            PdfPCell cell = new PdfPCell();

            // Caption cells are added in list order and wrap into rows of the nine-column table.
            // In both branches the third WriteCellByCell argument sums to nine per row: 9 for the
            // blank row, 9 for the title, then 1+3+1+1+3 for the unit row, then nine 1s for the
            // column names.
            ArrayList arData = new ArrayList();

            if (Globals.cmbLanguage == "English")
            {
                arData.Add(" ");
                arData.Add("Analytical Data");
                arData.Add(" ");
                arData.Add("mg/L");
                arData.Add(" ");
                arData.Add(" ");
                arData.Add("mg/L");
                arData.Add("Cation");
                arData.Add("Product");
                arData.Add("Feed");
                arData.Add("Conc");
                arData.Add(" ");
                arData.Add("Anion");
                arData.Add("Product");
                arData.Add("Feed");
                arData.Add("Conc");

                for (int i = 0; i < arData.Count; i++)
                {
                    // The first entry is a blank full-width row that spaces the section from what
                    // precedes it.
                    if (i == 0)
                    {
                        cell = WriteCellByCell(arData[i].ToString(), arialBold_gray, 9, 0, 5, 0);
                        tableHeaders.AddCell(cell);
                    }
                    else if (i == 1)
                    {
                        cell = WriteCellByCell(arData[i].ToString(), arialBold, 9, 0, 5, 0);
                        // The title gets the same RGB fill as the notes heading further down.
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                        tableHeaders.AddCell(cell);
                    }

                    else if (arData[i].ToString().ToUpper() == "MG/L")
                    {
                        // Each "mg/L" caption takes the value 3 in that argument, so the two unit
                        // captions sit over the left and right halves of the grid.
                        cell = WriteCellByCell(arData[i].ToString(), arialBold_gray, 3, 1, 5, 0);
                        cell.BackgroundColor = BaseColor.LightGray;
                        tableHeaders.AddCell(cell);
                    }
                    else
                    {
                        // Column names get a box border and grey fill so they read as the grid's
                        // heading row.
                        cell = WriteCellByCell(arData[i].ToString(), arialBold_gray, 1, 1, 5, 0);
                        cell.Border = PdfPCell.BOX;
                        cell.BackgroundColor = BaseColor.LightGray;
                        tableHeaders.AddCell(cell);
                    }
                }
            }
            else
            {
                arData.Add(" ");
                arData.Add("水质分析数据");
                arData.Add(" ");
                arData.Add("mg/L");
                arData.Add(" ");
                arData.Add(" ");
                arData.Add("mg/L");
                arData.Add("阳离子");
                arData.Add("产水");
                arData.Add("进水");
                arData.Add("浓水");
                arData.Add(" ");
                arData.Add("阴离子");
                arData.Add("产水");
                arData.Add("进水");
                arData.Add("浓水");

                for (int i = 0; i < arData.Count; i++)
                {
                    if (i == 0)
                    {
                        cell = WriteCellByCell(arData[i].ToString(), ChinesefontBold, 9, 0, 5, 0);
                        tableHeaders.AddCell(cell);
                    }
                    else if (i == 1)
					{
                        cell = WriteCellByCell(arData[i].ToString(), ChinesefontBold, 9, 0, 5, 0);
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                        tableHeaders.AddCell(cell);
					}
                    else if (arData[i].ToString().ToUpper() == "MG/L")
                    {
                        // Unlike the English branch, the Chinese unit cells also get a box border.
                        cell = WriteCellByCell(arData[i].ToString(), ChinesefontBold, 3, 1, 5, 0);
                        cell.Border = PdfPCell.BOX;
                        cell.BackgroundColor = BaseColor.LightGray;
                        tableHeaders.AddCell(cell);
                    }
                    else
                    {
                        cell = WriteCellByCell(arData[i].ToString(), ChinesefontBold, 1, 1, 5, 0);
                        cell.Border = PdfPCell.BOX;
                        cell.BackgroundColor = BaseColor.LightGray;
                        tableHeaders.AddCell(cell);
                    }
                }
            }
            // A width above 100% makes the table wider than the page's text area by 18%.
            tableHeaders.WidthPercentage = 118f;
            // The widths are relative, summing to 29: the name column gets 5/29 and each value
            // column 3/29.
            tableHeaders.SetWidths(new float[] { 5, 3, 3, 3, 3, 3, 3, 3, 3 });
            pdfDoc.Add(tableHeaders);

            // Second table will output values
            string[] strIons = new string[21];
            DataTable ionsTable = new DataTable();
            ionsTable = WinflowsData.WAComposition;
            int k = 0;
            // Collects the short ion names in row order, skipping "Total" rows. Index k therefore
            // counts only the ion rows, and the value loops below must skip the same rows so their
            // indexes match.
            foreach (DataRow row in ionsTable.Rows)
            {
                if (row["Ion"].ToString().Contains("Total") == true)
                { }
                else
                {
                    string strString = string.Empty;
                    strString = row["Ion"].ToString();
                    // Keeps only the text between the first "(" and the first ")". For "Name
                    // (Sym)", "(" is at 5 and ")" at 9, so the substring starts at 6 with length
                    // 9-5-1 = 3, giving "Sym".
                    strString = strString.Substring(strString.IndexOf("(") + 1, strString.IndexOf(")") - strString.IndexOf("(") - 1);
                    strIons[k] = strString;
                    k++;
                }
            }

            // these tables will all be combined into one outer table for presentation purposes
            PdfPTable tableIonsProd1 = new PdfPTable(1);
            // Left-half tables hold names, the three stream values and a spacer column. Right-half
            // tables hold names and the three stream values.
            PdfPTable tableIonsProd2 = new PdfPTable(1);
            PdfPTable tableIonsFeed1 = new PdfPTable(1);
            PdfPTable tableIonsFeed2 = new PdfPTable(1);
            PdfPTable tableIonsConc1 = new PdfPTable(1);
            PdfPTable tableIonsConc2 = new PdfPTable(1);
            PdfPTable tableIonsProd3 = new PdfPTable(1);
            PdfPTable tableIonsFeed3 = new PdfPTable(1);
            PdfPTable tableTotalsConc = new PdfPTable(1);


            cell = null;

            DataTable dtProd = new DataTable();
            DataTable dtConc = new DataTable();
            DataTable dtFeed = new DataTable();
            // Each stream composition is fetched and formatted the same way, so the three tables
            // have the same row layout as WAComposition.
            dtProd = StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(6));
            dtFeed = StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(33));
            dtConc = StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(34));
            k = 0;

            // Each array holds up to 21 ions, matching strIons, and is indexed by the same
            // position k.
            double[] dProd = new double[21];
            double[] dFeed = new double[21];
            double[] dConc = new double[21];

            // Reads the "mg/L" column of every non-total row, so dProd[k] belongs to the ion named
            // in strIons[k].
            foreach (DataRow row in dtProd.Rows)
            {
                if (row["Ion"].ToString().Contains("Total") == true)
                { }
                else
                {
                    dProd[k] = Convert.ToDouble(row["mg/L"]);
                    k++;
                }
            }
            k = 0;
            foreach (DataRow row in dtFeed.Rows)
            {
                if (row["Ion"].ToString().Contains("Total") == true)
                { }
                else
                {
                    dFeed[k] = Convert.ToDouble(row["mg/L"]);
                    k++;
                }
            }
            k = 0;
            foreach (DataRow row in dtConc.Rows)
            {
                if (row["Ion"].ToString().Contains("Total") == true)
                { }
                else
                {
                    dConc[k] = Convert.ToDouble(row["mg/L"]);
                    k++;
                }
            }
            // Rows 0–8 (9 ions) go to the left half and rows 9–20 (12 ions) to the right half.
            // Iterations 21 and 22 match neither branch and add nothing.
            for (int j = 0; j < 23; j++)
            {
                if (j == 0 || j <= 8)     // Column 1
                {
                    cell = WriteCellByCell(strIons[j].ToString(), arial, 1, 0, 5, 0);
                    tableIonsProd1.AddCell(cell);

                    // Stream 6 values go to tableIonsFeed1 and stream 33 values to tableIonsProd2.
                    // The outer table below places each nested table by its own position, not by
                    // its name.
                    cell = WriteCellByCell(dProd[j].ToString("0.00"), arial, 1, 0, 5, 0);
                    tableIonsFeed1.AddCell(cell);

                    cell = WriteCellByCell(dFeed[j].ToString("0.00"), arial, 1, 0, 5, 0);
                    tableIonsProd2.AddCell(cell);

                    cell = WriteCellByCell(dConc[j].ToString("0.00"), arial, 1, 0, 5, 0);
                    tableIonsConc1.AddCell(cell);

                    // The spacer column gets one empty cell per left-half ion row, nine in all,
                    // and nothing after that.
                    cell = WriteCellByCell("", arialBold, 1, 1, 5, 0);
                    tableTotalsConc.AddCell(cell);

                }
                else if (j == 9 || j < strIons.Length)   // column 2
                {
                    // The right half has no spacer column, so only four tables receive cells here.
                    cell = WriteCellByCell(strIons[j].ToString(), arial, 1, 0, 5, 0);
                    tableIonsProd3.AddCell(cell);

                    cell = WriteCellByCell(dProd[j].ToString("0.00"), arial, 1, 0, 5, 0);
                    tableIonsFeed2.AddCell(cell);

                    cell = WriteCellByCell(dFeed[j].ToString("0.00"), arial, 1, 0, 5, 0);
                    tableIonsFeed3.AddCell(cell);

                    cell = WriteCellByCell(dConc[j].ToString("0.00"), arial, 1, 0, 5, 0);
                    tableIonsConc2.AddCell(cell);
                }
            }

            // TDS and pH rows are appended only to the left half. With the saturation rows below,
            // each half ends at 17 rows: left 9+2+6, right 12+5.
            cell = WriteCellByCell("TDS mg/L", arial, 1, 0, 5, 0);
            tableIonsProd1.AddCell(cell);

            cell = WriteCellByCell(StreamsHelper.GetStreamTDS(6).ToString("0.00"), arial, 1, 0, 5, 0);
            tableIonsFeed1.AddCell(cell);

            cell = WriteCellByCell(StreamsHelper.GetStreamTDS(33).ToString("0.00"), arial, 1, 0, 5, 0);
            tableIonsProd2.AddCell(cell);

            cell = WriteCellByCell(StreamsHelper.GetStreamTDS(34).ToString("0.00"), arial, 1, 0, 5, 0);
            tableIonsConc1.AddCell(cell);

            cell = WriteCellByCell("pH", arial, 1, 0, 5, 0);
            tableIonsProd1.AddCell(cell);

            cell = WriteCellByCell(StreamsHelper.GetStreampH(6).ToString("0.00"), arial, 1, 0, 5, 0);
            tableIonsFeed1.AddCell(cell);

            cell = WriteCellByCell(StreamsHelper.GetStreampH(33).ToString("0.00"), arial, 1, 0, 5, 0);
            tableIonsProd2.AddCell(cell);

            cell = WriteCellByCell(StreamsHelper.GetStreampH(34).ToString("0.00"), arial, 1, 0, 5, 0);
            tableIonsConc1.AddCell(cell);

            ArrayList aList;
            ArrayList dList;
            ArrayList fList;

            // Saturation results for the same three streams are read by fixed index below, so the
            // order of the entries in each returned list must stay as it is.
            aList = StreamsHelper.CalculateStreamSaturation(6);
            dList = StreamsHelper.CalculateStreamSaturation(33);
            fList = StreamsHelper.CalculateStreamSaturation(34);

            // Total/SI tables:
            AddSaturationData(" ", 0, 0, 0, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);
            // A blank row, then the section caption, are added to the left half. The right half
            // gets one blank row (the next call) so both halves start their saturation rows
            // together.
            if (Globals.cmbLanguage == "English")
                AddSaturationData("Saturation Data", 0, 0, 0, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);
            else
                AddSaturationData("难溶盐饱和度数据", 0, 0, 0, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);
            AddSaturationData(" ", 0, 0, 0, ref tableIonsProd3, ref tableIonsFeed2, ref tableIonsFeed3, ref tableIonsConc2);

            // Entries shown with "%" are multiplied by 100; for example 0.25 prints as 25.00. Rows
            // alternate between the left and right table sets in this order: BaSO4, CaF2, CaSO4,
            // SiO2, SrSO4, LSI, Struvite, Pi.
            AddSaturationData("BaSO4 %", Utilities.GetValue(aList[0]) * 100, Utilities.GetValue(dList[0]) * 100, Utilities.GetValue(fList[0]) * 100, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);
            AddSaturationData("CaF2 %", Utilities.GetValue(aList[1]) * 100, Utilities.GetValue(dList[1]) * 100, Utilities.GetValue(fList[1]) * 100, ref tableIonsProd3, ref tableIonsFeed2, ref tableIonsFeed3, ref tableIonsConc2);

            AddSaturationData("CaSO4 %", Utilities.GetValue(aList[4]) * 100, Utilities.GetValue(dList[4]) * 100, Utilities.GetValue(fList[4]) * 100, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);

            AddSaturationData("SiO2 %", Utilities.GetValue(aList[2]) * 100, Utilities.GetValue(dList[2]) * 100, Utilities.GetValue(fList[2]) * 100, ref tableIonsProd3, ref tableIonsFeed2, ref tableIonsFeed3, ref tableIonsConc2);
            AddSaturationData("SrSO4 %", Utilities.GetValue(aList[3]) * 100, Utilities.GetValue(dList[3]) * 100, Utilities.GetValue(fList[3]) * 100, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);

            // LSI is passed unscaled because its label has no percent sign.
            AddSaturationData("LSI", Utilities.GetValue(aList[6]), Utilities.GetValue(dList[6]), Utilities.GetValue(fList[6]), ref tableIonsProd3, ref tableIonsFeed2, ref tableIonsFeed3, ref tableIonsConc2);

            AddSaturationData("Struvite %", Utilities.GetValue(aList[8]) * 100, Utilities.GetValue(dList[8]) * 100, Utilities.GetValue(fList[8]) * 100, ref tableIonsProd1, ref tableIonsFeed1, ref tableIonsProd2, ref tableIonsConc1);

            // This row's label takes the report's pressure unit from pressUnit, and its value is
            // also passed unscaled.
            AddSaturationData("Pi " + pressUnit, Utilities.GetValue(aList[10]), Utilities.GetValue(dList[10]), Utilities.GetValue(fList[10]), ref tableIonsProd3, ref tableIonsFeed2, ref tableIonsFeed3, ref tableIonsConc2);

            // Add to an outer table
            tableHeaders = new PdfPTable(9);
            // Outer columns, left to right: left names, stream 33 values, stream 6 values, stream
            // 34 values, spacer, right names, stream 33 values, stream 6 values, stream 34 values.
            // The caption table's Product/Feed/Conc headings sit above these positions.
            cell = new PdfPCell(tableIonsProd1);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsProd2);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsFeed1);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsConc1);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableTotalsConc);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsProd3);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsFeed3);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsFeed2);
            tableHeaders.AddCell(cell);
            cell = new PdfPCell(tableIonsConc2);
            tableHeaders.AddCell(cell);

            // Same widths as the caption table, so the grid columns align under their headings.
            tableHeaders.WidthPercentage = 118f;
            tableHeaders.SetWidths(new float[] { 5, 3, 3, 3, 3, 3, 3, 3, 3 });
            pdfDoc.Add(tableHeaders);

            // Output warnings  
            tableHeaders = new PdfPTable(2);
            cell = new PdfPCell();

            // The notes table has two columns. Cells given 2 in the third argument fill a whole
            // row, and the disclaimer label and text share one row.
            cell = WriteCellByCell(" ", arial, 2, 0, 5, 0);
            tableHeaders.AddCell(cell);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Design Notes, Errors and Warnings", arialBold, 2, 0, 1, 0);
            else
                cell = WriteCellByCell("设计注意事项，错误与报警", ChinesefontBold, 2, 0, 1, 0);
            cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
            tableHeaders.AddCell(cell);

            // The loop that follows reads whatever rows ErrorHelper.dtDisplayWarnings holds after
            // this call. With zero rows, only the heading, spacer and disclaimer appear.
            CalcErrors.DisplayList(false);

            // Each warning row's "Error" text gets its own full-width row, in table order. Only
            // the font changes with language; the text itself is printed as stored.
            for (int i = 0; i < ErrorHelper.dtDisplayWarnings.Rows.Count; i++)
            {
                if (Globals.cmbLanguage == "English")
                    cell = WriteCellByCell(ErrorHelper.dtDisplayWarnings.Rows[i]["Error"].ToString(), arial, 2, 0, 0, 0);
                else
                    cell = WriteCellByCell(ErrorHelper.dtDisplayWarnings.Rows[i]["Error"].ToString(), ChinesefontNormal, 2, 0, 0, 0);
                tableHeaders.AddCell(cell);
            }

            cell = WriteCellByCell(" ", arial, 2, 0, 5, 0);
            tableHeaders.AddCell(cell);

            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Disclaimer：", arial, 1, 0, 5, 0);
            else
                cell = WriteCellByCell("免责声明 :", ChinesefontNormal, 1, 0, 5, 0);
            tableHeaders.AddCell(cell);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("This projection is provided as a complimentary service and does not constitute a performance warranty. ", arial, 1, 0, 5, 0);
            else
                cell = WriteCellByCell("该估算只是作为一项免费服务提供给客户，不含任何性能质保。", ChinesefontNormal, 1, 0, 5, 0);
            tableHeaders.AddCell(cell);

            tableHeaders.WidthPercentage = 118f;
            // The disclaimer label takes 2/8 of the width and its text the remaining 6/8.
            tableHeaders.SetWidths(new float[] { 2, 6 });
            pdfDoc.Add(tableHeaders);

        }   // end PrintAnalyticalData
        #endregion
    }   // end PdfReport class
}   // end namespace
