using System;
using System.Data;
using System.Windows.Forms;
using CapexOpexCostEstimate;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// The main window's design and option commands: the new-project wizard, auto design, CAPEX /
    /// OPEX, the options dialog, design guidelines, the password-guarded element, RO machine and
    /// antiscalant categories, the update checks and About.
    /// </summary>
    public partial class MDIParentForm
    {
        /// <summary>Globals.passwordScreen values: the Display_Type column DAL.CheckValidPwd matches.</summary>
        public const int AntiscalantScreen = 1;
        public const int ROMachineScreen = 3;

        private void MDIParentForm_Load(object sender, EventArgs e)
        {
            // The automatic checks: each looks at most once in 30 days (the Lastchecked setting).
            Utilities.AppUpdate();
            Utilities.DBUpdate(true);
        }

        #region Design

        /// <summary>
        /// The new-project wizard: flowsheet configuration, feed water, flow rates, the RO array
        /// and, when a dose point is on, the dosing, each a wizard step of a new flowsheet. Next
        /// (OK) goes on, Back (Cancel) returns to the step before, Exit (Abort) stops; the
        /// flowsheet then shows what was entered.
        /// </summary>
        private void wizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunWizard();
        }

        public FlowSheetForm RunWizard()
        {
            FlowSheetForm flowSheet = NewFlowSheet();
            if (flowSheet == null)
                return null;
            int step = 0;
            while (step >= 0 && step < 5)
            {
                Form page = WizardPage(step);
                if (page == null)
                {
                    step++;
                    continue;
                }
                DialogResult result;
                using (page)
                    result = page.ShowDialog(flowSheet);
                if (result == DialogResult.OK)
                    step++;
                else if (result == DialogResult.Abort)
                    break;
                else
                    step--;
            }
            flowSheet.ShowDesignChanges();
            return flowSheet;
        }

        /// <summary>The dialog of a wizard step, or null when the step does not apply.</summary>
        private static Form WizardPage(int step)
        {
            switch (step)
            {
                case 0:
                    return new FlowSheetConfiguration(0, true, true);
                case 1:
                    return new WaterAnalysisForm(0, true, true);
                case 2:
                    return new FlowRates(0, true, true);
                case 3:
                    return new ROElementData(0, true, true, LayoutCode(), 0);
                default:
                    bool dosing = FlowsheetData.isFeedPreDose || FlowsheetData.isFeedAfterDose || FlowsheetData.isInterDose
                        || FlowsheetData.isPreProductDose || FlowsheetData.isProductDose || FlowsheetData.isProduct1Dose;
                    return dosing ? new Dosing(0, true, true) : null;
            }
        }

        /// <summary>The layout code ROElementData takes: 1 single pass, 2 two pass, 3 two stage, 4 three pass.</summary>
        private static int LayoutCode()
        {
            if (FlowsheetData.isSingleStage)
                return 1;
            if (FlowsheetData.isTwoPass)
                return 2;
            if (FlowsheetData.isTwoStage)
                return 3;
            return 4;
        }

        /// <summary>
        /// Auto design for the current feed: without a flowsheet a new one is opened, without a
        /// feed the water analysis is asked first; then ExpertDesign takes recovery, flow and pH
        /// and ExpertHelper.ExpertAsst lays out the single-pass array.
        /// </summary>
        private void autoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunAutoDesign();
        }

        public bool RunAutoDesign()
        {
            FlowSheetForm flowSheet = ActiveFlowSheet ?? NewFlowSheet();
            if (flowSheet == null)
                return false;
            if (!FlowsheetData.isFeedOK)
            {
                using (WaterAnalysisForm feed = new WaterAnalysisForm(0, true, true))
                    if (feed.ShowDialog(flowSheet) != DialogResult.OK)
                        return false;
            }
            // ExpertAsst designs pass 1 of a single-pass system.
            if (!FlowsheetData.isSingleStage)
            {
                FlowsheetData.isSingleStage = true;
                FlowsheetData.isTwoStage = FlowsheetData.isTwoPass = FlowsheetData.isThreePass = FlowsheetData.isThreePassInter = false;
            }
            using (ExpertDesign expert = new ExpertDesign())
            {
                if (expert.ShowDialog(flowSheet) != DialogResult.OK || !FlowsheetData.isArrayOK)
                    return false;
            }
            FlowsheetData.isAutoDesign = true;
            flowSheet.ShowDesignChanges();
            return true;
        }

        #endregion

        #region CAPEX, options, guidelines

        private void capexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveFlowSheet == null || WinflowsData.ROElementData.Rows.Count == 0)
            {
                MessageBox.Show(this, "Design and calculate an RO system first.", "CAPEX / OPEX");
                return;
            }
            using (CapexOpex capex = new CapexOpex())
                capex.ShowDialog(this);
        }

        private void generalOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptions(OptionsForm.GeneralOptions);
        }

        private void unitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptions(OptionsForm.UnitOptions);
        }

        private void ShowOptions(int tab)
        {
            using (OptionsForm options = new OptionsForm(tab))
            {
                if (options.ShowDialog(this) == DialogResult.OK && ActiveFlowSheet != null)
                    ActiveFlowSheet.ShowDesignChanges();
            }
        }

        #endregion

        #region Categories (password guarded)

        /// <summary>Asks for the password of a category; null when the user cancels.</summary>
        private string AskPassword(string title)
        {
            using (PasswordDialog dialog = new PasswordDialog(title))
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.Password : null;
        }

        /// <summary>
        /// The category a password opens, or -1: DAL.CheckMembranePwd for elements, and
        /// DAL.CheckValidPwd on the given Display_Type column (Globals.passwordScreen) for the
        /// others. A password that matches nothing is refused.
        /// </summary>
        public static int CheckPassword(string password, int screen, bool membrane)
        {
            if (string.IsNullOrEmpty(password))
                return -1;
            int saved = Globals.passwordScreen;
            try
            {
                Globals.passwordScreen = screen;
                DAL dal = new DAL();
                return membrane ? dal.CheckMembranePwd(password) : dal.CheckValidPwd(password);
            }
            catch (ApplicationException)
            {
                return -1;
            }
            finally
            {
                Globals.passwordScreen = saved;
            }
        }

        private void Refused()
        {
            MessageBox.Show(this, "The password is not valid.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void loadElementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string password = AskPassword("Load elements");
            if (password == null)
                return;
            int category = CheckPassword(password, 0, true);
            if (category <= 0)
            {
                Refused();
                return;
            }
            Globals.Catgegory = category;
            MasterData.LoadElementData(category);
        }

        private void unloadElementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Back to the standard catalogue: no password needed.
            Globals.Catgegory = 0;
            MasterData.LoadElementData(0);
        }

        private void loadROMachinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string password = AskPassword("Load RO machines");
            if (password == null)
                return;
            int category = CheckPassword(password, ROMachineScreen, false);
            if (category <= 0)
            {
                Refused();
                return;
            }
            Globals.ROMachineCategory = category;
            MasterData.LoadROMachineData();
        }

        private void unloadROMachinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Globals.ROMachineCategory = 0;
            MasterData.LoadROMachineData();
        }

        private void loadAntiscalantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string password = AskPassword("Load additional antiscalant");
            if (password == null)
                return;
            if (CheckPassword(password, AntiscalantScreen, false) <= 0)
                Refused();
        }

        private void elementListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ElementList list = new ElementList())
                list.ShowDialog(this);
        }

        #endregion

        #region Updates and About

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utilities.AppUpdate();
            Utilities.DBUpdate(false);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, AboutText(), "About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The program version and the master-data version (Utilities.Version).</summary>
        public static string AboutText()
        {
            string dbVersion;
            string version = Utilities.Version(out dbVersion);
            return "Winflows\n\nProgram version: " + version + "\nMaster data version: "
                + (string.IsNullOrEmpty(dbVersion) ? "unknown" : dbVersion);
        }

        #endregion
    }
}
