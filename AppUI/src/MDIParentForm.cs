/*
 * Builds the main window's menus and toolbar in code and keeps a single flowsheet as its MDI
 * child. Before the language is applied, it records the starting English text of every top-level
 * item and its direct drop-down items so that switching back to English can restore them.
 * OpenFlowSheet closes the current flowsheet and stops if that flowsheet stays on screen.
 * Otherwise it shows the new flowsheet, moves the toolbar buttons into the flowsheet's toolbar and
 * hides the main toolbar until FormClosed shows it again. At start-up PlaceholderImages writes any
 * missing blank picture files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WinflowsCalcDLL;

namespace AppUI
{
    /// <summary>
    /// The main window: an MDI container holding at most one flowsheet at a time (the design
    /// data is static). Its menu strip is the one the flowsheet's menus merge into, and its
    /// result menu (Items[11]) is enabled by the flowsheet once a calculation has run. Its
    /// toolbar merges into the flowsheet's toolbar (childToolstrip) while a flowsheet is open;
    /// the flowsheet reverts that merge when it closes.
    /// </summary>
    public partial class MDIParentForm : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem recentToolStripMenuItem;
        private ToolStripSeparator fileSeparator;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem designToolStripMenuItem;
        private ToolStripMenuItem wizardToolStripMenuItem;
        private ToolStripMenuItem autoToolStripMenuItem;
        private ToolStripMenuItem roDesignToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem generalOptionsToolStripMenuItem;
        private ToolStripMenuItem unitsToolStripMenuItem;
        private ToolStripMenuItem elementListToolStripMenuItem;
        private ToolStripMenuItem loadElementsToolStripMenuItem;
        private ToolStripMenuItem unloadElementsToolStripMenuItem;
        private ToolStripMenuItem loadROMachinesToolStripMenuItem;
        private ToolStripMenuItem unloadROMachinesToolStripMenuItem;
        private ToolStripMenuItem loadAntiscalantToolStripMenuItem;
        private ToolStripMenuItem pumpsToolStripMenuItem;
        private ToolStripMenuItem interpassStripperToolStripMenuItem;
        private ToolStripMenuItem capexToolStripMenuItem;
        private ToolStripMenuItem designGuidelinesToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem windowToolStripMenuItem;
        private ToolStripMenuItem inputToolStripMenuItem;
        private ToolStripMenuItem resultsToolStripMenuItem;
        private ToolStripMenuItem capexOpexToolStripMenuItem;
        private ToolStripMenuItem streamDataResultsToolStripMenuItem;
        private ToolStripMenuItem explorerDataResultsToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton newToolStripButton;
        private ToolStripButton openToolStripButton;
        private Label lblReport;

        public MDIParentForm()
        {
            InitializeComponent();
            // Runs before any flowsheet can open, because the flowsheet loads these pictures. File
            // errors are swallowed, so start-up goes on.
            PlaceholderImages.Ensure();
            // Fills the Recent submenu once here; it is refilled each time it opens. Its entries
            // sit below the drop-down level, so the English-text record never includes them.
            FillRecentMenu();
        }

        /// <summary>The flowsheet open in the window, or null.</summary>
        public FlowSheetForm ActiveFlowSheet
        {
            get
            {
                // Skips children that are not flowsheets or are already disposed, and returns the
                // first match.
                foreach (Form child in MdiChildren)
                    if (child is FlowSheetForm && !child.IsDisposed)
                        return (FlowSheetForm)child;
                return null;
            }
        }

        /// <summary>
        /// The order matters. Texts are set first, then recorded in englishTexts, and only then is
        /// ApplyLanguage called. Recording after a Chinese switch would store Chinese as English.
        /// The recording loop casts every top-level item to ToolStripMenuItem, so a separator or
        /// other item type added to the top level would throw. RO Design and the New button share
        /// the New handler, and the Results CAPEX / OPEX item shares the CAPEX handler.
        /// </summary>
        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            openToolStripMenuItem = new ToolStripMenuItem();
            recentToolStripMenuItem = new ToolStripMenuItem();
            fileSeparator = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            designToolStripMenuItem = new ToolStripMenuItem();
            wizardToolStripMenuItem = new ToolStripMenuItem();
            autoToolStripMenuItem = new ToolStripMenuItem();
            roDesignToolStripMenuItem = new ToolStripMenuItem();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            generalOptionsToolStripMenuItem = new ToolStripMenuItem();
            unitsToolStripMenuItem = new ToolStripMenuItem();
            elementListToolStripMenuItem = new ToolStripMenuItem();
            loadElementsToolStripMenuItem = new ToolStripMenuItem();
            unloadElementsToolStripMenuItem = new ToolStripMenuItem();
            loadROMachinesToolStripMenuItem = new ToolStripMenuItem();
            unloadROMachinesToolStripMenuItem = new ToolStripMenuItem();
            loadAntiscalantToolStripMenuItem = new ToolStripMenuItem();
            pumpsToolStripMenuItem = new ToolStripMenuItem();
            interpassStripperToolStripMenuItem = new ToolStripMenuItem();
            capexToolStripMenuItem = new ToolStripMenuItem();
            designGuidelinesToolStripMenuItem = new ToolStripMenuItem();
            checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            windowToolStripMenuItem = new ToolStripMenuItem();
            inputToolStripMenuItem = new ToolStripMenuItem();
            resultsToolStripMenuItem = new ToolStripMenuItem();
            capexOpexToolStripMenuItem = new ToolStripMenuItem();
            streamDataResultsToolStripMenuItem = new ToolStripMenuItem();
            explorerDataResultsToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            newToolStripButton = new ToolStripButton();
            openToolStripButton = new ToolStripButton();
            lblReport = new Label();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();

            // File
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Text = "&New";
            newToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            newToolStripMenuItem.Click += new EventHandler(newToolStripMenuItem_Click);
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Text = "&Open...";
            openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            openToolStripMenuItem.Click += new EventHandler(openToolStripMenuItem_Click);
            recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            recentToolStripMenuItem.Text = "Recent files";
            recentToolStripMenuItem.DropDownOpening += new EventHandler(recentToolStripMenuItem_DropDownOpening);
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Text = "E&xit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Text = "&File";
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                newToolStripMenuItem, openToolStripMenuItem, recentToolStripMenuItem, fileSeparator, exitToolStripMenuItem });

            // Design
            wizardToolStripMenuItem.Name = "wizardToolStripMenuItem";
            wizardToolStripMenuItem.Text = "Wizard";
            wizardToolStripMenuItem.Click += new EventHandler(wizardToolStripMenuItem_Click);
            autoToolStripMenuItem.Name = "autoToolStripMenuItem";
            autoToolStripMenuItem.Text = "Auto";
            autoToolStripMenuItem.Click += new EventHandler(autoToolStripMenuItem_Click);
            roDesignToolStripMenuItem.Name = "roDesignToolStripMenuItem";
            roDesignToolStripMenuItem.Text = "RO Design";
            roDesignToolStripMenuItem.Click += new EventHandler(newToolStripMenuItem_Click);
            designToolStripMenuItem.Name = "designToolStripMenuItem";
            designToolStripMenuItem.Text = "&Design";
            designToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                wizardToolStripMenuItem, autoToolStripMenuItem, roDesignToolStripMenuItem });

            // Options
            generalOptionsToolStripMenuItem.Name = "generalOptionsToolStripMenuItem";
            generalOptionsToolStripMenuItem.Text = "General options";
            generalOptionsToolStripMenuItem.Click += new EventHandler(generalOptionsToolStripMenuItem_Click);
            unitsToolStripMenuItem.Name = "unitsToolStripMenuItem";
            unitsToolStripMenuItem.Text = "Units";
            unitsToolStripMenuItem.Click += new EventHandler(unitsToolStripMenuItem_Click);
            elementListToolStripMenuItem.Name = "elementListToolStripMenuItem";
            elementListToolStripMenuItem.Text = "Element list";
            elementListToolStripMenuItem.Click += new EventHandler(elementListToolStripMenuItem_Click);
            loadElementsToolStripMenuItem.Name = "loadElementsToolStripMenuItem";
            loadElementsToolStripMenuItem.Text = "Load elements";
            loadElementsToolStripMenuItem.Click += new EventHandler(loadElementsToolStripMenuItem_Click);
            unloadElementsToolStripMenuItem.Name = "unloadElementsToolStripMenuItem";
            unloadElementsToolStripMenuItem.Text = "Unload elements";
            unloadElementsToolStripMenuItem.Click += new EventHandler(unloadElementsToolStripMenuItem_Click);
            loadROMachinesToolStripMenuItem.Name = "loadROMachinesToolStripMenuItem";
            loadROMachinesToolStripMenuItem.Text = "Load RO machines";
            loadROMachinesToolStripMenuItem.Click += new EventHandler(loadROMachinesToolStripMenuItem_Click);
            unloadROMachinesToolStripMenuItem.Name = "unloadROMachinesToolStripMenuItem";
            unloadROMachinesToolStripMenuItem.Text = "Unload RO machines";
            unloadROMachinesToolStripMenuItem.Click += new EventHandler(unloadROMachinesToolStripMenuItem_Click);
            loadAntiscalantToolStripMenuItem.Name = "loadAntiscalantToolStripMenuItem";
            loadAntiscalantToolStripMenuItem.Text = "Load additional antiscalant";
            loadAntiscalantToolStripMenuItem.Click += new EventHandler(loadAntiscalantToolStripMenuItem_Click);
            pumpsToolStripMenuItem.Name = "pumpsToolStripMenuItem";
            pumpsToolStripMenuItem.Text = "Pumps";
            interpassStripperToolStripMenuItem.Name = "interpassStripperToolStripMenuItem";
            interpassStripperToolStripMenuItem.Text = "Interpass stripper";
            pumpsToolStripMenuItem.Visible = false;
            interpassStripperToolStripMenuItem.Visible = false;
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Text = "&Options";
            optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                generalOptionsToolStripMenuItem, unitsToolStripMenuItem, elementListToolStripMenuItem,
                loadElementsToolStripMenuItem, unloadElementsToolStripMenuItem, loadROMachinesToolStripMenuItem,
                unloadROMachinesToolStripMenuItem, loadAntiscalantToolStripMenuItem, pumpsToolStripMenuItem,
                interpassStripperToolStripMenuItem });

            capexToolStripMenuItem.Name = "capexToolStripMenuItem";
            capexToolStripMenuItem.Text = "CAPEX";
            capexToolStripMenuItem.Click += new EventHandler(capexToolStripMenuItem_Click);
            designGuidelinesToolStripMenuItem.Name = "designGuidelinesToolStripMenuItem";
            designGuidelinesToolStripMenuItem.Text = "Design guidelines";
            designGuidelinesToolStripMenuItem.Click += new EventHandler(designGuidelinesToolStripMenuItem_Click);
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            checkForUpdatesToolStripMenuItem.Click += new EventHandler(checkForUpdatesToolStripMenuItem_Click);
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Text = "&Help";
            helpToolStripMenuItem.Visible = false;
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);

            // The flowsheet's File, Input and Options menus merge into these; its other menus are
            // appended after Results. The flowsheet is always maximized, so the menu strip
            // starts with its window icon and Results is Items[11].
            windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            windowToolStripMenuItem.Text = "&Window";
            inputToolStripMenuItem.Name = "inputToolStripMenuItem";
            inputToolStripMenuItem.Text = "Input";

            // Results: enabled by the flowsheet once a calculation has run (FlowSheetForm.LoadSaveAndClose.cs).
            capexOpexToolStripMenuItem.Name = "capexOpexToolStripMenuItem";
            capexOpexToolStripMenuItem.Text = "CAPEX / OPEX";
            capexOpexToolStripMenuItem.Enabled = false;
            capexOpexToolStripMenuItem.Click += new EventHandler(capexToolStripMenuItem_Click);
            streamDataResultsToolStripMenuItem.Name = "streamDataResultsToolStripMenuItem";
            streamDataResultsToolStripMenuItem.Text = "Stream data";
            streamDataResultsToolStripMenuItem.Enabled = false;
            streamDataResultsToolStripMenuItem.Click += new EventHandler(streamDataResultsToolStripMenuItem_Click);
            explorerDataResultsToolStripMenuItem.Name = "explorerDataResultsToolStripMenuItem";
            explorerDataResultsToolStripMenuItem.Text = "Explorer";
            explorerDataResultsToolStripMenuItem.Enabled = false;
            explorerDataResultsToolStripMenuItem.Click += new EventHandler(explorerDataResultsToolStripMenuItem_Click);
            resultsToolStripMenuItem.Name = "resultsToolStripMenuItem";
            resultsToolStripMenuItem.Text = "Results";
            resultsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                capexOpexToolStripMenuItem, streamDataResultsToolStripMenuItem, explorerDataResultsToolStripMenuItem });

            menuStrip1.Name = "menuStrip1";
            menuStrip1.MdiWindowListItem = windowToolStripMenuItem;
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                fileToolStripMenuItem, designToolStripMenuItem, optionsToolStripMenuItem, capexToolStripMenuItem,
                designGuidelinesToolStripMenuItem, checkForUpdatesToolStripMenuItem, helpToolStripMenuItem,
                aboutToolStripMenuItem, windowToolStripMenuItem, inputToolStripMenuItem, resultsToolStripMenuItem });

            // Toolbar
            newToolStripButton.Name = "newToolStripButton";
            newToolStripButton.Text = "New";
            newToolStripButton.ToolTipText = "New design";
            newToolStripButton.Click += new EventHandler(newToolStripMenuItem_Click);
            openToolStripButton.Name = "openToolStripButton";
            openToolStripButton.Text = "Open";
            openToolStripButton.ToolTipText = "Open a design";
            openToolStripButton.Click += new EventHandler(openToolStripMenuItem_Click);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Items.AddRange(new ToolStripItem[] { newToolStripButton, openToolStripButton });

            // Shown by the flowsheet while a report is being built.
            lblReport.Name = "lblReport";
            lblReport.AutoSize = true;
            lblReport.BackColor = Color.LightYellow;
            lblReport.BorderStyle = BorderStyle.FixedSingle;
            lblReport.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lblReport.Location = new Point(500, 300);
            lblReport.Text = "Generating report, please wait...";
            lblReport.Visible = false;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1280, 720);
            Controls.Add(lblReport);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "MDIParentForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Winflows";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(MDIParentForm_Load);
            foreach (ToolStripMenuItem menu in menuStrip1.Items)
            {
                englishTexts[menu] = menu.Text;
                foreach (ToolStripItem item in menu.DropDownItems)
                    englishTexts[item] = item.Text;
            }
            ApplyLanguage();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>The menus' own texts, put back when the language is switched to English.</summary>
        private readonly Dictionary<ToolStripItem, string> englishTexts = new Dictionary<ToolStripItem, string>();

        /// <summary>The menus in the chosen language (Globals.cmbLanguage); the flowsheet's language switch calls it.</summary>
        public void ApplyLanguage()
        {
            // Only the exact string "Chinese" selects Chinese; any other value, null included,
            // restores the recorded English texts.
            if (Globals.cmbLanguage == "Chinese")
                ApplyChineseTexts();
            else
                foreach (KeyValuePair<ToolStripItem, string> english in englishTexts)
                    english.Key.Text = english.Value;
        }

        /// <summary>Menu texts from the AppUI.ChineseResx.MDIParent (and FlowSheetForm) resources.</summary>
        private void ApplyChineseTexts()
        {
            // SettingCulture picks the resource set that the following ControlValue calls read
            // from, so each key must be read while its own set is selected. The CAPEX / OPEX
            // result item reuses the strCapex key.
            Utility.SettingCulture("AppUI.ChineseResx.MDIParent");
            fileToolStripMenuItem.Text = Utility.ControlValue("strFile");
            newToolStripMenuItem.Text = Utility.ControlValue("strNew");
            openToolStripMenuItem.Text = Utility.ControlValue("strOPen");
            recentToolStripMenuItem.Text = Utility.ControlValue("strRecent");
            exitToolStripMenuItem.Text = Utility.ControlValue("strExit");
            designToolStripMenuItem.Text = Utility.ControlValue("strMenuDesign");
            wizardToolStripMenuItem.Text = Utility.ControlValue("strWizard");
            autoToolStripMenuItem.Text = Utility.ControlValue("strAuto");
            roDesignToolStripMenuItem.Text = Utility.ControlValue("strRODesign");
            optionsToolStripMenuItem.Text = Utility.ControlValue("strOption");
            generalOptionsToolStripMenuItem.Text = Utility.ControlValue("strGOptions");
            unitsToolStripMenuItem.Text = Utility.ControlValue("strUnits");
            elementListToolStripMenuItem.Text = Utility.ControlValue("strElementList");
            loadElementsToolStripMenuItem.Text = Utility.ControlValue("strLoad");
            unloadElementsToolStripMenuItem.Text = Utility.ControlValue("strUnload");
            loadROMachinesToolStripMenuItem.Text = Utility.ControlValue("strLoadRO");
            unloadROMachinesToolStripMenuItem.Text = Utility.ControlValue("strUnLoadRO");
            loadAntiscalantToolStripMenuItem.Text = Utility.ControlValue("strLoadAdditionAntiscalant");
            pumpsToolStripMenuItem.Text = Utility.ControlValue("strPumps");
            interpassStripperToolStripMenuItem.Text = Utility.ControlValue("strInterpassStripper");
            capexToolStripMenuItem.Text = Utility.ControlValue("strCapex");
            designGuidelinesToolStripMenuItem.Text = Utility.ControlValue("strDesignGuidelines");
            checkForUpdatesToolStripMenuItem.Text = Utility.ControlValue("strCheck");
            helpToolStripMenuItem.Text = Utility.ControlValue("strHelp");
            aboutToolStripMenuItem.Text = Utility.ControlValue("strAbout");
            capexOpexToolStripMenuItem.Text = Utility.ControlValue("strCapex");
            // The Input, Results, Stream data and Explorer texts come from the flowsheet's
            // resources, so the set is switched before they are read.
            Utility.SettingCulture("AppUI.ChineseResx.FlowSheetForm");
            inputToolStripMenuItem.Text = Utility.ControlValue("strInput");
            resultsToolStripMenuItem.Text = Utility.ControlValue("strResults");
            streamDataResultsToolStripMenuItem.Text = Utility.ControlValue("strStreamData");
            explorerDataResultsToolStripMenuItem.Text = Utility.ControlValue("strExplorer");
        }

        /// <summary>
        /// Opens a flowsheet for a new design. An open flowsheet is closed first (it asks to save);
        /// if the user keeps it open, no new one is made.
        /// </summary>
        public FlowSheetForm NewFlowSheet()
        {
            // An empty file name together with isNew true makes an unsaved new design.
            return OpenFlowSheet("", true);
        }

        /// <summary>
        /// Shows a flowsheet for the file (empty for a new design) as the one MDI child, with
        /// the main toolbar merged into the flowsheet's toolbar.
        /// </summary>
        public FlowSheetForm OpenFlowSheet(string fileName, bool isNew)
        {
            FlowSheetForm current = ActiveFlowSheet;
            if (current != null)
            {
                // Closing can be cancelled by the flowsheet's own save prompt. If it is still
                // undisposed and visible, nothing new is opened and null is returned.
                current.Close();
                if (!current.IsDisposed && current.Visible)
                    return null;
            }
            FlowSheetForm flowSheet = new FlowSheetForm(fileName, isNew, this);
            // MdiParent must be set before Show so the flowsheet opens inside this window instead
            // of as a separate top-level form.
            flowSheet.MdiParent = this;
            flowSheet.Show();
            // The merge moves the main toolbar's buttons onto the flowsheet's toolbar, which
            // leaves the main toolbar empty, so it is hidden.
            ToolStripManager.Merge(toolStrip1, flowSheet.childToolstrip);
            toolStrip1.Visible = false;
            // Each new flowsheet gets its own subscription, so the main toolbar comes back
            // whichever way the flowsheet closes.
            flowSheet.FormClosed += new FormClosedEventHandler(flowSheet_FormClosed);
            return flowSheet;
        }

        private void flowSheet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The flowsheet reverted the toolbar merge while closing; the main toolbar shows
            // again with its own buttons.
            toolStrip1.Visible = true;
        }

        /// <summary>
        /// The RO Design menu item and the New toolbar button are also wired here, so all three go
        /// through NewFlowSheet and its close-first rule.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewFlowSheet();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void designGuidelinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DesignGuidelines guidelines = new DesignGuidelines();
            guidelines.ShowDialog(this);
        }

        /// <summary>
        /// The result dialogs open modally with this window as owner; their menu items start
        /// disabled and are enabled by the flowsheet.
        /// </summary>
        private void streamDataResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StreamsData streamsData = new StreamsData();
            streamsData.ShowDialog(this);
        }

        private void explorerDataResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Explorer explorer = new Explorer();
            explorer.ShowDialog(this);
        }
    }

    /// <summary>
    /// The diagram's picture files: blank placeholders written beside the program (in the
    /// parent of its folder, under Others) when they are missing, so the flowsheet can load them.
    /// </summary>
    internal static class PlaceholderImages
    {
        /// <summary>
        /// Both names are written into the same Others folder.
        /// </summary>
        private static readonly string[] files = { "rodownnew1.png", "rowithpump.png" };

        public static void Ensure()
        {
            try
            {
                // Goes up one level from the program's folder, so a program in X\bin gets its
                // pictures in X\Others. CreateDirectory does nothing when the folder already
                // exists.
                string parent = Directory.GetParent(Application.StartupPath).FullName;
                string others = Path.Combine(parent, "Others");
                Directory.CreateDirectory(others);
                // An I/O or access error on one file ends the loop, so the remaining files are
                // skipped until the next start-up.
                foreach (string name in files)
                    WriteBlank(Path.Combine(others, name));
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        private static void WriteBlank(string path)
        {
            // An existing file is left as it is, so real pictures are never overwritten with the
            // blank 60 by 40 image.
            if (File.Exists(path))
                return;
            using (Bitmap blank = new Bitmap(60, 40))
                blank.Save(path, System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
