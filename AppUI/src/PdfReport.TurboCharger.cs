/*
 * Builds the turbo charger section of the PDF report from the shared PressureExchanger table, in
 * English or, for any other language setting, in Chinese. It first refreshes that table's
 * Parameter labels from the data access layer. It then makes two passes over the rows, one for
 * input and system values and one for calculated values, each filling parallel name, unit and
 * value lists that become a three-column block under its own heading table. Values whose UnitID
 * marks pressure, flow or power are converted to the current display unit before formatting. A
 * closing note states the stage the turbo charger sits before, taken from the global TurboOnStage,
 * and every table goes straight into pdfDoc in the order built.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    partial class PdfReport
    {
        #region Pressure Exchanger
        private void PressExchanger()
        {
            // dblTmp holds the converted value of the current row; every branch below assigns it
            // before it is read, so a value left from an earlier row never reaches the lists.
            double dblTmp = 0;
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "Turbo Charger");
            else
                PrintHeader(arialBold_gray, "涡轮增压");

            // The three lists are filled in lockstep, one entry each per kept row, so index i in
            // all of them refers to the same parameter; the render loops further down rely on
            // this.
            System.Collections.ArrayList colName = new System.Collections.ArrayList();
            System.Collections.ArrayList colUnit = new System.Collections.ArrayList();
            System.Collections.ArrayList colValue = new System.Collections.ArrayList();

            // Each column becomes its own one-column table that is later nested into one cell of a
            // three-column outer table.
            iTextSharp.text.pdf.PdfPTable tblname = new iTextSharp.text.pdf.PdfPTable(1);
            iTextSharp.text.pdf.PdfPTable tblunit = new iTextSharp.text.pdf.PdfPTable(1);
            iTextSharp.text.pdf.PdfPTable tblvalue = new iTextSharp.text.pdf.PdfPTable(1);
            iTextSharp.text.pdf.PdfPCell celldat = new iTextSharp.text.pdf.PdfPCell();
            // main_tbl first carries only the heading rows; fresh tables are created for the data
            // block, the output heading and the note.
            iTextSharp.text.pdf.PdfPTable main_tbl = new iTextSharp.text.pdf.PdfPTable(3);

            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                celldat = WriteCellByCell("Input/System Parameters(1st Pass)", arialBold, 3, 0, 1, 0);
            else
                celldat = WriteCellByCell("输入/系统参数", ChinesefontBold, 3, 0, 1, 0);
            celldat.BackgroundColor = new iTextSharp.text.BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
            // A border value of 15 sets all four iTextSharp border flags (top 1, bottom 2, left 4,
            // right 8).
            celldat.Border = 15;
            main_tbl.AddCell(celldat);

            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                celldat = WriteCellByCell("Parameter", arialBold_gray, 2, 0, 1, 0);
            else
                celldat = WriteCellByCell("参数", ChinesefontBold, 2, 0, 1, 0);
            celldat.BackgroundColor = BaseColor.LightGray;
            celldat.Border = 15;
            main_tbl.AddCell(celldat);

            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                celldat = WriteCellByCell("Value", arialBold_gray, 2, 0, 1, 0);
            else
                celldat = WriteCellByCell("价值", ChinesefontBold, 2, 0, 1, 0);
            celldat.BackgroundColor = BaseColor.LightGray;
            celldat.Border = 15;
            main_tbl.AddCell(celldat);

            // At 118 percent of the usable page width the table reaches past the margins; relative
            // widths 5:3:3 give the name column 5/11 (about 45 percent) and unit and value 3/11
            // each. Every table here repeats these settings so the stacked tables keep their
            // columns level.
            main_tbl.WidthPercentage = 118;
            main_tbl.SetWidths(new float[] { 5, 3, 3 });
            pdfDoc.Add(main_tbl);

            dblTmp = 0;

            // dv supplies Parameter labels keyed by ParamID for the label refresh below.
            DataView dv = objDAL.GetPressureExchangerData();
            DataRow[] dRows;

            //Changing TurboChargerData Column Names
            if (WinflowsCalcDLL.Data.WinflowsData.PressureExchanger.Rows.Count > 0)
            {
                // Each row of the shared table whose ParamID matches a row of dv, compared as
                // strings, takes that row's Parameter text. This writes into the global table
                // itself, so the labels stay changed after the report is built. Rows without a
                // match keep their text, and a language value other than exactly "Chinese" or
                // "English" leaves every label as it was. The match is a nested scan, rows of dv
                // times rows of the table.
                DataTable dt = dv.ToTable();
                if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
                {
                    foreach (DataRow drw in dt.Rows)
                    {
                        foreach (DataRow drw1 in WinflowsCalcDLL.Data.WinflowsData.PressureExchanger.Rows)
                        {
                            if (drw["ParamID"].ToString() == drw1["ParamID"].ToString())
                                drw1["Parameter"] = drw["Parameter"];
                        }
                    }
                }
                else if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                {
                    foreach (DataRow drw in dt.Rows)
                    {
                        foreach (DataRow drw1 in WinflowsCalcDLL.Data.WinflowsData.PressureExchanger.Rows)
                        {
                            if (drw["ParamID"].ToString() == drw1["ParamID"].ToString())
                                drw1["Parameter"] = drw["Parameter"];
                        }
                    }
                }
            }

            //1st Pass Input
            dRows = WinflowsCalcDLL.Data.WinflowsData.PressureExchanger.Select("ParamType = 1");
            // Of the ParamType 1 rows, only those with a ParamId of 2 or less go into the input
            // block; a row with ParamId 3, for example, is skipped.
            foreach (DataRow drw in dRows)
            {
                if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) > 2)
                {
                    continue;
                }
                else
                {
                    // UnitID 2, 3 and 5 select pressure, flow and power: the stored value is
                    // converted with the current PresUnit, FlowUnit or PowerUnit and the label
                    // comes from pressUnit, flowUnit or GetUnitName. Any other UnitID prints the
                    // stored value unchanged with the row's own Unit text, which becomes an empty
                    // string when Unit is DBNull.
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 2)
                    {
                        dblTmp = UnitHelper.ToExtPres((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.PresUnit);
                        colUnit.Add(pressUnit);
                    }
                    else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 3)
                    {
                        dblTmp = UnitHelper.ToExtFlow((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.FlowUnit);
                        colUnit.Add(flowUnit);
                    }
                    else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 5)
                    {
                        dblTmp = UnitHelper.ToExtPower((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.PowerUnit);
                        colUnit.Add(WinflowsCalcDLL.Data.UnitHelper.GetUnitName(5, WinflowsCalcDLL.Data.UnitHelper.PowerUnit));
                    }
                    else
                    {
                        dblTmp = WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]);
                        colUnit.Add(Convert.ToString( drw["Unit"]));
                    }
                    colName.Add(drw["Parameter"]);
                    // The "0.00" format always shows two decimals, so 3.14159 prints as "3.14" and
                    // 7 as "7.00".
                    colValue.Add(dblTmp.ToString("0.00"));
                }
            }


            //Sys Parameters
            dRows = WinflowsCalcDLL.Data.WinflowsData.PressureExchanger.Select("ParamType = 2");
            foreach (DataRow drw in dRows)
            {
                // From the ParamType 2 rows only ParamId 10 joins the input block; the output pass
                // leaves 10 out, so it is printed once.
                if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) == 10)
                {
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 2)
                    {
                        dblTmp = UnitHelper.ToExtPres((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.PresUnit);
                        colUnit.Add(pressUnit);
                    }
                    else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 3)
                    {
                        dblTmp = UnitHelper.ToExtFlow((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.FlowUnit);
                        colUnit.Add(flowUnit);
                    }
                    else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 5)
                    {
                        dblTmp = UnitHelper.ToExtPower((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.PowerUnit);
                        colUnit.Add(WinflowsCalcDLL.Data.UnitHelper.GetUnitName(5, WinflowsCalcDLL.Data.UnitHelper.PowerUnit));
                    }
                    else
                    {
                        dblTmp = WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]);
                        colUnit.Add(Convert.ToString(drw["Unit"]));
                    }

                    colName.Add(drw["Parameter"]);
                    colValue.Add(dblTmp.ToString("0.00"));
                }
            }

            celldat = new iTextSharp.text.pdf.PdfPCell();
            // Names and values are written in one loop and units in a second; both run the same
            // length because every kept row added exactly one entry to each list.
            for (int i = 0; i < colName.Count; i++)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    celldat = WriteCellByCell(colName[i].ToString(), arial, 1, 0, 1, 0);
                else
                    celldat = WriteCellByCell(colName[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);

                tblname.AddCell(celldat);
                celldat = null;
                // Values and units always use the arial font; only the parameter names switch to
                // the Chinese font.
                celldat = WriteCellByCell(colValue[i].ToString(), arial, 1, 0, 1, 0);
                tblvalue.AddCell(celldat);
            }

            for (int i = 0; i < colUnit.Count; i++)
            {
                celldat = WriteCellByCell(colUnit[i].ToString(), arial, 1, 0, 1, 0);
                tblunit.AddCell(celldat);
            }
            // A new outer table takes the three nested columns; the heading table already added to
            // pdfDoc stays as it is.
            main_tbl = new iTextSharp.text.pdf.PdfPTable(3);

            // Wrapping each column table in one cell places all names, units and values side by
            // side as three independent stacks, so rows stay level only while every cell is one
            // line tall; a name that wraps to two lines shifts the rows below it.
            iTextSharp.text.pdf.PdfPCell cell1 = new iTextSharp.text.pdf.PdfPCell(tblname);
            main_tbl.AddCell(cell1);
            iTextSharp.text.pdf.PdfPCell cell2 = new iTextSharp.text.pdf.PdfPCell(tblunit);
            main_tbl.AddCell(cell2);
            iTextSharp.text.pdf.PdfPCell cell3 = new iTextSharp.text.pdf.PdfPCell(tblvalue);
            main_tbl.AddCell(cell3);

            main_tbl.WidthPercentage = 118;
            main_tbl.SetWidths(new float[] { 5, 3, 3 });
            // SpacingAfter leaves 10 points below the block before the next heading.
            main_tbl.SpacingAfter = 10;
            pdfDoc.Add(main_tbl);

            // The output heading is built in two full branches, one per language, with the same
            // layout and colours as the input heading.
            main_tbl = new iTextSharp.text.pdf.PdfPTable(3);
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                celldat = WriteCellByCell("Calculated/Output Parameters(1st Pass)", arialBold, 3, 0, 1, 0);
                celldat.BackgroundColor = new iTextSharp.text.BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                celldat.Border = 15;
                main_tbl.AddCell(celldat);

                celldat = WriteCellByCell("Parameter", arialBold_gray, 2, 0, 1, 0);
                celldat.BackgroundColor = BaseColor.LightGray;
                celldat.Border = 15;
                main_tbl.AddCell(celldat);

                celldat = WriteCellByCell("Value", arialBold_gray, 2, 0, 1, 0);
                celldat.BackgroundColor = BaseColor.LightGray;
                celldat.Border = 15;
                main_tbl.AddCell(celldat);
            }
            else
            {
                celldat = WriteCellByCell("计算/输出参数", ChinesefontBold, 3, 0, 1, 0);
                celldat.BackgroundColor = new iTextSharp.text.BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                celldat.Border = 15;
                main_tbl.AddCell(celldat);

                celldat = WriteCellByCell("参数", ChinesefontBold, 2, 0, 1, 0);
                celldat.BackgroundColor = BaseColor.LightGray;
                celldat.Border = 15;
                main_tbl.AddCell(celldat);

                celldat = WriteCellByCell("价值", ChinesefontBold, 2, 0, 1, 0);
                celldat.BackgroundColor = BaseColor.LightGray;
                celldat.Border = 15;
                main_tbl.AddCell(celldat);
            }

            main_tbl.WidthPercentage = 118;
            main_tbl.SetWidths(new float[] { 5, 3, 3 });
            pdfDoc.Add(main_tbl);

            // The lists are cleared and reused for the output block; without this the input rows
            // would be printed again ahead of the outputs.
            colName.Clear();
            colUnit.Clear();
            colValue.Clear();


            //Output
            dRows = WinflowsCalcDLL.Data.WinflowsData.PressureExchanger.Select("ParamType = 2");
            // The output block reads the ParamType 2 rows again, this time keeping most of them.
            foreach (DataRow drw in dRows)
            {
                if (WinflowsCalcDLL.Globals.TurboOnStage > 1)
                {
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) > 13 && WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) < 19)
                    {
                        continue;
                    }
                }

                // ParamIds 13 through 18 and ParamId 10 are left out; every other ParamType 2 row,
                // for example ids 11, 12 and 19, is listed.
                if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) > 12 && WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) < 19)
                {
                    continue;
                }
                else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["ParamId"]) == 10)
                {
                    continue;
                }
                else
                {
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 2)
                    {
                        dblTmp = UnitHelper.ToExtPres((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.PresUnit);
                        colUnit.Add(pressUnit);
                    }
                    else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 3)
                    {
                        dblTmp = UnitHelper.ToExtFlow((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.FlowUnit);
                        colUnit.Add(flowUnit);
                    }
                    else if (WinflowsCalcDLL.Utility.Utilities.GetValue(drw["UnitID"]) == 5)
                    {
                        dblTmp = UnitHelper.ToExtPower((double)WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]), WinflowsCalcDLL.Data.UnitHelper.PowerUnit);
                        colUnit.Add(WinflowsCalcDLL.Data.UnitHelper.GetUnitName(5, WinflowsCalcDLL.Data.UnitHelper.PowerUnit));
                    }
                    else
                    {
                        dblTmp = WinflowsCalcDLL.Utility.Utilities.GetValue(drw["Value"]);
                        colUnit.Add(Convert.ToString(drw["Unit"]));
                    }

                    colName.Add(drw["Parameter"]);
                    // Here the value is stored as a number rounded by Math.Round, which rounds
                    // halves to even by default, and is only turned into text when the cell is
                    // written, so trailing zeros drop: 2.5 prints as "2.5" and 7 as "7", unlike
                    // the fixed two decimals of the input block.
                    colValue.Add(Math.Round(dblTmp, 2));
                }
            }

            // New column tables are needed because the earlier ones are already inside the outer
            // table that was added to pdfDoc.
            tblname = new iTextSharp.text.pdf.PdfPTable(1);
            tblunit = new iTextSharp.text.pdf.PdfPTable(1);
            tblvalue = new iTextSharp.text.pdf.PdfPTable(1);
            celldat = new iTextSharp.text.pdf.PdfPCell();
            // This loop writes name, unit and value together, indexing colUnit and colValue by the
            // count of colName, which matches because the lists grew in lockstep.
            for (int i = 0; i < colName.Count; i++)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    celldat = WriteCellByCell(colName[i].ToString(), arial, 1, 0, 1, 0);
                else
                    celldat = WriteCellByCell(colName[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);

                tblname.AddCell(celldat);
                celldat = null;
                celldat = WriteCellByCell(colUnit[i].ToString(), arial, 1, 0, 1, 0);
                tblunit.AddCell(celldat);
                celldat = null;
                celldat = WriteCellByCell(colValue[i].ToString(), arial, 1, 0, 1, 0);
                tblvalue.AddCell(celldat);
            }

            main_tbl = new iTextSharp.text.pdf.PdfPTable(3);

            cell1 = new iTextSharp.text.pdf.PdfPCell(tblname);
            main_tbl.AddCell(cell1);
            cell2 = new iTextSharp.text.pdf.PdfPCell(tblunit);
            main_tbl.AddCell(cell2);
            cell3 = new iTextSharp.text.pdf.PdfPCell(tblvalue);
            main_tbl.AddCell(cell3);

            main_tbl.WidthPercentage = 118;
            main_tbl.SetWidths(new float[] { 5, 3, 3 });
            main_tbl.SpacingAfter = 10;
            pdfDoc.Add(main_tbl);

            celldat = null;
            main_tbl = new iTextSharp.text.pdf.PdfPTable(3);
            // TurboOnStage 1 gets fixed wording; any other value, zero or negative included, is
            // appended as the stage number, so 3 gives "Note: Turbo Charger placed before
            // Stage-3".
            if (WinflowsCalcDLL.Globals.TurboOnStage == 1)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    celldat = WriteCellByCell("Note: Turbo Charger placed in front of 1st Stage", arialBold, 1, 0, 1, 0);
                else
                    celldat = WriteCellByCell("注：置于一段前的涡轮增压", ChinesefontBold, 1, 0, 1, 0);
                main_tbl.AddCell(celldat);
            }
            else
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    celldat = WriteCellByCell("Note: Turbo Charger placed before Stage-" + WinflowsCalcDLL.Globals.TurboOnStage.ToString(), arialBold, 1, 0, 1, 0);
                else
                    celldat = WriteCellByCell("注：置于某段前的涡轮增压" + WinflowsCalcDLL.Globals.TurboOnStage.ToString(), ChinesefontBold, 1, 0, 1, 0);
                main_tbl.AddCell(celldat);
            }

            // The note fills only one cell of a three-column table; CompleteRow pads the row with
            // default cells, since iTextSharp does not render a row left incomplete.
            main_tbl.CompleteRow();


            main_tbl.WidthPercentage = 118;
            main_tbl.SetWidths(new float[] { 5, 3, 3 });
            main_tbl.SpacingAfter = 10;
            pdfDoc.Add(main_tbl);
        }
        #endregion
    }
}
