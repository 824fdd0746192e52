/*
 * Writes the input-summary section of a PDF report as iTextSharp tables, each added directly to
 * the pdfDoc field: project details, flowsheet configuration, and feed conditions with the feed
 * ion composition. Each method collects label and value entries in order into an ArrayList and
 * picks English or Chinese text and fonts from Globals.cmbLanguage. It then walks the list and
 * turns each entry into a cell through WriteCellByCell, so an entry's position in the list decides
 * where it lands in the table. The first entry of each list is a title cell with a blue
 * background, and each table is added at 118 percent width. PrintFlowsheetConfiguration also
 * stores the pass count in the PassType field.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL;
using Data = WinflowsCalcDLL.Data;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI 
{
    internal partial class PdfReport
    {
        /// <summary>
        /// Fills a two-column table from the first row of ProjectInfo. The list holds a title
        /// entry, then label and value entries in turn, so each data row reads label then value.
        /// Only row 0 is read, and every value is trimmed. When ProjectInfo has no rows the list
        /// stays empty, so the table is added with no cells, followed by the spacer paragraph.
        /// </summary>
        private void PrintProjectInformation()
        {
                                              
            ArrayList arrStrings = new ArrayList();            
            PdfPTable pdfTableProjectDetails = new PdfPTable(2);
            PdfPCell pdfCell = new PdfPCell();
            
            if (Data.WinflowsData.ProjectInfo.Rows.Count > 0)
            {
                // Any language setting other than "English" takes the Chinese labels. The field
                // order is the same in both branches, so the table layout does not depend on the
                // language.
                if (Globals.cmbLanguage == "English")
                {

                    arrStrings.Add("Project Information");
                    arrStrings.Add("Project Name");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString().Trim());
                    arrStrings.Add("Engineer");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Engineer"].ToString().Trim());
                    arrStrings.Add("Location");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Location"].ToString().Trim());
                    arrStrings.Add("Mail ID");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["EMail"].ToString().Trim());
                    arrStrings.Add("Phone No.");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Phone"].ToString().Trim());
                    arrStrings.Add("Comments");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Notes"].ToString().Trim());
                }
                else
                {

                    arrStrings.Add("项目信息");
                    arrStrings.Add("项目名称");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString().Trim());
                    arrStrings.Add("工程师");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Engineer"].ToString().Trim());
                    arrStrings.Add("地点");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Location"].ToString().Trim());
                    arrStrings.Add("电子邮件");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["EMail"].ToString().Trim());
                    arrStrings.Add("电话");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Phone"].ToString().Trim());
                    arrStrings.Add("注释");
                    arrStrings.Add(Data.WinflowsData.ProjectInfo.Rows[0]["Notes"].ToString().Trim());                                
                
                }
            }
            // Discards the placeholder cell created above; every cell added below comes from
            // WriteCellByCell.
            pdfCell = null;

           
            if (Globals.cmbLanguage == "English")
            {
                for (int intCount = 0; intCount < arrStrings.Count; intCount++)
                {
                    // Entry 0 is the title. It gets the table's column count (2) as the third
                    // WriteCellByCell argument, while every other entry gets 0, and it is the only
                    // cell with the blue fill.
                    if (intCount == 0)
                    {
                        pdfCell = WriteCellByCell(arrStrings[intCount].ToString(), arialBold, 2, 0, 1, 0);

                        pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else
                        pdfCell = WriteCellByCell(arrStrings[intCount].ToString(), arial, 0, 0, 1, 0);

                    pdfTableProjectDetails.AddCell(pdfCell);
                }
            }
            else 
            {
                for (int intCount = 0; intCount < arrStrings.Count; intCount++)
                {                   
                    if (intCount == 0)
                    {
                        pdfCell = WriteCellByCell(arrStrings[intCount].ToString(), ChinesefontBold, 2, 0, 1, 0);
                        pdfCell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else
                        pdfCell = WriteCellByCell(arrStrings[intCount].ToString(), ChinesefontNormal, 0, 0, 1, 0);

                    pdfTableProjectDetails.AddCell(pdfCell);
                }
            }
       
            // Relative widths 1:3 give the label column a quarter of the table and the value
            // column three quarters.
            pdfTableProjectDetails.WidthPercentage = 118;
            pdfTableProjectDetails.SetWidths(new float[] {1, 3});
            pdfDoc.Add(pdfTableProjectDetails);
           
            // A single-space paragraph leaves a blank line before the next section.
            Paragraph paraText = new Paragraph(" ");
            pdfDoc.Add(paraText);
        }

        /// <summary>
        /// Shows which optional units the flowsheet has, as Yes/No values in a four-column table.
        /// The entries after the title are label/value pairs that fill the columns left to right,
        /// two pairs per row. The flowsheet flags set the pass count, which is written to PassType
        /// and then decides which interpass, pre-product and recycle rows are listed.
        /// </summary>
        private void PrintFlowsheetConfiguration()
        {

            string flowsheetType = "";
            string feedDoseConfiguration = "";
            string afterFeedDoseConfiguration = "";
            string productDose1Configuration = "";
            string productDose2Configuration = "";
            string feedStripperConfiguration = "";
            string productStripperConfiguration = "";
            string bypassConfiguration = "";
            string recycleConfiguration = "";
            string stripperEDI = "";
                       
            PdfPTable pdfTableFlowsheetDetails = new PdfPTable(4);
            ArrayList arrStrings = new ArrayList();

            // The first matching flag wins, tested in this order. If no flag is set, PassType
            // keeps its earlier value and the type text stays empty. Two-pass and two-stage both
            // give PassType 2, and isThreePass and isThreePassInter both give 3.
            if (FlowsheetData.isSingleStage)
            {
                this.PassType = 1;
                flowsheetType = "Single Pass Flowsheet";
            }
            else if (FlowsheetData.isTwoPass)
            {
                this.PassType = 2;
                flowsheetType = "Two Pass Flowsheet";
            }
            else if (FlowsheetData.isTwoStage)
            {
                this.PassType = 2;
                flowsheetType = "Two Stage Flowsheet";
            }
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                this.PassType = 3;
                flowsheetType = "Three Pass Flowsheet";
            }

            // Each flag becomes the literal "Yes" or "No" that follows its label in the list.
            feedDoseConfiguration = FlowsheetData.isFeedPreDose ? "Yes" : "No";
            afterFeedDoseConfiguration = FlowsheetData.isFeedAfterDose ? "Yes" : "No";
            productDose1Configuration = FlowsheetData.isProduct1Dose ? "Yes" : "No";
            productDose2Configuration = FlowsheetData.isProductDose ? "Yes" : "No";
            feedStripperConfiguration = FlowsheetData.isFeedStripper ? "Yes" : "No";
            productStripperConfiguration = FlowsheetData.isProductStripper ? "Yes" : "No";
            bypassConfiguration = FlowsheetData.isFeedByPass ? "Yes" : "No";
            // A recycle counts as present when its value in the first FlowSpecification row, read
            // through Utilities.GetValue, is above zero; zero or a negative value gives "No". The
            // same test is applied below to Recycle2, Recycle3, Recycle4 and Recycle5.
            recycleConfiguration = WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0 ? "Yes" : "No"; ;

            if (Globals.cmbLanguage == "English")
            {
                
                arrStrings.Add("Flowsheet Configuration");
                arrStrings.Add("Flowsheet Type");
                arrStrings.Add(flowsheetType); 
                arrStrings.Add("Feed Dosing");
                arrStrings.Add(feedDoseConfiguration);                
                arrStrings.Add("AfterFeed Dosing");
                arrStrings.Add(afterFeedDoseConfiguration); 
                arrStrings.Add("Product Dosing 1");
                arrStrings.Add(productDose1Configuration); 
                arrStrings.Add("Product Dosing 2");
                arrStrings.Add(productDose2Configuration);      
                arrStrings.Add("Feed Stripping");
                arrStrings.Add(feedStripperConfiguration);
                arrStrings.Add("Product Stripping");
                arrStrings.Add(productStripperConfiguration); 
                arrStrings.Add("Raw Feed Bypass");
                arrStrings.Add(bypassConfiguration);
                arrStrings.Add("RO1 to RO1 Recycle");
                arrStrings.Add(recycleConfiguration); 

                // Interpass stripping and dosing rows appear whenever PassType is 2 or 3, which
                // includes the two-stage flowsheet.
                if (this.PassType == 2 || this.PassType == 3)
                {
                    arrStrings.Add("Interpass Stripping");
                    arrStrings.Add(FlowsheetData.isInterStripper ? "Yes" : "No" );
                    arrStrings.Add("Inter Dosing"); 
                    arrStrings.Add(FlowsheetData.isInterDose ? "Yes" : "No");
                }

                // Pre-product stripping and dosing rows appear only for three passes.
                if (this.PassType == 3)
                {
                    arrStrings.Add("PreProduct Stripping");
                    arrStrings.Add(FlowsheetData.isPreProductStripper ? "Yes" : "No" );
                    arrStrings.Add("PreProduct Dosing");
                    arrStrings.Add(FlowsheetData.isPreProductDose ? "Yes" : "No");
                }

                if (this.PassType == 2 || this.PassType == 3)
                {
                    arrStrings.Add("Interpass Pumping");
                    arrStrings.Add(FlowsheetData.isInterPump ? "Yes" : "No");                   
                }

                // Second-pass recycle rows need isTwoPass or three passes. A two-stage flowsheet
                // has PassType 2 but isTwoPass false, so it skips this block. For three passes the
                // entries follow this order: RO2 to RO2, pre-product pumping, RO2 to RO1, RO3 to
                // RO1, RO3 to RO3.
                if (FlowsheetData.isTwoPass || this.PassType == 3)
                {
                    arrStrings.Add("RO2 to RO2 Recycle");
                    arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 ? "Yes" : "No");
                    
                    if (this.PassType == 2 || this.PassType == 3)
                    {
                        arrStrings.Add("PreProduct Pumping");
                        arrStrings.Add(FlowsheetData.isPreProductPump ? "Yes" : "No");                      
                    }

                    arrStrings.Add("RO2 to RO1 Recycle");
                    arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 ? "Yes" : "No");

                    if (this.PassType == 3)
                    {
                        arrStrings.Add("RO3 to RO1 Recycle");
                        arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0 ? "Yes" : "No");

                        arrStrings.Add("RO3 to RO3 Recycle");
                        arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 ? "Yes" : "No");
                    }                   
                }

                // Each of these flags adds only a label entry, with no value paired to it. A
                // single "Yes" entry follows when any of isTurbo, isPelton or isERI is set. The
                // two exchanger labels need isERI together with Globals.IsWEX or Globals.IsPEX.
                if (FlowsheetData.isTurbo) arrStrings.Add("Turbo Charger");
                if (FlowsheetData.isPelton) arrStrings.Add("Pelton Wheel");
                if (FlowsheetData.isERI && Globals.IsWEX) arrStrings.Add("Work Exchanger");
                if (FlowsheetData.isERI && Globals.IsPEX) arrStrings.Add("Pressure Exchanger");               
                if ((FlowsheetData.isTurbo || FlowsheetData.isPelton) || FlowsheetData.isERI)
                {
                    stripperEDI = "Yes";
                    arrStrings.Add(stripperEDI);
                }
            }
            else 
            {
                // Holds the same pairs in the same order as the English branch, with the values
                // still "Yes"/"No", but it adds no energy-recovery entries.
                arrStrings.Add("工艺流程配置");
                arrStrings.Add("流程类型");
                arrStrings.Add(flowsheetType);
                arrStrings.Add("进水加药");
                arrStrings.Add(feedDoseConfiguration);
                arrStrings.Add("进水后加药");
                arrStrings.Add(afterFeedDoseConfiguration);
                arrStrings.Add("产水加药1");
                arrStrings.Add(productDose1Configuration);
                arrStrings.Add("产水加药2");
                arrStrings.Add(productDose2Configuration);
                arrStrings.Add("进水脱气");
                arrStrings.Add(feedStripperConfiguration);
                arrStrings.Add("产水脱气");
                arrStrings.Add(productStripperConfiguration);
                arrStrings.Add("原水勾兑");
                arrStrings.Add(bypassConfiguration);
                arrStrings.Add("RO1 至 RO1循环");
                arrStrings.Add(recycleConfiguration);

                if (this.PassType == 2 || this.PassType == 3)
                {
                    arrStrings.Add("级间脱气");
                    arrStrings.Add(FlowsheetData.isInterStripper ? "Yes" : "No");
                    arrStrings.Add("中间加药");
                    arrStrings.Add(FlowsheetData.isInterDose ? "Yes" : "No");
                }

                if (this.PassType == 3)
                {
                    arrStrings.Add("产水前脱气");
                    arrStrings.Add(FlowsheetData.isPreProductStripper ? "Yes" : "No");
                    arrStrings.Add("产水前加药");
                    arrStrings.Add(FlowsheetData.isPreProductDose ? "Yes" : "No");
                }

                if (this.PassType == 2 || this.PassType == 3)
                {
                    arrStrings.Add("级间泵");
                    arrStrings.Add(FlowsheetData.isInterPump ? "Yes" : "No");
                }

                if (FlowsheetData.isTwoPass || this.PassType == 3)
                {
                    arrStrings.Add("RO2 至 RO2 循环");
                    arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 ? "Yes" : "No");

                    if (this.PassType == 2 || this.PassType == 3)
                    {
                        arrStrings.Add("产水泵");
                        arrStrings.Add(FlowsheetData.isPreProductPump ? "Yes" : "No");
                    }

                    arrStrings.Add("RO2 至 RO1 循环");
                    arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 ? "Yes" : "No");

                    if (this.PassType == 3)
                    {
                        arrStrings.Add("RO3 至 RO1循环");
                        arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0 ? "Yes" : "No");

                        arrStrings.Add("RO3 至 RO3循环");
                        arrStrings.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 ? "Yes" : "No");
                    }
                }
            }

            PdfPCell cell = null;

            if (Globals.cmbLanguage == "English")
            {

                for (int intCount = 0; intCount < arrStrings.Count; intCount++)
                {
                    // Entry 0 becomes the blue title with 4, the column count, as its third
                    // argument. Every later entry is a plain cell, so entries 1–4 form the first
                    // data row, 5–8 the next, and so on.
                    if (intCount == 0)
                    {
                        cell = WriteCellByCell(arrStrings[intCount].ToString(), arialBold, 4, 0, 1, 0);                        
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else cell = WriteCellByCell(arrStrings[intCount].ToString(), arial, 0, 0, 1, 0);

                    pdfTableFlowsheetDetails.AddCell(cell);
                }
            }
            else
            {
                for (int intCount = 0; intCount < arrStrings.Count; intCount++)
                {
                    if (intCount == 0)
                    {
                        cell = WriteCellByCell(arrStrings[intCount].ToString(), ChinesefontBold, 4, 0, 1, 0);
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else 
                        cell = WriteCellByCell(arrStrings[intCount].ToString(), ChinesefontNormal, 0, 0, 1, 0);

                    pdfTableFlowsheetDetails.AddCell(cell);
                }
            }
            pdfTableFlowsheetDetails.WidthPercentage = 118;
            // Relative widths 3:5:5:1, out of 14 in total.
            pdfTableFlowsheetDetails.SetWidths(new float[] { 3, 5, 5, 1 });
            pdfDoc.Add(pdfTableFlowsheetDetails);

            Paragraph paraText = new Paragraph(" ");
            pdfDoc.Add(paraText);
        }

       
        /// <summary>
        /// Writes an eight-column feed header (temperatures, pH, SDI), then a grid of feed ion
        /// concentrations in two name/value column pairs. With isEDISheet set, temperature and pH
        /// come from the stream chosen through EDILocator instead of the raw feed. The composition
        /// also comes from that stream when FlowsheetData.isEDI is set as well.
        /// </summary>
        private void PrintFeedInformation(bool isEDISheet)
        {
                   
            PdfPTable feedpdfHeaderTable = new PdfPTable(8);
            ArrayList arrStrings = new ArrayList();


            string strFeedSource = "";
            string SDI = "";
            string stripperEDI = "";

            // The stream index is the first column of EDILocator's first row, remapped as follows:
            // 32 or 76 → 32, 46 → 49, 47 → 52. Any other value passes through unchanged, and with
            // no rows the index stays 0. For example, a stored 76 reads stream 32.
            int intEDIStream = 0;
            if (Data.WinflowsData.EDILocator.Rows.Count > 0)
            {
                intEDIStream = Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]);
                if (Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]) == 32 || Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]) == 76) intEDIStream = 32;
                if (Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]) == 46) intEDIStream = 49;
                else if (Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]) == 47) intEDIStream = 52;
            }

            // Feed source 1 is labelled as user defined. Any other code is looked up by primary
            // key in MasterData.FeedSource, and its Name column is shown.
            if (FlowsheetData.FeedSource == 1)
            {
                 if (Globals.cmbLanguage == "English")
                    strFeedSource = "User defined";
                 else
                    strFeedSource = "使用定义";
            }
            else strFeedSource = Data.MasterData.FeedSource.Rows.Find(FlowsheetData.FeedSource)["Name"].ToString();
                      

            SDI = Data.StreamsHelper.GetStreamSDI(0).ToString("0.00", Data.UnitHelper.NumberFormat);

            if (Globals.cmbLanguage == "English")
            {

                arrStrings.Add("Feed Information");
                // The loop below places header entries by index: 0 is the title, 1–8 fill the
                // first data row, 9–11 are single cells, 12 is given 5, 13–14 are full-width
                // spacers and 15 is the composition title. Every branch pads with " " so these
                // positions hold in all cases.
                arrStrings.Add("Temperature, " + tempUnit);

                // On the EDI sheet the temperature is the chosen stream's value, converted by
                // UnitHelper.ToExtTemp to the current unit. Otherwise it is Globals.FeedTemp. Both
                // are rounded to 2 places.
                if (isEDISheet)
                    arrStrings.Add(Math.Round(Data.UnitHelper.ToExtTemp(Data.StreamsHelper.GetStreamTemperature(intEDIStream), Data.UnitHelper.TempUnit), 2));
                else
                    arrStrings.Add(Math.Round(Globals.FeedTemp, 2));

                // Per-pass temperatures fill indices 3–8 with exactly six entries: RO-1, plus RO-2
                // for two-stage or two-pass, or RO-2 and RO-3 for three passes, padded with
                // blanks. For example, two-pass gives RO-1, t1, RO-2, t2, " ", " ".
                if (!FlowsheetData.isEDIStandAlone && !isEDISheet)
                {
                    arrStrings.Add("RO-1:");
                    arrStrings.Add(Math.Round(Globals.RO1Temp, 2));

                    if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
                    {
                        arrStrings.Add("RO-2:");
                        arrStrings.Add(Math.Round(Globals.RO2Temp, 2));
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                    }
                    else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    {
                        arrStrings.Add("RO-2:");
                        arrStrings.Add(Math.Round(Globals.RO2Temp, 2));
                        arrStrings.Add("RO-3:");
                        arrStrings.Add(Math.Round(Globals.RO3Temp, 2));
                    }
                    else
                    {
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                    }
                }
                else
                {
                    // For standalone EDI or the EDI sheet, three blanks fill indices 3–5, so the
                    // pH label and its value land at 6 and 7.
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                }
                arrStrings.Add("Feed pH");

                if (isEDISheet)
                    arrStrings.Add(Math.Round(Data.StreamsHelper.GetStreampH(intEDIStream), 2));
                else
                    arrStrings.Add(Math.Round(Data.StreamsHelper.GetStreampH(0), 2));

                // Only for standalone EDI on the main sheet: one blank fills index 8 so the SDI
                // label opens the second row at 9.
                if (FlowsheetData.isEDIStandAlone && !isEDISheet)
                {
                   
                    arrStrings.Add(" ");
                }
                // On the main sheet the SDI label and value follow. In the normal case they land
                // at 11 and 12, with the value in the cell given 5. In the standalone case they
                // land at 9 and 10.
                if (!isEDISheet)
                {
                    arrStrings.Add("Silt Density Index:");
                    arrStrings.Add(Data.StreamsHelper.GetStreamSDI(0));                    
                }
                else
                {
                
                    // The EDI sheet has no SDI, so five blanks fill indices 8–12 after the pH
                    // entries at 6 and 7.
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                }
                // These blanks are the full-width spacers at 13 and 14. The standalone case adds
                // two more because its SDI entries sit two places earlier. Standalone trace: blank
                // 8, label 9, value 10, blanks 11–14, title 15.
                arrStrings.Add(" ");
                if (FlowsheetData.isEDIStandAlone && !isEDISheet)
                {
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                }
                arrStrings.Add(" ");
                // Entry 15 is the second blue title row, naming the feed source.
                arrStrings.Add("Feed Stream Composition(mg/L): Source - " + strFeedSource);
            }
            else 
            {
                // Uses Chinese labels with the same padding, so the index layout matches the
                // English branch.
                arrStrings.Add("进水信息");
                arrStrings.Add("温度, " + tempUnit);
                if (isEDISheet)
                    arrStrings.Add(Math.Round(Data.UnitHelper.ToExtTemp(Data.StreamsHelper.GetStreamTemperature(intEDIStream), Data.UnitHelper.TempUnit), 2));
                else
                    arrStrings.Add(Math.Round(Globals.FeedTemp, 2));
                if (!FlowsheetData.isEDIStandAlone && !isEDISheet)
                {
                    arrStrings.Add("RO-1:");
                    arrStrings.Add(Math.Round((double)Globals.RO1Temp,2));    
                    if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass)
                    {
                        arrStrings.Add("RO-2:");
                        arrStrings.Add(Math.Round((double)Globals.RO2Temp,2));
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                    }
                    else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    {
                        arrStrings.Add("RO-2:");
                        arrStrings.Add(Math.Round((double)Globals.RO2Temp,2));
                        arrStrings.Add("RO-3:");
                        arrStrings.Add(Math.Round((double)Globals.RO3Temp,2));
                    }
                    else
                    {
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                        arrStrings.Add(" ");
                    }
                }
                else
                {
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                }
                arrStrings.Add("进水pH");

                if (isEDISheet)
                    arrStrings.Add(Math.Round(Data.StreamsHelper.GetStreampH(intEDIStream), 2));
                else
                    arrStrings.Add(Math.Round(Data.StreamsHelper.GetStreampH(0), 2));

                if (FlowsheetData.isEDIStandAlone && !isEDISheet)
                {
                   
                    arrStrings.Add(" ");                     
                }
                if (!isEDISheet)
                {
                    arrStrings.Add("污染指数:");
                    arrStrings.Add(Data.StreamsHelper.GetStreamSDI(0));
                    
                }
                else
                {

                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                }
                arrStrings.Add(" ");
                if (FlowsheetData.isEDIStandAlone && !isEDISheet)
                {
                    arrStrings.Add(" ");
                    arrStrings.Add(" ");
                }
                arrStrings.Add(" ");
                arrStrings.Add("给水组分(mg/L)：水源 - " + strFeedSource);
            }

            PdfPCell cell = null;


            if (Globals.cmbLanguage == "English")
            {

                for (int i = 0; i < arrStrings.Count; i++)
                {
                    // The third WriteCellByCell argument is chosen by index: 8 (the column count)
                    // for titles and spacers, 0 for entries 1–8, and 1, 1, 1, 5 for entries 9–12,
                    // which sum to 8.
                    if (i == 0)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), arialBold, 8, 0, 1, 0);
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else if (i > 0 && i < 9)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), arial, 0, 0, 1, 0);
                    }
                    else if (i == 9 || i == 10 || i == 11)
                       cell = WriteCellByCell(arrStrings[i].ToString(), arial, 1, 0, 1, 0);
                    
                    else if (i == 12)
                        cell = WriteCellByCell(arrStrings[i].ToString(), arial, 5, 0, 1, 0);
                    
                    else if (i == 13 || i == 14)
                        cell = WriteCellByCell(arrStrings[i].ToString(), arial, 8, 0, 1, 0);
                    
                    else if (i == 15)
                    {
                        // Entry 15, the composition title, is drawn like entry 0.
                        cell = WriteCellByCell(arrStrings[i].ToString(), arialBold, 8, 0, 1, 0);
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else cell = WriteCellByCell(arrStrings[i].ToString(), arial, 2, 0, 1, 0);

                    feedpdfHeaderTable.AddCell(cell);
                }
            }
            else
            {
                for (int i = 0; i < arrStrings.Count; i++)
                {
                    if (i == 0)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontBold, 8, 0, 1, 0);
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else if (i > 0 && i < 9)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontNormal, 0, 0, 1, 0);
                    }
                    else if (i == 9 || i == 10 || i == 11)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                    }
                    else if (i == 12)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontNormal, 5, 0, 1, 0);                        
                    }
                    else if (i == 13 || i == 14)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontNormal, 8, 0, 1, 0);                        
                    }
                    else if (i == 15)
                    {
                        cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontBold, 8, 0, 1, 0);
                        cell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    }
                    else cell = WriteCellByCell(arrStrings[i].ToString(), ChinesefontNormal, 2, 0, 1, 0);

                    feedpdfHeaderTable.AddCell(cell);
                }
            }
            
            feedpdfHeaderTable.WidthPercentage = 118;
            // Relative widths out of 27 give the first label column the widest share.
            feedpdfHeaderTable.SetWidths(new float[] { 5, 3,4,3,3,3,3,3 }); 
            pdfDoc.Add(feedpdfHeaderTable);

            // Five one-column tables become the columns of the composition grid: names and values
            // for the first nine ions (one and three), an empty gap (five), and names and values
            // for the rest (two and four).
            PdfPTable table_one = new PdfPTable(1);
            PdfPTable table_two = new PdfPTable(1);
            PdfPTable table_three = new PdfPTable(1);
            PdfPTable table_four = new PdfPTable(1);
            PdfPTable table_five = new PdfPTable(1);

            cell = null;
            //stream composition
                                  
            ArrayList words = new ArrayList ();
            ArrayList words2 = new ArrayList();

            // chIndex counts every composition row, Total rows included, and indexes the Chinese
            // name array. This needs that array to follow the composition table's row order.
            int chIndex = 0;
            string[] chnames = Globals.GetChineseIonNames(null);


            DataTable TestDataTable = new DataTable ();
            // The stream composition of intEDIStream is used only when both isEDI and isEDISheet
            // are true; otherwise the grid uses the WAComposition table.
            if (FlowsheetData.isEDI & isEDISheet)
            {
                TestDataTable = Data.StreamsHelper.GetStreamCompositionForOutput(intEDIStream);
            }
            else TestDataTable = Data.WinflowsData.WAComposition;


            if (Globals.cmbLanguage == "English")
            {
                foreach (DataRow row in TestDataTable.Rows)
                {
                    // Rows whose Ion text contains "Total" are left out of the listing.
                    if (row["Ion"].ToString().Contains("Total")) continue;

                    // Each concentration is formatted with three decimals, using the current
                    // culture.
                    string intValChange = Convert.ToDouble(row["mg/L"]).ToString("0.000");
                    words.Add(row["Ion"]);
                    words2.Add(intValChange);
                }
            }
            else
            {
                foreach (DataRow row in TestDataTable.Rows)
                {
                    // Total rows are skipped here too, but they still advance chIndex so later
                    // names stay aligned.
                    if (row["Ion"].ToString().Contains("Total"))
                    {
                        chIndex++;
                        continue;
                    }


                    string intValChange = Convert.ToDouble(row["mg/L"]).ToString("0.000");
                    // Rows at positions 9 and 22 are left out of the Chinese listing. chIndex
                    // still moves past them so later names keep their places.
                    if (!(chIndex == 9 || chIndex == 22))
                    {
                        words.Add(chnames[chIndex]);
                        words2.Add(intValChange);
                    }
                    chIndex++;
                }
            }

            // With no ions the method ends here. The header table is already in the document, but
            // no composition grid or spacer paragraph follows.
            if (words.Count == 0) return;
      
            // At most 22 ions are printed: indices 0–8 go to the left pair and 9–21 to the right
            // pair. For example, 25 ions give 9 on the left and 13 on the right, and the last 3
            // are not shown. Names use the language font, while values always use arial.
            for (int i = 0; i < Math.Min(22, words.Count); i++)
            {
                if (i == 0 || i <= 8)
                {
                    cell = WriteCellByCell(words[i].ToString(), Globals.cmbLanguage == "English" ? arial : ChinesefontNormal, 1, 0, 5, 0);
                    table_one.AddCell(cell);
                    cell = WriteCellByCell(words2[i].ToString(), arial, 1, 0, 5, 0);
                    table_three.AddCell(cell);
                }
                else if (i == 9 || i < words.Count)
                {
                    cell = WriteCellByCell(words[i].ToString(), Globals.cmbLanguage == "English" ? arial : ChinesefontNormal, 1, 0, 5, 0);
                    table_two.AddCell(cell);
                    cell = WriteCellByCell(words2[i].ToString(), arial, 1, 0, 5, 0);
                    table_four.AddCell(cell);
                }
            }
            // Three blank rows are appended under the left pair only.
            for (int i = 0; i < 3; i++)
            {
                cell = WriteCellByCell(" ", arialBold, 1, 0, 5, 0);
                table_one.AddCell(cell);
                cell = WriteCellByCell(" ", arial, 1, 0, 5, 0);
                table_three.AddCell(cell);
            }
            // feedpdfHeaderTable is reused for a new five-column outer table; the header table was
            // already added to the document above.
            feedpdfHeaderTable = new PdfPTable(5);

            cell = new PdfPCell(table_one);
            feedpdfHeaderTable.AddCell(cell);

            cell = new PdfPCell(table_three);
            feedpdfHeaderTable.AddCell(cell);

            // table_five never receives cells, so it forms the empty gap column between the two
            // pairs.
            cell = new PdfPCell(table_five);
            feedpdfHeaderTable.AddCell(cell);

            cell = new PdfPCell(table_two);
            feedpdfHeaderTable.AddCell(cell);

            cell = new PdfPCell(table_four);
            feedpdfHeaderTable.AddCell(cell);

            feedpdfHeaderTable.WidthPercentage = 118;
            // The gap and value columns get width 3, and the right-hand name column gets 4.
            feedpdfHeaderTable.SetWidths(new float[] { 3, 3, 3, 4, 3});
            pdfDoc.Add(feedpdfHeaderTable);


            // A spacer paragraph ends the section when composition rows were printed.
            Paragraph paraText = new Paragraph(" ");
            pdfDoc.Add(paraText);           
        }
    }
}
