/*
 * Renders two sections of the PDF report into the shared pdfDoc: a flow-rate specification table
 * and per-pass array tables. Each method first collects cell texts into an ArrayList in a fixed
 * order. It then walks that list and turns each entry into a cell through WriteCellByCell,
 * choosing the font and layout arguments from the entry's position. Globals.cmbLanguage selects
 * English or Chinese labels and fonts, and the UnitHelper conversions turn stored flows and
 * pressures into display units before formatting. Both methods end by adding their table and then
 * a blank paragraph, so the next section starts below a gap.
 */
using System;
using System.Windows.Forms;
using System.Data;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

using iTextSharp.text;

using WinflowsCalcDLL;
using Utilities = WinflowsCalcDLL.Utility.Utilities;



namespace AppUI
{
    #region class PdfReport


    partial class PdfReport
    {

        #region PrintFlowRateSpecification

        /// <summary>
        /// Reads only the first row of WinflowsData.FlowSpecification and lays it out in an
        /// 8-column table. The table has a title row, the specified flow, and a recovery row with
        /// one value per pass. After that come label/amount/unit triples for feed bypass and for
        /// each recycle that applies.
        /// </summary>
        void PrintFlowRateSpecifications()
        {

            // Eight columns; the third WriteCellByCell argument used below adds up to 8 across a
            // row, e.g. 3 + 3 + 2 for the flow row.
            iTextSharp.text.pdf.PdfPTable pdfTable = new iTextSharp.text.pdf.PdfPTable(8);
            // Holds the cell texts in output order; the layout loop decides each cell's font and
            // arguments only from its index in this list, so every entry must keep its position.
            ArrayList al = new ArrayList();

            string flowStr = "";
            string recoveryFirstPass = "";


            // An empty specification table yields no section at all, not even the spacer
            // paragraph; the check has to come before Rows[0], which throws on an empty
            // collection.
            if (WinflowsData.FlowSpecification.Rows.Count == 0) return;

            // Only the first row is read; any further rows are ignored.
            System.Data.DataRow dataRow = WinflowsData.FlowSpecification.Rows[0];

            // Selects the label: 0 gives the product label, 1 the feed label, and any other value
            // the concentrate label.
            int flowSpec = Convert.ToInt32(dataRow["Flow Spec"]);

            string spec = string.Empty;


            if (Globals.cmbLanguage == "English")
            {
                if (flowSpec == 0) spec = "Product Flow:";
                else if (flowSpec == 1) spec = "Feed Flow:";
                else spec = "Concentrate Flow:";

                // The same number is reused as a column ordinal, so the flow comes from the column
                // at that position. For flowSpec 1 the label is "Feed Flow:" and the value is read
                // from the row's second column, so the column order of FlowSpecification has to
                // match these codes.
                flowStr = dataRow[flowSpec].ToString();


                recoveryFirstPass = Convert.ToString(dataRow["Recovery1"], UnitHelper.NumberFormat);

                al.Add("Flow Rate Specifications");
                al.Add(spec);

                // ToExtFlow converts the stored flow to the selected unit first. With FlowUnit 13
                // the result is printed in exponent form, so 1250 becomes 1.25e+03; any other unit
                // gives two decimals, e.g. 1250.00.
                string formatStr = UnitHelper.FlowUnit == 13 ? "0.00e+00" : "0.00";
                string sFlow = UnitHelper.ToExtFlow(Utilities.GetValue(flowStr), UnitHelper.FlowUnit).ToString(formatStr);

                // This is index 2 of the list; the single space at index 3 fills the rest of the
                // flow row.
                al.Add(sFlow + " " + flowUnit);
                al.Add(" ");
                // Indices 4 to 10 always form one row: the caption plus three pass label/value
                // pairs. Missing passes are padded with empty strings, so PassType 1 yields "RO1",
                // its value and four blanks, and the next group always starts at index 11.
                al.Add("Recovery %");
                al.Add("RO1");
                al.Add(dataRow["Recovery1"]);
                if (PassType == 2 || PassType == 3)
                {
                    al.Add("RO2");
                    al.Add(dataRow["Recovery2"]);
                    if (PassType == 3)
                    {
                        al.Add("RO3");
                        al.Add(dataRow["Recovery3"]);
                    }
                    else
                    {
                        al.Add("");
                        al.Add("");
                    }
                }
                else
                {
                    al.Add("");
                    al.Add("");
                    al.Add("");
                    al.Add("");
                }


                // From index 11 on, each item present adds exactly three entries: label, amount,
                // and either "%" or the flow unit. Bypass chooses the unit by isByPassPercent,
                // while every recycle uses the single isRecyclePercent flag.
                if (FlowsheetData.isFeedByPass)
                {
                    al.Add("Feed ByPass");
                    // A percent bypass is printed as stored. Otherwise the amount is converted to
                    // the display flow unit and given two decimals.
                    if (Convert.ToBoolean(dataRow["isByPassPercent"]))
                    {
                        al.Add(dataRow["Bypass"]);
                        al.Add("%");
                    }
                    else
                    {
                        al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Bypass"]), UnitHelper.FlowUnit).ToString("0.00"));
                        al.Add(flowUnit);
                    }
                }

                // The first-pass recycle is listed only when the value returned by
                // Utilities.GetValue is above zero.
                if (Utilities.GetValue(dataRow["Recycle"]) > 0)
                {
                    al.Add("RO1 to RO1 Recycle");
                    if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                    {
                        al.Add(dataRow["Recycle"]);
                        al.Add("%");
                    }
                    else
                    {
                        al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle"]), UnitHelper.FlowUnit));
                        al.Add(flowUnit);
                    }
                }

                // For any multi-pass flowsheet the RO2 recycle label is written first. Its amount
                // and unit follow only when Recycle2 or Recycle3 is positive. The RO2-to-RO1
                // triple sits inside that check and needs Recycle3 itself above zero.
                if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    al.Add("RO2 to RO2 Recycle");
                    if (Utilities.GetValue(dataRow["Recycle2"]) > 0f || Utilities.GetValue(dataRow["Recycle3"]) > 0f)
                    {

                        if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                        {
                            al.Add(dataRow["Recycle2"]);
                            al.Add("%");
                        }
                        else
                        {
                            al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle2"]), UnitHelper.FlowUnit).ToString("0.00"));
                            al.Add(flowUnit);
                        }

                        if (Utilities.GetValue(dataRow["Recycle3"]) > 0)
                        {
                            al.Add("RO2 to RO1 Recycle");
                            if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                            {
                                al.Add(dataRow["Recycle3"]);
                                al.Add("%");
                            }
                            else
                            {
                                al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle3"]), UnitHelper.FlowUnit).ToString("0.00"));
                                al.Add(flowUnit);
                            }
                        }
                    }
                }

                // Third-pass recycles are considered only for three-pass layouts. The RO3-to-RO3
                // triple appears when Recycle4 or Recycle5 is positive, and the RO3-to-RO1 triple
                // also needs Recycle5 above zero.
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    if (Utilities.GetValue(dataRow["Recycle4"]) > 0f || Utilities.GetValue(dataRow["Recycle5"]) > 0f)
                    {

                        al.Add("RO3 to RO3 Recycle");
                        if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                        {
                            al.Add(dataRow["Recycle4"]);
                            al.Add("%");
                        }
                        else
                        {
                            al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle4"]), UnitHelper.FlowUnit));
                            al.Add(flowUnit);
                        }
                        if (Utilities.GetValue(dataRow["Recycle5"]) > 0)
                        {
                            al.Add("RO3 to RO1 Recycle");
                            if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                            {
                                al.Add(dataRow["Recycle5"]);
                                al.Add("%");
                            }
                            else
                            {
                                al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle5"]), UnitHelper.FlowUnit));
                                al.Add(flowUnit);
                            }
                        }
                    }


                }
            }


            else 
            {
                // The Chinese branch builds the list in the same order and with the same padding,
                // so the shared index rules of the layout loops apply unchanged.
                if (flowSpec == 0) spec = "产水流量:";
                else if (flowSpec == 1) spec = "进水流量:";
                else spec = "浓水流量:";

                flowStr = dataRow[flowSpec].ToString();


                recoveryFirstPass = Convert.ToString(dataRow["Recovery1"], UnitHelper.NumberFormat);

                al.Add("流量设定");
                al.Add(spec);
                // Unlike the English branch, the flow always gets two decimals here, whatever
                // FlowUnit is.
                string sFlow = UnitHelper.ToExtFlow(Utilities.GetValue(flowStr), UnitHelper.FlowUnit).ToString("0.00");

                al.Add(sFlow + " " + flowUnit);
                al.Add(" ");
                al.Add("回收率 %");
                al.Add("RO1");
                // The first-pass recovery here is the string converted with
                // UnitHelper.NumberFormat, not the raw row value.
                al.Add(recoveryFirstPass);
                if (PassType == 2 || PassType == 3)
                {
                    al.Add("RO2");
                    al.Add(dataRow["Recovery2"]);
                    if (PassType == 3)
                    {
                        al.Add("RO3");
                        al.Add(dataRow["Recovery3"]);
                    }
                    else
                    {
                        al.Add("");
                        al.Add("");
                    }
                }
                else
                {
                    al.Add("");
                    al.Add("");
                    al.Add("");
                    al.Add("");
                }


                if (FlowsheetData.isFeedByPass)
                {
                    al.Add("进水勾兑");
                    if (Convert.ToBoolean(dataRow["isByPassPercent"]))
                    {
                        al.Add(dataRow["Bypass"]);
                        al.Add("%");
                    }
                    else
                    {
                        al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Bypass"]), UnitHelper.FlowUnit));
                        al.Add(flowUnit);
                    }
                }

                if (Utilities.GetValue(dataRow["Recycle"]) > 0)
                {
                    al.Add("RO1 至 RO1循环");
                    if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                    {
                        al.Add(dataRow["Recycle"]);
                        al.Add("%");
                    }
                    else
                    {
                        al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle"]), UnitHelper.FlowUnit));
                        al.Add(flowUnit);
                    }
                }

                if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    al.Add("RO2 至 RO2 循环");
                    if (Utilities.GetValue(dataRow["Recycle2"]) > 0f || Utilities.GetValue(dataRow["Recycle3"]) > 0f)
                    {

                        if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                        {
                            al.Add(dataRow["Recycle2"]);
                            al.Add("%");
                        }
                        else
                        {
                            al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle2"]), UnitHelper.FlowUnit));
                            al.Add(flowUnit);
                        }

                        if (Utilities.GetValue(dataRow["Recycle3"]) > 0)
                        {
                            al.Add("RO2 至 RO1循环");
                            if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                            {
                                al.Add(dataRow["Recycle3"]);
                                al.Add("%");
                            }
                            else
                            {
                                al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle3"]), UnitHelper.FlowUnit));
                                al.Add(flowUnit);
                            }
                        }
                    }
                }

                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    if (Utilities.GetValue(dataRow["Recycle4"]) > 0f || Utilities.GetValue(dataRow["Recycle5"]) > 0f)
                    {

                        al.Add("RO3 至 RO3循环");
                        if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                        {
                            al.Add(dataRow["Recycle4"]);
                            al.Add("%");
                        }
                        else
                        {
                            al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle4"]), UnitHelper.FlowUnit));
                            al.Add(flowUnit);
                        }
                        if (Utilities.GetValue(dataRow["Recycle5"]) > 0)
                        {
                            al.Add("RO3 至 RO1循环");
                            if (Convert.ToBoolean(dataRow["isRecyclePercent"]))
                            {
                                al.Add(dataRow["Recycle5"]);
                                al.Add("%");
                            }
                            else
                            {
                                al.Add(UnitHelper.ToExtFlow(Utilities.GetValue(dataRow["Recycle5"]), UnitHelper.FlowUnit));
                                al.Add(flowUnit);
                            }
                        }
                    }


                }
            }



            // One cell variable is reused; each iteration replaces it before adding it to the
            // table.
            iTextSharp.text.pdf.PdfPCell cellLeft = null ;
           
            if (Globals.cmbLanguage == "English")
            {

                // The English and Chinese loops differ only in their fonts, so any change to the
                // index rules has to be made in both.
                for (int i = 0; i < al.Count; i++)
                {

                    // Index 0 is the title: it is passed 8, the full table width, and gets the
                    // heading fill color.
                    if (i == 0)
                    {
                        // title
                        cellLeft = WriteCellByCell(al[i].ToString(), arialBold, 8, 0, 1, 0);
                        cellLeft.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                    }
                    else if (i > 0 && i < 4)
                    {
                        // Indices 1 to 3 form the flow row: label and value are passed 3 each and
                        // the blank filler 2.
                        if (i == 3)
                            cellLeft = WriteCellByCell(al[i].ToString(), arial, 2, 0, 1, 0);
                        else
                            cellLeft = WriteCellByCell(al[i].ToString(), arial, 3, 0, 1, 0);

                    }
                    else if (i > 3 && i < 11)
                    {
                        // Indices 4 to 10 are the recovery row: the caption is passed 2 and the
                        // six pass cells 0. After that, each triple label at index 11, 14, 17 or
                        // 20 is passed 2, and its amount and unit are passed 1 each.
                        if (i == 4)
                            cellLeft = WriteCellByCell(al[i].ToString(), arial, 2, 0, 1, 0);
                        else
                            cellLeft = WriteCellByCell(al[i].ToString(), arial, 0, 0, 1, 0);
                    }
                    else if (i == 11 || i == 14 || i == 17 || i == 20)
                        cellLeft = WriteCellByCell(al[i].ToString(), arial, 2, 0, 1, 0);

                    else
                        cellLeft = WriteCellByCell(al[i].ToString(), arial, 1, 0, 1, 0);

                    // PdfPTable fills rows in the order cells are added, so each row break follows
                    // from the arguments chosen above.
                    pdfTable.AddCell(cellLeft);
                }
            }
            else 
            {
                // Same index rules as the English loop, using the Chinese bold and normal fonts.
                for (int i = 0; i < al.Count; i++)
                {

                    if (i == 0)
                    {
                        // title
                        cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontBold, 8, 0, 1, 0);
                        cellLeft.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                    }
                    else if (i > 0 && i < 4)
                    {
                        if (i == 3)
                            cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 2, 0, 1, 0);
                        else
                            cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 3, 0, 1, 0);

                    }
                    else if (i > 3 && i < 11)
                    {
                        if (i == 4)
                            cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 2, 0, 1, 0);
                        else
                            cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 0, 0, 1, 0);
                    }
                    else if (i == 11 || i == 14 || i == 17 || i == 20)
                        cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 2, 0, 1, 0);

                    else
                        cellLeft = WriteCellByCell(al[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);

                    pdfTable.AddCell(cellLeft);
                }
            }

            // A value above 100 percent makes the table wider than the space between the page
            // margins.
            pdfTable.WidthPercentage = 118.0f;
            // These are relative widths: the first column gets 5 of 26 parts and each of the other
            // seven gets 3.
            pdfTable.SetWidths(new float[] { 5, 3, 3, 3, 3, 3, 3, 3 });
            pdfDoc.Add(pdfTable);




            // A blank paragraph after the table keeps the next section from starting right against
            // it.
            object p = new Paragraph(" ");
            pdfDoc.Add((iTextSharp.text.IElement)p);

        }
        #endregion PrintFlowRateSpecification

        #region PrintArrayData



        /// <summary>
        /// Writes one block per pass, for passes 0 up to PassType - 1, all into a single 10-column
        /// table. Each block has a spacer row, a title row, a shaded two-row header, and one row of
        /// ten values per stage, read through RODataHelper. The table is added to the document only
        /// once, after every pass.
        /// </summary>
        void PrintArrayData()
        {

            // Any layout other than single stage starts this section on a new page.
            if (!FlowsheetData.isSingleStage) pdfDoc.NewPage();

            int stageno = 0;

            // Ten columns match both the ten per-stage values and the ten captions from "Stage"
            // through the B caption.
            iTextSharp.text.pdf.PdfPTable pdfTable = new iTextSharp.text.pdf.PdfPTable(10);
            iTextSharp.text.pdf.PdfPCell cellLeft = null;
            ArrayList al = new ArrayList();

            if (Globals.cmbLanguage == "English")
            {

                #region Array Data
                // The loop index doubles as the index into RODataHelper.roData, so roData must
                // hold at least PassType entries.
                for (int i = 0; i < PassType; i++)
                {


                    // A fresh list for each pass keeps that pass's title at index 0, which the
                    // layout loop relies on.
                    al = new ArrayList();
                    // For pass 0 the title depends on isTwoStage. For pass 1 the same flag picks
                    // the "RO 2" or "Second Pass" wording, and any later pass gets the third-pass
                    // title.
                    if (i == 0)
                    {
                        if(FlowsheetData.isTwoStage)
                            al.Add("RO 1 Array Data");
                        else
                            al.Add("First Pass Array Data");
                    }
                    if (i > 0)
                    {
                        if (i == 1)
                            al.Add((FlowsheetData.isTwoStage ? "RO 2" : "Second Pass") + " Array Data");
                        else
                            al.Add("Third Pass Array Data");
                        stageno = 0;
                    }

                    // Indices 1 to 3 hold the upper captions and indices 4 to 13 the ten column
                    // captions. Pre-stage change sits over the Boost and Drop columns, permeate
                    // pressure over the column headed by the pressure unit, and annual change over
                    // the A and B columns.
                    al.Add("Pre-stage Pressure Change " + pressUnit);
                    al.Add("Permeate Pressure");
                    al.Add("Annual Change %");
                    al.Add("Stage");
                    al.Add("Housing");
                    al.Add("Element");
                    al.Add("Element Type");
                    al.Add("Element Age (yr)");
                    al.Add("Boost");
                    al.Add("Drop");
                    al.Add(pressUnit);
                    // The last two captions switch with isDAPC, in the same way that the
                    // element-age value below is filled only when isDAPC is set.
                    if (!Globals.isDAPC)
                    {
                        al.Add("A-Factor");
                        al.Add("B-Factor");
                    }
                    else
                    {
                        al.Add("A-Value ");
                        al.Add("B-Value");
                    }
             

                    // Number of stages in this pass. Each stage appends exactly ten entries in
                    // caption order, so a two-stage pass adds 20 entries after the 14 title and
                    // caption entries, 34 in all.
                    int n = RODataHelper.GetRONumBanks(RODataHelper.roData[i]);
                    for (int j = 0; j < n; j++)
                    {
                        // Stage numbers are shown 1-based, while j indexes the stage data from 0.
                        stageno = j + 1;


                        // Gets the array information for the current pass
                        // and each stage 
                        al.Add(stageno);

                        al.Add(RODataHelper.GetROStageVessels(RODataHelper.roData[i], j));
                        al.Add(RODataHelper.GetROStageElements(RODataHelper.roData[i], j));

                        // The model is found by mapping the stage's element ID to a position with
                        // MasterData.FindElement and reading that entry of
                        // ArrayCalculation.elementInfo.
                        al.Add(ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(RODataHelper.roData[i], j))].model);

                        // An empty string keeps the age column in place when no age is shown, so
                        // every stage row still has ten cells.
                        if (Globals.isDAPC)
                            al.Add(RODataHelper.GetROStageElementAge(RODataHelper.roData[i], j));
                        else
                            al.Add(string.Empty);

                        // Boost, inter-stage drop and back pressure are converted to the display
                        // pressure unit and formatted with two decimals under
                        // UnitHelper.NumberFormat, e.g. 1.5 becomes 1.50.
                        al.Add(UnitHelper.ToExtPres(RODataHelper.GetROStageIBBoost(RODataHelper.roData[i], j), UnitHelper.PresUnit).ToString("0.00", UnitHelper.NumberFormat));
                        al.Add(UnitHelper.ToExtPres(RODataHelper.roData[i].stage[j].interStageDP, UnitHelper.PresUnit).ToString("0.00", UnitHelper.NumberFormat));
                        al.Add(UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[i], j), UnitHelper.PresUnit).ToString("0.00", UnitHelper.NumberFormat));

                        al.Add(RODataHelper.GetROStageAValue(RODataHelper.roData[i], j));
                        al.Add(RODataHelper.GetROStageBValue(RODataHelper.roData[i], j));

                    }

                    // cwidth will record the index of the "Stage" caption, which marks where the
                    // shaded column captions begin.
                    int cwidth = 0;
                    cellLeft = null;
                    for (int k = 0; k < al.Count; k++)
                    {
                        if (k == 0)
                        {


                            // This condition holds for each of the first three passes, so a blank
                            // full-width row separates each of their titles from the block above.
                            if (i == 0 || i == 1 || i == 2)
                            {
                                cellLeft = WriteCellByCell(" ", arial, 10, 0, 5, 0);
                                pdfTable.AddCell(cellLeft);
                            }

                            // The title is passed 10, the full table width, and gets the same
                            // heading fill as the flow table.
                            cellLeft = WriteCellByCell(al[k].ToString(), arialBold, 10, 0, 5, 0);
                            cellLeft.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                        }
                        else if (k == 1)
                        {
                            // A blank shaded cell passed 5 comes before the first caption and
                            // covers the Stage through Element Age columns. The captions then
                            // follow with 2, 1 and 2, completing the ten columns.
                            cellLeft = WriteCellByCell(" ", arial, 5, 2, 1, 0);
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                            pdfTable.AddCell(cellLeft);

                            cellLeft = WriteCellByCell(al[k].ToString(), arial, 2, 0, 1, 0);
                            // The upper captions get explicit box borders and a gray fill.
                            cellLeft.Border = iTextSharp.text.Rectangle.BOX;
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                        }
                        else if (k == 2)
                        {
                            cellLeft = WriteCellByCell(al[k].ToString(), arial, 1, 0, 1, 0);
                            cellLeft.Border = iTextSharp.text.Rectangle.BOX;
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                        }
                        else if (k == 3)
                        {
                            cellLeft = WriteCellByCell(al[k].ToString(), arial, 2, 0, 1, 1);
                            cellLeft.Border = iTextSharp.text.Rectangle.BOX;
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                        }
                        else
                        {
                            // Every entry from index 4 on is passed 0: first the ten captions,
                            // then the stage values, ten per row.
                            cellLeft = WriteCellByCell(al[k].ToString(), arial, 0, 0, 1, 0);
                            if (al[k].ToString() == "Stage")
                            {
                                cwidth = k;
                            }
                            // With "Stage" at index 4, indices 4 to 13 (the captions) are shaded,
                            // and stage values from index 14 on keep the default background. The
                            // caption is matched by its text, so the literal here must stay equal
                            // to the one added above.
                            if (k < cwidth + 10)
                            {
                                cellLeft.BackgroundColor = BaseColor.LightGray;
                            }
                        }
                        pdfTable.AddCell(cellLeft);
                    }
                }
                #endregion Array Data
            }

            else
            {


                #region Array Data
                // Mirrors the English branch with Chinese captions and fonts; the shading is keyed
                // to the caption "段".
                for (int i = 0; i < PassType; i++)
                {


                    al = new ArrayList();
                    if (i == 0)
                    {
                        if (FlowsheetData.isTwoStage)
                            al.Add("RO 1 Array Data");
                        else
                            al.Add("第一级膜堆数据");
                    }
                    if (i > 0)
                    {
                        if (i == 1)
                            al.Add((FlowsheetData.isTwoStage ? "RO 2" : "Second Pass") + " Array Data");
                        else
                            al.Add("第二级膜堆数据");
                        stageno = 0;
                    }

                    // The captions keep the same positions as in English, so indices 1 to 13 are
                    // laid out the same way.
                    al.Add("段前压力变化 " + pressUnit);
                    al.Add("产水压力");
                    al.Add("年变化率%");
                    al.Add("段");
                    al.Add("膜壳");
                    al.Add("膜元件");
                    al.Add("膜元件类型");
                    al.Add("膜元件使用期限 (yr)");
                    al.Add("增压泵");
                    al.Add("压降");
                    al.Add(pressUnit);
                    if (!Globals.isDAPC)
                    {
                        al.Add("A-Factor");
                        al.Add("B-Factor");
                    }
                    else
                    {
                        al.Add("A-值");
                        al.Add("B-值");
                    }


                    int n = RODataHelper.GetRONumBanks(RODataHelper.roData[i]);
                    for (int j = 0; j < n; j++)
                    {
                        stageno = j + 1;


                        // Gets the array information for the current pass
                        // and each stage 
                        al.Add(stageno);

                        al.Add(RODataHelper.GetROStageVessels(RODataHelper.roData[i], j));
                        al.Add(RODataHelper.GetROStageElements(RODataHelper.roData[i], j));

                        al.Add(ArrayCalculation.elementInfo[MasterData.FindElement(RODataHelper.GetROStageElementID(RODataHelper.roData[i], j))].model);

                        if (Globals.isDAPC)
                            al.Add(RODataHelper.GetROStageElementAge(RODataHelper.roData[i], j));
                        else
                            al.Add(string.Empty);

                        al.Add(UnitHelper.ToExtPres(RODataHelper.GetROStageIBBoost(RODataHelper.roData[i], j), UnitHelper.PresUnit).ToString("0.00", UnitHelper.NumberFormat));
                        al.Add(UnitHelper.ToExtPres(RODataHelper.roData[i].stage[j].interStageDP, UnitHelper.PresUnit).ToString("0.00", UnitHelper.NumberFormat));
                        al.Add(UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[i], j), UnitHelper.PresUnit).ToString("0.00", UnitHelper.NumberFormat));

                        al.Add(RODataHelper.GetROStageAValue(RODataHelper.roData[i], j));
                        al.Add(RODataHelper.GetROStageBValue(RODataHelper.roData[i], j));

                    }

                    int cwidth = 0;
                    cellLeft = null;
                    for (int k = 0; k < al.Count; k++)
                    {
                        if (k == 0)
                        {


                            if (i == 0 || i == 1 || i == 2)
                            {
                                cellLeft = WriteCellByCell(" ", ChinesefontNormal, 10, 0, 5, 0);
                                pdfTable.AddCell(cellLeft);
                            }

                            cellLeft = WriteCellByCell(al[k].ToString(), ChinesefontBold, 10, 0, 5, 0);
                            cellLeft.BackgroundColor = new BaseColor(Color.FromArgb(0, 98, 169));
                        }
                        else if (k == 1)
                        {
                            cellLeft = WriteCellByCell(" ", ChinesefontNormal, 5, 2, 1, 0);
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                            pdfTable.AddCell(cellLeft);

                            cellLeft = WriteCellByCell(al[k].ToString(), ChinesefontNormal, 2, 0, 1, 0);
                            cellLeft.Border = iTextSharp.text.Rectangle.BOX;
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                        }
                        else if (k == 2)
                        {
                            cellLeft = WriteCellByCell(al[k].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                            cellLeft.Border = iTextSharp.text.Rectangle.BOX;
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                        }
                        else if (k == 3)
                        {
                            cellLeft = WriteCellByCell(al[k].ToString(), ChinesefontNormal, 2, 0, 1, 1);
                            cellLeft.Border = iTextSharp.text.Rectangle.BOX;
                            cellLeft.BackgroundColor = BaseColor.LightGray;
                        }
                        else
                        {
                            cellLeft = WriteCellByCell(al[k].ToString(), ChinesefontNormal, 0, 0, 1, 0);
                            // This must equal the stage caption added above; otherwise cwidth
                            // stays 0 and only indices 4 to 9 are shaded.
                            if (al[k].ToString() == "段")
                            {
                                cwidth = k;

                            }
                            if (k < cwidth + 10)
                            {
                                cellLeft.BackgroundColor = BaseColor.LightGray;
                            }
                        }
                        pdfTable.AddCell(cellLeft);
                    }
                }
                #endregion Array Data
            }




            // These are relative widths over 32 parts: the fourth column, element type, gets 5 and
            // every other column gets 3.
            pdfTable.WidthPercentage = 118.0f;
            pdfTable.SetWidths(new float[] { 3, 3, 3, 5, 3, 3, 3, 3, 3, 3 });
            pdfDoc.Add(pdfTable);


            // The same blank spacer paragraph closes this section.
            object paragraph = new Paragraph(" ");
            pdfDoc.Add((iTextSharp.text.IElement)paragraph);

        }
        #endregion PrintArrayData







   }
    #endregion class PdfReport
}
