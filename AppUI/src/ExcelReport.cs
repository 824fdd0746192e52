/*
 * Builds a multi-sheet report by filling a language- and unit-specific workbook template through
 * Excel interop. StartPoint drives the run. It checks that at least one section is selected,
 * composes the design title, picks the template and asks for an output file. It then starts Excel
 * and, for each section, either fills its sheet through a helper or hides it. Each helper finds
 * its sheet by its English or Chinese name, activates it, writes the shared header and its own
 * data, then releases its worksheet COM reference. The static app field holds the Excel instance,
 * and the finally block releases COM references, kills the Excel processes this run started,
 * restores the thread culture and opens the output file.
 */
using System;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Windows.Forms;
using System.IO;

using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Data.Common;
using System.Runtime.Remoting.Services;

namespace AppUI
{
    public partial class ExcelReport
    {
        private int row;
        private int PassType;
        /// <summary>
        /// Holds the Excel instance for the current report. StartPoint assigns it, and
        /// HideWorkSheet and the sheet-hiding steps reach the workbook through app.ActiveWorkbook,
        /// so they work only after a workbook has been opened in it. Being static, it is shared by
        /// every ExcelReport instance.
        /// </summary>
        public static Excel.Application app;

        /// <summary>
        /// A very hidden sheet is not listed in Excel's Unhide dialog and can be shown again only
        /// from code.
        /// </summary>
        private void HideWorkSheet(string sheetName)
        {            
            (app.ActiveWorkbook.Sheets[sheetName] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
        }
        /// <summary>
        /// Generates the report end to end. img goes only to the Process Data sheet. When
        /// isExcelReport is true, the template is copied to the chosen .xls file, and that copy is
        /// filled and saved. When it is false, the template itself is opened, filled and never
        /// saved. Every early return still passes through the finally block.
        /// </summary>
        public void StartPoint(System.Drawing.Image img, bool isExcelReport)
        {
            string fileName = string.Empty;
            string tempFileName = string.Empty;
            
            // Snapshots of running EXCEL processes, taken just before and just after the
            // Application is created, that the finally block uses to choose which processes to
            // kill. Both stay null when the method returns before Excel is started, which skips
            // that cleanup.
            System.Diagnostics.Process[] processBefore = null;
            int[] processIDBefore = new int[10];
            System.Diagnostics.Process[] processStarted = null;
            
            // The caller's culture is kept here and restored in the finally block on every path
            // out of the method.
            CultureInfo oldCI = null;

            Thread ct = Thread.CurrentThread;
            oldCI = ct.CurrentCulture;

            // Stays null unless Open succeeds, so the finally block releases it only when a
            // workbook was actually opened.
            Excel.Workbook workBook = null;
           
            try
            {
                // en-US is set for the whole run so that any culture-sensitive formatting done
                // while filling the sheets uses its conventions, such as a period as decimal
                // separator, whatever the user's regional settings.
                ct.CurrentCulture = new CultureInfo("en-US");
                
                // The section flags tested next are read only after this call.
                CheckReportOptions();

                // With no section selected there is nothing to fill, so the method returns before
                // any dialog or Excel process is opened. The finally block then restores the
                // culture and calls ReleaseComObject without killing any process.
                if (!isCapex && !isEDI && !isElementDetail && !isERD && !isInputSummary && !isProcessSummary && !isResultsSummary && !isStreamsInfo)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("No Report Selected. Check Report Options.");
                    else if (Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("没有选择报告。选取报告选项。");

                    return;
                }

                // Display names of the current flow, pressure, temperature and flux units are
                // looked up once and stored in members before any sheet is filled.
                flowUnit = UnitHelper.GetUnitName((short)WinflowsCalcDLL.Globals.UnitFields.FlowFlux, UnitHelper.FlowUnit);
                pressUnit = UnitHelper.GetUnitName((short)WinflowsCalcDLL.Globals.UnitFields.pressure, UnitHelper.PresUnit);
                tempUnit = UnitHelper.GetUnitName((short)WinflowsCalcDLL.Globals.UnitFields.temperature, UnitHelper.TempUnit);
                fluxUnit = UnitHelper.GetUnitName((short)WinflowsCalcDLL.Globals.UnitFields.Flux, UnitHelper.FluxUnit);

                // The design checks are separate ifs, so when more than one flowsheet flag is set
                // the last matching block wins; for example, isTwoPass and isTwoStage both true
                // give the two-stage title. The single-stage block sets a title only for English
                // or Chinese, while the later blocks use the Chinese title for any non-English
                // language.
                if (WinflowsCalcDLL.FlowsheetData.isSingleStage)
                {
                    if (Globals.cmbLanguage == "English")
                        designName = "Single Pass Design";
                    else if(Globals.cmbLanguage == "Chinese")
                        designName = "单级设计";
                }
                if (WinflowsCalcDLL.FlowsheetData.isTwoPass)
                {
                    if (Globals.cmbLanguage == "English")
                        designName = "Two Pass Design";
                    else
                        designName = "两级设计";

                    if (WinflowsCalcDLL.FlowsheetData.isInterPump)
                    {
                        if (Globals.cmbLanguage == "English")
                            designName += " with Interpass Pump";
                        else
                            designName += " with  级间泵";
                    }
                }
                if (WinflowsCalcDLL.FlowsheetData.isTwoStage)
                {
                    if (Globals.cmbLanguage == "English")
                        designName = "Two Stage Design";
                    else
                        designName = "两阶段设计";

                    if (WinflowsCalcDLL.FlowsheetData.isInterPump)
                    {
                        if (Globals.cmbLanguage == "English")
                            designName += " with Interstage Pump";
                        else
                            designName += " with  级间泵";
                            
                    }
                }
                if ((WinflowsCalcDLL.FlowsheetData.isThreePass) || (WinflowsCalcDLL.FlowsheetData.isThreePassInter))
                {
                    if (Globals.cmbLanguage == "English")
                        designName = "Three Pass Design";
                    else
                        designName = "三种孔型设计";

                    if (WinflowsCalcDLL.FlowsheetData.isInterPump)
                    {
                        if (Globals.cmbLanguage == "English")
                            designName += " with Interpass Pump";
                        else
                            designName += " with  级间泵";
                    }
                    // The joining word depends on whether an interpass pump was already appended.
                    // In English, a three-pass design with only a preproduct pump becomes "Three
                    // Pass Design with Preproduct Pump".
                    if (WinflowsCalcDLL.FlowsheetData.isPreProductPump)
                    {
                        if (Globals.cmbLanguage == "English")
                            designName += (WinflowsCalcDLL.FlowsheetData.isInterPump ? " and " : " with") + " Preproduct Pump";
                        else
                            designName += (WinflowsCalcDLL.FlowsheetData.isInterPump ? " and " : " with") + " 产水泵";
                    }
                }

                // The template folder is Report under the parent of the executable's folder. The
                // combined Report.xls path is what remains when the language is neither English
                // nor Chinese.
                string n = Directory.GetParent(Application.StartupPath).FullName; 
                path = Path.Combine(n, "Report");
                path = Path.Combine(path, "Report.xls");

                // CMS flow units select a separate template; for example, Chinese with CMS gives
                // Report\Report_Chinese - CMS.xls.
                if (Globals.cmbLanguage == "English")
                {
                    if (UnitHelper.FlowUnit == (int)WinflowsCalcDLL.Globals.flowUnits.CMS)
                        path = n + @"\Report\Report - CMS.xls";
                    else
                        path = n + @"\Report\Report.xls";
                }
                else if (Globals.cmbLanguage == "Chinese")
                {
                    if (UnitHelper.FlowUnit == (int)WinflowsCalcDLL.Globals.flowUnits.CMS)
                        path = n + @"\Report\Report_Chinese - CMS.xls";
                    else
                        path = n + @"\Report\Report_Chinese.xls";
                }
                // The hard-coded backslashes above are mapped to the platform separator, which
                // leaves the path unchanged on Windows.
                path = path.Replace('\\', Path.DirectorySeparatorChar);


                // Both modes ask for an output name; the filter only changes which extension is
                // proposed and appended.
                SaveFileDialog saveDia = new SaveFileDialog();

                if (isExcelReport)
                {
                    saveDia.DefaultExt = "*.xls";
                    saveDia.Filter = "Excel Worksheet | *.xls";
                    saveDia.AddExtension = true;
                }
                else
                {
                    saveDia.DefaultExt = "*.pdf";
                    saveDia.Filter = "pdf | *.pdf";
                    saveDia.AddExtension = true;

                }

                // Cancel clears fileName and returns, so the finally block opens nothing.
                if (saveDia.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveDia.FileName;
                    try
                    {
                        // Only the Excel report copies the template here, overwriting any existing
                        // file of that name. In the PDF mode fileName is kept, but nothing is
                        // copied to it.
                        if (isExcelReport)
                            File.Copy(path, fileName, true);
                    }
                    catch (Exception)
                    {
                        // Any copy failure is reported as an open Excel file. fileName is cleared
                        // so that the finally block does not open whatever file is already at that
                        // path.
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Please close excel file before generating the Report.");
                        else if (Globals.cmbLanguage == "Chinese")
                            MessageBox.Show("请在生成报告之前关闭 Excel 文件。");

                        fileName = string.Empty;


                        return;
                    }
                }
                else
                {
                    fileName = string.Empty;
                    return;
                }


                // Taken before the Application exists, so an EXCEL process missing from this list
                // can be attributed to this run.
                processBefore = Process.GetProcessesByName("EXCEL");


                app = new Excel.Application();
                processStarted = Process.GetProcessesByName("EXCEL");


                // watch times each step. Each elapsed value goes only to the trace output and does
                // not affect the report.
                watch.Reset();
                watch.Start();

                // Blocks user input to Excel while the sheets are written. It is set back to true
                // before the first visible sheet is activated.
                app.Interactive = false;

                // The Excel report opens the copy it just made, while the PDF mode opens the
                // template itself. The positional arguments open the file writable (ReadOnly
                // false) and ignore any read-only recommendation.
                if (isExcelReport)
                    workBook = app.Workbooks.Open
                       (fileName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t",
                       true, false, 0, true);
                else
                    workBook = app.Workbooks.Open
                      (path, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t",
                      true, false, 0, true);

                watch.Stop();

                Trace.WriteLine("Workbook : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();


                // The out value from Utilities.Version is replaced by MasterData.CurrentDBVersion.
                // Prefixes are added to both strings only when a program version was found, so an
                // empty version leaves dbVersion as the bare database version.
                version = Utilities.Version(out dbVersion);
                dbVersion = MasterData.CurrentDBVersion;
                if (version != string.Empty)
                {
                    version = "Winflows Version " + version;
                    dbVersion = "DataBase Version " + dbVersion;
                }

                // Each section below follows the same rule: a selected section is filled by its
                // helper, otherwise its sheet is made very hidden. Sheets are looked up by their
                // English or Chinese names, so a name missing from the template raises an
                // exception that ends the run in the catch block.
                if (isInputSummary)
                {
                    InputSummarySheet(workBook);
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                        (app.ActiveWorkbook.Sheets["Input Data Summary"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    else
                        (app.ActiveWorkbook.Sheets["输入信息"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;

                }
                watch.Stop();
                Trace.WriteLine("Input Summ : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                if (isResultsSummary)
                {
                    ResultSummary(workBook);
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                        (app.ActiveWorkbook.Sheets["Results Summary"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    else
                        (app.ActiveWorkbook.Sheets["结果摘要"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                }
                watch.Stop();
                Trace.WriteLine("result Summ : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                if (isProcessSummary)
                {
                    ProcessData(workBook, img);
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                        (app.ActiveWorkbook.Sheets["Process Data"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    else
                        (app.ActiveWorkbook.Sheets["工艺数据"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                }


                watch.Stop();
                Trace.WriteLine("Process Summ : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                if (isStreamsInfo)
                {
                    StreamsSection(workBook);
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                        (app.ActiveWorkbook.Sheets["Streams Info"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    else
                        (app.ActiveWorkbook.Sheets["流股"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                }
                watch.Stop();
                Trace.WriteLine("Streams : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                if (isElementDetail)
                {
                    ElementDetails(workBook);
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                        (app.ActiveWorkbook.Sheets["Element Detail Data"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    else
                        (app.ActiveWorkbook.Sheets["膜元件信息"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                }
                watch.Stop();
                Trace.WriteLine("Elements : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                // The EDI sheet has one name in both templates, so it needs no language check.
                if (isEDI)
                {
                    EDISection(workBook);
                }
                else
                    (app.ActiveWorkbook.Sheets["EDI"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                watch.Stop();
                Trace.WriteLine("EDI : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                // With ERD selected, each of the three energy-recovery sheets is filled or hidden
                // by its own flowsheet flag, so any combination of them can appear. Without ERD,
                // all three are hidden.
                if (isERD)
                {
                    if (FlowsheetData.isERI)
                    {
                        WXSection(workBook);
                    }
                    else
                    {
                        if (Globals.cmbLanguage == "English")
                            (app.ActiveWorkbook.Sheets["Work Exchanger"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        else
                            (app.ActiveWorkbook.Sheets["功交换器"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    }
                    if (FlowsheetData.isTurbo)
                    {
                        PXSection(workBook);
                    }
                    else
                    {
                        if (Globals.cmbLanguage == "English")
                            (app.ActiveWorkbook.Sheets["Turbo"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        else
                            (app.ActiveWorkbook.Sheets["涡轮"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;

                    }
                    if (FlowsheetData.isPelton)
                    {
                        PeltonWheelSection(workBook);
                    }
                    else
                    {
                        if (Globals.cmbLanguage == "English")
                            (app.ActiveWorkbook.Sheets["Pelton Wheel"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        else
                            (app.ActiveWorkbook.Sheets["Pelton轮"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;

                    }
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                    {
                        (workBook.Sheets["Work Exchanger"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        (workBook.Sheets["Turbo"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        (workBook.Sheets["Pelton Wheel"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                    }
                    else
                    {
                        (workBook.Sheets["功交换器"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        (workBook.Sheets["涡轮"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;
                        (workBook.Sheets["Pelton轮"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetVeryHidden;

                    }
                }
                // Unlike the other sections, an unselected Capex-Opex sheet is only hidden, so the
                // user can still unhide it from Excel.
                if (isCapex)
                {
                    CapexOpex(workBook);
                }
                else
                    (workBook.Sheets["Capex-Opex"] as Excel.Worksheet).Visible = Excel.XlSheetVisibility.xlSheetHidden;
                // This runs after WXSection because that helper finds the sheet by its original
                // name. When the first ERDLocator row's Item equals the PX type, both the title in
                // cell A3 and the sheet name are changed. With no rows, nothing is renamed.
                if (FlowsheetData.isERI)
                {
                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                        if (Utilities.GetValue(WinflowsData.ERDLocator.Rows[0][(int)Flows4Fields.Item]) == Convert.ToSingle(ERDTypes.PX))
                        {
                            if (Globals.cmbLanguage == "English")
                            {
                                (workBook.Sheets["Work Exchanger"] as Excel.Worksheet).Cells[3, 1] = "Pressure Exchanger";
                                (workBook.Sheets["Work Exchanger"] as Excel.Worksheet).Name = "Pressure Exchanger";
                            }
                            else
                            {
                                (workBook.Sheets["功交换器"] as Excel.Worksheet).Cells[3, 1] = "压力交换器";
                                (workBook.Sheets["功交换器"] as Excel.Worksheet).Name = "压力交换器";

                            }
                        }
                }
                watch.Stop();
                Trace.WriteLine("UF Pretreatment : " + watch.ElapsedMilliseconds);
                watch.Reset();
                watch.Start();

                app.Interactive = true;
                // The workbook is left showing its first visible sheet instead of whichever section was
                // filled last.
                if (app.ActiveWorkbook.Worksheets.Count > 0)
                    for (int i = 1; i <= app.ActiveWorkbook.Worksheets.Count; i++)
                        if ((app.ActiveWorkbook.Worksheets[i] as Excel.Worksheet).Visible == Excel.XlSheetVisibility.xlSheetVisible)
                        {
                            (app.ActiveWorkbook.Worksheets[i] as Excel.Worksheet).Activate();
                            break;
                        }
                // Only the Excel report is saved, in place over the copied file; the template
                // opened for the PDF mode is left unsaved.
                if (isExcelReport)
                    workBook.Save();
                watch.Stop();
                Trace.WriteLine("End : " + watch.ElapsedMilliseconds);
                watch.Reset();



            }
            catch (Exception ex)
            {

                // Any failure while filling is shown as a message, and the method continues into
                // the finally block, which still cleans up and may open a partly written file.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Releasing the workbook's runtime callable wrapper drops this method's hold on
                // the Excel object. IsComObject guards the call because ReleaseComObject throws
                // for objects that are not COM wrappers.
                if (workBook != null)
                {
                    if (Marshal.IsComObject(workBook)) Marshal.ReleaseComObject(workBook);
                    workBook = null;
                }
                ReleaseComObject();


                // Excel processes that were not running before this report started are taken to be
                // the ones this method created, and are killed. Only those already running just
                // after the Application was created are killed, so an Excel opened later stays running.
                if (processBefore != null)
                {
                    // Collects the IDs of the EXCEL processes seen before the Application was
                    // created, one per snapshot entry, so they can be matched by Array.IndexOf
                    // below.
                    processIDBefore = new int[processBefore.Length];

                    int nCount = 0;
                    foreach (System.Diagnostics.Process procBefor in processBefore)
                    {
                        processIDBefore[nCount] = procBefor.Id;
                        nCount++;
                    }

                    System.Diagnostics.Process[] processAfter = System.Diagnostics.Process.GetProcessesByName("EXCEL");

                    // Example: before holds {100}, started holds {100, 200} and after holds {100,
                    // 200, 300}; 100 existed before and 300 appeared later, so only 200 is killed.
                    // If creating the Application threw, processStarted is null, and every EXCEL
                    // process absent from the first snapshot is killed.
                    foreach (System.Diagnostics.Process procAfter in processAfter)
                    {
                        int index = Array.IndexOf(processIDBefore, procAfter.Id, 0);

                        if (index == -1 && (processStarted == null || Array.Exists(processStarted, p => p.Id == procAfter.Id)))
                            procAfter.Kill();
                    }
                }
                ct.CurrentCulture = oldCI;

                // fileName is non-empty only after the dialog returned OK and the copy succeeded.
                // Cancel and a failed copy both clear it, so nothing is opened in those cases. An
                // existing file is still opened after an exception in the try block, with whatever was
                // written up to that point.
                if (fileName != string.Empty && File.Exists(fileName))
                {
                    // UseShellExecute opens the file with the program associated with its
                    // extension. A Win32Exception, such as when no program is associated, is
                    // ignored so this last cleanup step cannot throw.
                    Process process = new Process();
                    process.StartInfo.FileName = fileName;
                    process.StartInfo.UseShellExecute = true;

                    try { process.Start(); } catch (System.ComponentModel.Win32Exception) { }
                }
            }

        }

        private void RemoveBlankRows(Microsoft.Office.Interop.Excel._Workbook oWB)
        {
        }

        /// <summary>
        /// Fills the input summary sheet. MasterData.InitFeedSource runs before any printing, and
        /// then the header, project, flowsheet, feed, flow-rate, array, dosing and stripping blocks
        /// are written in that order.
        /// </summary>
        private void InputSummarySheet(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet;


            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Input Data Summary"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["输入信息"];


            MasterData.InitFeedSource();

            // Each helper activates its sheet before writing, so the last filled sheet stays
            // active until StartPoint activates the first visible one at the end.
            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            PrintProjectInformation(oWorksheet);

            PrintFlowsheetConfiguration(oWorksheet);

            PrintFeedInformation(oWorksheet, false);

            PrintFlowRateSpecifications(oWorksheet);

            PrintArrayData(oWorksheet);

            PrintDosingSpec(oWorksheet);

            PrintStrippingSpec(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// Fills the results summary sheet with the header followed by the flow data.
        /// </summary>
        private void ResultSummary(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet;

            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Results Summary"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["结果摘要"];


            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            PrintFlowData(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// Fills the streams sheet, chosen by its English name only when the language setting is
        /// exactly "English".
        /// </summary>
        private void StreamsSection(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet;

            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Streams Info"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["流股"];

            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            PrintStreams(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// Unlike most section helpers, this one looks up its sheet without a language branch.
        /// </summary>
        private void EDISection(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet = (Excel.Worksheet)workBook.Sheets["EDI"];

            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            EDIData(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// StartPoint calls this only when isERD and FlowsheetData.isERI are both set, and before
        /// it may rename this sheet.
        /// </summary>
        private void WXSection(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet;

            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Work Exchanger"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["功交换器"];


            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            WorkExchanger(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// Writes the Turbo sheet through PressExchanger. StartPoint calls it only when isERD and
        /// FlowsheetData.isTurbo are both set.
        /// </summary>
        private void PXSection(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet;

            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Turbo"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["涡轮"];


            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            PressExchanger(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// StartPoint calls this only when isERD and FlowsheetData.isPelton are both set.
        /// </summary>
        private void PeltonWheelSection(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet;

            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Pelton Wheel"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Pelton轮"];


            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            PeltonWheel(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        private void ElementDetails(Excel.Workbook workBook)
        {
            Excel.Worksheet oWorksheet = null;


            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Element Detail Data"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["膜元件信息"];


            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            ElementDetailData(oWorksheet);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// The image passed to StartPoint reaches ProcessDataSheet unchanged through this helper,
        /// the only section that receives it.
        /// </summary>
        private void ProcessData(Excel.Workbook workBook, System.Drawing.Image img)
        {
            Excel.Worksheet oWorksheet;

            if (Globals.cmbLanguage == "English")
                oWorksheet = (Excel.Worksheet)workBook.Sheets["Process Data"];
            else
                oWorksheet = (Excel.Worksheet)workBook.Sheets["工艺数据"];


            oWorksheet.Activate();
            PrintHeader(oWorksheet);

            ProcessDataSheet(oWorksheet, img);

            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }

        /// <summary>
        /// Capex-Opex has the same sheet name in both languages, so there is no language branch.
        /// StartPoint calls this only when isCapex is set.
        /// </summary>
        private void CapexOpex(Excel.Workbook workbook)
        {
            Excel.Worksheet oWorksheet = (Excel.Worksheet)workbook.Sheets["Capex-Opex"];

            oWorksheet.Activate();

            PrintHeader(oWorksheet);

            CapexOpexSheet(oWorksheet);


            // clean up stuffs
            if (Marshal.IsComObject(oWorksheet)) Marshal.ReleaseComObject(oWorksheet);
            oWorksheet = null;
        }
    }
}
