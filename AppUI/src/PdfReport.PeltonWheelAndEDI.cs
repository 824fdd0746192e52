/*
 * Builds two sections of a PDF report with iTextSharp: one for Pelton wheel parameters and one for
 * EDI data. Both sections read rows from WinflowsData tables and convert stored values into the
 * user's display units through UnitHelper. They gather labels and values into ArrayLists, then
 * turn them into nested PdfPTables with WriteCellByCell. Every label and font is chosen from
 * Globals.cmbLanguage. Each method appends directly to the shared open pdfDoc, so the order of
 * calls fixes the order of content in the PDF.
 */
using System;
using System.Collections;
using System.Drawing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;
using System.Data;
using System.Drawing.Drawing2D;
using Rectangle = iTextSharp.text.Rectangle;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    partial class PdfReport
    {
        #region P&T Report

        /// <summary>
        /// Writes a section header and then two blocks: input rows (ParamType 1) and calculated
        /// rows (ParamType 2). Each block is a header table followed by a body table whose three
        /// cells each hold a one-column nested table of names, units and values.
        /// </summary>
        void PeltonWheel()
        {
            // Holds the converted value of the current row and is overwritten on every iteration
            // of both row loops.
            double val = 0;
            if (Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "Pelton Wheel");
            else
                PrintHeader(arialBold_gray, " Pelton轮");

            // Parallel lists: al1 gets the parameter name, al2 the unit label and al3 the
            // formatted value. Each row adds exactly one entry to each list, so index i refers to
            // the same row in all three.
            ArrayList al1 = new ArrayList();
            ArrayList al2 = new ArrayList();
            ArrayList al3 = new ArrayList();
            // Each one-column table becomes one column of the body table, stacking its entries top
            // to bottom.
            PdfPTable table10 = new PdfPTable(1);
            PdfPTable table20 = new PdfPTable(1);
            PdfPTable table30 = new PdfPTable(1);
            PdfPCell cell = new PdfPCell();
            PdfPTable maintable = new PdfPTable(3);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Input/System Parameters", arialBold, 3, 0, 1, 0);
            else
                cell = WriteCellByCell("输入/系统参数", ChinesefontBold, 3, 0, 1, 0);
            cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Parameter", arialBold_gray, 2, 0, 1, 0);
            else
                cell = WriteCellByCell("参数", ChinesefontBold, 2, 0, 1, 0);
            cell.BackgroundColor = BaseColor.LightGray;
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Value", arialBold_gray, 2, 0, 1, 0);
            else cell = WriteCellByCell("值", ChinesefontBold, 2, 0, 1, 0);
            cell.BackgroundColor = BaseColor.LightGray;
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            // The body table uses the same width percentage and the same 5:3:3 relative widths,
            // which keeps its columns under these headers. With these widths the name column gets
            // 5/11, about 45%, of the table width.
            maintable.WidthPercentage = 118;
            float[] widths0 = new float[] { 5f, 3f, 3f };
            maintable.SetWidths(widths0);
            pdfDoc.Add(maintable);

            // Only rows with UnitID 2, 3 or 5 are converted, with the pressure, flow and power
            // converters. Any other UnitID shows the stored Value and the row's own Unit text
            // unchanged.
            DataRow[] drA = WinflowsData.PeltonWheel.Select("ParamType = 1");
            foreach (DataRow row in drA)
            {
                if (Utilities.GetValue(row["UnitID"]) == 2)
                {
                    // The label for pressure and flow comes from the pressUnit and flowUnit
                    // fields, while power builds its label with GetUnitName.
                    val = UnitHelper.ToExtPres(Utilities.GetValue(row["Value"]), UnitHelper.PresUnit);
                    al2.Add(pressUnit);
                }
                else if (Utilities.GetValue(row["UnitID"]) == 3)
                {

                    val = UnitHelper.ToExtFlow(Utilities.GetValue(row["Value"]), UnitHelper.FlowUnit);
                    al2.Add(flowUnit);
                }
                else if (Utilities.GetValue(row["UnitID"]) == 5)
                {
                    val = UnitHelper.ToExtPower(Utilities.GetValue(row["Value"]), UnitHelper.PowerUnit);
                    al2.Add(UnitHelper.GetUnitName(5, UnitHelper.PowerUnit));

                }

                else
                {
                    val = Utilities.GetValue(row["Value"]);
                    al2.Add(Convert.ToString(row["Unit"]));
                }
                al1.Add(row["Parameter"]);
                // Every value is rounded to two decimals. For example, 12.345 becomes "12.35" and
                // 7 becomes "7.00".
                al3.Add(val.ToString("0.00"));
            }
            cell = new PdfPCell(); // Cells
            // al3 always has the same count as al1, so indexing it inside this loop is in range.
            for (int i = 0; i < al1.Count; i++)
            {  // adding parameters in one cell, units in another cell, and values in another cell
                if (Globals.cmbLanguage == "English") cell = WriteCellByCell(al1[i].ToString(), arial, 1, 0, 1, 0);
                else cell = WriteCellByCell(al1[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                table10.AddCell(cell);
                cell = null;
                cell = WriteCellByCell(al3[i].ToString(), arial, 1, 0, 1, 0);
                table30.AddCell(cell);
            }
            // Units are written in their own loop, but al2 has the same count, so rows stay in
            // step with the other two columns.
            for (int i = 0; i < al2.Count; i++)
            {
                cell = WriteCellByCell(al2[i].ToString(), arial, 1, 0, 1, 0);
                table20.AddCell(cell);
            }

            // The three nested tables are wrapped in cells of a fresh three-column table, so this
            // body table always has exactly one row.
            maintable = new PdfPTable(3);
            cell = new PdfPCell(table10);
            maintable.AddCell(cell);
            cell = new PdfPCell(table20);
            maintable.AddCell(cell);
            cell = new PdfPCell(table30);
            maintable.AddCell(cell);
            maintable.WidthPercentage = 118;
            float[] widths = new float[] { 5f, 3f, 3f };
            maintable.SetWidths(widths);
            // SpacingAfter separates this block from the calculated-parameters header added next.
            maintable.SpacingAfter = 10;
            pdfDoc.Add(maintable);

            maintable = new PdfPTable(3);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Calculated/Output Parameters", arialBold, 3, 0, 1, 0);
            else
                cell = WriteCellByCell("计算/输出参数", ChinesefontBold, 3, 0, 1, 0);
            cell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Parameter", arialBold_gray, 2, 0, 1, 0);
            else
                cell = WriteCellByCell("参数", ChinesefontBold, 2, 0, 1, 0);
            cell.BackgroundColor = BaseColor.LightGray;
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            if (Globals.cmbLanguage == "English")
                cell = WriteCellByCell("Value", arialBold_gray, 2, 0, 1, 0);
            else
                cell = WriteCellByCell("值", ChinesefontBold, 2, 0, 1, 0);
            cell.BackgroundColor = BaseColor.LightGray;
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            maintable.WidthPercentage = 118;
            widths0 = new float[] { 5f, 3f, 3f };
            maintable.SetWidths(widths0);
            pdfDoc.Add(maintable);

            // The lists are emptied so the same objects can collect the ParamType 2 rows without
            // carrying over the input entries.
            al1.Clear();
            al2.Clear();
            al3.Clear();

            // Calculated rows use the same unit conversions and the same two-decimal format as the
            // input rows.
            drA = WinflowsData.PeltonWheel.Select("ParamType = 2");
            foreach (DataRow row in drA)
            {
                if (Utilities.GetValue(row["UnitID"]) == 2)
                {
                    val = UnitHelper.ToExtPres(Utilities.GetValue(row["Value"]), UnitHelper.PresUnit);
                    al2.Add(pressUnit);
                }
                else if (Utilities.GetValue(row["UnitID"]) == 3)
                {
                    val = UnitHelper.ToExtFlow(Utilities.GetValue(row["Value"]), UnitHelper.FlowUnit);
                    al2.Add(flowUnit);
                }
                else if (Utilities.GetValue(row["UnitID"]) == 5)
                {
                    val = UnitHelper.ToExtPower(Utilities.GetValue(row["Value"]), UnitHelper.PowerUnit);
                    al2.Add(UnitHelper.GetUnitName(5, UnitHelper.PowerUnit));

                }
                else
                {
                    val = Utilities.GetValue(row["Value"]);
                    al2.Add(Convert.ToString(row["Unit"]));
                }
                al1.Add(row["Parameter"]);
                al3.Add(val.ToString("0.00"));
            }


            // New nested tables are needed because the earlier ones already sit inside the first
            // body table. In this block each cell also gets a BOX border.
            table10 = new PdfPTable(1);
            table20 = new PdfPTable(1);
            table30 = new PdfPTable(1);
            cell = new PdfPCell(); // cells
            // Names, units and values are added in one loop here, which relies on the three lists
            // having equal length.
            for (int i = 0; i < al1.Count; i++)
            {
                if (Globals.cmbLanguage == "English") cell = WriteCellByCell(al1[i].ToString(), arial, 1, 0, 1, 0);
                else cell = WriteCellByCell(al1[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                cell.Border = Rectangle.BOX;
                table10.AddCell(cell);
                cell = null;
                cell = WriteCellByCell(al2[i].ToString(), arial, 1, 0, 1, 0);
                cell.Border = Rectangle.BOX;
                table20.AddCell(cell);
                cell = null;
                cell = WriteCellByCell(al3[i].ToString(), arial, 1, 0, 1, 0);
                cell.Border = Rectangle.BOX;
                table30.AddCell(cell);
            }

            maintable = new PdfPTable(3);
            cell = new PdfPCell(table10);
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            cell = new PdfPCell(table20);
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            cell = new PdfPCell(table30);
            cell.Border = Rectangle.BOX;
            maintable.AddCell(cell);
            maintable.WidthPercentage = 118;
            widths = new float[] { 5f, 3f, 3f };
            maintable.SetWidths(widths);
            maintable.SpacingAfter = 10;
            pdfDoc.Add(maintable);
        }

        /// <summary>
        /// Writes the EDI section: header information, a two-column table with input and output
        /// halves, an optional warnings page, the stack drawing when imgEDI is not null, and a
        /// fixed venting note.
        /// </summary>
        void EDIData(System.Drawing.Image imgEDI)
        {
            // Output (1) selects the rows listed under the input heading and Out (2) the rows
            // under the output heading. In is fixed at 4, so the In == 4 test further down always
            // passes.
            int Input = 0, In = 4, Output = 1, Out = 2;
            PdfPTable maintable = new PdfPTable(2);
            PdfPTable table = new PdfPTable(2);
            PdfPCell cell = new PdfPCell();
            ArrayList al = new ArrayList();
            if (Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "EDI Data");
            else
                PrintHeader(arialBold_gray, "EDI数据");
            // In standalone mode project information is printed first and feed information gets
            // false; otherwise only feed information is printed, with true.
            if (FlowsheetData.isEDIStandAlone)
            {
                PrintProjectInformation();
                PrintFeedInformation(false);
            }
            else
                PrintFeedInformation(true);

            if (Globals.cmbLanguage == "English")
            {
                cell = WriteCellByCell("Input/System Parameters", arialBold, 2, 1, 1, 0, 1);// title
                table.AddCell(cell);
                cell = WriteCellByCell("Parameter", arialBold_gray, 1, 0, 1, 1, 2);
                table.AddCell(cell);
                cell = WriteCellByCell("Value", arialBold_gray, 1, 0, 1, 1, 2);

                table.AddCell(cell);
            }
            else
            {
                cell = WriteCellByCell("输入/系统参数", ChinesefontBold, 2, 1, 1, 0, 1);// title
                table.AddCell(cell);
                cell = WriteCellByCell("参数", ChinesefontBold, 1, 0, 1, 1, 2);
                table.AddCell(cell);
                cell = WriteCellByCell("值", ChinesefontBold, 1, 0, 1, 1, 2);
                table.AddCell(cell);
            }

            // Unit conversion below writes the converted values back into the rows. Working on a
            // copy leaves the stored WinflowsData.EDI values in internal units, so a later report
            // does not convert them a second time.
            DataTable dt = new DataTable();
            dt = WinflowsData.EDI.Copy(); // must duplicate the EDI data
            foreach (DataRow dr in dt.Rows)
            {
                // UnitID 0 rows keep their value and unit. UnitIDs 1, 2, 3 and 5 get both a
                // display unit name and a converted value, and any other UnitID is left as stored.
                if (Convert.ToDouble(dr["UnitID"]) == 0)
                {

                }
                else if (Convert.ToDouble(dr["UnitID"]) == 1)
                {
                    dr["Unit"] = UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
                    dr["Value"] = UnitHelper.ToExtTemp(Convert.ToDouble(dr["Value"]), UnitHelper.TempUnit);

                }
                else if (Convert.ToDouble(dr["UnitID"]) == 2)
                {
                    dr["Unit"] = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                    dr["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(dr["Value"]), UnitHelper.PresUnit);

                }
                else if (Convert.ToDouble(dr["UnitID"]) == 3)
                {
                    dr["Unit"] = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                    dr["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(dr["Value"]), UnitHelper.FlowUnit);

                }
                else if (Convert.ToDouble(dr["UnitID"]) == 5)
                {
                    dr["Unit"] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
                    dr["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(dr["Value"]), UnitHelper.PowerUnit);
                }
            }

            // al alternates label and value. The nested table has two columns, so each consecutive
            // pair of entries fills one row, starting with the stack-model pair.
            string EDIModel = string.Empty;
            if (Globals.cmbLanguage == "English")
                al.Add("EDI Stack Model");
            if (Globals.cmbLanguage == "Chinese")
            {
                al.Add("EDI型号");
                // For Chinese output each copied row takes column 4 from a lookup row whose column
                // 3 matches as text. If several lookup rows match, the last one wins, and
                // unmatched rows keep their text.
                DataTable dtEDIModel = objDAL.GetEDIData();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dtEDIModel.Rows.Count; j++)
                    {
                        if (dtEDIModel.Rows[j][3].ToString() == dt.Rows[i][3].ToString())
                        {
                            dt.Rows[i][4] = dtEDIModel.Rows[j][4].ToString();
                        }
                    }
                }
            }
            // The first EDILocator row's column 1 holds a selector name that maps to a model
            // display name. With no locator rows or an unlisted name, EDIModel stays empty and its
            // value cell is blank.
            if (WinflowsData.EDILocator != null && WinflowsData.EDILocator.Rows.Count > 0)
            {
                if (WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3")
                    EDIModel = "MK-3";
                else if (WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbEcell3X")
                    EDIModel = "E-Cell-3X";
                else if (WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK7")
                    EDIModel = "MK-7";
                else if (WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3Pharm")
                    EDIModel = "MK-3PharmHT";
                else if (WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3MiniPharm")
                    EDIModel = "MK-3 MiniHT Pharm";
                else if (WinflowsData.EDILocator.Rows[0][1].ToString() == "rdbMK3Mini")
                    EDIModel = "MK-3 MiniHT Industrial";
            }
            al.Add(EDIModel);
            DataRow[] rows;
            if (dt.Rows.Count > 0)
            {
                // Input rows with ParamID 17 are always left out, and ParamID 8 is left out in
                // standalone mode.
                rows = dt.Select("ParamType = " + Output);
                foreach (DataRow row in rows)
                {
                    if (Convert.ToInt32(row["ParamID"]) == 8 && FlowsheetData.isEDIStandAlone)
                        continue;
                    if (Convert.ToInt32(row["ParamID"]) == 17) { continue; }
                    // When a unit exists it is appended after a comma, giving labels of the form
                    // "Parameter, Unit".
                    if (row["Unit"].ToString() == "") { al.Add(row["Parameter"]); }
                    else al.Add(row["Parameter"]?.ToString() + ", " + row["Unit"]?.ToString());
                    // Convert.ToInt32 rounds before the zero test, so a value of 0.4 also counts
                    // as zero and shows "No Target", or "NA" for the two Pharm model flags.
                    if (row["ParamID"].ToString() == "4" && Convert.ToInt32(row["Value"]) == 0)
                    {
                        if (!Globals.EDI_MK_Pharm && !Globals.EDI_MK3_Mini_Pharm)
                        {
                            // This uses Globals.IsChinese rather than the cmbLanguage string that
                            // the rest of the method checks.
                            if (Globals.IsChinese)
                                al.Add("没有目标");
                            if (!Globals.IsChinese)
                                al.Add("No Target");
                        }
                        else
                        {
                            if (Globals.IsChinese)
                                al.Add("不适用");
                            if (!Globals.IsChinese)
                                al.Add("NA");
                        }
                    }
                    else
                    {
                        // ParamIDs 5 and 6 show no decimals, 1 and 9 show one decimal, and all
                        // others show two. For example, 3.456 shows as "3", "3.5" or "3.46"
                        // respectively.
                        if (Convert.ToInt32(row["ParamID"]) == 5 || Convert.ToInt32(row["ParamID"]) == 6)
                            al.Add(Convert.ToDouble(row["Value"]).ToString("0"));
                        else if (Convert.ToInt32(row["ParamID"]) == 1 || Convert.ToInt32(row["ParamID"]) == 9)
                            al.Add(Convert.ToDouble(row["Value"]).ToString("0.0"));
                        else
                            al.Add(Convert.ToDouble(row["Value"]).ToString("0.00"));
                    }
                }
            }

            for (int i = 0; i < al.Count; i++)
            {
                Type type = al[i].GetType();
                if (type.Name == "String")
                {
                    if (Globals.cmbLanguage == "English") cell = WriteCellByCell(al[i].ToString(), arial, 1, 0, 1, 0);
                    else cell = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                    table.AddCell(cell);
                }
                else
                {
                    if (Globals.cmbLanguage == "English") cell = WriteCellByCell(Convert.ToDouble(al[i]).ToString(), arial, 1, 0, 1, 0);
                    else cell = WriteCellByCell(Convert.ToDouble(al[i]).ToString(), ChinesefontNormal, 1, 0, 1, 0);
                    table.AddCell(cell);
                }
            }

            // The 8:3 ratio gives the label column most of this half-width table.
            table.SetWidths(new float[] { 8f, 3f });
            cell = new PdfPCell(table);
            maintable.AddCell(cell);
            // EDI Output Data
            table = new PdfPTable(2);
            if (Globals.cmbLanguage == "English")
            {
                cell = WriteCellByCell("Calculated/Output Parameters", arialBold, 2, 1, 1, 0, 1); // title
                table.AddCell(cell);
                cell = WriteCellByCell("Parameter", arialBold_gray, 1, 0, 1, 1, 2);
                table.AddCell(cell);
                cell = WriteCellByCell("Value", arialBold_gray, 1, 0, 1, 1, 2);
                table.AddCell(cell);
            }
            else
            {
                cell = WriteCellByCell("计算/输出参数", ChinesefontBold, 2, 1, 1, 0, 1); // title
                table.AddCell(cell);
                cell = WriteCellByCell("参数", ChinesefontBold, 1, 0, 1, 1, 2);
                table.AddCell(cell);
                cell = WriteCellByCell("值", ChinesefontBold, 1, 0, 1, 1, 2);
                table.AddCell(cell);
            }

            al.Clear();
            // Output rows are formatted into the same alternating label/value list, which has just
            // been cleared.
            rows = dt.Select("ParamType = " + Out);
            foreach (DataRow row in rows)
            {
                // The first FlowSpecification row is read for every output row, so that table must
                // hold at least one row whenever output rows exist.
                var flow = WinflowsData.FlowSpecification.Rows[0];
                // For either Pharm model, ParamIDs 21 through 25 are left out of the output table.
                if ((Globals.EDI_MK3_Mini_Pharm || Globals.EDI_MK_Pharm) && (Convert.ToInt32(row["ParamID"]) >= 21 && Convert.ToInt32(row["ParamID"]) <= 25))
                    continue;
                // ParamID 19 is shown only in standalone mode when the specified Product flow is
                // above zero; in every other case it is skipped.
                if (FlowsheetData.isEDIStandAlone && Convert.ToDouble(flow["Product"]) > 0) { }
                else { if (Convert.ToInt32(row["ParamID"]) == 19) { continue; } }
                if (In == 4)
                {
                    if (row["Unit"].ToString() == "") { al.Add(row["Parameter"]); }
                    else al.Add(row["Parameter"]?.ToString() + ", " + row["Unit"]?.ToString());
                    // A zero value for ParamID 21 prints "No guarantee", or its Chinese text,
                    // instead of a number.
                    if (Convert.ToInt32(row["ParamID"]) == 21 && Convert.ToDouble(row["Value"]) == 0) al.Add(Globals.cmbLanguage == "English" ? "No guarantee" : "不保证");
                    else
                    {
                        // ParamIDs 27 and 29 print with no decimals, any other ID below 29
                        // (including 28) with one decimal, and IDs above 29 with two. For example,
                        // ID 30 with 1.234 prints "1.23".
                        if (Convert.ToInt32(row["ParamID"]) == 27 || Convert.ToInt32(row["ParamID"]) == 29)
                            al.Add(Convert.ToDouble(row["Value"]).ToString("0"));
                        else if (Convert.ToInt32(row["ParamID"]) < 29)
                            al.Add(Convert.ToDouble(row["Value"]).ToString("0.0"));
                        else
                            al.Add(Convert.ToDouble(row["Value"]).ToString("0.00"));
                    }
                }
            }

            for (int i = 0; i < al.Count; i++)
            {
                Type type = al[i].GetType();
                if (type.Name == "String")
                {
                    if (Globals.cmbLanguage == "English") cell = WriteCellByCell(al[i].ToString(), arial, 1, 0, 1, 0);
                    else cell = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                    table.AddCell(cell);
                }
                else
                {
                    // Unlike the input half, non-string entries here always use the arial font,
                    // whatever the language.
                    cell = WriteCellByCell(Convert.ToDouble(al[i]).ToString(), arial, 1, 0, 1, 0);
                    table.AddCell(cell);

                }
            }
            table.SetWidths(new float[] { 8f, 3f });
            cell = new PdfPCell(table);
            maintable.AddCell(cell);
            // A blank cell is added after the two halves, below the input and output tables.
            cell = WriteCellByCell(" ", arial, 2, 0, 1, 0);
            maintable.AddCell(cell);
            maintable.WidthPercentage = 118;
            // Equal 5:5 widths give the input and output halves the same width side by side.
            maintable.SetWidths(new float[] { 5f, 5f });
            pdfDoc.Add(maintable);
            // Warnings & Notes
            if (FlowsheetData.isEDIStandAlone)
            {
                // Both branches start a new page, so the stack drawing always begins on a fresh
                // page.
                pdfDoc.NewPage();
                PdfPTable EDInotes = new PdfPTable(2);
                PdfPCell EDIcell = new PdfPCell();
                if (Globals.cmbLanguage == "English")
                    EDIcell = WriteCellByCell("Design Notes, Errors and Warnings", arialBold, 2, 0, 1, 0);// title
                else
                    EDIcell = WriteCellByCell("设计注意事项，错误与报警", ChinesefontBold, 2, 0, 1, 0);// title
                EDIcell.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                EDInotes.AddCell(EDIcell);
                bool dr_found = false;
                int total_warnings = 0;

                // DisplayList fills ErrorHelper.dtDisplayWarnings, so it must run before the loop
                // reads that table.
                CalcErrors.DisplayList(true);

                for (int i = 0; i < ErrorHelper.dtDisplayWarnings.Rows.Count; i++)
                {
                    if (Globals.cmbLanguage == "English")
                        EDIcell = WriteCellByCell(ErrorHelper.dtDisplayWarnings.Rows[i]["Error"].ToString(), arial, 2, 0, 0, 0);
                    else
                        EDIcell = WriteCellByCell(ErrorHelper.dtDisplayWarnings.Rows[i]["Error"].ToString(), ChinesefontNormal, 2, 0, 0, 0);
                    EDInotes.AddCell(EDIcell);
                    dr_found = true;
                }
                // The notes table is added only when at least one warning row exists, so a title
                // with no entries is never printed.
                if (dr_found)
                {
                    EDInotes.WidthPercentage = 118;
                    EDInotes.SetWidths(new float[] { 2f, 6f });
                    pdfDoc.Add(EDInotes);
                }
            }
            else
            {
                pdfDoc.NewPage();
            }
            // EDI stack drawing
            if (imgEDI != null)
            {
                // The drawing is turned into PNG bytes for iTextSharp and then scaled to 80% in
                // both directions.
                iTextSharp.text.Image img1 = iTextSharp.text.Image.GetInstance(PngBytes(imgEDI));
                img1.Alignment = Element.ALIGN_LEFT;
                img1.IndentationRight = 42;
                img1.ScalePercent(80f, 80f);
                pdfDoc.Add(img1);
            }
            // The first spacer cell is added once and the second spacer cell object twice, giving
            // three blank cells ahead of the note.
            PdfPTable table0 = new PdfPTable(2);
            PdfPCell cell0 = new PdfPCell();
            cell0 = WriteCellByCell(" ", arial, 2, 0, 5, 0);
            table0.AddCell(cell0);
            cell0 = WriteCellByCell(" ", arial, 2, 0, 5, 0);
            table0.AddCell(cell0);
            table0.AddCell(cell0);
            string str = string.Empty;
            // The note text is fixed and differs only by language; it is placed in its own cell
            // below the spacers.
            if (Globals.cmbLanguage == "English")
            {
                str = "The Electrode stream must be vented as it contains small quantities of hydrogen, oxygen and possibly chlorine gas(if there is chloride ion in the Electrode stream.) " +
                    "A 2:1 mixture of hydrogen and oxygen gas is produced at a maximum rate of 11.4 ml / amp / minute / stack(dry gas at 25 °C, 1.0 bar), consisting of 7.6 ml of hydrogen and 3.8 ml of oxygen." +
                    "Ensure ventilation maintains the hydrogen gas levels below 4 %.";
                cell0 = WriteCellByCell(str, arial, 2, 0, 0, 0);
            }
            else
            {
                str = "EDI运行时极水里会含有少量的氢气和氧气（如氯离子存在还可能产生氯气），必须及时排气。氢气与氧气以2：1摩尔比产生，单个模块最大气体产生速率为11.4 ml/amp/minute (以25 °C, 1.0 bar绝干气计)，包含7.6 ml氢气和3.8 ml氧气。" +
                    "须确保足够通风保持氢气浓度低于4%.";
                cell0 = WriteCellByCell(str, ChinesefontNormal, 2, 0, 0, 0);
            }
            table0.AddCell(cell0);
            table0.WidthPercentage = 118;
            // The 1:10 widths apply to this two-column spacer-and-note table, which uses the same
            // 118% width as the other tables.
            table0.SetWidths(new float[] { 1f, 10f });
            pdfDoc.Add(table0);
        }
        #endregion P&T Report
    }
}
