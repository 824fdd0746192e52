/*
 * Writes the stage permeate pages of the PDF report, one page for each RO unit in the flowsheet.
 * For each unit it sets the shared Globals.Temperature from a feed stream and adds a title block.
 * It then builds an 8-column table: the first two columns hold nested tables of parameter labels
 * and units, and each later column holds one stage's permeate values. Those values are read from
 * RODataHelper.roData and converted with Chemistry and UnitHelper. Unused columns are filled with
 * borderless empty cells, and Globals.Temperature keeps the last unit's value after the method
 * returns.
 */
using System;
using System.Data;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Utilities = WinflowsCalcDLL.Utility.Utilities;
namespace AppUI
{
    partial class PdfReport
    {
        private void PrintStageData()
        {
            // Starts the section on a fresh page; each unit's table also ends with its own
            // NewPage, so every unit gets its own page.
            pdfDoc.NewPage();
            string strOsmotic;
            float permPh = 0;
            float permTemp = 0;
            float press = 0;
            float flow = 0;
            string strCond;
            float den;
            float dc = 0;
            // fs is the number of RO units reported: 1 by default, 2 for two-pass or two-stage,
            // and 3 for either three-pass variant. The three-pass check runs second, so it wins if
            // flags from both groups are set.
            int fs = 1;
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) fs = 2;
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) fs = 3;
            // An exception in any unit ends the whole loop and is discarded, while pages already
            // added to pdfDoc remain in the document.
            try
            {
                // The 21-element array is replaced by what GetIonName returns, so the number of
                // ion rows follows that array's length, not 21.
                string[] ions = new string[21];
                ions = GetIonName();
                for (int n = 1; n <= fs; n++)
                {
                    if (n == 1)
                    {
                        // The temperature comes from stream 6 for unit 1, stream 16 or 14 for unit
                        // 2 depending on two-stage mode, and stream 24 otherwise. The density,
                        // osmotic pressure and conductivity calls below all use this global value.
                        Globals.Temperature = WinflowsData.streams[6].Temperature;
                    }
                    else if (n == 2)
                    {
                        if (FlowsheetData.isTwoStage) Globals.Temperature = WinflowsData.streams[16].Temperature;
                        else Globals.Temperature = WinflowsData.streams[14].Temperature;
                    }
                    else Globals.Temperature = WinflowsData.streams[24].Temperature;
                    // select is the number of stages in unit n, and each stage becomes one data
                    // column. Two of the table's 8 columns hold labels and units, which leaves
                    // room for up to 6 stages.
                    int select = Convert.ToInt32(DataHelper.GetArrayData(n, "numBanks"));
                    PdfPTable table = new PdfPTable(8);
                    PdfPTable table1 = new PdfPTable(1);
                    PdfPTable table2 = new PdfPTable(1);
                    // nt is a one-column title block with five rows: a blank row, a coloured
                    // banner, another blank row, the localized heading for this unit, and a final
                    // blank row.
                    PdfPTable nt = new PdfPTable(1);
                    PdfPCell pc = new PdfPCell();
                    pc = WriteCellByCell(" ", arialBold, 1, 1, 1, 0);
                    nt.AddCell(pc);
                    pc = WriteCellByCell("Northwind Purification Group", arialBold, 1, 1, 1, 0);
                    pc.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    nt.AddCell(pc);
                    pc = WriteCellByCell(" ", arial, 1, 1, 1, 0);
                    nt.AddCell(pc);
                    // Any language setting other than "English" takes the Chinese labels and
                    // fonts.
                    if (Globals.cmbLanguage == "English") pc = WriteCellByCell("Stage Permeate Data RO " + n.ToString(), arialBold_gray, 1, 1, 1, 0);
                    else pc = WriteCellByCell("RO-" + n.ToString() + "的段产水数据", ChinesefontBold, 1, 1, 1, 0);
                    nt.AddCell(pc);
                    pc = WriteCellByCell(" ", arial, 1, 1, 1, 0);
                    nt.AddCell(pc);
                    nt.WidthPercentage = 118f;
                    float[] widths = { 5f };
                    nt.SetWidths(widths);
                    pdfDoc.Add(nt);
                    if (Globals.cmbLanguage == "English") pc = WriteCellByCell("Parameter", arialBold, 1, 0, 1, 0);
                    else pc = WriteCellByCell("流股参数", ChinesefontBold, 1, 0, 1, 0);
                    pc.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    table1.AddCell(pc);
                    if (Globals.cmbLanguage == "English") pc = WriteCellByCell("Unit", arialBold, 1, 0, 1, 0);
                    else pc = WriteCellByCell("单位", ChinesefontBold, 1, 0, 1, 0);
                    pc.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                    table2.AddCell(pc);
                    // The label rows are ordered as the ions from GetIonName, then TDS, Flow,
                    // Temperature, Pressure, Osm. Pressure, pH and Conductivity. Each stage column
                    // below must add its values in exactly this order, because rows line up only
                    // by position.
                    if (Globals.cmbLanguage == "English")
                    {
                        for (int i = 0; i < ions.Length; i++)
                        {
                            pc = WriteCellByCell(ions[i].ToString(), arial, 1, 0, 1, 0);
                            table1.AddCell(pc);
                            pc = WriteCellByCell("mg/L", arial, 1, 0, 1, 0);
                            table2.AddCell(pc);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ions.Length; i++)
                        {
                            pc = WriteCellByCell(ions[i].ToString(), ChinesefontNormal, 1, 0, 1, 0);
                            table1.AddCell(pc);
                            pc = WriteCellByCell("mg/L", ChinesefontNormal, 1, 0, 1, 0);
                            table2.AddCell(pc);
                        }
                    }

                    if (Globals.cmbLanguage == "English")
                    {
                        pc = WriteCellByCell("TDS", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("Flow", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("Temperature", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("Pressure", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("Osm. Pressure", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("pH", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("Conductivity at 25°C", arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                    }
                    else
                    {
                        pc = WriteCellByCell("TDS", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("流量", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("温度", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("压力", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("渗透压", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("pH", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell("电导率 @ 25°C", ChinesefontNormal, 1, 0, 1, 0);
                        table1.AddCell(pc);
                    }
                    
                    // Unit cells follow the same row order as the labels, and pH gets a blank
                    // unit. Osmotic pressure reuses pressUnit because both values go through
                    // UnitHelper.ToExtPres.
                    pc = WriteCellByCell("mg/L", arial, 1, 0, 1, 0);
                    table2.AddCell(pc);
                    pc = WriteCellByCell(flowUnit, arial, 1, 0, 1, 0);
                    table2.AddCell(pc);
                    pc = WriteCellByCell(tempUnit, arial, 1, 0, 1, 0);
                    table2.AddCell(pc);
                    pc = WriteCellByCell(pressUnit, arial, 1, 0, 1, 0);
                    table2.AddCell(pc);
                    pc = WriteCellByCell(pressUnit, arial, 1, 0, 1, 0);
                    table2.AddCell(pc);
                    pc = WriteCellByCell(" ", arial, 1, 0, 1, 0);
                    table2.AddCell(pc);
                    pc = WriteCellByCell("µS/cm", arial, 1, 0, 1, 0);
                    table2.AddCell(pc);

                    // Each nested table is wrapped in a single cell, so a whole column of rows
                    // takes up one cell of the 8-column outer row.
                    pc = new PdfPCell(table1);
                    table.AddCell(pc);
                    pc = new PdfPCell(table2);
                    table.AddCell(pc);

                    for (int nSt = 1; nSt <= select; nSt++)
                    {
                        double[] permIons = new double[34];
                        double[] pairConds;
                        
                        // table1 is reused for a new nested column for each stage. Its first row
                        // is the coloured "RO n Stage s" heading, which lines up with the
                        // Parameter/Unit header cells.
                        table1 = new PdfPTable(1);
                        pc = new PdfPCell();
                        if (Globals.cmbLanguage == "English") pc = WriteCellByCell("RO " + n.ToString() + " Stage " + nSt.ToString(), arialBold, 1, 1, 1, 0);
                        else pc = WriteCellByCell("RO " + n.ToString() + " 段 " + nSt.ToString(), ChinesefontBold, 1, 1, 1, 0);
                        pc.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
                        table1.AddCell(pc);
                        // Works on a local copy of the stage's 34 permeate ion values, which is
                        // passed to the composition, TDS, osmotic and conductivity calls below.
                        Array.Copy(RODataHelper.roData[n - 1].stage[nSt - 1].permIons, permIons, 34);
                        DataTable permTable = new DataTable();
                        permTable = StreamsHelper.GetStreamCompositionForOutput(permIons);
                        foreach (DataRow DR in permTable.Rows)
                        {
                            // Rows whose Ion contains "Total" are skipped. The remaining rows sit
                            // beside GetIonName's label rows by position, so both lists need the
                            // same count and order.
                            if (DR["Ion"].ToString().Contains("Total")) continue;
                            double conc1 = Convert.ToDouble(DR["mg/L"]);
                            pc = WriteCellByCell(conc1.ToString("0.00"), arial, 1, 0, 1, 0);
                            table1.AddCell(pc);
                        }
                        Single tds = GetBankTDS(permIons);
                        pc = WriteCellByCell(tds.ToString("0.00"), arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        // The stage permeate flow is converted using dc, the solute weight
                        // percent, and den, the density at that concentration and temperature.
                        // Dividing by den and by (1 - dc/100) gives volumetric flow; for example,
                        // flow 10, den 1.0 and dc 2 give 10 / 1 / 0.98 ≈ 10.20 before unit
                        // conversion.
                        flow = RODataHelper.GetROStagePermFlow(RODataHelper.roData[n - 1], nSt - 1);
                        dc = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[n - 1], nSt - 1))));
                        den = Convert.ToSingle(Chemistry.DensityFromMolal((double)dc, (double)Globals.Temperature));
                        flow = flow / den / (1 - 0.01f * dc); //need to convert from mass to volumetric flow
                        flow = Convert.ToSingle(UnitHelper.ToExtFlow((double)flow, UnitHelper.FlowUnit)); //need to convert from SI
                        // Flows in m3 per day are shown in exponent form, so 1234.5 prints as
                        // "1.23e03". Every other unit uses two decimals.
                        if (UnitHelper.FlowUnit == UnitHelper.FlowUnitOptions.m3pDay) pc = WriteCellByCell(flow.ToString("0.00e00"), arial, 1, 0, 1, 0);
                        else pc = WriteCellByCell(flow.ToString("0.00"), arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        // The pressure shown is the stage back pressure in the display unit. It is
                        // computed here but added after the temperature cell to keep the row
                        // order.
                        press = Convert.ToSingle(UnitHelper.ToExtPres((double)RODataHelper.GetROStageBackPress(RODataHelper.roData[n - 1], nSt - 1), UnitHelper.PresUnit));
                        // The temperature row shows the unit's feed stream temperature set at the
                        // top of the loop, so every stage in one unit shows the same value.
                        permTemp = Globals.Temperature;
                        pc = WriteCellByCell(permTemp.ToString("0.00"), arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = WriteCellByCell(press.ToString("0.00"), arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        // A fresh array of MasterData.maxIonPair entries is created for each
                        // stage, and the same array is passed to both the osmotic pressure call
                        // and the conductivity call.
                        pairConds = new double[MasterData.maxIonPair];
                        permPh = RODataHelper.roData[n - 1].stage[nSt - 1].permPh;
                        strOsmotic = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(permIons, pairConds, (double)Globals.Temperature, (double)permPh, false), UnitHelper.PresUnit).ToString("0.00");
                        pc = WriteCellByCell(strOsmotic, arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        permPh = RODataHelper.roData[n - 1].stage[nSt - 1].permPh;
                        pc = WriteCellByCell(permPh.ToString("0.00"), arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        // Conductivity is formatted to two decimals, read back with
                        // Utilities.GetValue, and formatted again. Values below 10 keep one
                        // decimal (8.46 becomes "8.5"), and larger values are rounded to whole
                        // numbers (123.46 becomes "123").
                        strCond = Chemistry.CalculateConductivityFromPairs(permIons, pairConds, Globals.Temperature, (double)permPh, true).ToString("0.00");
                        if (Utilities.GetValue(strCond) < 10) strCond = Utilities.GetValue(strCond).ToString("0.0");
                        else strCond = Utilities.GetValue(strCond).ToString("0");
                        pc = WriteCellByCell(strCond, arial, 1, 0, 1, 0);
                        table1.AddCell(pc);
                        pc = new PdfPCell(table1);
                        table.AddCell(pc);
                    }
                    // Pads the outer row with borderless empty cells so that 2 label columns, plus
                    // select stage columns, plus padding always make 8. For example, 1 stage gets
                    // 5 pads, 3 stages get 3, and 6 stages get none.
                    if (select == 1)
                    {
                        for (int cn = 0; cn < 5; cn++)
                        {
                            PdfPTable tb2 = new PdfPTable(1);
                            pc = new PdfPCell(tb2);
                            pc.Border = 0;
                            table.AddCell(pc);
                        }
                    }
                    else if (select == 2)
                    {
                        for (int cn = 0; cn < 4; cn++)
                        {
                            PdfPTable tb2 = new PdfPTable(1);
                            pc = new PdfPCell(tb2);
                            pc.Border = 0;
                            table.AddCell(pc);
                        }
                    }
                    else if (select == 3)
                    {
                        for (int cn = 0; cn < 3; cn++)
                        {
                            PdfPTable tb2 = new PdfPTable(1);
                            pc = new PdfPCell(tb2);
                            pc.Border = 0;
                            table.AddCell(pc);
                        }
                    }
                    else if (select == 4)
                    {
                        for (int cn = 0; cn < 2; cn++)
                        {
                            PdfPTable tb2 = new PdfPTable(1);
                            pc = new PdfPCell(tb2);
                            pc.Border = 0;
                            table.AddCell(pc);
                        }
                    }
                    else if (select == 5)
                    {
                        for (int cn = 0; cn < 1; cn++)
                        {
                            PdfPTable tb2 = new PdfPTable(1);
                            pc = new PdfPCell(tb2);
                            pc.Border = 0;
                            table.AddCell(pc);
                        }
                    }
                    table.WidthPercentage = 118f;
                    // The width ratios give the label column 6 parts, the unit column 3, and each
                    // stage column 4, and they must list exactly 8 entries to match PdfPTable(8).
                    // A width of 118 percent makes the table wider than the page's text area.
                    float[] widthst = { 6f, 3f, 4f, 4f, 4f, 4f, 4f, 4f };
                    table.SetWidths(widthst);
                    pdfDoc.Add(table);
                    pdfDoc.NewPage();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
