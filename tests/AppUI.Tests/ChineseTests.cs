using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// The Chinese user interface: every form with a Chinese branch comes up with its labels read
    /// from the embedded AppUI.ChineseResx resources, none of them empty, and forms opened after
    /// switching back to English keep their English texts.
    /// </summary>
    public class ChineseTests
    {
        private static readonly Assembly App = typeof(Utility).Assembly;
        private static readonly string TempFile = Path.Combine(Path.GetTempPath(), "winflows-zh-" + Guid.NewGuid().ToString("N") + ".prd");
        private static readonly Regex Cjk = new Regex(@"[\u4e00-\u9fff]");

        public ChineseTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            Globals.cmbLanguage = "English";
            TestProject.NewStreams();
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
        }

        /// <summary>
        /// The forms in the build with a Chinese branch, each created as the flowsheet creates it,
        /// with the method that applies the language (null: the form applies it on Load, so it is
        /// shown). CFForm applies it only once a cartridge filter is sized for a calculated RO
        /// system, and DesignGuidelines' Load stops before its Chinese branch under Mono; their
        /// keys are checked with the others below.
        /// </summary>
        public static IEnumerable<object[]> Forms()
        {
            yield return new object[] { "Dosing", "CheckLanguage" };
            yield return new object[] { "EDI", "CheckLanguage" };
            yield return new object[] { "ERI", "LoadTranslate" };
            yield return new object[] { "ExpertDesign", null };
            yield return new object[] { "Explorer", "LoadTransulate" };
            yield return new object[] { "FlowRates", null };
            yield return new object[] { "FlowSheetConfiguration", "CheckLanguage" };
            yield return new object[] { "MultipleFeedForm", "LoadTranslate" };
            yield return new object[] { "PumpSpecification", "LoadTransulate" };
            yield return new object[] { "StreamsData", null };
            yield return new object[] { "WaterAnalysisForm", "LanguageConversion" };
            yield return new object[] { "DoseLocator", "CheckLanguage" };
        }

        private static Form Open(string name, string method)
        {
            Form form = (Form)Activator.CreateInstance(App.GetType("AppUI." + name, true));
            Apply(form, method);
            return form;
        }

        /// <summary>
        /// Applies the language. A form that does it on Load is shown, with the project left as a
        /// new one; the message boxes its Load raises about the empty project are closed as they
        /// come up, and what Load throws after the labels are set is not this test's concern.
        /// </summary>
        private static void Apply(Form form, string method)
        {
            if (method != null)
            {
                form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(form, null);
                return;
            }
            using (Timer closer = new Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                        if (open.GetType().Name.Contains("MessageBox"))
                            open.Close();
                };
                closer.Start();
                try
                {
                    form.Show();
                }
                catch (Exception)
                {
                }
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                    yield return grandchild;
            }
        }

        private static Dictionary<Control, string> Texts(Form form)
        {
            return new[] { (Control)form }.Concat(All(form)).ToDictionary(c => c, c => c.Text);
        }

        [Theory]
        [MemberData(nameof(Forms))]
        public void FormsComeUpInChineseAndBackInEnglish(string name, string method)
        {
            Globals.cmbLanguage = "Chinese";
            try
            {
                using (Form form = (Form)Activator.CreateInstance(App.GetType("AppUI." + name, true)))
                {
                    Dictionary<Control, string> before = Texts(form);
                    Apply(form, method);

                    // a caption that had a text and lost it was given a missing resource
                    string[] emptied = before.Where(p => !(p.Key is TextBoxBase || p.Key is ComboBox || p.Key is DataGridView))
                        .Where(p => !string.IsNullOrEmpty(p.Value) && string.IsNullOrEmpty(p.Key.Text))
                        .Select(p => p.Key.Name).ToArray();
                    Assert.Empty(emptied);
                    Assert.True(Texts(form).Keys.Count(c => Cjk.IsMatch(c.Text)) >= 3, name + " shows too few Chinese labels");
                }
            }
            finally
            {
                Globals.cmbLanguage = "English";
            }

            // switched back: a form opened now keeps its English texts
            using (Form form = Open(name, method))
                Assert.DoesNotContain(Texts(form), p => Cjk.IsMatch(p.Value ?? ""));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static string MenuText(MenuStrip menu, params string[] path)
        {
            ToolStripItem item = menu.Items[path[0]];
            foreach (string name in path.Skip(1))
                item = ((ToolStripMenuItem)item).DropDownItems[name];
            return item?.Text;
        }

        /// <summary>
        /// The language switch sits in the main window's Options menu (a menu of its own fell off
        /// a 1280 px menu bar); Chinese turns the main window's menus and the diagram's labels,
        /// a flowsheet opened in Chinese still merges into those menus, and English turns them back.
        /// </summary>
        [Fact]
        public void LanguageSwitchInOptionsTurnsTheMainWindowAndTheFlowsheetBothWays()
        {
            TestProject.CloseOpenProjects();
            using (MDIParentForm main = new MDIParentForm())
            {
                main.Show();
                FlowSheetForm flowSheet = main.NewFlowSheet();
                MenuStrip menu = (MenuStrip)main.Controls["menuStrip1"];
                try
                {
                    ToolStripMenuItem language = (ToolStripMenuItem)((ToolStripMenuItem)menu.Items["optionsToolStripMenuItem"]).DropDownItems["toolStripLanguage"];
                    ((ToolStripMenuItem)language.DropDownItems["toolStripMenuChinese"]).PerformClick();
                    foreach (string text in new[] { MenuText(menu, "fileToolStripMenuItem"), MenuText(menu, "optionsToolStripMenuItem", "unitsToolStripMenuItem"),
                        MenuText(menu, "inputToolStripMenuItem"), Find<Button>(flowSheet, "btnFeed").Text, Find<Button>(flowSheet, "btnWaterAnalysis").Text,
                        Find<Label>(flowSheet, "lblArrRecovery1").Text, Find<TabPage>(flowSheet, "tabPage2").Text })
                        Assert.Matches(Cjk, text);

                    TestProject.CloseOpenProjects();
                    flowSheet = main.NewFlowSheet();
                    Assert.NotNull(MenuText(menu, "fileToolStripMenuItem", "saveToolStripMenuItem"));
                    Assert.NotNull(MenuText(menu, "inputToolStripMenuItem", "feedToolStripMenuItem"));
                    language = (ToolStripMenuItem)((ToolStripMenuItem)menu.Items["optionsToolStripMenuItem"]).DropDownItems["toolStripLanguage"];
                    ((ToolStripMenuItem)language.DropDownItems["toolStripMenuEnglish"]).PerformClick();
                    Assert.Equal("&File", MenuText(menu, "fileToolStripMenuItem"));
                    Assert.Equal("Units", MenuText(menu, "optionsToolStripMenuItem", "unitsToolStripMenuItem"));
                    Assert.Equal("Feed", Find<Button>(flowSheet, "btnFeed").Text);
                    Assert.Equal("Array recovery", Find<Label>(flowSheet, "lblArrRecovery1").Text);
                }
                finally
                {
                    Globals.cmbLanguage = "English";
                    TestProject.CloseOpenProjects();
                }
            }
        }

        /// <summary>The ERD locator and the options dialog in Chinese; the locator still stores its choice on OK.</summary>
        [Fact]
        public void ErdLocatorAndOptionsComeUpInChinese()
        {
            Globals.cmbLanguage = "Chinese";
            try
            {
                using (OptionsForm options = new OptionsForm(OptionsForm.UnitOptions))
                    Assert.True(Texts(options).Keys.Count(c => Cjk.IsMatch(c.Text)) >= 3);
                using (ERDLocator locator = new ERDLocator())
                {
                    locator.Show();
                    Assert.True(Texts(locator).Keys.Count(c => Cjk.IsMatch(c.Text)) >= 3);
                    Find<RadioButton>(locator, "optPressureExchanger").Checked = true;
                    locator.AcceptButton.PerformClick();
                    Assert.Equal(ERDLocator.Concentrate, Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]));
                }
            }
            finally
            {
                Globals.cmbLanguage = "English";
            }
        }

        /// <summary>The EDI dialog in Chinese loads its ion names, its stacks and both parameter grids.</summary>
        [Fact]
        public void EdiComesUpInChineseWithItsIonsStacksAndParameters()
        {
            WinflowsData.EDI.Rows.Clear();
            WinflowsData.EDILocator.Rows.Clear();
            FlowsheetData.isEDIStandAlone = true;
            Globals.cmbLanguage = "Chinese";
            try
            {
                using (EDI edi = new EDI(1, true, false, 1))
                {
                    edi.Show();
                    Assert.NotEmpty(Find<ComboBox>(edi, "cmbStacks").Items);
                    Assert.NotEqual(0, Find<DataGridView>(edi, "dgrdEDI1").Rows.Count);
                    Assert.NotEqual(0, Find<DataGridView>(edi, "dgrdEDI3").Rows.Count);
                    Assert.Matches(Cjk, Convert.ToString(Find<DataGridView>(edi, "dgrdWaterWork").Rows[0].Cells["IonCh"].Value));
                }
            }
            finally
            {
                Globals.cmbLanguage = "English";
                FlowsheetData.isEDIStandAlone = false;
            }
        }

        private static string SourceFolder()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string src = Path.Combine(dir.FullName, "AppUI", "src");
                if (Directory.Exists(src))
                    return src;
            }
            return null;
        }

        [Fact]
        public void EveryKeyTheProgramAsksForResolvesToText()
        {
            string src = SourceFolder();
            Assert.NotNull(src);
            CultureInfo zh = CultureInfo.CreateSpecificCulture("zh-TW");
            List<string> missing = new List<string>();
            int keys = 0;
            foreach (string file in Directory.GetFiles(src, "*.cs"))
            {
                ResourceManager rm = null;
                string baseName = null;
                foreach (string line in File.ReadAllLines(file))
                {
                    Match culture = Regex.Match(line, @"SettingCulture\(""([\w.]+)""\)");
                    if (culture.Success)
                    {
                        baseName = culture.Groups[1].Value;
                        rm = new ResourceManager(baseName, App);
                    }
                    foreach (Match key in Regex.Matches(line, @"ControlValue\(""(\w+)""\)"))
                    {
                        keys++;
                        if (rm == null || string.IsNullOrWhiteSpace(rm.GetString(key.Groups[1].Value, zh)))
                            missing.Add(Path.GetFileName(file) + ": " + baseName + "/" + key.Groups[1].Value);
                    }
                }
            }
            Assert.True(keys > 250);
            Assert.Empty(missing);

            // the strongly typed accessors read the same resources
            foreach (Type accessor in App.GetTypes().Where(t => t.Namespace == "AppUI.ChineseResx"))
            {
                foreach (PropertyInfo property in accessor.GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)))
                {
                    string text = (string)property.GetValue(null);
                    if (string.IsNullOrWhiteSpace(text))
                        missing.Add(accessor.Name + "." + property.Name);
                }
            }
            Assert.Empty(missing);
        }
    }
}
