/*
 * Builds three parts of an iTextSharp PDF report and offers one ion-name helper. The parts are an
 * exchanger section with input and output parameter tables, a ten-column system-data banner, and
 * an RO pass/stage summary table. Each section picks English or Chinese labels and fonts from
 * Globals.cmbLanguage. It collects labels, units and values into parallel ArrayLists, writes each
 * list as a one-column PdfPTable, and nests those as the cells of a wider outer table that it adds
 * to pdfDoc. The methods rely on shared class state: pdfDoc, the fonts, the unit strings,
 * MainFeedFlow and TotalPermPass1..3. All of these must be set before any of the methods runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL.Data;
using System.Collections;
using WinflowsCalcDLL;
using System.Linq;
using System.Drawing;
using System.Data.Common;
using System.Data.SqlClient;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    internal partial class PdfReport
    {
        /// <summary>
        /// Writes the exchanger section. The heading comes from the first ERDLocator cell. Next
        /// comes an input table built from ParamType 1 rows of WinflowsData.WorkExchanger, then an
        /// output table built from ParamType 2, 3 and 4 rows. Each row's value is converted into
        /// display units according to its UnitID.
        /// </summary>
        private void WorkExchangerSection()
        {
            // Stays 0 when ERDLocator has no rows. That gives the "Pressure Exchanger" heading, no
            // ParamID 13-17 filtering and no recirculation row.
            int colVal = 0;
            if (WinflowsData.ERDLocator.Rows.Count > 0)
            {
                // Convert.ToInt32 throws if the first cell holds DBNull or text that is not a
                // number.
                colVal = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
            }

            // Any language value other than "English" gets the Chinese heading, although the
            // name-refresh step further down tests for "Chinese" explicitly.
            if (Globals.cmbLanguage == "English")
            {
                if (colVal == 1)
                    PrintHeader(arialBold_gray, "Work Exchanger");
                else
                    PrintHeader(arialBold_gray, "Pressure Exchanger");
            }
            else
            {
                if (colVal == 1)
                    PrintHeader(arialBold_gray, "功交换器");
                else
                    PrintHeader(arialBold_gray, "压力交换器");
            }

            // Parallel lists, where index i of arParam1 and arValue1 make one printed row. arUnit1
            // starts with an extra blank entry (see below), so in the input table it holds one
            // more item than the other two.
            ArrayList arParam1 = new ArrayList();
            ArrayList arUnit1 = new ArrayList();
            ArrayList arValue1 = new ArrayList();

            // Each one-column table becomes a single cell of the outer three-column table. Rows
            // across the three columns line up only because every nested cell is written the same
            // way.
            PdfPTable pdftable1Param = new PdfPTable(1);
            PdfPTable pdftable1Unit = new PdfPTable(1);
            PdfPTable pdftable1Value = new PdfPTable(1);

            PdfPCell pdfCell = new PdfPCell();
            PdfPTable pdftable1 = new PdfPTable(3);
            if (Globals.cmbLanguage == "English")
            {
                pdfCell = WriteCellByCell("Input/System Parameters(1st Pass)", arialBold, 3, 0, 1, 0);
                // RGB (0, 98, 169) is the title background used by every section title in this
                // file.
                pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("Parameter", arialBold_gray, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("Value", arialBold_gray, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdftable1.AddCell(pdfCell);
            }
            else
            {
                pdfCell = WriteCellByCell("输入/系统参数", ChinesefontBold, 3, 0, 1, 0);
                pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("参数", ChinesefontBold, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("值", ChinesefontBold, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
            }

            // 118 percent makes the table wider than the page's content width. The 5:3:3 widths
            // are repeated on the data table below so the header and data columns line up.
            pdftable1.WidthPercentage = 118;
            pdftable1.SetWidths(new float[] { 5f, 3f, 3f });
            pdfDoc.Add(pdftable1);

            double dblVlaue = 0;
            // This blank unit cell goes at the top of the unit column before any row is read, so
            // that column gets one cell more than the parameter and value columns.
            arUnit1.Add(" ");

            // Parameter texts from the data layer replace those in WinflowsData.WorkExchanger,
            // matched on ParamID as strings. Both language branches do the same copy. Any other
            // language value leaves the names as they are.
            DataView dvWorkExch = objDAL.GetWorkExchangerData();
            if (WinflowsData.WorkExchanger.Rows.Count > 0)
            {
                DataTable dt = dvWorkExch.ToTable();

                if (Globals.cmbLanguage == "Chinese")
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (DataRow datarow in WinflowsData.WorkExchanger.Rows)
                        {
                            // If several rows of the view share a ParamID, the last one read
                            // decides the text.
                            if (dr["ParamID"].ToString() == datarow["ParamID"].ToString())
                                datarow["Parameter"] = dr["Parameter"];
                        }
                    }
                }
                else if (Globals.cmbLanguage == "English")
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        foreach (DataRow datarow in WinflowsData.WorkExchanger.Rows)
                        {
                            if (dr["ParamID"].ToString() == datarow["ParamID"].ToString())
                                datarow["Parameter"] = dr["Parameter"];
                        }
                    }
                }
            }

            // Only the input rows; the output rows are selected further down after the lists are
            // cleared.
            DataRow[] drWE = WinflowsData.WorkExchanger.Select("ParamType = 1");
            foreach (DataRow data in drWE)
            {
                // UnitID 2, 3 and 5 go through the pressure, flow and power conversion helpers
                // with the user's chosen unit, and each gets a matching unit label. Any other
                // UnitID prints the stored value with the row's own Unit text.
                if (Utilities.GetValue(data["UnitID"]) == 2)
                {
                    dblVlaue = UnitHelper.ToExtPres(Utilities.GetValue(data["Value"]), UnitHelper.PresUnit);
                    arUnit1.Add(pressUnit);
                }
                else if (Utilities.GetValue(data["UnitID"]) == 3)
                {
                    dblVlaue = UnitHelper.ToExtFlow(Utilities.GetValue(data["Value"]), UnitHelper.FlowUnit);
                    arUnit1.Add(flowUnit);
                }
                else if (Utilities.GetValue(data["UnitID"]) == 5)
                {
                    dblVlaue = UnitHelper.ToExtPower(Utilities.GetValue(data["Value"]), UnitHelper.PowerUnit);
                    arUnit1.Add(UnitHelper.GetUnitName((short)5, UnitHelper.PowerUnit));
                }
                else
                {
                    dblVlaue = Utilities.GetValue(data["Value"]);
                    arUnit1.Add(Convert.ToString(data["Unit"]));
                }
                // ParamID 1 is printed as a mode: a stored value of 1 becomes "Auto" and anything
                // else "Manual". Every other ID prints two decimals, so 5.678 becomes "5.68". The
                // parameter text is read here by column position 4, while the output table reads
                // it by column name.
                if (Convert.ToInt32(data["ParamID"]) > 1)
                {
                    arParam1.Add(data[4]);
                    arValue1.Add(dblVlaue.ToString("0.00"));
                }
                else
                {
                    arParam1.Add(data[4]);
                    if (dblVlaue == 1)
                        arValue1.Add("Auto");
                    else
                        arValue1.Add("Manual");
                }
            }

            // colVal 2 adds a recirculation pump row using the main feed flow, rounded to two
            // decimals. The row is added only when WorkExchanger has rows.
            if (colVal == 2 && WinflowsData.WorkExchanger.Rows.Count > 0)
            {
                // Adds the recirculation row from MainFeedFlow, rounded to two decimals. For
                // example, 12.3456 becomes 12.35.
                if (Globals.cmbLanguage == "English")
                    arParam1.Add("Recirculation Pump Flow Rate");
                else
                    arParam1.Add("循环泵流量");
                arUnit1.Add(flowUnit);
                // The value added is a boxed double, not a formatted string. Its later ToString
                // therefore drops trailing zeros, so 12.50 prints as "12.5".
                if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    arValue1.Add(Math.Round(MainFeedFlow, 2));
            }
            pdfCell = new PdfPCell();
            // Parameter and value cells are written together because the two lists have the same
            // length. Units get their own loop because of the extra leading blank.
            for (int i = 0; i < arParam1.Count; i++)
            {
                if (Globals.cmbLanguage == "English")
                    pdfCell = WriteCellByCell(arParam1[i].ToString(), arial, 1, 0, 1, 0);
                else
                    pdfCell = WriteCellByCell(arParam1[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                pdftable1Param.AddCell(pdfCell);

                pdfCell = null;
                pdfCell = WriteCellByCell(arValue1[i].ToString(), arial, 1, 0, 1, 0);

                pdftable1Value.AddCell(pdfCell);
            }

            for (int i = 0; i < arUnit1.Count; i++)
            {
                pdfCell = WriteCellByCell(arUnit1[i].ToString(), arial, 1, 0, 1, 0);

                pdftable1Unit.AddCell(pdfCell);
            }
            // The outer table gets exactly three cells, one for each nested column table, which
            // forms one complete row.
            pdftable1 = new PdfPTable(3);
            pdfCell = new PdfPCell(pdftable1Param);

            pdftable1.AddCell(pdfCell);
            pdfCell = new PdfPCell(pdftable1Unit);

            pdftable1.AddCell(pdfCell);
            pdfCell = new PdfPCell(pdftable1Value);
            pdftable1.AddCell(pdfCell);
            pdftable1.WidthPercentage = 118;
            pdftable1.SetWidths(new float[] { 5f, 3f, 3f });
            // Leaves a gap before the output header table that follows.
            pdftable1.SpacingAfter = 10f;
            pdfDoc.Add(pdftable1);

            if (Globals.cmbLanguage == "English")
            {
                pdftable1 = new PdfPTable(3);
                pdfCell = WriteCellByCell("Calculated/Output Parameters(1st Pass)", arialBold, 3, 0, 1, 0);
                pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("Parameter", arialBold_gray, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("Value", arialBold_gray, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
            }
            else
            {
                pdftable1 = new PdfPTable(3);
                pdfCell = WriteCellByCell("计算/输出参数", ChinesefontBold, 3, 0, 1, 0);
                pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("参数", ChinesefontBold, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
                pdfCell = WriteCellByCell("值", ChinesefontBold, 2, 0, 1, 0);
                pdfCell.BackgroundColor = BaseColor.LightGray;
                pdfCell.Border = PdfPCell.BOX;
                pdftable1.AddCell(pdfCell);
            }
            pdftable1.WidthPercentage = 118;
            pdftable1.SetWidths(new float[] { 5f, 3f, 3f });
            pdfDoc.Add(pdftable1);

            // The same lists are reused for the output table, so they must be emptied first or the
            // input rows would print again.
            arParam1.Clear();
            arUnit1.Clear();
            arValue1.Clear();

            // Output rows are ParamType 2, 3 and 4.
            drWE = WinflowsData.WorkExchanger.Select("ParamType = 2 or ParamType = 3 or ParamType = 4");
            foreach (DataRow data in drWE)
            {
                // When the first ERDLocator cell is 1, ParamIDs 13 through 17 are left out of the
                // output table.
                if (colVal == 1)
                {
                    if (Convert.ToInt32(data["ParamID"]) == 13 ||
                        Convert.ToInt32(data["ParamID"]) == 14 ||
                        Convert.ToInt32(data["ParamID"]) == 15 ||
                        Convert.ToInt32(data["ParamID"]) == 16 ||
                        Convert.ToInt32(data["ParamID"]) == 17)
                        continue;
                }
                if (Utilities.GetValue(data["UnitID"]) == 2)
                {
                    dblVlaue = UnitHelper.ToExtPres(Utilities.GetValue(data["Value"]), UnitHelper.PresUnit);
                    arUnit1.Add(pressUnit);
                }
                else if (Utilities.GetValue(data["UnitID"]) == 3)
                {
                    dblVlaue = UnitHelper.ToExtFlow(Utilities.GetValue(data["Value"]), UnitHelper.FlowUnit);
                    arUnit1.Add(flowUnit);
                }
                else if (Utilities.GetValue(data["UnitID"]) == 5)
                {
                    // Power rows whose column 3 holds 29 or 25 are skipped. Because the skip
                    // happens before anything is added, all three lists stay the same length.
                    if (Utilities.GetValue(data[3]) == 29 || Utilities.GetValue(data[3]) == 25)
                        continue;

                    dblVlaue = UnitHelper.ToExtPower(Utilities.GetValue(data["Value"]), UnitHelper.PowerUnit);
                    arUnit1.Add(UnitHelper.GetUnitName((short)5, UnitHelper.PowerUnit));
                }
                else
                {
                    // The same early skip applies to column-3 values 23, 24, 26, 27 and 28 among
                    // rows with no converted unit, which keeps the lists aligned.
                    if ((Utilities.GetValue(data[3]) == 23) ||
                        (Utilities.GetValue(data[3]) == 24) ||
                        (Utilities.GetValue(data[3]) == 26) ||
                        (Utilities.GetValue(data[3]) == 27) ||
                        (Utilities.GetValue(data[3]) == 28))
                        continue;

                    dblVlaue = Utilities.GetValue(data["Value"]);
                    // An empty Unit is replaced by a single space so the unit column still gets a
                    // cell containing text.
                    if (Convert.ToString(data["Unit"]) == string.Empty)
                        arUnit1.Add(" ");
                    else
                        arUnit1.Add(Convert.ToString(data["Unit"]));
                }
                // For ParamID 13 the value is a primary-key lookup into MasterData.WorkExchModels,
                // and the model name is printed. Rows.Find returns null when no row matches, and
                // the indexer would then throw. This path is only reached when the first
                // ERDLocator cell is not 1, since ID 13 is skipped otherwise.
                if (Convert.ToInt32(data["ParamID"]) != 13)
                {
                    arParam1.Add(data["Parameter"]);
                    arValue1.Add(dblVlaue.ToString("0.00"));
                }
                else
                {
                    arParam1.Add(data["Parameter"]);
                    arValue1.Add(MasterData.WorkExchModels.Rows.Find(dblVlaue)["WorkExchModelName"]);
                }
            }

            // New column tables are needed because the earlier ones are already placed inside a
            // table that has been added to pdfDoc.
            pdftable1Param = new PdfPTable(1);
            pdftable1Value = new PdfPTable(1);
            pdftable1Unit = new PdfPTable(1);

            pdfCell = new PdfPCell();
            // All three lists have equal length here, so a single loop writes each row's three
            // cells.
            for (int i = 0; i < arParam1.Count; i++)
            {
                if (Globals.cmbLanguage == "English")
                    pdfCell = WriteCellByCell(arParam1[i].ToString(), arial, 1, 0, 1, 0);
                else
                    pdfCell = WriteCellByCell(arParam1[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                pdftable1Param.AddCell(pdfCell);

                pdfCell = null;
                pdfCell = WriteCellByCell(arUnit1[i].ToString(), arial, 1, 0, 1, 0);
                pdftable1Unit.AddCell(pdfCell);

                pdfCell = null;
                pdfCell = WriteCellByCell(arValue1[i].ToString(), arial, 1, 0, 1, 0);
                pdftable1Value.AddCell(pdfCell);
            }
            pdftable1 = new PdfPTable(3);
            pdfCell = new PdfPCell(pdftable1Param);

            pdftable1.AddCell(pdfCell);
            pdfCell = new PdfPCell(pdftable1Unit);
            pdftable1.AddCell(pdfCell);
            pdfCell = new PdfPCell(pdftable1Value);
            pdftable1.AddCell(pdfCell);
            pdftable1.WidthPercentage = 118;
            pdftable1.SetWidths(new float[] { 5f, 3f, 3f });
            pdftable1.SpacingAfter = 10f;
            pdfDoc.Add(pdftable1);
        }

        /// <summary>
        /// Returns a 21-slot array of ion labels with each name cut before its first "(", except
        /// for names containing NH4, which are kept whole. Slots that are never filled stay null.
        /// </summary>
        private string[] GetIonName()
        {
            string[] IonName = new string[21];
            if (Globals.cmbLanguage == "English")
            {
                DataTable dt = new DataTable();
                dt = WinflowsData.WAComposition;
                int i = 0;
                // English names come from WAComposition rows. Rows whose Ion text contains "Total"
                // are skipped and do not use a slot.
                foreach (DataRow row in dt.Rows)
                {
                    if (row["Ion"].ToString().Contains("Total")) { continue; }
                    else
                    {
                        string tempIon = string.Empty;
                        tempIon = row["Ion"].ToString();
                        if (tempIon.Contains("NH4"))
                            tempIon = tempIon;
                        else
                            tempIon = tempIon.Substring(0, tempIon.IndexOf("("));
                        IonName[i] = tempIon;
                        i++;
                    }
                }
            }
            else
            {
                // Chinese names come from Globals.GetChineseIonNames(null) rather than from the
                // composition table.
                string[] Ion = Globals.GetChineseIonNames(null);
                int i = 0;
                bool addNH3BoronIon = false;

                foreach (string nam in Ion)
                {
                    string tempIon = string.Empty;
                    // The name at position 9 is discarded, i is advanced past it, and a flag is
                    // set. The flag is never cleared, so each later name is written one slot back.
                    // For example, the name at position 10 lands in IonName[9].
                    if (i == 9 || i == 22)
                    {
                        i++;
                        addNH3BoronIon = true;
                    }
                    else
                    {
                        // The two ifs are not an else pair, but within one pass the flag does not
                        // change between them, so only one of the two blocks runs.
                        if (!addNH3BoronIon)
                        {
                            tempIon = nam.ToString();
                            if (tempIon.Contains("NH4"))
                                tempIon = tempIon;
                            else
                                tempIon = tempIon.Substring(0, tempIon.IndexOf("("));
                            IonName[i] = tempIon;
                            i++;
                        }
                        if (addNH3BoronIon)
                        {
                            tempIon = nam.ToString();
                            if (tempIon.Contains("NH4"))
                                tempIon = tempIon;
                            else
                                tempIon = tempIon.Substring(0, tempIon.IndexOf("("));
                            IonName[i - 1] = tempIon;
                            i++;
                        }
                    }
                }
            }

            return IonName;
        }

        /// <summary>
        /// Writes the system-data banner as a ten-column table: a blank spacer cell, two blue title
        /// cells (the title and designName), then temperature entries for RO-1 and, depending on
        /// the flowsheet flags, RO-2 and RO-3.
        /// </summary>
        private void PrcessSysData()
        {
            PdfPTable pdftable = new PdfPTable(10);
            PdfPCell pdfCell = new PdfPCell();
            ArrayList arSysData = new ArrayList();
            // A blank spacer cell goes ahead of the title cells.
            pdfCell = WriteCellByCell(" ", arialBold, 10, 0, 5, 0);
            pdftable.AddCell(pdfCell);
            if (Globals.cmbLanguage == "English")
            {
                arSysData.Add("System Data");
                arSysData.Add(designName);
                arSysData.Add("Temperature:");
                arSysData.Add(tempUnit);
                arSysData.Add("RO-1:");
                arSysData.Add(Globals.RO1Temp);
                // Two-pass or two-stage designs add RO-2. Three-pass designs add both RO-2 and
                // RO-3. arSysData ends with 6, 8 or 10 entries.
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                {
                    arSysData.Add("RO-2:");
                    arSysData.Add(Globals.RO2Temp);
                }
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    arSysData.Add("RO-2:");
                    arSysData.Add(Globals.RO2Temp);
                    arSysData.Add("RO-3:");
                    arSysData.Add(Globals.RO3Temp);
                }
                // Entries 0 and 1 become bold blue cells. Entries from 2 up to the list's end
                // become normal cells, and the remaining slots up to j = 11 become empty cells.
                // For a single pass (6 entries), j = 6..11 add six empty cells, so 4 data cells
                // plus 6 blanks fill the ten columns.
                for (int j = 0; j < 12; j++)
                {
                    if (j == 0 || j < 2)
                    {
                        pdfCell = WriteCellByCell(arSysData[j].ToString(), arialBold, 5, 0, 5, 0);
                        pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                        pdftable.AddCell(pdfCell);
                    }
                    else if (j == 2 || j < arSysData.Count)
                    {
                        pdfCell = WriteCellByCell(arSysData[j].ToString(), arial, 1, 0, 1, 0);
                        pdftable.AddCell(pdfCell);
                    }
                    else
                    {
                        // Even in the Chinese branch the padding cells use arial, because they
                        // hold no text.
                        pdfCell = WriteCellByCell("", arial, 1, 0, 1, 0);
                        pdftable.AddCell(pdfCell);
                    }
                }
            }
            else
            {
                arSysData.Add("系统数据");
                arSysData.Add(designName);
                arSysData.Add("温度:");
                arSysData.Add(tempUnit);
                arSysData.Add("RO-1:");
                arSysData.Add(Globals.RO1Temp);
                if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                {
                    arSysData.Add("RO-2:");
                    arSysData.Add(Globals.RO2Temp);
                }
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    arSysData.Add("RO-2:");
                    arSysData.Add(Globals.RO2Temp);
                    arSysData.Add("RO-3:");
                    arSysData.Add(Globals.RO3Temp);
                }
                for (int j = 0; j < 12; j++)
                {
                    if (j == 0 || j < 2)
                    {
                        pdfCell = WriteCellByCell(arSysData[j].ToString(), ChinesefontBold, 5, 0, 5, 0);
                        pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                        pdftable.AddCell(pdfCell);
                    }
                    else if (j == 2 || j < arSysData.Count)
                    {
                        pdfCell = WriteCellByCell(arSysData[j].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                        pdftable.AddCell(pdfCell);
                    }
                    else
                    {
                        pdfCell = WriteCellByCell("", arial, 1, 0, 1, 0);
                        pdftable.AddCell(pdfCell);
                    }
                }
            }

            // A 30-point gap separates the banner from the content that follows.
            pdftable.SpacingAfter = 30;
            pdftable.WidthPercentage = 118;
            pdftable.SetWidths(new float[] { 4f, 3f, 3f, 3f, 4f, 3f, 4f, 3f, 4f, 3f });
            pdfDoc.Add(pdftable);
        }

        /// <summary>
        /// Writes the RO summary as a five-column table. The columns are a row-name column, a unit
        /// column and one column for each pass or stage (up to three). The rows are feed flow, feed
        /// pressure, recovery, permeate flow and split permeate flow.
        /// </summary>
        private void ProcessROSection()
        {
            double feedFlow = 0;
            double feedVol = 0.0;
            double feedDens = 0.0;
            string strROName = "";
            string ArrayRecovery = string.Empty;
            string totPermFlow = string.Empty;
            string splitPermFlow = string.Empty;

            // Two-stage designs label the columns "RO 1..3", and all others use "Pass 1..3".
            // Chinese labels replace these only in the Pass case.
            if (FlowsheetData.isTwoStage)
                strROName = "RO";
            else
                strROName = "Pass";

            PdfPTable pdftable = new PdfPTable(5);
            PdfPCell pdfCell = new PdfPCell();

            if (Globals.cmbLanguage == "English")
            {
                pdfCell = WriteCellByCell(" ", arialBold, 2, 0, 1, 0, 1);
                pdftable.AddCell(pdfCell);
                // Column labels 2 and 3 are always written, even for a single pass, whose extra
                // columns are filled with empty cells further down.
                pdfCell = WriteCellByCell(strROName + " 1", arialBold, 1, 0, 1, 0, 1);
                pdftable.AddCell(pdfCell);
                pdfCell = WriteCellByCell(strROName + " 2", arialBold, 0, 0, 1, 0, 1);
                pdftable.AddCell(pdfCell);
                pdfCell = WriteCellByCell(strROName + " 3", arialBold, 0, 0, 1, 0, 1);
                pdftable.AddCell(pdfCell);
            }
            else
            {
                if (strROName == "Pass")
                {
                    pdfCell = WriteCellByCell(" ", arialBold, 2, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                    pdfCell = WriteCellByCell("一级", ChinesefontBold, 1, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                    pdfCell = WriteCellByCell("二级", ChinesefontBold, 0, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                    pdfCell = WriteCellByCell("三级", ChinesefontBold, 0, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                }
                else
                {
                    pdfCell = WriteCellByCell(" ", arialBold, 2, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                    pdfCell = WriteCellByCell(strROName + " 1", arialBold, 1, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                    pdfCell = WriteCellByCell(strROName + " 2", arialBold, 0, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                    pdfCell = WriteCellByCell(strROName + " 3", arialBold, 0, 0, 1, 0, 1);
                    pdftable.AddCell(pdfCell);
                }
            }

            pdftable.WidthPercentage = 118;
            pdftable.SetWidths(new float[] { 6f, 4f, 3f, 3f, 3f });
            // The header is its own table but uses the same 6:4:3:3:3 widths as the data table
            // below it, so the two line up.
            pdfDoc.Add(pdftable);

            PdfPTable pdftableSysData = new PdfPTable(5);
            pdfCell = new PdfPCell();
            PdfPTable pdfSubTableNames = new PdfPTable(1);
            ArrayList ArSysDataValues = new ArrayList();
            ArrayList ArSysDataUnitvalues = new ArrayList();

            if (Globals.cmbLanguage == "English")
            {
                ArSysDataValues.Add("Feed Flow to 1st Stage Housing");
                ArSysDataValues.Add("Feed Pressure");
                ArSysDataValues.Add("Array Recovery");
                ArSysDataValues.Add("Permeate Flow");
                ArSysDataValues.Add("Split Permeate Flow");

                pdfCell = null;

                pdfSubTableNames = new PdfPTable(1);
                for (int i = 0; i < ArSysDataValues.Count; i++)
                {
                    pdfCell = WriteCellByCell(ArSysDataValues[i].ToString(), arial, 0, 0, 1, 0);
                    pdfSubTableNames.AddCell(pdfCell);
                }
            }
            else
            {
                ArSysDataValues.Add("一段膜壳进水流量");
                ArSysDataValues.Add("进水压力");
                ArSysDataValues.Add("膜堆回收率");
                ArSysDataValues.Add("产水流量");
                ArSysDataValues.Add("分流产水流量");

                pdfCell = null;

                pdfSubTableNames = new PdfPTable(1);
                for (int i = 0; i < ArSysDataValues.Count; i++)
                {
                    pdfCell = WriteCellByCell(ArSysDataValues[i].ToString(), ChinesefontBold, 0, 0, 1, 0);
                    pdfSubTableNames.AddCell(pdfCell);
                }
            }

            pdfCell = new PdfPCell(pdfSubTableNames);
            pdftableSysData.AddCell(pdfCell);
            ArSysDataValues.Clear();

            // Unit labels follow the same order as the five row names: flow, pressure, percent,
            // flow, flow.
            ArSysDataUnitvalues.Add(flowUnit);
            ArSysDataUnitvalues.Add(pressUnit);
            ArSysDataUnitvalues.Add("%");
            ArSysDataUnitvalues.Add(flowUnit);
            ArSysDataUnitvalues.Add(flowUnit);

            pdfCell = null;

            pdfSubTableNames = new PdfPTable(1);
            for (int i = 0; i < ArSysDataUnitvalues.Count; i++)
            {
                pdfCell = WriteCellByCell(ArSysDataUnitvalues[i].ToString(), arial, 0, 0, 1, 0);
                pdfSubTableNames.AddCell(pdfCell);
            }

            pdfCell = new PdfPCell(pdfSubTableNames);
            pdftableSysData.AddCell(pdfCell);

            // Single stage gives 1 column. Two-pass or two-stage gives 2. Every other flowsheet
            // gives 3.
            int passCount = FlowsheetData.isSingleStage ? 1 : (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) ? 2 : 3;

            float Recovery = 0;
            // Fills three display strings through ref parameters. The recovery row prints
            // ArrayRecovery under column 1, totPermFlow under column 2 and splitPermFlow under
            // column 3.
            Utilities.GetRecovery(ref Recovery, ref ArrayRecovery, ref totPermFlow, ref splitPermFlow);

            if (passCount == 1) // case for single stage
            {
                // For a single stage driven by pump discharge pressure, the recovery text is
                // replaced by the flowsheet recovery, but only when WinflowsData.streams exists.
                // It is formatted to one decimal, so 45.678 prints "45.7".
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.streams != null)
                    {
                        float flowSheetROzRecovery = Utilities.GetFlowSheetRecovery();
                        ArrayRecovery = string.Format("{0:0.0}", flowSheetROzRecovery);
                    }
                }
            }
            
            for (int i = 0; i < passCount; i++)
            {
                // The feed ions for this pass are turned into grams of solute per kg of water,
                // then into a weight percent. That percent and Globals.Temperature give the feed
                // density.
                double feedGramSoluteKgWater = Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[i], 0));
                double Mf_Total_Salt = Chemistry.WeightPercentSolute(feedGramSoluteKgWater);

                feedDens = Chemistry.DensityFromMolal(Mf_Total_Salt, Globals.Temperature);

                // volumetric feed flow
                feedVol = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[i], 0);

                // Divides by density and by one minus the scaled salt percent. For example, a feed
                // of 10 with density 1025 and 3.5 percent salt gives 10 / 1025 / 0.965 ≈ 0.01011.
                feedVol = feedVol / feedDens / (1 - 0.0099999997764825821 * Mf_Total_Salt);//kg/s --> m3/s

                feedVol = UnitHelper.ToExtFlow(feedVol, UnitHelper.FlowUnit);
                // FlowUnit 13 switches to scientific notation so small values stay readable, for
                // example 0.000123 prints "1.23e-04". Other units print two decimals.
                if (UnitHelper.FlowUnit == 13)
                    ArSysDataValues.Add(feedVol.ToString("0.00e+00"));
                else
                    ArSysDataValues.Add(feedVol.ToString("0.00"));

                // The variable named feedFlow is reused here to hold the feed pressure before
                // conversion.
                feedFlow = RODataHelper.GetROStageFeedPress(RODataHelper.roData[i], 0);
                feedFlow = UnitHelper.ToExtPres(feedFlow, UnitHelper.PresUnit);
                ArSysDataValues.Add(feedFlow.ToString("0.00"));

                if (i == 0)
                    ArSysDataValues.Add(ArrayRecovery);
                else if (i == 1)
                    ArSysDataValues.Add(totPermFlow);
                else if (i == 2)
                    ArSysDataValues.Add(splitPermFlow);

                // Permeate comes from the class totals TotalPermPass1..3. Split permeate comes
                // from stream 46 for the first column and stream 47 for the second. The third
                // column has no split value, so it prints "NA".
                if (i == 0)
                {
                    if (UnitHelper.FlowUnit == 13)
                        ArSysDataValues.Add(TotalPermPass1.ToString("0.00e+00"));
                    else
                        ArSysDataValues.Add(TotalPermPass1.ToString("0.00"));

                    feedFlow = StreamsHelper.GetStreamFlow(46);
                    feedFlow = UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);
                    if (UnitHelper.FlowUnit == 13)
                        ArSysDataValues.Add(feedFlow.ToString("0.00e+00"));
                    else
                        ArSysDataValues.Add(feedFlow.ToString("0.00"));
                }
                else if (i == 1)
                {
                    if (UnitHelper.FlowUnit == 13)
                        ArSysDataValues.Add(TotalPermPass2.ToString("0.00e+00"));
                    else
                        ArSysDataValues.Add(TotalPermPass2.ToString("0.00"));

                    feedFlow = StreamsHelper.GetStreamFlow(47);
                    feedFlow = UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit);
                    if (UnitHelper.FlowUnit == 13)
                        ArSysDataValues.Add(feedFlow.ToString("0.00e+00"));
                    else
                        ArSysDataValues.Add(feedFlow.ToString("0.00"));
                }
                else if (i == 2)
                {
                    if (UnitHelper.FlowUnit == 13)
                        ArSysDataValues.Add(TotalPermPass3.ToString("0.00e+00"));
                    else
                        ArSysDataValues.Add(TotalPermPass3.ToString("0.00"));

                    ArSysDataValues.Add("NA"); // No Split from 3rd Pass
                }

                // The five values for this pass become one nested one-column table, which is one
                // cell of the outer table. The list is then cleared for the next pass.
                pdfCell = null;
                pdfSubTableNames = new PdfPTable(1);
                for (int j = 0; j < ArSysDataValues.Count; j++)
                {
                    pdfCell = WriteCellByCell(ArSysDataValues[j].ToString(), arial, 0, 0, 1, 0);
                    pdfSubTableNames.AddCell(pdfCell);
                }
                pdfCell = new PdfPCell(pdfSubTableNames);
                pdftableSysData.AddCell(pdfCell);
                ArSysDataValues.Clear();
            }

            // Adds empty nested tables so the outer row has exactly five cells: 2 label columns +
            // passCount + padding. For example, with one pass that is 2 + 1 + 2 = 5.
            if (passCount == 1)
            {
                pdfSubTableNames = new PdfPTable(1);
                pdfCell = new PdfPCell(pdfSubTableNames);
                pdftableSysData.AddCell(pdfCell);

                pdfSubTableNames = new PdfPTable(1);
                pdfCell = new PdfPCell(pdfSubTableNames);
                pdftableSysData.AddCell(pdfCell);
            }
            else if (passCount == 2)
            {
                pdfSubTableNames = new PdfPTable(1);
                pdfCell = new PdfPCell(pdfSubTableNames);
                pdftableSysData.AddCell(pdfCell);
            }

            pdftableSysData.WidthPercentage = 118;
            pdftableSysData.SetWidths(new float[] { 6f, 4f, 3f, 3f, 3f });
            pdfDoc.Add(pdftableSysData);
        }
    }
}
