/*
 * Builds the RO array dialog's controls in code and runs its load sequence. InitializeComponent
 * creates three tab pages, each with a stage grid made by CreateStageGrid and its own recovery and
 * temperature boxes; the first two pages also get a machine drop-down and a permeate-split group.
 * On load, CheckLanguage translates the captions, SetPassPages drops the tabs the layout lacks,
 * and the split radio buttons take the flowsheet flags. InitializeDataGrid and then FillData fill
 * the grids, after which the recycle box and the starting tab are set. Under Mono, extra grid
 * handlers stand in for drop-down events that runtime does not raise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// The RO array dialog: one tab per pass (or per stage of a two-stage flowsheet), each with
    /// its recovery, temperature, RO machine, permeate split/bypass and a grid of up to six
    /// stages (vessels, elements per vessel, element brand, group and model, age, fouling
    /// factors and stage pressures). OK saves into ROData, ROElementData and FlowSpecification.
    /// </summary>
    public partial class ROElementData : System.Windows.Forms.Form
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the five-argument constructor sets these three; with the parameterless constructor
        /// they keep their defaults.
        /// </summary>
        private int m_ProjectNumber;
        private bool m_isNew;
        private bool m_isWizard;

        /// <summary>
        /// Layout code from the flowsheet: 1 single pass, 2 two pass, 3 two stage, 4 three pass
        /// (both variants).
        /// </summary>
        private int m_Design;

        /// <summary>The RO unit (0 to 2) whose button opened the dialog; its tab is shown first.</summary>
        private int m_ROIndex;

        /// <summary>Set by a machine choice so UpdateROData clears the grid once before filling it.</summary>
        private bool IsDataReset = false;

        /// <summary>Fouling factors A/B of the flowsheet feed source.</summary>
        private float m_DefaultAValue = 0;
        private float m_DefaultBValue = 0;

        /// <summary>Fouling factors A/B of RO permeate, used by later passes.</summary>
        private float m_ROAValue = 0;
        private float m_ROBValue = 0;

        /// <summary>The pass 1 machine model just chosen.</summary>
        private string NewMachModel = string.Empty;

        /// <summary>Brand, group and model copied from the stage above (cmbElementsA_Click).</summary>
        private string BrandGroup = string.Empty;
        private string BrandSubGroup = string.Empty;
        private string BrandElement = string.Empty;

        /// <summary>The element brand (Selection A) last committed in a grid.</summary>
        private string GetElementBrand = string.Empty;
        #endregion

        #region Controls
        /// <summary>
        /// Starts with three pages. SetPassPages removes the ones the layout lacks, so TabCount
        /// ends between 1 and 3, and Load checks m_ROIndex against it.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tpFirstPass;
        private TabPage tpSecondPass;
        private TabPage tpThirdPass;
        /// <summary>
        /// All three grids come from CreateStageGrid with the same sixteen columns and the same
        /// dgvPass1_ handlers, so those handlers serve each grid through their sender.
        /// </summary>
        private DataGridView dgvPass1;
        private DataGridView dgvPass2;
        private DataGridView dgvPass3;

        private Label lblRecovery1;
        private TextBox txtRecovery;
        private Label lblTemp1;
        private TextBox txtTemp1;
        private Label lblROTempUnit1;
        private Label lblROMach1;
        private ComboBox cmbROMachPass1;
        private Label lblAproxPermFlow;
        private TextBox txtAproxPermFlow;
        private Label lblAppPerm1Unit;
        private GroupBox grpSplit1;
        private RadioButton rdNone;
        private RadioButton rdSplit1;
        private RadioButton rdByPass1;
        /// <summary>
        /// Both start disabled. The split and bypass boxes of both passes share the
        /// txtByPass1_KeyPress filter and the txtFouling_Leave handler.
        /// </summary>
        private TextBox txtSP1;
        private TextBox txtByPass1;
        private CheckBox chkRecyclePermeate;

        private Label lblRecovery2;
        private TextBox txtP2Recovery;
        private Label lblTemp2;
        private TextBox txtTemp2;
        private Label lblROTempUnit2;
        private Label lblROMach2;
        private ComboBox cmbROMachPass2;
        private Label lblAproxPermFlow2;
        private TextBox txtAproxPermFlow2;
        private Label lblAppPerm2Unit;
        private GroupBox grpSplit2;
        private RadioButton rdNone2;
        private RadioButton rdSplit2;
        private RadioButton rdByPass2;
        private TextBox txtSP2;
        private TextBox txtByPass2;

        private Label lblRecovery3;
        private TextBox txtP3Recovery;
        private Label lblTemp3;
        private TextBox txtTemp3;
        private Label lblROTempUnit3;
        private TextBox txtFluxP3;

        private GroupBox grpElement;
        private Label lblTypeCaption;
        private Label lblType;
        private Label lblFlowCaption;
        private Label lblFlow;
        private Label lblAreaCaption;
        private Label lblArea;
        private Label lblMaxPressureCaption;
        private Label lblMaxPressure;
        private Label lblPressureCaption;
        private Label lblPressure;
        private Label lblRejectionCaption;
        private Label lblRejection;
        private Label lblTDSCaption;
        private Label lblTDS;

        /// <summary>
        /// They start hidden at the bottom of the form, 200 pixels apart. The second and third open
        /// the fact sheet named by their own text.
        /// </summary>
        private LinkLabel lblROModelLink;
        private LinkLabel lblROModelLink1;
        private LinkLabel lblROModelLink2;

        /// <summary>
        /// Has two Click handlers, btnCalc_Click and then btnCalc_ApplyAge, raised in the order
        /// they were attached. The second reads the age the first one's dialog left behind.
        /// </summary>
        private Button btnCalc;
        private Button button2;
        /// <summary>
        /// Its DialogResult is OK, so a modal dialog closes with OK after the click unless
        /// btnOK_Click sets the form's DialogResult back.
        /// </summary>
        private Button btnOK;
        private Button btnCancel;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the layout code at 0, which matches no case in SetPassPages, so all three tabs
        /// stay with their Pass names.
        /// </summary>
        public ROElementData()
        {
            InitializeComponent();
        }

        /// <param name="projectNumber">The open project.</param>
        /// <param name="isNew">True for a project not saved yet: stages whose stored fouling
        /// factors are both 0 get the feed-source defaults.</param>
        /// <param name="isWizard">Opened as a step of the new-project wizard.</param>
        /// <param name="design">Layout code 1-4 (see m_Design).</param>
        /// <param name="roIndex">The RO unit (0-2) whose tab opens first.</param>
        public ROElementData(int projectNumber, bool isNew, bool isWizard, int design, int roIndex)
        {
            // Only stores the arguments; Load, which runs later, is where they are read.
            InitializeComponent();
            m_ProjectNumber = projectNumber;
            m_isNew = isNew;
            m_isWizard = isWizard;
            m_Design = design;
            m_ROIndex = roIndex;
            // Copied into the shared Globals so that code outside this form can read the same
            // new-project flag.
            Globals.IsProjectNew = isNew;
        }
        #endregion

        #region Load
        /// <summary>
        /// Mono puts the first stage cell in edit mode as SetGrid adds the rows, before it numbers
        /// them, so its editor would hold an empty text that OK cannot commit; the editors are
        /// refreshed from their cells once the dialog shows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Shown follows Load, so FillData has already written the stage values that
            // RefreshEdit copies into an open editor.
            base.OnShown(e);
            foreach (DataGridView dg in new[] { dgvPass1, dgvPass2, dgvPass3 })
                if (dg.IsCurrentCellInEditMode)
                    dg.RefreshEdit();
        }

        /// <summary>
        /// The order of steps matters. CheckLanguage replaces the split-group captions before the
        /// flow unit is appended to them, InitializeDataGrid precedes FillData, and the recycle box
        /// and starting tab wait until the grids are filled.
        /// </summary>
        private void ROElementData_Load(object sender, EventArgs e)
        {
            CheckLanguage();
            // Runs after CheckLanguage, so the wizard captions override its translated OK and
            // Cancel texts.
            if (m_isWizard)
            {
                if (Globals.cmbLanguage == "Chinese")
                {
                    btnOK.Text = "下一步>>";
                    btnCancel.Text = "<<上一步";
                }
                else
                {
                    btnOK.Text = "Next >>";
                    btnCancel.Text = "<< Back";
                }
            }

            SetPassPages();

            // Appended after CheckLanguage has set the group captions, so the Chinese captions
            // carry the unit as well.
            string flowUnit = UnitHelper.GetUnitName((short)UnitType.tflow, UnitHelper.FlowUnit);
            grpSplit1.Text += " (" + flowUnit + ")";
            grpSplit2.Text += " (" + flowUnit + ")";
            // The pass 1 box is read-only and shows the feed temperature with two decimals, so 25
            // becomes "25.00".
            txtTemp1.Text = Globals.FeedTemp.ToString("0.00");

            // The radio buttons start from the flowsheet flags; FillData then selects split or
            // bypass wherever the stored flow is not 0.
            if (FlowsheetData.IsEDISplit1) rdSplit1.Checked = true;
            else if (FlowsheetData.IsByPassPerm1) rdByPass1.Checked = true;
            else rdNone.Checked = true;
            if (FlowsheetData.IsEDISplit2) rdSplit2.Checked = true;
            else if (FlowsheetData.IsByPassPerm2) rdByPass2.Checked = true;
            else rdNone2.Checked = true;

            // Prepares the grids before FillData writes the stored values into them.
            InitializeDataGrid();
            FillData();

            // SetGridEditMode has already enabled the box only for more than one stage.
            chkRecyclePermeate.Checked = chkRecyclePermeate.Enabled && FlowsheetData.isPermeateRecycle;

            // Index 0 is already selected. An index past the remaining tabs, such as 2 in a
            // two-pass layout where TabCount is 2, leaves the first tab shown.
            if (m_ROIndex > 0 && m_ROIndex < tabControl1.TabCount)
                tabControl1.SelectedIndex = m_ROIndex;
        }

        /// <summary>
        /// Keeps the tabs the layout has: one for a single pass, two for two passes or two
        /// stages (named Stage 1/2), three for the three-pass layouts.
        /// </summary>
        private void SetPassPages()
        {
            // The Chinese resource set is loaded before any ControlValue call reads from it.
            bool chinese = Globals.cmbLanguage == "Chinese";
            if (chinese) Utility.SettingCulture("AppUI.ChineseResx.ROElementData");
            string first = chinese ? Utility.ControlValue("tpFirstPass") : "Pass 1";
            string second = chinese ? Utility.ControlValue("tpSecondPass") : "Pass 2";
            // Layout 4, or any code not listed here, keeps all three tabs under their Pass names.
            switch (m_Design)
            {
                case 1:
                    tabControl1.TabPages.Remove(tpSecondPass);
                    tabControl1.TabPages.Remove(tpThirdPass);
                    break;
                case 2:
                    tabControl1.TabPages.Remove(tpThirdPass);
                    break;
                case 3:
                    tabControl1.TabPages.Remove(tpThirdPass);
                    first = chinese ? Utility.ControlValue("tpFirstStage") : "Stage 1";
                    second = chinese ? Utility.ControlValue("tpSecondStage") : "Stage 2";
                    break;
            }
            // Both texts are set even when the second page has been removed; a removed page still
            // exists and is just not shown.
            tpFirstPass.Text = first;
            tpSecondPass.Text = second;
        }

        /// <summary>
        /// Only Chinese replaces the English texts. The two grid headers SetGrid matches by text
        /// are set to the exact captions it looks for.
        /// </summary>
        private void CheckLanguage()
        {
            if (Globals.cmbLanguage != "Chinese")
                return;

            Utility.SettingCulture("AppUI.ChineseResx.ROElementData");
            this.Text = Utility.ControlValue("frmROElementData");
            tpThirdPass.Text = Utility.ControlValue("tpThirdPass");
            lblRecovery1.Text = lblRecovery2.Text = lblRecovery3.Text = Utility.ControlValue("lblRecovery");
            lblTemp1.Text = Utility.ControlValue("lblTemp1");
            lblTemp2.Text = lblTemp3.Text = Utility.ControlValue("lblTemp2");
            lblROMach1.Text = lblROMach2.Text = Utility.ControlValue("lblROMach");
            lblAproxPermFlow.Text = lblAproxPermFlow2.Text = Utility.ControlValue("lblAproxPermFlow");
            grpSplit1.Text = grpSplit2.Text = Utility.ControlValue("grpSplit");
            rdNone.Text = rdNone2.Text = Utility.ControlValue("rdNone");
            rdSplit1.Text = rdSplit2.Text = Utility.ControlValue("rdSplit");
            rdByPass1.Text = rdByPass2.Text = Utility.ControlValue("rdByPass");
            chkRecyclePermeate.Text = Utility.ControlValue("chkRecyclePermeate");
            grpElement.Text = Utility.ControlValue("grpElement");
            lblTypeCaption.Text = Utility.ControlValue("lblTypeCaption");
            lblFlowCaption.Text = Utility.ControlValue("lblFlowCaption");
            lblAreaCaption.Text = Utility.ControlValue("lblAreaCaption");
            lblMaxPressureCaption.Text = Utility.ControlValue("lblMaxPressureCaption");
            lblPressureCaption.Text = Utility.ControlValue("lblPressureCaption");
            lblRejectionCaption.Text = Utility.ControlValue("lblRejectionCaption");
            lblTDSCaption.Text = Utility.ControlValue("lblTDSCaption");
            btnCalc.Text = Utility.ControlValue("btnCalc");
            button2.Text = Utility.ControlValue("btnDBUpdate");
            btnOK.Text = Utility.ControlValue("btnOK");
            btnCancel.Text = Utility.ControlValue("btnCancel");
            // Every other column takes its header from the key "colStage" plus its index, for
            // example colStage3 for the model column.
            foreach (DataGridView dg in new[] { dgvPass1, dgvPass2, dgvPass3 })
            {
                for (int c = 0; c < dg.ColumnCount; c++)
                    if (c != 14 && c != 15)
                        dg.Columns[c].HeaderText = Utility.ControlValue("colStage" + c);
                dg.Columns[14].HeaderText = "元件品牌";
                dg.Columns[15].HeaderText = "品牌下类型";
            }
        }
        #endregion

        #region Handlers added with the form
        /// <summary>
        /// Each link opens the fact sheet whose name is its own text.
        /// </summary>
        private void lblROModelLink1_Click(object sender, EventArgs e)
        {
            OpenROFactSheet(lblROModelLink1.Text);
        }

        private void lblROModelLink2_Click(object sender, EventArgs e)
        {
            OpenROFactSheet(lblROModelLink2.Text);
        }

        /// <summary>
        /// Runs after btnCalc_Click has closed the element-age dialog: an accepted average age
        /// goes into the age column of every stage in use on the shown pass, so it is saved with
        /// the array. The age column is only edited with APC fouling factors (isDAPC).
        /// </summary>
        private void btnCalc_ApplyAge(object sender, EventArgs e)
        {
            // The accepted age is read and cleared at once. A later click whose dialog is
            // cancelled then finds null and changes nothing.
            float? age = ElementAge.AcceptedAge;
            ElementAge.AcceptedAge = null;
            if (age == null || !Globals.isDAPC)
                return;

            // The second and third tabs map to their own grids; any other selection, the first tab
            // included, gives dgvPass1.
            DataGridView dg = tabControl1.SelectedTab == tpThirdPass ? dgvPass3
                : tabControl1.SelectedTab == tpSecondPass ? dgvPass2 : dgvPass1;
            // Commits a pending cell edit first, so the open editor's text does not stand over the
            // values written below.
            dg.EndEdit();
            // Only the first GetNumBanks rows are written, so stage rows beyond them keep their
            // values. An age of 3 is stored as "3.00".
            int banks = GetNumBanks(dg);
            for (int r = 0; r < banks; r++)
                dg.Rows[r].Cells[4].Value = age.Value.ToString("0.00");
            // Marks the ages as edited for code outside this dialog.
            Globals.IsElementAgeEdited = true;
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Adds the sixteen stage columns the handlers index: 0 stage, 1 vessels, 2 elements per
        /// vessel, 3 element model (value = element number), 4 age, 5/6 APC fouling factors A/B,
        /// 7/8 fouling factors without APC, 9 back pressure, 10 pressure drop, 11 boost, 12 boost
        /// pump efficiency, 13 spare, 14 application (brand, Selection A), 15 element group
        /// (Selection B). SetGrid moves 14 and 15 in front of the model.
        /// </summary>
        private static void AddStageColumns(DataGridView dg)
        {
            // The header and width arrays must have one entry per column. The loop runs over the
            // headers, so a shorter widths array would throw.
            string[] headers = { "Stage", "Vessels", "Elements per Vessel", "Element Model", "Element Age (yr)",
                "Flux Decline (%/yr)", "SP Increase (%/yr)", "Fouling Factor A", "Fouling Factor B",
                "Back Pressure", "Pressure Drop", "Boost Pressure", "Boost Pump Eff. (%)", "Spare",
                "Application", "Element Group" };
            int[] widths = { 45, 60, 70, 130, 65, 70, 70, 70, 70, 80, 80, 80, 75, 40, 110, 120 };
            for (int c = 0; c < headers.Length; c++)
            {
                DataGridViewColumn col;
                // Model, application and element group are drop-down columns; all the others are
                // plain text.
                if (c == 3 || c == 14 || c == 15)
                {
                    DataGridViewComboBoxColumn cmb = new DataGridViewComboBoxColumn();
                    cmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    cmb.FlatStyle = FlatStyle.Flat;
                    col = cmb;
                }
                else
                    col = new DataGridViewTextBoxColumn();
                // Only the model column has a fixed name; the rest are the grid name plus the
                // index, for example "dgvPass2Col5".
                col.Name = c == 3 ? "elementType" : dg.Name + "Col" + c;
                col.HeaderText = headers[c];
                col.Width = widths[c];
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The spare column 13 is added but hidden, so the indexes of the columns after it
                // stay at 14 and 15.
                col.Visible = c != 13;
                dg.Columns.Add(col);
            }
        }

        /// <summary>
        /// The three grids share a location because each one sits on its own tab page.
        /// </summary>
        private DataGridView CreateStageGrid(string name)
        {
            DataGridView dg = new DataGridView();
            dg.Name = name;
            // Users cannot add or delete rows, so the number of stage rows is set only by code.
            dg.AllowUserToAddRows = false;
            dg.AllowUserToDeleteRows = false;
            dg.AllowUserToResizeRows = false;
            dg.RowHeadersVisible = false;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dg.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dg.BackgroundColor = Color.White;
            dg.Location = new Point(6, 120);
            dg.Size = new Size(920, 190);
            AddStageColumns(dg);
            dg.CellEndEdit += new DataGridViewCellEventHandler(dgvPass1_CellEndEdit);
            dg.DataError += new DataGridViewDataErrorEventHandler(dgvPass1_DataError);
            dg.SelectionChanged += new EventHandler(dgvPass1_SelectionChanged);
            dg.CellValueChanged += new DataGridViewCellEventHandler(dgvPass1_CellValueChanged);
            dg.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvPass1_EditingControlShowing);
            // Type.GetType("Mono.Runtime") returns non-null only under Mono. This handler is
            // attached after dgvPass1_EditingControlShowing and runs after it.
            if (Type.GetType("Mono.Runtime") != null)
                dg.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(CommitKeyboardChoicesUnderMono);
            dg.CellEnter += new DataGridViewCellEventHandler(dgvPass1_CellEnter);
            dg.CellContentClick += new DataGridViewCellEventHandler(dgvPass1_CellContentClick);
            return dg;
        }

        /// <summary>
        /// Mono opens no list on a click in a grid drop-down and raises no SelectionChangeCommitted
        /// for a choice made with the keyboard, so under Mono a new application or element group
        /// reaches the handlers that fill the next drop-down from the choice itself. The grid
        /// setting the cell's own value in the editor is no choice and is passed over.
        /// </summary>
        private void CommitKeyboardChoicesUnderMono(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the drop-down columns show a ComboBox editor; for text cells this returns.
            ComboBox combo = e.Control as ComboBox;
            if (combo == null)
                return;
            // The grid reuses its editing control for later edits, so the handler is removed
            // before it is added and is never attached twice.
            combo.SelectedIndexChanged -= new EventHandler(CommitKeyboardChoiceUnderMono);
            combo.SelectedIndexChanged += new EventHandler(CommitKeyboardChoiceUnderMono);
        }

        private void CommitKeyboardChoiceUnderMono(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)sender;
            DataGridView dg = combo.EditingControlDataGridView;
            // Only editors named SelectA or SelectB are handled. Any other, such as the model
            // column's, gets column -1 and returns.
            int column = combo.Name == "SelectA" ? 14 : combo.Name == "SelectB" ? 15 : -1;
            if (dg == null || column < 0 || combo.Text == "" || combo.Text == Convert.ToString(dg[column, combo.EditingControlRowIndex].Value))
                return;
            if (column == 14)
            {
                // The editor itself is passed as the sender, as a real SelectionChangeCommitted
                // would pass it.
                cmbElementsA_SelectionChangeCommitted(sender, e);
                // A stage row made writable again leaves Mono's cells locked one by one, as the
                // group cell of a new stage is; with its application chosen the group opens.
                dg[15, combo.EditingControlRowIndex].ReadOnly = false;
            }
            else
                cmbElementsB_SelectionChangeCommitted(sender, e);
        }

        /// <summary>
        /// The label sits 3 pixels lower than the given y so its text lines up with a 20-pixel text
        /// box placed at the same y.
        /// </summary>
        private static Label NewLabel(string text, int x, int y, int width)
        {
            Label l = new Label();
            l.Text = text;
            l.Location = new Point(x, y + 3);
            l.Size = new Size(width, 17);
            return l;
        }

        /// <summary>
        /// Right alignment suits the numeric values these boxes hold.
        /// </summary>
        private static TextBox NewTextBox(string name, int x, int y, int width)
        {
            TextBox t = new TextBox();
            t.Name = name;
            t.Location = new Point(x, y);
            t.Size = new Size(width, 20);
            t.TextAlign = HorizontalAlignment.Right;
            return t;
        }

        private static RadioButton NewRadio(string name, string text, int x, int y)
        {
            RadioButton r = new RadioButton();
            r.Name = name;
            r.Text = text;
            r.Location = new Point(x, y);
            r.Size = new Size(120, 20);
            return r;
        }

        /// <summary>
        /// Every control is created here, including the grids and drop-downs of tabs that
        /// SetPassPages later removes. CheckLanguage and the handlers can therefore use all three
        /// grids and both machine drop-downs whatever the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // Passes
            this.tabControl1 = new TabControl();
            this.tpFirstPass = new TabPage("Pass 1");
            this.tpSecondPass = new TabPage("Pass 2");
            this.tpThirdPass = new TabPage("Pass 3");
            this.tpFirstPass.Name = "tpFirstPass";
            this.tpSecondPass.Name = "tpSecondPass";
            this.tpThirdPass.Name = "tpThirdPass";
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Size = new Size(944, 345);
            this.tabControl1.TabPages.AddRange(new TabPage[] { tpFirstPass, tpSecondPass, tpThirdPass });
            this.tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);

            this.dgvPass1 = CreateStageGrid("dgvPass1");
            this.dgvPass2 = CreateStageGrid("dgvPass2");
            this.dgvPass3 = CreateStageGrid("dgvPass3");

            // Pass 1
            this.lblRecovery1 = NewLabel("Recovery (%)", 6, 10, 110);
            this.txtRecovery = NewTextBox("txtRecovery", 120, 10, 70);
            this.lblTemp1 = NewLabel("Feed Temperature", 6, 36, 110);
            this.txtTemp1 = NewTextBox("txtTemp1", 120, 36, 70);
            this.txtTemp1.ReadOnly = true;
            this.lblROTempUnit1 = NewLabel("", 194, 36, 40);
            this.lblROMach1 = NewLabel("RO Machine", 250, 10, 100);
            this.cmbROMachPass1 = new ComboBox();
            this.cmbROMachPass1.Name = "cmbROMachPass1";
            this.cmbROMachPass1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbROMachPass1.Location = new Point(354, 10);
            this.cmbROMachPass1.Size = new Size(200, 21);
            this.cmbROMachPass1.SelectedIndexChanged += new EventHandler(cmbROMachPass1_SelectedIndexChanged);
            this.cmbROMachPass1.Click += new EventHandler(cmbROMachPass1_Click);
            this.lblAproxPermFlow = NewLabel("Approx. Permeate Flow", 250, 36, 130);
            this.lblAproxPermFlow.Visible = false;
            this.txtAproxPermFlow = NewTextBox("txtAproxPermFlow", 384, 36, 80);
            this.txtAproxPermFlow.ReadOnly = true;
            this.txtAproxPermFlow.Visible = false;
            this.lblAppPerm1Unit = NewLabel("", 468, 36, 50);
            this.lblAppPerm1Unit.Visible = false;
            this.chkRecyclePermeate = new CheckBox();
            this.chkRecyclePermeate.Name = "chkRecyclePermeate";
            this.chkRecyclePermeate.Text = "Recycle Permeate";
            this.chkRecyclePermeate.Location = new Point(250, 66);
            this.chkRecyclePermeate.Size = new Size(160, 20);
            this.chkRecyclePermeate.EnabledChanged += new EventHandler(chkRecyclePermeate_EnabledChanged);

            this.grpSplit1 = new GroupBox();
            this.grpSplit1.Text = "Permeate Split";
            this.grpSplit1.Location = new Point(580, 4);
            this.grpSplit1.Size = new Size(340, 110);
            this.rdNone = NewRadio("rdNone", "None", 10, 18);
            this.rdSplit1 = NewRadio("rdSplit1", "Split Permeate", 10, 48);
            this.rdByPass1 = NewRadio("rdByPass1", "Bypass Permeate", 10, 78);
            this.txtSP1 = NewTextBox("txtSP1", 140, 48, 80);
            this.txtByPass1 = NewTextBox("txtByPass1", 140, 78, 80);
            this.txtSP1.Enabled = this.txtByPass1.Enabled = false;
            this.rdNone.CheckedChanged += new EventHandler(rdNone_CheckedChanged);
            this.rdSplit1.CheckedChanged += new EventHandler(rdSplit1_CheckedChanged);
            this.rdByPass1.CheckedChanged += new EventHandler(rdByPass1_CheckedChanged);
            this.grpSplit1.Controls.AddRange(new Control[] { rdNone, rdSplit1, rdByPass1, txtSP1, txtByPass1 });

            this.tpFirstPass.Controls.AddRange(new Control[] { lblRecovery1, txtRecovery, lblTemp1, txtTemp1, lblROTempUnit1,
                lblROMach1, cmbROMachPass1, lblAproxPermFlow, txtAproxPermFlow, lblAppPerm1Unit, chkRecyclePermeate,
                grpSplit1, dgvPass1 });

            // Pass 2
            this.lblRecovery2 = NewLabel("Recovery (%)", 6, 10, 110);
            this.txtP2Recovery = NewTextBox("txtP2Recovery", 120, 10, 70);
            this.lblTemp2 = NewLabel("Temperature Rise", 6, 36, 110);
            this.txtTemp2 = NewTextBox("txtTemp2", 120, 36, 70);
            this.lblROTempUnit2 = NewLabel("", 194, 36, 40);
            this.lblROMach2 = NewLabel("RO Machine", 250, 10, 100);
            this.cmbROMachPass2 = new ComboBox();
            this.cmbROMachPass2.Name = "cmbROMachPass2";
            this.cmbROMachPass2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbROMachPass2.Location = new Point(354, 10);
            this.cmbROMachPass2.Size = new Size(200, 21);
            this.cmbROMachPass2.SelectedIndexChanged += new EventHandler(cmbROMachPass2_SelectedIndexChanged);
            this.lblAproxPermFlow2 = NewLabel("Approx. Permeate Flow", 250, 36, 130);
            this.lblAproxPermFlow2.Visible = false;
            this.txtAproxPermFlow2 = NewTextBox("txtAproxPermFlow2", 384, 36, 80);
            this.txtAproxPermFlow2.ReadOnly = true;
            this.txtAproxPermFlow2.Visible = false;
            this.lblAppPerm2Unit = NewLabel("", 468, 36, 50);
            this.lblAppPerm2Unit.Visible = false;

            this.grpSplit2 = new GroupBox();
            this.grpSplit2.Text = "Permeate Split";
            this.grpSplit2.Location = new Point(580, 4);
            this.grpSplit2.Size = new Size(340, 110);
            this.rdNone2 = NewRadio("rdNone2", "None", 10, 18);
            this.rdSplit2 = NewRadio("rdSplit2", "Split Permeate", 10, 48);
            this.rdByPass2 = NewRadio("rdByPass2", "Bypass Permeate", 10, 78);
            this.txtSP2 = NewTextBox("txtSP2", 140, 48, 80);
            this.txtByPass2 = NewTextBox("txtByPass2", 140, 78, 80);
            this.txtSP2.Enabled = this.txtByPass2.Enabled = false;
            this.rdNone2.CheckedChanged += new EventHandler(rdNone2_CheckedChanged);
            this.rdSplit2.CheckedChanged += new EventHandler(rdSplit2_CheckedChanged);
            this.rdByPass2.CheckedChanged += new EventHandler(rdByPass2_CheckedChanged);
            this.grpSplit2.Controls.AddRange(new Control[] { rdNone2, rdSplit2, rdByPass2, txtSP2, txtByPass2 });

            this.tpSecondPass.Controls.AddRange(new Control[] { lblRecovery2, txtP2Recovery, lblTemp2, txtTemp2, lblROTempUnit2,
                lblROMach2, cmbROMachPass2, lblAproxPermFlow2, txtAproxPermFlow2, lblAppPerm2Unit, grpSplit2, dgvPass2 });

            // Pass 3 (no machine and no split). txtFluxP3 is set on load but nothing reads it,
            // so it stays hidden.
            this.lblRecovery3 = NewLabel("Recovery (%)", 6, 10, 110);
            this.txtP3Recovery = NewTextBox("txtP3Recovery", 120, 10, 70);
            this.lblTemp3 = NewLabel("Temperature Rise", 6, 36, 110);
            this.txtTemp3 = NewTextBox("txtTemp3", 120, 36, 70);
            this.lblROTempUnit3 = NewLabel("", 194, 36, 40);
            this.txtFluxP3 = NewTextBox("txtFluxP3", 250, 10, 70);
            this.txtFluxP3.Visible = false;
            this.tpThirdPass.Controls.AddRange(new Control[] { lblRecovery3, txtP3Recovery, lblTemp3, txtTemp3, lblROTempUnit3,
                txtFluxP3, dgvPass3 });

            foreach (TextBox t in new[] { txtRecovery, txtP2Recovery, txtP3Recovery })
            {
                t.KeyPress += new KeyPressEventHandler(txtRecovery_KeyPress);
                t.Leave += new EventHandler(txtRecovery_Leave);
            }
            foreach (TextBox t in new[] { txtTemp2, txtTemp3 })
            {
                t.KeyPress += new KeyPressEventHandler(txtTemp1_KeyPress);
                t.Leave += new EventHandler(txtTemp1_Leave);
            }
            foreach (TextBox t in new[] { txtSP1, txtByPass1, txtSP2, txtByPass2 })
            {
                t.KeyPress += new KeyPressEventHandler(txtByPass1_KeyPress);
                t.Leave += new EventHandler(txtFouling_Leave);
            }

            // Element details
            this.grpElement = new GroupBox();
            this.grpElement.Text = "Element Details";
            this.grpElement.Location = new Point(12, 362);
            this.grpElement.Size = new Size(944, 80);
            this.lblTypeCaption = NewLabel("Type:", 10, 18, 90);
            this.lblType = NewLabel("", 100, 18, 200);
            this.lblFlowCaption = NewLabel("Permeate Flow:", 10, 38, 90);
            this.lblFlow = NewLabel("", 100, 38, 200);
            this.lblAreaCaption = NewLabel("Active Area:", 10, 58, 90);
            this.lblArea = NewLabel("", 100, 58, 200);
            this.lblMaxPressureCaption = NewLabel("Max. Pressure:", 320, 18, 100);
            this.lblMaxPressure = NewLabel("", 420, 18, 160);
            this.lblPressureCaption = NewLabel("Test Pressure:", 320, 38, 100);
            this.lblPressure = NewLabel("", 420, 38, 160);
            this.lblRejectionCaption = NewLabel("Rejection:", 320, 58, 100);
            this.lblRejection = NewLabel("", 420, 58, 160);
            this.lblTDSCaption = NewLabel("Test Solution:", 600, 18, 90);
            this.lblTDS = NewLabel("", 690, 18, 240);
            this.grpElement.Controls.AddRange(new Control[] { lblTypeCaption, lblType, lblFlowCaption, lblFlow,
                lblAreaCaption, lblArea, lblMaxPressureCaption, lblMaxPressure, lblPressureCaption, lblPressure,
                lblRejectionCaption, lblRejection, lblTDSCaption, lblTDS });

            // Fact sheets of the chosen RO machine
            this.lblROModelLink = new LinkLabel();
            this.lblROModelLink1 = new LinkLabel();
            this.lblROModelLink2 = new LinkLabel();
            LinkLabel[] links = { lblROModelLink, lblROModelLink1, lblROModelLink2 };
            for (int i = 0; i < links.Length; i++)
            {
                links[i].Name = i == 0 ? "lblROModelLink" : "lblROModelLink" + i;
                links[i].Location = new Point(12 + 200 * i, 452);
                links[i].Size = new Size(190, 17);
                links[i].Visible = false;
            }
            this.lblROModelLink.Click += new EventHandler(lblROModelLink_Click);
            this.lblROModelLink1.Click += new EventHandler(lblROModelLink1_Click);
            this.lblROModelLink2.Click += new EventHandler(lblROModelLink2_Click);

            // Buttons
            this.btnCalc = new Button();
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Text = "Element Age...";
            this.btnCalc.Location = new Point(12, 478);
            this.btnCalc.Size = new Size(120, 26);
            this.btnCalc.Click += new EventHandler(btnCalc_Click);
            this.btnCalc.Click += new EventHandler(btnCalc_ApplyAge);
            this.button2 = new Button();
            this.button2.Name = "button2";
            this.button2.Text = "Check for Database Update";
            this.button2.Location = new Point(140, 478);
            this.button2.Size = new Size(180, 26);
            this.button2.Click += new EventHandler(button2_Click);
            this.btnOK = new Button();
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(780, 478);
            this.btnOK.Size = new Size(85, 26);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel = new Button();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(871, 478);
            this.btnCancel.Size = new Size(85, 26);

            // Form
            this.ClientSize = new Size(968, 516);
            this.Controls.AddRange(new Control[] { tabControl1, grpElement, lblROModelLink, lblROModelLink1, lblROModelLink2,
                btnCalc, button2, btnOK, btnCancel });
            FixedDialog.Apply(this, btnOK, btnCancel);
            this.Name = "ROElementData";
            this.ShowInTaskbar = false;
            this.Text = "RO Array Design";
            this.Load += new EventHandler(ROElementData_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
