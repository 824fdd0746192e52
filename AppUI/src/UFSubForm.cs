using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// The UF "Other Inputs" window: the module catalogue values, the two racks, and the
    /// backwash, maintenance cleaning, cleaning solution and recovery cleaning settings of the
    /// UFModule it is given. The tables are copies; OK checks them and writes the values back
    /// into the module's arrays, which UFInputs then saves (UFModule and UFSubWinData) and
    /// UFModule.UFCalculation reads. Cancel leaves the module unchanged.
    /// </summary>
    public class UFSubForm : Form
    {
        private readonly UFModule m_UFClass;

        /// <summary>The shown copy of each array, in the order of the tabs.</summary>
        private DataTable dtModule;
        private DataTable dtRack;
        private DataTable dtBackWash;
        private DataTable dtMaintenance;
        private DataTable dtSolution;
        private DataTable dtRecovery;

        private TabControl tabInputs;
        private DataGridView dgvModule;
        private DataGridView dgvRack;
        private DataGridView dgvBackWash;
        private DataGridView dgvMaintenance;
        private DataGridView dgvSolution;
        private DataGridView dgvRecovery;
        private Label lblWarning;
        private Button btnOK;
        private Button btnCancel;

        public UFSubForm(UFModule UFClass)
        {
            m_UFClass = UFClass;
            InitializeComponent();
            FillTables();
        }

        private void InitializeComponent()
        {
            bool english = Globals.cmbLanguage == "English";
            tabInputs = new TabControl();
            dgvModule = NewGrid();
            dgvRack = NewGrid();
            dgvBackWash = NewGrid();
            dgvMaintenance = NewGrid();
            dgvSolution = NewGrid();
            dgvRecovery = NewGrid();
            lblWarning = new Label();
            btnOK = new Button();
            btnCancel = new Button();

            tabInputs.Location = new Point(12, 12);
            tabInputs.Size = new Size(600, 330);
            tabInputs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            AddTab(tabInputs, english ? "UF Module" : "UF组件", dgvModule);
            AddTab(tabInputs, english ? "UF Rack" : "UF膜堆", dgvRack);
            AddTab(tabInputs, english ? "Backwash" : "反洗", dgvBackWash);
            AddTab(tabInputs, english ? "Maintenance Cleaning" : "维护性清洗", dgvMaintenance);
            AddTab(tabInputs, english ? "Cleaning Solution" : "清洗溶液", dgvSolution);
            AddTab(tabInputs, english ? "Recovery Cleaning" : "恢复性清洗", dgvRecovery);

            lblWarning.Location = new Point(12, 350);
            lblWarning.Size = new Size(380, 40);
            lblWarning.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            lblWarning.ForeColor = Color.DarkRed;
            lblWarning.BackColor = Color.Transparent;

            StyleButton(btnOK, english ? "OK" : "确定", new Point(400, 355));
            btnOK.Click += new EventHandler(btnOK_Click);
            StyleButton(btnCancel, english ? "Cancel" : "取消", new Point(508, 355));

            Text = english ? "Winflows UF - Other Inputs" : "Winflows UF - 其它输入";
            ClientSize = new Size(624, 395);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(tabInputs);
            Controls.Add(lblWarning);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Paint += new PaintEventHandler(UFSubForm_Paint);
        }

        /// <summary>A grid filling its tab; the outputs form shows its grids read-only.</summary>
        internal static DataGridView NewGrid(bool readOnly = false)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = readOnly;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = Color.AliceBlue;
            return grid;
        }

        internal static void AddTab(TabControl tabs, string title, DataGridView grid)
        {
            TabPage page = new TabPage(title);
            page.Controls.Add(grid);
            tabs.TabPages.Add(page);
        }

        private static void StyleButton(Button button, string text, Point location)
        {
            button.Text = text;
            button.Location = location;
            button.Size = new Size(104, 28);
            button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button.BackColor = Color.SteelBlue;
            button.ForeColor = Color.White;
            button.Font = new Font("Arial Unicode MS", 9F, FontStyle.Bold);
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// Copies the module's arrays into the grids. The module values come from the catalogue
        /// (UF_Module_DB) and are only shown; the rack 2 column is locked when no second rack is
        /// chosen, since its zeros mean "no rack".
        /// </summary>
        private void FillTables()
        {
            m_UFClass.UpdateUnits();
            dtModule = UFModule.FillDataTable(m_UFClass.Module);
            dtRack = UFModule.FillDataTable(1, m_UFClass.RackAndModule);
            dtBackWash = UFModule.FillDataTable(m_UFClass.BackWash);
            dtMaintenance = UFModule.FillDataTable(m_UFClass.MaintainanceCleaning);
            dtSolution = UFModule.FillDataTable(m_UFClass.CleaningSoulution);
            dtRecovery = UFModule.FillDataTable(m_UFClass.RecoveryCleaning);

            Bind(dgvModule, dtModule, 1);
            Bind(dgvRack, dtRack, m_UFClass.Rack2 > 0 ? 2 : 3);
            Bind(dgvBackWash, dtBackWash, 2);
            Bind(dgvMaintenance, dtMaintenance, 2);
            Bind(dgvSolution, dtSolution, 2);
            Bind(dgvRecovery, dtRecovery, 2);
        }

        /// <summary>Binds a table; Variable and Unit are read-only, and so is every column after lastEditable.</summary>
        private static void Bind(DataGridView grid, DataTable table, int lastEditable)
        {
            grid.DataSource = table;
            foreach (DataColumn column in table.Columns)
                column.ReadOnly = column.Ordinal < 2 || column.Ordinal > lastEditable;
        }

        /// <summary>
        /// Checks every editable value and writes the tables back into the module. Values must be
        /// numbers of zero or more; the make-up strengths must be above 0 wt% (the density fits
        /// divide by them) and citric acid below 100 wt%; the break tank safety factor at least 1.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string warning = Validate(dtRack, 2, m_UFClass.Rack2 > 0 ? 3 : 2)
                ?? Validate(dtBackWash, 2, 2)
                ?? Validate(dtMaintenance, 2, 2)
                ?? Validate(dtSolution, 2, 2)
                ?? Validate(dtRecovery, 2, 2);
            if (warning == null)
            {
                bool english = Globals.cmbLanguage == "English";
                if (Number(dtSolution.Rows[0][2]) <= 0 || Number(dtSolution.Rows[1][2]) <= 0 || Number(dtSolution.Rows[1][2]) >= 100)
                    warning = english ? "The make-up solution strengths must be above 0 wt% (citric acid below 100 wt%)."
                        : "配制溶液浓度必须大于0 wt%（柠檬酸小于100 wt%）。";
                else if (Number(dtMaintenance.Rows[9][2]) < 1)
                    warning = english ? "The safety factor for the break tank volume must be at least 1."
                        : "中间水箱容积的安全系数不能小于1。";
                else if (Number(dtRack.Rows[0][2]) <= 0)
                    warning = english ? "Rack 1 must hold at least one module." : "膜堆1至少要容纳一个组件。";
            }
            lblWarning.Text = warning ?? "";
            if (warning != null)
                return;

            CopyBack(dtRack, m_UFClass.RackAndModule, 2, 3);
            CopyBack(dtBackWash, m_UFClass.BackWash, 2, 2);
            CopyBack(dtMaintenance, m_UFClass.MaintainanceCleaning, 2, 2);
            CopyBack(dtSolution, m_UFClass.CleaningSoulution, 2, 2);
            CopyBack(dtRecovery, m_UFClass.RecoveryCleaning, 2, 2);
            m_UFClass.IsFirstUFOutherValue = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>The warning for the first value in columns first..last that is not a number of zero or more, or null.</summary>
        private static string Validate(DataTable table, int first, int last)
        {
            foreach (DataRow row in table.Rows)
            {
                for (int c = first; c <= last; c++)
                {
                    if (!double.TryParse(Convert.ToString(row[c]), NumberStyles.Float, CultureInfo.CurrentCulture, out double value) || value < 0)
                    {
                        return Globals.cmbLanguage == "English"
                            ? "\"" + row[0] + "\" must be a number of zero or more."
                            : "\"" + row[0] + "\" 必须是大于或等于零的数值。";
                    }
                }
            }
            return null;
        }

        private static double Number(object value)
        {
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The calculation parses the arrays with the current culture, so the text is written back in it.</summary>
        private static void CopyBack(DataTable table, string[,] array, int first, int last)
        {
            for (int i = 0; i < table.Rows.Count; i++)
                for (int c = first; c <= last; c++)
                    array[i, c] = Number(table.Rows[i][c]).ToString(CultureInfo.CurrentCulture);
        }

        private void UFSubForm_Paint(object sender, PaintEventArgs e)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
        }
    }
}
