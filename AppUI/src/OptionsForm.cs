/*
 * Builds its controls in code, switches their text to Chinese when that language is set, opens the
 * tab the caller asks for, then fills the controls from UnitHelper, Globals and the config file.
 * The unit and report arrays are index-matched, so position i means the same setting in the keys,
 * titles, unit types, controls and the current and chosen values. OK writes the config file and
 * refreshes its cached section before it copies the same choices into UnitHelper, the first
 * ProjectUnits row and the first FlowSheet row.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// The program's settings, one tab for each group the code reads: general calculation
    /// options, display units and report sections. OK writes them to the program's config file
    /// (read back by UnitHelper at start and by the report code through OpenExeConfiguration)
    /// and to the open project (ProjectUnits, FlowSheet.isDAPC); Cancel changes nothing.
    /// </summary>
    public class OptionsForm : Form
    {
        /// <summary>Tab numbers the callers pass (the report tab is number 5).</summary>
        public const int GeneralOptions = 0;
        public const int UnitOptions = 1;
        public const int ReportOptions = 5;

        /// <summary>Report-section keys of the config file, in the order of their check boxes.</summary>
        public static readonly string[] ReportKeys = { "InputSummary", "ResultSummary", "ProcessSummary", "StreamsInfo", "ElementDetail", "EDI", "ERD", "CapexOpex" };
        /// <summary>
        /// Titles pair with ReportKeys by index, and the loops take their length from ReportKeys.
        /// </summary>
        private static readonly string[] ReportTitles = { "Input summary", "Results summary", "Process summary", "Streams information", "Element details", "EDI", "Energy recovery", "CAPEX / OPEX" };

        /// <summary>Unit keys of the config file and the unit type each one chooses.</summary>
        private static readonly string[] UnitKeys = { "Pressure", "Temperature", "Flow", "Flux", "Power", "Volume" };
        /// <summary>
        /// The order Pressure, Temperature, Flow, Flux, Power, Volume must also match the current
        /// and chosen arrays and the ProjectUnits columns set in btnOK_Click.
        /// </summary>
        private static readonly short[] UnitTypeIds = { UnitHelper.UNIT_PRES, UnitHelper.UNIT_TEMP, UnitHelper.UNIT_FLOW, UnitHelper.UNIT_FLUX, UnitHelper.UNIT_POWER, UnitHelper.UNIT_Volume };

        private TabControl tabOptions;
        private TabPage tpGeneral, tpUnits, tpReport;
        private CheckBox chkShowObsolete, chkDAPC;
        /// <summary>
        /// Six combo boxes, one for each entry of UnitKeys.
        /// </summary>
        private ComboBox[] cmbUnits = new ComboBox[6];
        private CheckBox[] chkReport = new CheckBox[8];
        private Button btnOK, btnCancel;

        public OptionsForm(int tabIndex)
        {
            InitializeComponent();
            CheckLanguage();
            // Any number other than 5 or 1, such as 3, opens the General tab.
            if (tabIndex == ReportOptions)
                tabOptions.SelectedTab = tpReport;
            else if (tabIndex == UnitOptions)
                tabOptions.SelectedTab = tpUnits;
            else
                tabOptions.SelectedTab = tpGeneral;
            LoadValues();
        }

        private void InitializeComponent()
        {
            tabOptions = new TabControl();
            tpGeneral = new TabPage("General");
            tpUnits = new TabPage("Units");
            tpReport = new TabPage("Report");
            btnOK = new Button();
            btnCancel = new Button();

            tabOptions.Location = new Point(12, 12);
            tabOptions.Size = new Size(360, 270);
            tabOptions.TabPages.AddRange(new TabPage[] { tpGeneral, tpUnits, tpReport });

            chkShowObsolete = new CheckBox { Text = "Show obsolete elements", Location = new Point(16, 20), AutoSize = true };
            chkDAPC = new CheckBox { Text = "Age elements by the yearly decline rates (A and B)", Location = new Point(16, 48), AutoSize = true };
            tpGeneral.Controls.Add(chkShowObsolete);
            tpGeneral.Controls.Add(chkDAPC);

            for (int i = 0; i < UnitKeys.Length; i++)
            {
                tpUnits.Controls.Add(new Label { Text = UnitKeys[i], Location = new Point(16, 22 + 32 * i), AutoSize = true });
                cmbUnits[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 18 + 32 * i), Size = new Size(200, 21), Name = "cmb" + UnitKeys[i] };
                tpUnits.Controls.Add(cmbUnits[i]);
            }

            for (int i = 0; i < ReportKeys.Length; i++)
            {
                chkReport[i] = new CheckBox { Text = ReportTitles[i], Location = new Point(16, 16 + 27 * i), AutoSize = true, Name = "chk" + ReportKeys[i] };
                tpReport.Controls.Add(chkReport[i]);
            }

            btnOK.Text = "OK";
            btnOK.Location = new Point(216, 292);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(297, 292);

            Text = "Options";
            ClientSize = new Size(384, 327);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(tabOptions);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        /// <summary>
        /// Only Chinese is translated; every other language keeps the English text set in
        /// InitializeComponent.
        /// </summary>
        private void CheckLanguage()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                // Keys are read in groups, each after the SettingCulture call naming its resource
                // base: MDIParent, then FlowSheetForm, then FlowSheetConfiguration.
                Utility.SettingCulture("AppUI.ChineseResx.MDIParent");
                Text = Utility.ControlValue("strOption");
                tpGeneral.Text = Utility.ControlValue("strGOptions");
                tpUnits.Text = Utility.ControlValue("strUnits");
                Utility.SettingCulture("AppUI.ChineseResx.FlowSheetForm");
                tpReport.Text = Utility.ControlValue("strReportOptions");
                Utility.SettingCulture("AppUI.ChineseResx.FlowSheetConfiguration");
                btnOK.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");
            }
        }

        private void LoadValues()
        {
            chkShowObsolete.Checked = Globals.ShowObsoleteElements;
            chkDAPC.Checked = Globals.isDAPC;

            short[] current = { UnitHelper.PresUnit, UnitHelper.TempUnit, UnitHelper.FlowUnit, UnitHelper.FluxUnit, UnitHelper.PowerUnit, UnitHelper.VolumeUnit };
            for (int i = 0; i < UnitKeys.Length; i++)
            {
                // Keeps only the units of this type (unitid), sorted by subunitID, and ToTable
                // gives each combo box its own table to bind.
                DataView units = new DataView(UnitHelper.Units, "unitid = " + UnitTypeIds[i], "subunitID", DataViewRowState.CurrentRows);
                cmbUnits[i].DisplayMember = "symbol";
                cmbUnits[i].ValueMember = "subunitID";
                cmbUnits[i].DataSource = units.ToTable();
                // A BindingContext of its own lets the combo box bind now, before the form is
                // shown, so SelectedValue below can pick its row.
                cmbUnits[i].BindingContext = new BindingContext();
                cmbUnits[i].SelectedValue = Convert.ToInt32(current[i]);
            }

            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            for (int i = 0; i < ReportKeys.Length; i++)
            {
                KeyValueConfigurationElement setting = config.AppSettings.Settings[ReportKeys[i]];
                // A section missing from the config file shows as checked; a stored value that is
                // not a boolean string makes Convert.ToBoolean throw.
                chkReport[i].Checked = setting == null || Convert.ToBoolean(setting.Value);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            for (int i = 0; i < ReportKeys.Length; i++)
                SetSetting(config, ReportKeys[i], chkReport[i].Checked.ToString());

            short[] chosen = new short[UnitKeys.Length];
            for (int i = 0; i < UnitKeys.Length; i++)
            {
                // With nothing selected, SelectedValue is null and Convert.ToInt16 gives 0, which
                // is then stored.
                chosen[i] = Convert.ToInt16(cmbUnits[i].SelectedValue);
                SetSetting(config, UnitKeys[i], chosen[i].ToString());
            }
            // Save writes only the changed settings, and RefreshSection drops the cached
            // appSettings so later reads through ConfigurationManager see the new values.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");

            // The running session takes the new units at once through these static fields.
            UnitHelper.PresUnit = chosen[0];
            UnitHelper.TempUnit = chosen[1];
            UnitHelper.FlowUnit = chosen[2];
            UnitHelper.FluxUnit = chosen[3];
            UnitHelper.PowerUnit = chosen[4];
            UnitHelper.VolumeUnit = chosen[5];
            // Without an open project row only the config file and UnitHelper change.
            if (WinflowsData.ProjectUnits.Rows.Count > 0)
            {
                DataRow units = WinflowsData.ProjectUnits.Rows[0];
                units["PressUnit"] = chosen[0];
                units["TempUnit"] = chosen[1];
                units["FlowUnit"] = chosen[2];
                units["FluxUnit"] = chosen[3];
                units["PowerUnit"] = chosen[4];
                units["VolumeUnit"] = chosen[5];
            }

            // Element data is reloaded only when the obsolete-element flag has changed, so a plain
            // OK does not reload it.
            if (Globals.ShowObsoleteElements != chkShowObsolete.Checked)
            {
                Globals.ShowObsoleteElements = chkShowObsolete.Checked;
                MasterData.LoadElementData(Globals.Catgegory);
            }
            Globals.isDAPC = chkDAPC.Checked;
            // The aging choice is stored in the project as well, when a FlowSheet row exists.
            if (WinflowsData.FlowSheet.Rows.Count > 0)
                WinflowsData.FlowSheet.Rows[0]["isDAPC"] = Globals.isDAPC;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Adds the key the first time it is saved and overwrites it afterwards, so a config file
        /// without report or unit keys gains them on the first OK.
        /// </summary>
        private static void SetSetting(Configuration config, string key, string value)
        {
            if (config.AppSettings.Settings[key] == null)
                config.AppSettings.Settings.Add(key, value);
            else
                config.AppSettings.Settings[key].Value = value;
        }
    }
}
