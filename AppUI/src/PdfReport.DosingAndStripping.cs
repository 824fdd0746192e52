/*
 * Writes the chemical-dosing, CF, dosing-specification and stripping-specification tables of the
 * PDF report with iTextSharp, adding each table straight to pdfDoc once it is built.
 * ProcessDoseSection and PrintDosingSpec walk the same dosing streams in the same order, look up
 * WinflowsData.Dosing rows by key under FlowsheetData flags, and pass each row to a helper that
 * turns it into cells. PrintStrippingSpec does the same over WinflowsData.Stripping.
 * ProcessDoseSection keys MasterData.Chemicals for the helpers' Find calls and fills the shared
 * SoftnerID array through ChemAdditionsStringInfo before scanning it.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Printing;
using iTextSharp.text.pdf.draw;
using System.Drawing.Drawing2D;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    partial class PdfReport
    {

        #region Dosing Chemical functions
        /// <summary>
        /// Builds the six-column chemical additions table and its footnote table, then the CF
        /// table. The additions part runs only when a dose flag or either Argo flag is set; the CF
        /// part runs regardless.
        /// </summary>
        private void ProcessDoseSection()
        {
            // Every data row written into this table carries six cells, so the header rows and the
            // rows from ChemAdditionsStringInfo line up column by column.
            PdfPTable DosingTableHeader = new PdfPTable(6);
            PdfPCell TempCell = new PdfPCell();
           
            // The condition does not include isTwoStage, isTwoPass or the three-pass flags, so
            // those alone never produce this table, even though they pull in Dosing rows 3 and 4
            // further down once the table is being built.
            if ((FlowsheetData.isFeedPreDose == true || FlowsheetData.isFeedAfterDose == true || FlowsheetData.isInterDose == true ||
                    FlowsheetData.isPreProductDose == true || FlowsheetData.isProduct1Dose == true || FlowsheetData.isProductDose == true ||
                    FlowsheetData.isArgoAnalyzer == true) || FlowsheetData.isArgoConc == true)
            {

                // Each label is chosen by Globals.cmbLanguage: exactly "English" picks the Arial
                // fonts, and any other value picks the Chinese text and fonts.
                if (Globals.cmbLanguage == "English")
                {
                    // The third WriteCellByCell argument is 6 for this title, and 2, 1 and 3 for
                    // the three headings that follow; each set adds up to the six columns, so each
                    // header line fills exactly one table row.
                    TempCell = WriteCellByCell("Chemical Additions", arialBold, 6, 0, 1, 0);
                }
                else { TempCell = WriteCellByCell("化学加药", ChinesefontBold, 6, 0, 1, 0); }
                // RGB (0, 98, 169) fills the title row; the column headings below use light gray.
                TempCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                DosingTableHeader.AddCell(TempCell);

                if (Globals.cmbLanguage == "English")
                {
                    TempCell = WriteCellByCell("Addition (chemical as 100 %)", arialBold_gray, 2, 0, 1, 0);
                }
                else { TempCell = WriteCellByCell("化学品加入量(100%纯度)", ChinesefontBold, 2, 0, 1, 0); }
                TempCell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                DosingTableHeader.AddCell(TempCell);

                if (Globals.cmbLanguage == "English")
                {
                    TempCell = WriteCellByCell("Kg/Day", arialBold_gray, 1, 0, 1, 0);
                }
                else { TempCell = WriteCellByCell("kg/天", ChinesefontBold, 1, 0, 1, 0); }
                TempCell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                DosingTableHeader.AddCell(TempCell);

                if (Globals.cmbLanguage == "English")
                {
                    TempCell = WriteCellByCell("mg/L in feed", arialBold_gray, 3, 0, 1, 0);
                }
                else { TempCell = WriteCellByCell("mg/L在给水中", ChinesefontBold, 3, 0, 1, 0); }
                TempCell.BackgroundColor = iTextSharp.text.BaseColor.LightGray;
                DosingTableHeader.AddCell(TempCell);

                // WidthPercentage is a percentage of the available page width, so 118 makes the
                // table wider than the text area. These relative widths are replaced by the ones
                // set just before the table is added.
                DosingTableHeader.WidthPercentage = 118.0f;
                DosingTableHeader.SetWidths(new float[] { 7, 3, 3, 3, 2, 2 });

                // Reloads the chemical master table and keys it on ChemicalID so that
                // Rows.Find(chemicalID) works in ChemAdditionsStringInfo and GetDoseStringInfo;
                // DataRowCollection.Find throws when a table has no primary key. Within this file,
                // only this method sets that key.
                MasterData.Chemicals = objDAL.GetDosingChemcicals();
                MasterData.Chemicals.PrimaryKey = new System.Data.DataColumn[] { MasterData.Chemicals.Columns["ChemicalID"] };
                // Holds only the antiscalant cells from the Argo table; ChemAdditionsStringInfo
                // writes the stream rows directly into DosingTableHeader.
                ArrayList DosingDetailValues = new ArrayList();
                // Set to 10 when any dosed stream uses chemical ID 10, which adds the NaCl
                // footnote; 0 means no footnote.
                int Dosing2Pass = 0;
                DataRow DosingData = null;

                // Clears the shared SoftnerID slots, so a chemical recorded during an earlier
                // report cannot add the footnote. A slot is set again only for a stream whose row
                // has a nonzero chemicalID.
                for (int i = 0; i < 6; i++) SoftnerID[i] = 0;
                DosingData = null;
                // Dosing rows are keyed by stream: 1 feed, 2 after feed, 3 inter, 4 preproduct, 6
                // "Product 1" and 5 "Product 2". The last argument is the SoftnerID slot, 0 to 5,
                // so slots follow the order of output rather than the row keys. A missing row is
                // skipped.
                if (FlowsheetData.isFeedPreDose)
                {
                    DosingData = WinflowsData.Dosing.Rows.Find(1);
                    if (DosingData != null)
                    {
                        // Each call appends its cells to DosingTableHeader right after the header
                        // rows, so the stream rows appear in call order.
                        ChemAdditionsStringInfo(DosingData, "Feed", ref DosingTableHeader, 0);
                    }
                }

                if (FlowsheetData.isFeedAfterDose)
                {
                    DosingData = WinflowsData.Dosing.Rows.Find(2);
                    if (DosingData != null)
                    {
                        ChemAdditionsStringInfo(DosingData, "After Feed", ref DosingTableHeader, 1);
                    }
                }


                // Row 3 is also looked up for any two-stage, two-pass or three-pass flowsheet,
                // even without isInterDose. It shows only if the row exists and has a nonzero
                // chemicalID.
                if (FlowsheetData.isInterDose || FlowsheetData.isTwoStage || FlowsheetData.isTwoPass ||
                    FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    DosingData = WinflowsData.Dosing.Rows.Find(3);
                    if (DosingData != null)
                    {
                        ChemAdditionsStringInfo(DosingData, "Inter", ref DosingTableHeader, 2);
                    }
                }

                // Three-pass flowsheets also pull in row 4, whether or not isPreProductDose is
                // set.
                if (FlowsheetData.isPreProductDose || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    DosingData = WinflowsData.Dosing.Rows.Find(4);
                    if (DosingData != null)
                    {
                        ChemAdditionsStringInfo(DosingData, "PreProduct", ref DosingTableHeader, 3);
                    }
                }
                if (FlowsheetData.isProduct1Dose)
                {
                    DosingData = WinflowsData.Dosing.Rows.Find(6);
                    if (DosingData != null)
                    {
                        ChemAdditionsStringInfo(DosingData, "Product 1", ref DosingTableHeader, 4);
                    }
                }

                if (FlowsheetData.isProductDose)
                {
                    DosingData = WinflowsData.Dosing.Rows.Find(5);
                    if (DosingData != null)
                    {
                        ChemAdditionsStringInfo(DosingData, "Product 2", ref DosingTableHeader, 5);
                    }
                }

                // Scans the six slots and stops at the first 10; for example, slots {0, 5, 10, 0,
                // 0, 0} set Dosing2Pass to 10 at index 2.
                for (int i = 0; i < 6; i++)
                {
                    if (SoftnerID[i] == 10)
                    {
                        Dosing2Pass = 10;
                        break;
                    }
                }

                // At most one antiscalant row is built. The isArgoAnalyzer branch wins when that
                // flag is set and the Argo table has rows; otherwise the isArgoConc branch is
                // tried. Row key 1 gives the "+" label and row key 2 the "*" label, matching the
                // footnotes added below.
                if (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc)
                {
                    if (FlowsheetData.isArgoAnalyzer && WinflowsData.Argo != null && WinflowsData.Argo.Rows.Count > 0)
                    {
                        DosingData = WinflowsData.Argo.Rows.Find(1);
                        if (DosingData != null)
                        {
                            if (Globals.cmbLanguage == "English")
                                DosingDetailValues.Add("Antiscalant in Feed +");
                            else DosingDetailValues.Add("给水中阻垢剂 +");

                            // Convert.ToString returns an empty string for DBNull as well as for
                            // "", so both print as "None".
                            DosingDetailValues.Add(((Convert.ToString(DosingData["AScalantName"]).Equals(string.Empty)) ? "None" : Convert.ToString(DosingData["AScalantName"])));
                            // BrinePPM and DosedPPM follow the label and name, each with two
                            // decimals. AluminiumFeedPPM adds a label and value pair only when it
                            // is nonzero, so the list ends up with 4 or 6 entries.
                            DosingDetailValues.Add((Utilities.GetValue(DosingData["BrinePPM"])).ToString("0.00"));
                            DosingDetailValues.Add((Utilities.GetValue(DosingData["DosedPPM"])).ToString("0.00"));
                            if (Utilities.GetValue(DosingData["AluminiumFeedPPM"]) != 0)
                            {
                                if (Globals.cmbLanguage == "English")
                                {
                                    DosingDetailValues.Add("Al in feed(mg/L)");
                                    DosingDetailValues.Add(Utilities.GetValue(DosingData["AluminiumFeedPPM"]).ToString("0.00"));
                                }
                                else
                                {
                                    DosingDetailValues.Add("给水铝(mg/L)");
                                    DosingDetailValues.Add(Utilities.GetValue(DosingData["AluminiumFeedPPM"]).ToString("0.00"));
                                }
                            }
                        }
                    }
                    else if (WinflowsData.Argo != null && WinflowsData.Argo.Rows.Count > 0 && FlowsheetData.isArgoConc)
                    {
                        // Same layout as the row from key 1, but the aluminium label refers to the
                        // concentrate; the value still comes from AluminiumFeedPPM.
                        DosingData = WinflowsData.Argo.Rows.Find(2);
                        if (DosingData != null)
                        {
                            if (Globals.cmbLanguage == "English")
                                DosingDetailValues.Add("Antiscalant in Feed *");
                            else DosingDetailValues.Add("给水中阻垢剂 *");

                            if ((DosingData != null))
                            {
                                DosingDetailValues.Add(((Convert.ToString(DosingData["AScalantName"]).Equals(string.Empty)) ? "None" : Convert.ToString(DosingData["AScalantName"])));
                                DosingDetailValues.Add((Utilities.GetValue(DosingData["BrinePPM"])).ToString("0.00"));
                                DosingDetailValues.Add((Utilities.GetValue(DosingData["DosedPPM"])).ToString("0.00"));

                                if (Utilities.GetValue(DosingData["AluminiumFeedPPM"]) != 0)
                                {
                                    if (Globals.cmbLanguage == "English")
                                    {
                                        DosingDetailValues.Add("Al in conc.(mg/L)");
                                        DosingDetailValues.Add(Utilities.GetValue(DosingData["AluminiumFeedPPM"]).ToString("0.00"));
                                    }
                                    else
                                    {
                                        DosingDetailValues.Add("浓水铝(mg/L)");
                                        DosingDetailValues.Add(Utilities.GetValue(DosingData["AluminiumFeedPPM"]).ToString("0.00"));
                                    }
                                }
                            }
                        }
                    }

                    // Two blank cells pad the list. With 4 entries they complete a six-cell row;
                    // with 6 entries they start another row.
                    DosingDetailValues.Add(" ");
                    DosingDetailValues.Add(" ");
                    // Each entry becomes a boxed single cell, so the entries flow left to right
                    // across the six columns after the stream rows.
                    for (int i = 0; i < DosingDetailValues.Count; i++)
                    {
                        if (Globals.cmbLanguage == "English")
                            TempCell = WriteCellByCell(DosingDetailValues[i].ToString(), arial, 1, 0, 1, 0);
                        else TempCell = WriteCellByCell(DosingDetailValues[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }

                    // These are the widths in effect when the table is added: a 5:4:3:3:2:2 ratio,
                    // which gives the first column 5/19 of the table width.
                    DosingTableHeader.WidthPercentage = 118;
                    DosingTableHeader.SetWidths(new float[] { 5.0f, 4, 3, 3, 2, 2 });
                    DosingTableHeader.SpacingAfter = 20f;
                    pdfDoc.Add(DosingTableHeader);

                    // A fresh one-column table collects the footnotes that explain the "#", "+"
                    // and "*" marks used in the rows above.
                    DosingTableHeader = new PdfPTable(1);

                    // Shown when any stream row carries the "#" suffix that
                    // ChemAdditionsStringInfo adds for chemical ID 10.
                    if (Dosing2Pass == 10)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            TempCell = WriteCellByCell("# This is the amount of NaCl added to the stream. 2-3 times as much NaCl " +
                                "might be needed for resin regeneration.", arial, 1, 0, 1, 0);
                        }
                        else { TempCell = WriteCellByCell("# 这是水中加入NaCl的量。树脂再生可能需要2-3倍NaCl的理论剂量。", ChinesefontNormal, 1, 0, 1, 0); }
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }

                    // Only one mode note is printed, and isArgoAnalyzer takes precedence here as
                    // it did when the antiscalant row was built.
                    if (FlowsheetData.isArgoAnalyzer == true)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            TempCell = WriteCellByCell("Note:  The added antiscalant will exit with the concentrate.", arialBold, 1, 0, 1, 0);
                        }
                        else { TempCell = WriteCellByCell("注：加入的阻垢剂最后到了浓水中。", ChinesefontBold, 1, 0, 1, 0); }
                            
                        DosingTableHeader.AddCell(TempCell);

                        if (Globals.cmbLanguage == "English")
                        {
                            TempCell = WriteCellByCell("+ Argo Analyzer calculations are based on the feed concentrations " +
                                "and 100 percent rejections of all relevant species", arial, 1, 0, 1, 0);
                        }
                        else { TempCell = WriteCellByCell("+ Argo分析计算是基于给水浓度及所有相关组分100%的脱除率。", ChinesefontNormal, 1, 0, 1, 0); }
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }
                    else if (FlowsheetData.isArgoConc == true)
                    {
                        // Explains the "*" mark on the row built from Argo key 2.
                        if (Globals.cmbLanguage == "English")
                        {
                            TempCell = WriteCellByCell("* Argo Analyzer calculations are based on the Winflows calculated concentrate " +
                                "concentrations", arial, 1, 0, 1, 0);
                        }
                        else { TempCell = WriteCellByCell("* Argo分析计算是基于Winflow计算的浓水浓度。", ChinesefontNormal, 1, 0, 1, 0); }
                            
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }


                    // The NF note is added whenever IsElementNF is true after this call, whichever
                    // Argo mode was chosen.
                    FlowsheetData.FindIf_isElementNF(1);
                    if (FlowsheetData.IsElementNF)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            TempCell = WriteCellByCell("Argo Analyzer is not reliable for predicting scaling in concentrates from NF of seawater.\n" +
                                "For NF at up to 75 percent permeate recovery of seawater containing up to 44 g/L sulfate, " +
                                "0.7 g/L calcium, and 0.15 mg/L barium, in the pH-range 5-9, add to the seawater feed 4.5 ppm MDC150 or 3.6 ppm MDC775 to " +
                                "prevent scaling.\n" +
                                "For operation outside of those parameters, contact the Prironex CMS team for advice.", arial, 1, 0, 1, 0);
                        }
                        else { TempCell = WriteCellByCell("Argo Analyzer目前无法可靠地预测海水体系NF中的浓水结垢。\n对于离子浓度高达硫酸根44 g/L、钙0.7 g/L、钡0.15 mg/L，pH在5-9，回收率达到75%的海水NF系统中，应在进水中添加4.5 ppm MDC150或3.6 ppm MDC775以防止结垢。\n对于超出以上范围的情况，请联系Veolia CMS团队获取建议。", ChinesefontNormal, 1, 0, 1, 0); }                             
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }

                    // A single relative width makes the one column span the whole 118 percent
                    // table.
                    DosingTableHeader.WidthPercentage = 118;
                    DosingTableHeader.SetWidths(new float[] { 6f });
                    pdfDoc.Add(DosingTableHeader);
                }
                else
                {
                    // DosingDetailValues is filled only in the Argo branch, so without an Argo
                    // flag this table holds just the header and stream rows added earlier.
                    for (int i = 0; i < DosingDetailValues.Count; i++)
                    {
                        TempCell = WriteCellByCell(DosingDetailValues[i].ToString(), arial, 1, 0, 1, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }
                    DosingTableHeader.WidthPercentage = 118;
                    DosingTableHeader.SetWidths(new float[] { 5.0f, 4, 3, 3, 2, 2 });
                    DosingTableHeader.SpacingAfter = 20f;
                    pdfDoc.Add(DosingTableHeader);
                    // The footnote table here can only hold the NaCl note, because the Argo and NF
                    // notes are written only in the Argo branch.
                    DosingTableHeader = new PdfPTable(1);

                    if (Dosing2Pass == 10)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            TempCell = WriteCellByCell("# This is the amount of NaCl added to the stream. 2-3 times as much NaCl " +
                                "might be needed for resin regeneration.", arial, 1, 0, 1, 0);
                        }
                        else { TempCell = WriteCellByCell("# 这是水中加入NaCl的量。树脂再生可能需要2-3倍NaCl的理论剂量。", ChinesefontNormal, 1, 0, 1, 0); }
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingTableHeader.AddCell(TempCell);
                    }

                    DosingTableHeader.WidthPercentage = 118;
                    DosingTableHeader.SetWidths(new float[] { 6f });
                    DosingTableHeader.SpacingAfter = 10f;
                    pdfDoc.Add(DosingTableHeader);
                }
            }

            // Runs even when no additions table was printed, but writes output only when isCF is
            // set and WinflowsData.CF has at least one row.
            PdfPTable CartridgeFilterTable = new PdfPTable(1);
            TempCell = null;
            // Any exception while building the table is caught and ignored. pdfDoc.Add is the last
            // step, so a failure before it leaves the report without this table and lets the rest
            // of the report continue.
            try
            {
                if (FlowsheetData.isCF)
                {
                    if (WinflowsData.CF.Rows.Count > 0)
                    {
                        // A blank boxed row separates the heading from the preceding table.
                        TempCell = WriteCellByCell(" ", arialBold, 1, 0, 1, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        CartridgeFilterTable.AddCell(TempCell);

                        if (Globals.cmbLanguage == "English") TempCell = WriteCellByCell("Cartridge Filter", arialBold, 1, 0, 1, 0, 1);
                        else TempCell = WriteCellByCell("筒式过滤器", ChinesefontBold, 1, 0, 1, 0, 1);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        CartridgeFilterTable.AddCell(TempCell);

                        // Only the first CF row is read: its columns at indices 1 and 2 become two
                        // stacked rows under the heading.
                        TempCell = WriteCellByCell(Convert.ToString(WinflowsData.CF.Rows[0][1]), arial, 1, 0, 1, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        CartridgeFilterTable.AddCell(TempCell);

                        TempCell = WriteCellByCell(Convert.ToString(WinflowsData.CF.Rows[0][2]), arial, 1, 0, 1, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        CartridgeFilterTable.AddCell(TempCell);

                        CartridgeFilterTable.WidthPercentage = 118;
                        CartridgeFilterTable.SetWidths(new float[] { 8f });
                        CartridgeFilterTable.SpacingAfter = 10f;
                        // The table is added only after all four rows are built, with 10 points of
                        // space after it.
                        pdfDoc.Add(CartridgeFilterTable);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region DosingInfo
        /// <summary>
        /// Writes one six-cell row for a dosing stream into DosingTable and records the stream's
        /// chemicalID in SoftnerID[no]. A row with chemicalID 0 adds nothing and leaves the slot as
        /// ProcessDoseSection reset it. Each nonzero chemicalID is expected to exist in
        /// MasterData.Chemicals, which ProcessDoseSection keys before calling this.
        /// </summary>
        private void ChemAdditionsStringInfo(DataRow dr, string FeedType, ref PdfPTable DosingTable, int no)
        {
            string DosingOptionData;
            string DosingDetailData;
            // 24 × 3600 = 86400 seconds per day turns the per-second FlowRateKGPS into the kg/day
            // column; for example, 0.0001 × 86400 prints as "8.64".
            float factor = 24.0f * 3600;
            float val;

            ArrayList DosingTemp = new ArrayList();
            // A chemicalID of 0 leaves DosingTemp empty, so the stream gets no row at all.
            if (Convert.ToInt32(dr["chemicalID"]) != 0)
            {
                // Chemical ID 10 gets a "#" suffix on its label, as in "<Type> in Feed#", tying
                // the row to the NaCl footnote. ProcessDoseSection detects this case through
                // SoftnerID.
                if (Convert.ToInt32(dr["chemicalID"]) == 10)
                {
                    DosingTemp.Add(MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString() + " in " + FeedType + "#");
                }
                else DosingTemp.Add(MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString() + " in " + FeedType);
                // The blank fills the second column, which holds the antiscalant name in the Argo
                // row.
                DosingTemp.Add(" ");
                SoftnerID[no] = Convert.ToInt32(dr["chemicalID"]);
                val = Utilities.GetValue(dr["FlowRateKGPS"]) * factor;
                DosingTemp.Add(val.ToString("0.00"));
                val = 0;
                // Scaled by 1000 to match the mg/L column heading; for example, AddedKGPCM 0.005
                // prints as "5.00".
                val = Utilities.GetValue(dr["AddedKGPCM"]) * 1000;
                DosingTemp.Add(val.ToString("0.00"));

                // DosingOption picks the target in the last two cells: 1 is pH, 2 is total
                // hardness, 3 is alkalinity, and any other value, including 0, is LSI. The target
                // goes through Convert.ToString, without the two-decimal format used for the
                // rates.
                if (Utilities.GetValue(dr["DosingOption"]) == 1)
                {
                    DosingOptionData = "pH";
                    DosingDetailData = Convert.ToString(dr["Targetph"]);
                }
                else if (Utilities.GetValue(dr["DosingOption"]) == 2)
                {
                    DosingOptionData = "ppm TH";
                    DosingDetailData = Convert.ToString(dr["TotalHardness"]);
                }
                else if (Utilities.GetValue(dr["DosingOption"]) == 3)
                {
                    DosingOptionData = "Alkalinity";
                    DosingDetailData = Convert.ToString(dr["TargetAlkalinity"]);
                }
                else
                {
                    DosingOptionData = "LSI";
                    DosingDetailData = Convert.ToString(dr["TargetLSI"]);
                }

                DosingTemp.Add(DosingOptionData);
                DosingTemp.Add(DosingDetailData);
            }

            // DosingTemp holds zero entries when chemicalID is 0 and exactly six otherwise, which
            // fills one row of the six-column table.
            PdfPCell TempCell;
            for (int i = 0; i < DosingTemp.Count; i++)
            {
                if (Globals.cmbLanguage == "English") TempCell = WriteCellByCell(DosingTemp[i].ToString(), arial, 1, 0, 1, 0); 
                else TempCell = WriteCellByCell(DosingTemp[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                TempCell.Border = iTextSharp.text.Rectangle.BOX;
                DosingTable.AddCell(TempCell);
            }
        }
        
        #region __Dosing_and_Stripping_Specification

        /// <summary>
        /// Writes a two-column dosing specification with one row per dosed stream. It uses the same
        /// row keys and stream order as ProcessDoseSection and returns without adding anything when
        /// all six dose flags are false.
        /// </summary>
        private void PrintDosingSpec()
        {
            PdfPTable DosingSpecification = new PdfPTable(2);

            PdfPCell TempCell = new PdfPCell();
                                    
            // Only the six dose flags are checked, so a two-stage or three-pass flowsheet with
            // none of them set prints no specification, even though the inter and preproduct
            // lookups below would otherwise run for it.
            if (FlowsheetData.isFeedPreDose == false && FlowsheetData.isFeedAfterDose == false && FlowsheetData.isInterDose == false &&
                    FlowsheetData.isPreProductDose == false && FlowsheetData.isProductDose == false && FlowsheetData.isProduct1Dose == false)
            {
                return;
            }

            DataRow DosingData = null;
            // These four strings are passed by ref to every GetDoseStringInfo call. Each call that
            // writes a row overwrites all four first, so leftover values never reach the table.
            string chemicalName = string.Empty, isSoftner = string.Empty, isPH = string.Empty, value = string.Empty;

            //Print Dosing Specification
            TempCell = WriteCellByCell(" ", arial, 2, 0, 1, 0, 0);
            // A blank spacer row spans both columns, followed by the boxed heading.
            DosingSpecification.AddCell(TempCell);

            if (Globals.cmbLanguage == "English")
            {
                TempCell = WriteCellByCell("Dosing Specification", arialBold, 2, 0, 1, 0, 1);
            }
            else { TempCell = WriteCellByCell("加药规范", ChinesefontBold, 2, 0, 1, 0, 1); }
            TempCell.Border = iTextSharp.text.Rectangle.BOX;
            
                DosingSpecification.AddCell(TempCell);

            DosingData = null;

            // TempCell is passed by value, so GetDoseStringInfo builds its own cells and this
            // local still holds the heading cell.
            if (FlowsheetData.isFeedPreDose)
            {
                DosingData = WinflowsData.Dosing.Rows.Find(1);
                if (DosingData != null)
                {
                    GetDoseStringInfo(DosingData, "Feed", ref chemicalName, ref isSoftner, ref isPH, ref value, TempCell, ref DosingSpecification, string.Empty);
                }
            }


            if (FlowsheetData.isFeedAfterDose)
            {
                DosingData = WinflowsData.Dosing.Rows.Find(2);
                if (DosingData != null)
                {
                    GetDoseStringInfo(DosingData, "After Feed", ref chemicalName, ref isSoftner, ref isPH, ref value, TempCell, ref DosingSpecification, string.Empty);
                }
            }


            if (FlowsheetData.isInterDose || FlowsheetData.isTwoStage || FlowsheetData.isTwoPass ||
                FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                DosingData = WinflowsData.Dosing.Rows.Find(3);
                if (DosingData != null)
                {
                    // The label reads "Interstage" for two-stage flowsheets and "Interpass"
                    // otherwise, including when only isInterDose is set.
                    string FeedType = FlowsheetData.isTwoStage ? "Interstage" : "Interpass";
                    GetDoseStringInfo(DosingData, FeedType, ref chemicalName, ref isSoftner, ref isPH, ref value, TempCell, ref DosingSpecification, string.Empty);
                }
            }

            if (FlowsheetData.isPreProductDose || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {

                DosingData = WinflowsData.Dosing.Rows.Find(4);
                if (DosingData != null)
                {
                    GetDoseStringInfo(DosingData, "PreProduct", ref chemicalName, ref isSoftner, ref isPH, ref value, TempCell, ref DosingSpecification, string.Empty);
                }
            }

            // Both product streams use the label "Product"; the last argument adds "1" for row 6
            // and "2" for row 5, giving for example "Product Dosing 1 to". Other streams pass an
            // empty string, which leaves a double space before "to".
            if (FlowsheetData.isProduct1Dose)
            {
                DosingData = WinflowsData.Dosing.Rows.Find(6);
                if (DosingData != null)
                {
                    GetDoseStringInfo(DosingData, "Product", ref chemicalName, ref isSoftner, ref isPH, ref value, TempCell, ref DosingSpecification, "1");
                }
            }

            if (FlowsheetData.isProductDose)
            {
                DosingData = WinflowsData.Dosing.Rows.Find(5);
                if (DosingData != null)
                {
                    GetDoseStringInfo(DosingData, "Product", ref chemicalName, ref isSoftner, ref isPH, ref value, TempCell, ref DosingSpecification, "2");
                }
            }

            // Two equal columns spanning 118 percent of the page width.
            DosingSpecification.WidthPercentage = 118;
            DosingSpecification.SetWidths(new float[] { 5f, 5f });

            DosingSpecification.SpacingAfter = 5f;
            pdfDoc.Add(DosingSpecification);
        }
        
        /// <summary>
        /// Appends a two-cell row: "&lt;stream&gt; &lt;Dosing|Softening&gt; &lt;no&gt; to" and
        /// "&lt;value&gt; &lt;kind&gt; using &lt;chemical&gt;". The string arguments are passed by
        /// ref and hold the last written values. If ChemicalID is 0, no row is added and they keep
        /// what the previous stream set. TempCell is passed by value, so reassigning it here does not change the
        /// caller's cell.
        /// </summary>
        private void GetDoseStringInfo(DataRow dr, string FeedType, ref string chemicalName, ref string isSoftner, ref string isPH, ref string value, PdfPCell TempCell, ref PdfPTable DosePhTable, string no)
        {
            if (Convert.ToInt32(dr["ChemicalID"]) == 0) return;
            if (Convert.ToInt32(dr["ChemicalID"]) != 0)
            {
                chemicalName = MasterData.Chemicals.Rows.Find(dr["chemicalID"])["Type"].ToString();
                // Chemical ID 10 is always reported as softening to total hardness and formatted
                // with UnitHelper.NumberFormat; every other chemical branches on DosingOption.
                if (Convert.ToInt32(dr["ChemicalID"]) == 10)
                {
                    isSoftner = "Softening";
                    isPH = "TH";
                    value = Convert.ToString(dr["totalHardness"], WinflowsCalcDLL.Data.UnitHelper.NumberFormat);
                }
                else
                {
                    // Unlike ChemAdditionsStringInfo, option 4 means LSI here, and every unmatched
                    // value, including 2, falls to softening with unformatted total hardness. For
                    // example, option 2 with totalHardness 50 on "Feed" gives "Feed Softening  to"
                    // and "50 TH using <Type>".
                    isSoftner = "Dosing";
                    if (Convert.ToInt32(dr["DosingOption"]) == 1)
                    {
                        isPH = "pH";
                        value = Convert.ToString(dr["targetpH"]);
                    }
                    else if (Convert.ToInt32(dr["DosingOption"]) == 3)
                    {
                        isPH = "Alkalinity";
                        value = Convert.ToString(dr["targetAlkalinity"]);
                    }
                    else if (Convert.ToInt32(dr["DosingOption"]) == 4)
                    {
                        isPH = "LSI";
                        value = Convert.ToString(dr["targetLSI"]);
                    }
                    else
                    {
                        isSoftner = "Softening";
                        isPH = "TH";
                        value = Convert.ToString(dr["totalHardness"]);
                    }
                }
            }

            // The label cell spans one column; the Chinese variant uses the bold Chinese font here
            // and the normal one for the value cell.
            if (Globals.cmbLanguage == "English") TempCell = WriteCellByCell(FeedType + " " + isSoftner + " " + no + " to", arial, 1, 0, 0, 0, 0);
            else TempCell = WriteCellByCell(FeedType + " " + isSoftner + " " + no + " 到", ChinesefontBold, 1, 0, 0, 0, 0);
            TempCell.Border = iTextSharp.text.Rectangle.BOX;
            DosePhTable.AddCell(TempCell);


            if (Globals.cmbLanguage == "English") TempCell = WriteCellByCell(value + " " + isPH + " using " + chemicalName, arial, 1, 0, 1, 0, 0);
            else TempCell = WriteCellByCell(value + " " + isPH + " 用 " + chemicalName, ChinesefontNormal, 1, 0, 1, 0, 0);
            TempCell.Border = iTextSharp.text.Rectangle.BOX;
            DosePhTable.AddCell(TempCell);
        }

        /// <summary>
        /// Writes a two-column stripping table with one row per gas whose concentration in a
        /// stream's Stripping row is above zero. Returns without output when all four stripper
        /// flags are false.
        /// </summary>
        private void PrintStrippingSpec()
        {
            PdfPTable DosingSpecification = new PdfPTable(2);
            
            PdfPCell TempCell = new PdfPCell();
            PdfPCell cell = new PdfPCell();
            
            // Only the four stripper flags are checked here. Inside the loop, the inter and
            // preproduct streams also need matching multi-stage or three-pass flags, so the table
            // can end up holding just its spacer and heading.
            if (FlowsheetData.isFeedStripper == false && FlowsheetData.isInterStripper == false &&
                FlowsheetData.isPreProductStripper == false && FlowsheetData.isProductStripper == false)
            {
                return;
            }

            DataRow DosingData = null;
            string Value = string.Empty;

            //Print Stripping Specification
            TempCell = WriteCellByCell(" ", arial, 2, 0, 1, 0, 0);
            // A blank spacer row spans both columns, followed by the heading.
            DosingSpecification.AddCell(TempCell);

            if (Globals.cmbLanguage == "English")
            {
                TempCell = WriteCellByCell("Stripping Specification", arialBold, 2, 0, 1, 0, 1);
            }
            else { TempCell = WriteCellByCell("剥离规格", ChinesefontBold, 2, 0, 1, 0, 1); }

                DosingSpecification.AddCell(TempCell);

            // Each pass handles one stream in fixed order (feed, inter, preproduct, product),
            // reading Stripping row keys 1 to 4. A pass whose flags are not met leaves DosingData
            // null and adds nothing.
            for (int i = 0; i < 4; i++)
            {
                // Reset on each pass, so a row found in an earlier pass is not printed again under
                // another stream's label.
                DosingData = null;
                if (FlowsheetData.isFeedStripper && i == 0)
                {
                    DosingData = WinflowsData.Stripping.Rows.Find(1);
                    cell = WriteCellByCell("Strip Feed to", arial, 1, 0, 1, 0, 0);
                    cell.Border = iTextSharp.text.Rectangle.BOX;
                }
                else if (FlowsheetData.isInterStripper && (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass ||
                            FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) && i == 1)
                {
                    // Needs a two-stage, two-pass or three-pass flowsheet as well as
                    // isInterStripper; the label reads "Interstage" for two-stage and "Interpass"
                    // otherwise.
                    DosingData = WinflowsData.Stripping.Rows.Find(2);
                    string FeedType = FlowsheetData.isTwoStage ? "Interstage" : "Interpass";
                    cell = WriteCellByCell("Strip " + FeedType + " to", arial, 1, 0, 1, 0, 0);
                    cell.Border = iTextSharp.text.Rectangle.BOX;
                }
                else if (FlowsheetData.isPreProductStripper && (FlowsheetData.isThreePass ||
                            FlowsheetData.isThreePassInter) && i == 2)
                {
                    DosingData = WinflowsData.Stripping.Rows.Find(3);
                    if (Globals.cmbLanguage == "English") cell = WriteCellByCell("Strip Preproduct to", arial, 1, 0, 1, 0, 0);
                    else cell = WriteCellByCell("产水脱气前供给", ChinesefontNormal, 1, 0, 1, 0, 0);
                    cell.Border = iTextSharp.text.Rectangle.BOX;
                }
                else if (FlowsheetData.isProductStripper && i == 3)
                {
                    DosingData = WinflowsData.Stripping.Rows.Find(4);

                    if (Globals.cmbLanguage == "English") cell = WriteCellByCell("Strip Product to", arial, 1, 0, 1, 0, 0);
                    else cell = WriteCellByCell("脱气产水供给", ChinesefontNormal, 1, 0, 1, 0, 0);
                    cell.Border = iTextSharp.text.Rectangle.BOX;
                }


                // The same label cell is added once per gas, so a stream with both CO2 and H2S
                // above zero shows two rows that start with its label. A zero concentration adds
                // no row; for example, CO2 2.5, H2S 0 and NH3 0 give only "Strip Feed to | 2.50
                // mg/L CO2".
                if (DosingData != null)
                {
                    if (Convert.ToDouble(DosingData["CO2Concentration"]) > 0)
                    {
                        Value = Convert.ToDouble(DosingData["CO2Concentration"]).ToString("0.00");
                        TempCell = WriteCellByCell(Value + " mg/L CO2", arial, 1, 0, 1, 0, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        // The label goes in before the value, so the pair fills the two columns of
                        // a single row.
                        DosingSpecification.AddCell(cell);
                        DosingSpecification.AddCell(TempCell);
                    }

                    if (Convert.ToDouble(DosingData["H2SConcentration"]) > 0)
                    {
                        Value = Convert.ToDouble(DosingData["H2SConcentration"]).ToString("0.00");
                        TempCell = WriteCellByCell(Value + " mg/L H2S", arial, 1, 0, 1, 0, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingSpecification.AddCell(cell);
                        DosingSpecification.AddCell(TempCell);
                    }

                    if (Convert.ToDouble(DosingData["NH3Concentration"]) > 0)
                    {
                        Value = Convert.ToDouble(DosingData["NH3Concentration"]).ToString("0.00");
                        TempCell = WriteCellByCell(Value + " mg/L NH3", arial, 1, 0, 1, 0, 0);
                        TempCell.Border = iTextSharp.text.Rectangle.BOX;
                        DosingSpecification.AddCell(cell);
                        DosingSpecification.AddCell(TempCell);
                    }
                }
            }
            // Two equal columns; the table is added even if no gas row was written.
            DosingSpecification.WidthPercentage = 118;
            DosingSpecification.SetWidths(new float[] { 4f, 4f });
            DosingSpecification.SpacingAfter = 5f;
            pdfDoc.Add(DosingSpecification);
        }
        #endregion
        #endregion

        /// <summary>
        /// Prints the stream table and then the stage data, followed by element details only when
        /// isElementDetail is true.
        /// </summary>
        private void StreamsInfo()
        {
            PrintStreams();
            PrintStageData();
            if (isElementDetail == true)
            {
                ElementDetailData();
            }
        }
        #endregion

    }

}
