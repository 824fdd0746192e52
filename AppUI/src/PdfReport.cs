/*
 * Writes a multi-section PDF report of the current flowsheet design with iTextSharp, in English or
 * Chinese depending on Globals.cmbLanguage. CreatePDF reads the report option flags, builds a
 * design title from the FlowsheetData flags, asks the user for a file and opens the shared pdfDoc
 * on it. It then calls each selected section builder in a fixed order, with a page break after
 * each one. Each section starts with PrintHeader, which places the logo, a banner and the version
 * rows. In its finally block it closes the document, stamps "Page n of m" on every page by
 * rewriting the file, and opens the result with the shell.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Globalization;
using Utilities = WinflowsCalcDLL.Utility.Utilities;


namespace AppUI
{
    /// <summary>
    /// Generate PDF for product data.
    /// </summary>
    partial class PdfReport
    {
        #region variables
        /// <summary>
        /// Seawater-type working data, created once when the report object is built.
        /// </summary>
        ROData tempROData = new ROData(ProductType.Seawater);
        int PassType;
        string flowUnit = string.Empty;
        string pressUnit = string.Empty;
        string tempUnit = string.Empty;
        string fluxUnit = string.Empty;
        string designName = string.Empty;
        string version = string.Empty;
        string dbVersion = string.Empty;
        bool isInputSummary = true;
        bool isResultsSummary = true;
        bool isProcessSummary = true;
        bool isStreamsInfo = true;
        bool isElementDetail = false;
        bool isEDI = true;
        bool isERD = false;
        bool isCapex = false;
        double FlowPass1 = 0;
        double FlowPass2 = 0;
        double FlowPass3 = 0;
        double MainFeedFlow = 0;
        double PressPass1 = 0;
        double PressPass2 = 0;
        double PressPass3 = 0;
        Stopwatch watch = new Stopwatch();
        string path = string.Empty;
        double TotalPermPass1 = 0;
        double TotalPermPass2 = 0;
        double TotalPermPass3 = 0;

        /// <summary>
        /// Fixed six-slot array; any index beyond 5 throws.
        /// </summary>
        int[] SoftnerID = new int[6];

        /// <summary>
        /// A4 page with 60-point left and right margins and 40-point top and bottom margins; one
        /// instance serves the whole report and is closed and nulled by ReleaseComObject.
        /// </summary>
        iTextSharp.text.Document pdfDoc = new iTextSharp.text.Document(PageSize.A4, 60, 60, 40, 40);
        /// <summary>
        /// White bold text, meant for cells painted with the dark blue banner colour.
        /// </summary>
        Font arialBold = FontFactory.GetFont("Arial", "Cp1252", true, 10, Font.NORMAL | Font.BOLD, BaseColor.White);
        Font arialBold_gray = FontFactory.GetFont("Arial", "Cp1252", true, 10, Font.NORMAL | Font.BOLD, BaseColor.Black);
        Font arial = FontFactory.GetFont("Arial", "Cp1252", true, 10, Font.NORMAL, BaseColor.Black);
        /// <summary>
        /// Filled in by the constructor from a Unicode TrueType file so Chinese text can be drawn.
        /// </summary>
        Font ChinesefontNormal = null;
        Font ChinesefontBold = null;

        DAL objDAL = new DAL();
        #endregion


        public PdfReport()
        {
            string ARIALUNIpath = string.Empty;

            // The font folder is a sibling of the startup folder: the parent of
            // Application.StartupPath joined with ChineseFont.
            ARIALUNIpath = Directory.GetParent(Application.StartupPath).FullName;
            ARIALUNIpath = Path.Combine(ARIALUNIpath, "ChineseFont", "ARIALUNI.TTF");

            // IDENTITY_H encoding with embedding lets any Unicode glyph in the file be written and
            // shown without that font installed; CreateFont throws if the file is missing, so
            // construction fails then.
            ChinesefontNormal = new Font(BaseFont.CreateFont(ARIALUNIpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED), 10, Font.NORMAL);
            ChinesefontBold = new Font(BaseFont.CreateFont(ARIALUNIpath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED), 10, Font.BOLD);

        }


        /// <summary>
        /// Create a PDF document
        /// </summary>
        /// <param name="img"> Image used to generate HTR Graphs</param>
        public void CreatePDF(System.Drawing.Image img, System.Drawing.Image imgEDI)
        {
            string path = string.Empty;
            Process[] processes = null;
            int[] similarprocessesbefore = new int[10];

            // The caller's culture is saved here and restored in the finally block, whatever path
            // the method takes.
            var culture = Thread.CurrentThread.CurrentCulture;
            var ci = culture;
            PdfWriter pdfWrite = null;
            try
            {
                // Forcing en-US makes numbers format with a dot decimal separator while the
                // sections are written, whatever the user's locale.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                CheckReportOptions();

                #region nothing selected
                // With every section flag off, the method returns before any dialog or file is
                // created; the finally block still runs, but with no process list and an empty
                // path it does nothing more.
                if (!isCapex && !isEDI && !isElementDetail && !isERD && !isInputSummary && !isProcessSummary && !isResultsSummary && !isStreamsInfo)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("No Report Selected. Check Report Options.");
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("没有选择报告。选取报告选项。");
                    return;
                }
                #endregion

                #region generate
                flowUnit = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                pressUnit = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                tempUnit = UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
                fluxUnit = UnitHelper.GetUnitName(4, UnitHelper.FluxUnit);

                // These blocks run in order and each later match overwrites designName, so when
                // several flags are set the last one wins; with none set, or with a language other
                // than the two handled, designName keeps its previous value.
                if (FlowsheetData.isSingleStage)
                    if (Globals.cmbLanguage == "English")
                        designName = "Single Pass Design";
                    else if (Globals.cmbLanguage == "Chinese")
                        designName = "单级设计";
                if (FlowsheetData.isTwoPass)
                {
                    if (Globals.cmbLanguage == "English") designName = "Two Pass Design";
                    else if (Globals.cmbLanguage == "Chinese") designName = "两级设计";
                    if (FlowsheetData.isInterPump)
                    {
                        if (Globals.cmbLanguage == "English") designName += " with Interpass Pump";
                        else if (Globals.cmbLanguage == "Chinese") designName += " with  级间泵";
                    }
                }
                if (FlowsheetData.isTwoStage)
                {
                    if (Globals.cmbLanguage == "English") designName = "Two Stage Design";
                    else if (Globals.cmbLanguage == "Chinese") designName = "两阶段设计";
                    if (FlowsheetData.isInterPump)
                    {
                        if (Globals.cmbLanguage == "English") designName += " with Interstage Pump";
                        else if (Globals.cmbLanguage == "Chinese") designName += " with  段间泵";
                    }
                }
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    if (Globals.cmbLanguage == "English") designName = "Three Pass Design";
                    else if (Globals.cmbLanguage == "Chinese") designName = "三种孔型设计";
                    if (FlowsheetData.isInterPump)
                    {
                        if (Globals.cmbLanguage == "English") designName += " with Interpass Pump";
                        else if (Globals.cmbLanguage == "Chinese") designName += " with  级间泵";
                    }
                    // With an interpass pump the English title becomes "Three Pass Design with
                    // Interpass Pump and Preproduct Pump"; without one, " with" plus " Preproduct
                    // Pump" gives "Three Pass Design with Preproduct Pump".
                    if (FlowsheetData.isPreProductPump)
                    {
                        if (Globals.cmbLanguage == "English")
                            designName = designName + (FlowsheetData.isInterPump == true ? " and " : " with") + " Preproduct Pump";
                        else if (Globals.cmbLanguage == "Chinese")
                            designName += (FlowsheetData.isInterPump == true ? " and " : " with") + " 产水泵";
                    }
                }

                SaveFileDialog dg = new SaveFileDialog();
                dg.DefaultExt = "*.pdf";
                dg.Filter = "pdf | *.pdf";
                dg.AddExtension = true;
                if (dg.ShowDialog() == DialogResult.OK)
                {
                    path = dg.FileName;
                    try
                    {
                        // FileMode.Create truncates an existing file; if another program holds it
                        // open the constructor throws, the catch shows a message and returns with
                        // path empty, so the finally block skips the page stamping.
                        pdfWrite = PdfWriter.GetInstance(pdfDoc, new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
                    }
                    catch (Exception)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Please close pdf file before generating the Report.");
                        else
                            MessageBox.Show("生成报告前请关掉pdf文件");
                        path = string.Empty;
                        return;
                    }
                }
                else
                {
                    // A cancelled dialog clears path so nothing is stamped or opened afterwards.
                    path = string.Empty;
                    return;
                }

                int totalpageCount = 0;
                // The document must be opened after the writer is attached and before any section
                // adds content.
                pdfDoc.Open();
                if (isInputSummary)
                {
                    InputDataSummery();
                    pdfDoc.NewPage();
                }
                if (isResultsSummary)
                {
                    ResultSummery();
                    pdfDoc.NewPage();
                }
                if (isProcessSummary)
                {
                    ProcessData(img);
                    pdfDoc.NewPage();
                }
                if (isStreamsInfo)
                {
                    StreamsInfo();
                    pdfDoc.NewPage();
                }
                // The page break runs even when the flowsheet has no EDI section to write.
                if (isEDI)
                {
                    if (FlowsheetData.isEDI)
                        EDIData(imgEDI);
                    pdfDoc.NewPage();
                }
                // At most one energy-recovery section is written, chosen in the order turbo,
                // Pelton, then ERI.
                if (isERD)
                {
                    if (FlowsheetData.isTurbo)
                        PressExchanger();
                    else if (FlowsheetData.isPelton)
                        PeltonWheel();
                    else if (FlowsheetData.isERI)
                        WorkExchangerSection();
                }
                // This page break sits outside the ERD block, so it runs whatever isERD holds.
                pdfDoc.NewPage();
                if (isCapex)
                {
                    CapexOpexSheet();
                }

                // Snapshot of the Acrobat Reader processes running once the content is written;
                // the finally block compares it with a second snapshot.
                processes = Process.GetProcessesByName("AcroRd32");

                #endregion
            }
            finally
            {
                // Closing the document flushes and closes the output file, which has to happen
                // before its bytes are read back below.
                ReleaseComObject();

                byte[] bytes;
                // The list stays null if an exception is thrown before the snapshot, and then no
                // process is touched.
                if (processes != null)
                {
                    int[] areadyopendPids = new int[processes.Length];
                    int count = 0;
                    foreach (Process DelpOpenEFData in processes)
                    {
                        areadyopendPids[count] = DelpOpenEFData.Id;
                        count++;
                    }
                    // Any AcroRd32 process in this second snapshot whose id is absent from the
                    // first one is killed; processes already open at the snapshot are left alone.
                    Process[] similarAftr = Process.GetProcessesByName("AcroRd32");

                    foreach (Process DelpOpenEFData in similarAftr)
                    {
                        int flag = Array.IndexOf(areadyopendPids, DelpOpenEFData.Id, 0);
                        if (flag == -1) DelpOpenEFData.Kill();
                    }
                }
                // Restores the culture saved at the start.
                Thread.CurrentThread.CurrentCulture = ci;

                // Path is empty when the dialog was cancelled, the file could not be opened, or no
                // section was selected.
                if (path != string.Empty)
                {
                    // Reading the whole file into memory first lets the same path be overwritten
                    // after the reader is disposed.
                    using (var pdfReader = new PdfReader(File.ReadAllBytes(path)))
                    {
                        // create memory stream to save to
                        using (var memoryStream = new MemoryStream())
                        {
                            // the stamper will write to the memory stream
                            using (var stamper = new PdfStamper(pdfReader, memoryStream))
                            {
                                // loop over each page, total page count is needed
                                for (var pageIndex = 1;
                                    pageIndex <= pdfReader.NumberOfPages;
                                    pageIndex++)
                                {
                                    // Draws the label centred at x = 550, y = 10 points from the
                                    // bottom-left corner, unrotated; for example the third page of
                                    // seven reads "Page 3 of 7".
                                    ColumnText.ShowTextAligned(stamper.GetOverContent(pageIndex), Element.ALIGN_CENTER,
   new Phrase(String.Format("Page {0} of {1}", pageIndex, pdfReader.NumberOfPages)),
       550f, 10, 0);

                                }
                            }
                            // The bytes are taken only after the stamper's using block ends,
                            // because disposing the stamper is what writes the finished PDF into
                            // the memory stream.
                            bytes = memoryStream.ToArray();
                        }
                    }

                    File.WriteAllBytes(path, bytes);

                    // UseShellExecute opens the file with the program registered for .pdf; a
                    // Win32Exception, raised for example when no program is registered, is ignored
                    // so the saved report still stands.
                    var padventure = new Process();
                    padventure.StartInfo.FileName = path;
                    padventure.StartInfo.UseShellExecute = true;
                    try { padventure.Start(); } catch (System.ComponentModel.Win32Exception) { }
                }
            }
        }

        /// <summary>
        /// to release the pdf reader file
        /// </summary>
        public void ReleaseComObject()
        {
            // The null check makes repeated calls harmless; after the first call the field is null
            // and the document cannot be used again.
            if (pdfDoc == null)
                return;
            pdfDoc.Close();
            pdfDoc = null;
        }

        #region Print Report Header
        /// <summary>
        /// function to print header in the pdf report
        /// </summary>
        /// <param name="arialHeader"> font </param>
        /// <param name="HeaderValue"> name to be printed </param>
        private void PrintHeader(Font arialHeader, string HeaderValue)
        {
            // create table of two column
            PdfPTable pdfHeaderTable = new PdfPTable(2);

            // The logo resource is turned into PNG bytes because the PDF library builds images
            // from encoded data.
            iTextSharp.text.Image logoImage = iTextSharp.text.Image.GetInstance(PngBytes(Properties.Resources.prironex_logo));

            // Absolute position 500, 800 puts the logo near the top-right of an A4 page (595 by
            // 842 points), outside the normal flow; 28 / 10f scales it to 2.8 percent.
            logoImage.SetAbsolutePosition(500, 800f);
            logoImage.ScalePercent(28 / 10f);
            pdfDoc.Add(logoImage);


            PdfPCell cel1 = WriteCellByCell("Prironex Water Technologies & Solutions", arialBold, 2, 1, 1, 0);
            // Dark blue banner (RGB 0, 98, 169) behind the white bold company line.
            cel1.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));

            pdfHeaderTable.AddCell(cel1);

            // Utilities.Version also returns a database version through its out argument, but that
            // value is replaced at once by MasterData.CurrentDBVersion.
            version = Utilities.Version(out dbVersion);
            dbVersion = MasterData.CurrentDBVersion;
            version = "Winflows Version " + version;
            dbVersion = "DataBase Version " + dbVersion;
            cel1 = WriteCellByCell(version, arialHeader, 0, 0, 1, 0);
            pdfHeaderTable.AddCell(cel1);

            cel1 = WriteCellByCell(dbVersion, arialHeader, 0, 2, 1, 0);
            pdfHeaderTable.AddCell(cel1);

            // A width of 118 percent makes the table wider than the space between the page
            // margins.
            pdfHeaderTable.WidthPercentage = 118;
            pdfDoc.Add(pdfHeaderTable);


            PdfPTable materialInventryTable = new PdfPTable(1);

            // The title always uses the Unicode bold font, so both English and Chinese titles
            // render.
            cel1 = WriteCellByCell(HeaderValue, ChinesefontBold, 1, 1, 1, 0);
            // The English match ignores case through ToUpper; the Chinese match is exact. Only the
            // process data sheet title gets a white background here.
            if (HeaderValue.ToUpper() == "PROCESS DATA SHEET" || HeaderValue == "工艺数据表")
                cel1.BackgroundColor = new BaseColor(System.Drawing.Color.White);

            materialInventryTable.AddCell(cel1);
            materialInventryTable.WidthPercentage = 118;
            pdfDoc.Add(materialInventryTable);
        }
        #endregion

        #region Print Element Report Header
        /// <summary>
        /// Same layout as PrintHeader without the version rows, and the process data sheet title is
        /// painted in the banner blue instead of white.
        /// </summary>
        private void PrintElementHeader(Font arialHeader, string HeaderValue)
        {
            // create table of two column
            PdfPTable pdfHeaderTable = new PdfPTable(2);

            iTextSharp.text.Image logoImage = iTextSharp.text.Image.GetInstance(PngBytes(AppUI.Properties.Resources.prironex_logo));

            logoImage.SetAbsolutePosition(500, 800f);
            logoImage.ScalePercent(28 / 10f);
            pdfDoc.Add(logoImage);


            PdfPCell cel1 = WriteCellByCell("Prironex Water Technologies & Solutions", arialBold, 2, 1, 1, 0);
            cel1.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));

            pdfHeaderTable.AddCell(cel1);


            pdfHeaderTable.WidthPercentage = 118;
            pdfDoc.Add(pdfHeaderTable);


            PdfPTable materialInventryTable = new PdfPTable(1);

            cel1 = WriteCellByCell(HeaderValue, ChinesefontBold, 1, 1, 1, 0);
            if (HeaderValue.ToUpper() == "PROCESS DATA SHEET" || HeaderValue == "工艺数据表")
                cel1.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));

            materialInventryTable.AddCell(cel1);
            materialInventryTable.WidthPercentage = 118;
            pdfDoc.Add(materialInventryTable);
        }
        #endregion

        #region Input Data Summary
        /// <summary>
        /// Prepare input summary data
        /// </summary>
        private void InputDataSummery()
        {
            // Feed source data is initialised before any of the input sections below are printed.
            MasterData.InitFeedSource();
            // For a language other than the two handled, no header is printed but the sections
            // below still are.
            if (Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "Input Data Summary");
            else if (Globals.cmbLanguage == "Chinese")
                PrintHeader(arialBold_gray, "输入信息");
            PrintProjectInformation();
            PrintFlowsheetConfiguration();
            PrintFeedInformation(false);
            PrintFlowRateSpecifications();
            PrintArrayData();
            PrintDosingSpec();
            PrintStrippingSpec();
        }
        #endregion

        #region Result Summary
        /// <summary>
        /// Prepare result summary data
        /// </summary>
        private void ResultSummery()
        {
            if (Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "Results Summary");
            else if (Globals.cmbLanguage == "Chinese")
                PrintHeader(arialBold_gray, "结果摘要");
            // print flow data
            PrintFlowData();
            // print system data
            PrintSystemData();
            // print array summery data
            PrintArraySummeryData();
            // print analytical data
            PrintAnalyticalData();

        }
        #endregion

        #region Process Data
        /// <summary>
        /// Prepare process data
        /// </summary>
        private void ProcessData(System.Drawing.Image img)
        {
            if (Globals.cmbLanguage == "English")
                PrintHeader(arialBold_gray, "Process Data Sheet");
            else if (Globals.cmbLanguage == "Chinese")
                PrintHeader(arialBold_gray, "工艺数据表");

            // The flowsheet picture passed in by the caller is converted to PNG, left aligned and
            // scaled to half size.
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(PngBytes(img));
            gif.Alignment = iTextSharp.text.Image.ALIGN_LEFT;

            gif.IndentationRight = 42;
            gif.ScalePercent(50f, 50f);

            pdfDoc.Add(gif);

            // The same flow table also appears in the results summary section.
            PrintFlowData();

            // print system data
            // print ro data
            //print pump data
            //print dose section

            PrcessSysData();

            ProcessROSection();

            ProcessPumpSection();

            ProcessDoseSection();

        }
        #endregion
        /// <summary>
        /// The PDF library takes pictures as encoded bytes: a System.Drawing image as PNG.
        /// </summary>
        private static byte[] PngBytes(System.Drawing.Image image)
        {
            // ToArray is read inside the using block, before the stream is disposed.
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
