/*
 * Tests the Excel and PDF reports by calculating a project, setting the report section switches,
 * and reading the written files back. Projects are built and simulated through the SimulationTests
 * helpers. Section switches are written to the test host's app config the way the options dialog
 * saves them. The Excel report runs through ExcelReport.StartPoint, and the internal PdfReport is
 * reached by reflection. TestProject.Answering supplies the file name to the save dialog each
 * report opens. The .xls file is read back with NPOI's HSSF classes, and the PDF is turned into
 * text with the pdftotext tool. The static constructor copies templates and a font once, and
 * Sections() in a finally block restores all switches to on for later tests.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// The Excel and PDF reports of a calculated single-pass project, written through the save
    /// dialogs a user answers, with the report sections chosen in the options.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// One folder per test run, created by the static constructor and shared by every report
        /// file these tests write.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "winflows-report-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The templates and the font go where the program looks: beside its folder (the build
        /// does this for the program; here the program is the test host).
        /// </summary>
        static ReportTests()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // The loop walks up from the test output folder until it reaches a folder that
            // contains AppUI, which it treats as the repository root that holds the templates.
            while (!Directory.Exists(Path.Combine(repo, "AppUI")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            string parent = Directory.GetParent(Application.StartupPath).FullName;
            Directory.CreateDirectory(Path.Combine(parent, "Report"));
            foreach (string template in Directory.GetFiles(Path.Combine(repo, "AppUI", "Report"), "*.xls"))
                File.Copy(template, Path.Combine(parent, "Report", Path.GetFileName(template)), true);
            Directory.CreateDirectory(Path.Combine(parent, "ChineseFont"));
            // A font from the system font folder is copied in under the file name ARIALUNI.TTF,
            // whatever font the source actually is.
            File.Copy("/usr/share/fonts/truetype/droid/DroidSansFallbackFull.ttf", Path.Combine(parent, "ChineseFont", "ARIALUNI.TTF"), true);
            Directory.CreateDirectory(Folder);
        }

        private static void CalculatedProject()
        {
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            // Every report test needs a successful simulation first, because the reports read the
            // calculated streams.
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
        }

        /// <summary>Sets the report sections as OptionsForm saves them.</summary>
        private static void Sections(params string[] off)
        {
            // This opens the config of the running executable, which here is the test host.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (string key in OptionsForm.ReportKeys)
            {
                config.AppSettings.Settings.Remove(key);
                // Each key is removed and added again with "True" or "False". For example,
                // Sections("InputSummary") writes InputSummary=False and every other key True, and
                // Sections() turns every key on.
                config.AppSettings.Settings.Add(key, (!off.Contains(key)).ToString());
            }
            config.Save(ConfigurationSaveMode.Modified);
            // RefreshSection makes this process read the saved values again instead of the cached
            // appSettings.
            ConfigurationManager.RefreshSection("appSettings");
        }


        /// <summary>PdfReport is internal to the program: made and called as FlowSheetForm does.</summary>
        private static void Pdf(Image flowsheet)
        {
            Type type = typeof(ExcelReport).Assembly.GetType("AppUI.PdfReport");
            // The true argument allows a non-public constructor to be used.
            object report = Activator.CreateInstance(type, true);
            try { type.GetMethod("CreatePDF").Invoke(report, new object[] { flowsheet, null }); }
            catch (System.Reflection.TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>The cell texts of every sheet of an .xls file, by sheet name (hidden sheets included).</summary>
        private static System.Collections.Generic.Dictionary<string, string[]> Workbook(string file, out HSSFWorkbook book)
        {
            using (FileStream stream = File.OpenRead(file))
                book = new HSSFWorkbook(stream);
            var sheets = new System.Collections.Generic.Dictionary<string, string[]>();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                ISheet sheet = book.GetSheetAt(i);
                // Rows run from 0 to LastRowNum and missing rows are skipped. Each row becomes its
                // cell texts joined by "|", which is why the input check looks for "Product
                // Flow:|".
                sheets[sheet.SheetName] = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                    .Select(r => string.Join("|", r.Cells.Select(c => c.ToString()))).ToArray();
            }
            return sheets;
        }

        private static string PdfText(string file)
        {
            // With -layout and "-" as the output, pdftotext writes the page layout as text to
            // standard output.
            using (Process extract = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // All of standard output is read before WaitForExit, so the tool cannot block on a
                // full pipe while the test waits for it.
                string text = extract.StandardOutput.ReadToEnd();
                extract.WaitForExit();
                return text;
            }
        }

        /// <summary>
        /// Stream 33's flow converted to the display flow unit. Both the Excel and the PDF checks
        /// compare against it.
        /// </summary>
        private static double Permeate => UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(33), UnitHelper.FlowUnit);

        [Fact]
        public void ExcelReportHoldsTheCalculatedPermeateUnderItsCaptions()
        {
            CalculatedProject();
            Sections();
            string file = Path.Combine(Folder, "all.xls");
            // The report's save dialog receives the file name. The collection Answering returns
            // must be empty here, while with every section off it holds exactly one entry.
            Assert.Empty(TestProject.Answering(() => new ExcelReport().StartPoint(new Bitmap(400, 200), true), fileName: file));

            var sheets = Workbook(file, out HSSFWorkbook book);
            ISheet results = book.GetSheet("Results Summary");
            // This takes the row right after row 4, which is row 5. Its cells 0, 2 and 8 hold the
            // caption, the flow and the TDS.
            IRow permeate = results.GetRow(results.GetRow(4).RowNum + 1);
            Assert.Equal("Permeate", permeate.GetCell(0).StringCellValue);
            Assert.Equal(Permeate, permeate.GetCell(2).NumericCellValue, 2);
            Assert.Equal(StreamsHelper.GetStreamTDS(33), permeate.GetCell(8).NumericCellValue, 2);
            Assert.False(book.IsSheetHidden(book.GetSheetIndex("Results Summary")) || book.IsSheetVeryHidden(book.GetSheetIndex("Results Summary")));
            Assert.Contains(sheets["Input Data Summary"], r => r.StartsWith("Product Flow:|"));
            // Sections the flowsheet has no device for are hidden.
            Assert.True(book.IsSheetVeryHidden(book.GetSheetIndex("EDI")));

            // Each caption names the value beside it.
            Assert.Equal(StreamsHelper.GetStreamTDS(34), Number(Captioned(book.GetSheet("Results Summary"), "Conc. TDS", 3), 4), 2);

            ISheet process = book.GetSheet("Process Data");
            Assert.Equal(UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(46), UnitHelper.FlowUnit), Number(Captioned(process, "Split Permeate Flow"), 4), 3);
            // The discharge pressure is the feed pressure of the first stage of the first RO unit,
            // converted to the display pressure unit.
            Assert.Equal(UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit), Number(Captioned(process, "Discharge Pressure"), 4), 3);
            Assert.Equal(UnitHelper.ToExtPres(Convert.ToDouble(WinflowsData.Pump.Rows.Find(1)["InletPress"]), UnitHelper.PresUnit), Number(Captioned(process, "Inlet Pressure"), 4), 3);

            // The raw feed is the first stream: no calcium or magnesium, and its conductivity.
            ISheet streams = book.GetSheet("Streams Info");
            // In the streams sheet the caption is in column 0 and the value of the first stream is
            // in column 2.
            Assert.Equal(0, Number(Captioned(streams, "Hardness"), 2), 3);
            Assert.Equal(StreamsHelper.GetStreamConductivity(0), Number(Captioned(streams, "Conductivity, µS/cm"), 2), 0);

            // The first element: recovery from its own flows, TDS the sum of its permeate ions.
            ISheet element = book.GetSheet("Element Detail Data");
            // Later lookups start at this heading's row, so each caption matches the first element
            // listed below it.
            int block = Captioned(element, "Pass 1 Stage 1").RowNum;
            double feed = Number(Captioned(element, "Feed", 0, block), 1), elementPermeate = Number(Captioned(element, "Permeate", 0, block), 1);
            // Recovery is permeate over feed in percent. For example, feed 10 and permeate 4 must
            // read 40 at whole-number precision.
            Assert.Equal(100 * elementPermeate / feed, Number(Captioned(element, "Recovery, %", 0, block), 1), 0);
            // Only Na, Cl and HCO3 are added up, and their sum must match the element's TDS row.
            double ions = new[] { "Na", "Cl", "HCO3" }.Sum(ion => Number(Captioned(element, ion, 0, block), 1));
            Assert.Equal(ions, Number(Captioned(element, "TDS, mg/L", 0, block), 1), 0);
            Assert.InRange(Number(Captioned(element, "pH", 0, block), 1), 4, 9);
        }

        [Fact]
        public void TwoPassExcelReportKeepsTheSpacerBelowTheFlowSpecifications()
        {
            // A two-pass project with the same array in both passes.
            SimulationTests.NewProject(SimulationTests.Layout.TwoPass, 10, new double[] { 75, 75 }, new[] { new[] { 2, 6, 1, 6 }, new[] { 2, 6, 1, 6 } });
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            Sections();
            string file = Path.Combine(Folder, "twopass.xls");
            Assert.Empty(TestProject.Answering(() => new ExcelReport().StartPoint(new Bitmap(400, 200), true), fileName: file));

            Workbook(file, out HSSFWorkbook book);
            ISheet input = book.GetSheet("Input Data Summary");
            // Unused flow specification rows are removed, but not the blank row above the array data.
            IRow spacer = input.GetRow(Captioned(input, "First Pass Array Data").RowNum - 1);
            Assert.True(spacer == null || spacer.Cells.All(c => c.ToString() == ""));
        }

        /// <summary>The row whose first cell (or the given column) reads caption.</summary>
        private static IRow Captioned(ISheet sheet, string caption, int col = 0, int from = 0)
        {
            // The search runs from row "from" to LastRowNum and skips missing rows and cells.
            // First throws if no row has the caption.
            return Enumerable.Range(from, sheet.LastRowNum + 1 - from).Select(sheet.GetRow)
                .First(r => r != null && r.GetCell(col) != null && r.GetCell(col).ToString() == caption);
        }

        /// <summary>
        /// The value is parsed from the cell's text with the current culture.
        /// </summary>
        private static double Number(IRow row, int col) => double.Parse(row.GetCell(col).ToString());

        [Fact]
        public void PdfReportHoldsTheCalculatedPermeate()
        {
            CalculatedProject();
            Sections();
            string file = Path.Combine(Folder, "all.pdf");
            Assert.Empty(TestProject.Answering(() => Pdf(new Bitmap(400, 200)), fileName: file));

            string text = PdfText(file);
            // The product flow is expected with two decimals followed by whitespace, so a value
            // that only starts with the same digits does not match.
            Assert.Matches(@"Product\s+" + Permeate.ToString("0.00") + @"\s", text);
            Assert.Matches(@"Product TDS\s+" + StreamsHelper.GetStreamTDS(33).ToString("0.00"), text);
            Assert.Contains("Flow Rate Specifications", text);
        }

        [Fact]
        public void PdfReportOfATurbochargedProjectListsTheTurboAndNotesWhereItSits()
        {
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 100, new double[] { 75 }, new[] { new[] { 12, 6, 6, 6 } });
            // Both turbo flags are set before the simulation runs, so the calculated project and
            // its report include the turbo.
            FlowsheetData.isTurbo = true;
            Globals.TurboOnStage = 1;
            try
            {
                Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
                Sections();
                string file = Path.Combine(Folder, "turbo.pdf");
                Assert.Empty(TestProject.Answering(() => Pdf(new Bitmap(400, 200)), fileName: file));

                string text = PdfText(file);
                Assert.Matches(@"Turbo Charger\s+Yes", text);
                Assert.Contains("Note: Turbo Charger placed in front of 1st Stage", text);
            }
            finally
            {
                // isTurbo is cleared even when the test fails, so later projects are not
                // turbocharged.
                FlowsheetData.isTurbo = false;
            }
        }

        [Fact]
        public void ASectionSwitchedOffIsLeftOutOfBothReports()
        {
            CalculatedProject();
            try
            {
                // Only the input summary is off. Both reports are written with this setting.
                Sections("InputSummary");
                string xls = Path.Combine(Folder, "noinput.xls"), pdf = Path.Combine(Folder, "noinput.pdf");
                Assert.Empty(TestProject.Answering(() => new ExcelReport().StartPoint(new Bitmap(400, 200), true), fileName: xls));
                Assert.Empty(TestProject.Answering(() => Pdf(new Bitmap(400, 200)), fileName: pdf));

                Workbook(xls, out HSSFWorkbook book);
                // The switched-off section is very hidden in the workbook, while the results sheet
                // is not.
                Assert.True(book.IsSheetVeryHidden(book.GetSheetIndex("Input Data Summary")));
                Assert.False(book.IsSheetVeryHidden(book.GetSheetIndex("Results Summary")));
                string text = PdfText(pdf);
                // The PDF leaves out the input section's heading but still has the results.
                Assert.DoesNotContain("Flow Rate Specifications", text);
                Assert.Contains("Product TDS", text);

                // Every section off: neither report asks for a file.
                Sections(OptionsForm.ReportKeys);
                Assert.Single(TestProject.Answering(() => new ExcelReport().StartPoint(new Bitmap(400, 200), true), fileName: Path.Combine(Folder, "none.xls")));
                // With every section off, the single collected entry comes with no file being
                // written.
                Assert.False(File.Exists(Path.Combine(Folder, "none.xls")));
            }
            finally
            {
                // All sections are turned back on even if an assertion failed, because the config
                // file outlives this test.
                Sections();
            }
        }
    }
}
