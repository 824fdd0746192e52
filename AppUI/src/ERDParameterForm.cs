using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// Shared dialog of the energy-recovery devices whose data is one parameter table (ParamType
    /// 1 inputs, 2 results; UnitID 2 pressure, 3 flow, 5 power, 0 plain): Turbo
    /// (PressureExchanger table) and Pelton (PeltonWheel table). The project's table is shown
    /// when it has rows, otherwise the master-data defaults; values are shown in the project's
    /// units. OK checks the inputs, writes the table back in internal units and, when the device's
    /// inlet stream already has flow, recalculates the results.
    /// </summary>
    public class ERDParameterForm : Form
    {
        protected DataGridView dgvParameters;
        protected Label lblWarning;
        protected Button btnOK;
        protected Button btnCancel;
        private readonly DataTable projectTable;
        private readonly Action<DataTable> calculate;
        private readonly int inletStream;

        /// <summary>Parameters being edited, in display units.</summary>
        protected DataTable parameters;

        public ERDParameterForm()
        {
            InitializeComponent();
        }

        protected ERDParameterForm(string title, DataTable project, DataView masterData, int inletStream, Action<DataTable> calculate)
            : this()
        {
            Text = title;
            projectTable = project;
            this.calculate = calculate;
            this.inletStream = inletStream;
            parameters = project.Rows.Count > 0 ? project.Copy() : SourceRows(project, masterData);
            foreach (DataRow row in parameters.Rows)
                row["Value"] = ToDisplay(row);
            dgvParameters.DataSource = parameters;
        }

        /// <summary>
        /// The grid makes its columns once the shown form binds it, so they are set up here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (parameters == null)
                return;
            foreach (DataGridViewColumn column in dgvParameters.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Visible = column.Name == "Parameter" || column.Name == "Unit" || column.Name == "Value";
                column.ReadOnly = column.Name != "Value";
            }
            dgvParameters.Columns["Parameter"].Width = 260;
            dgvParameters.Columns["Value"].DefaultCellStyle.Format = "0.00";
            foreach (DataGridViewRow gridRow in dgvParameters.Rows)
            {
                bool input = Convert.ToInt32(parameters.Rows[gridRow.Index]["ParamType"]) == 1;
                gridRow.ReadOnly = !input;
                gridRow.DefaultCellStyle.BackColor = input ? Color.SeaShell : Color.AliceBlue;
            }
        }

        /// <summary>Master-data rows reshaped to the project table's columns.</summary>
        private static DataTable SourceRows(DataTable project, DataView masterData)
        {
            DataTable table = project.Clone();
            if (masterData != null)
                DataHelper.AddMasterDataRows(table, masterData);
            return table;
        }

        private static int UnitOf(DataRow row)
        {
            return row["UnitID"] == DBNull.Value ? 0 : Convert.ToInt32(row["UnitID"]);
        }

        private static double ToDisplay(DataRow row)
        {
            double value = Utilities.GetValue(row["Value"]);
            switch (UnitOf(row))
            {
                case 2: row["Unit"] = UnitHelper.GetUnitName(2, UnitHelper.PresUnit); return UnitHelper.ToExtPres(value, UnitHelper.PresUnit);
                case 3: row["Unit"] = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit); return UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit);
                case 5: row["Unit"] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit); return UnitHelper.ToExtPower(value, UnitHelper.PowerUnit);
                default: return value;
            }
        }

        private static double ToInternal(DataRow row)
        {
            double value = Utilities.GetValue(row["Value"]);
            switch (UnitOf(row))
            {
                case 2: return UnitHelper.ToIntPres(value, UnitHelper.PresUnit);
                case 3: return UnitHelper.ToIntFlow(value, UnitHelper.FlowUnit);
                case 5: return UnitHelper.ToIntPower(value, UnitHelper.PowerUnit);
                default: return value;
            }
        }

        /// <summary>
        /// Input checks: a percentage (Unit "%") must be 0 to 100 and a pressure not negative.
        /// Returns the form's warning text, empty when the inputs are valid.
        /// </summary>
        public string ValidateInputs()
        {
            foreach (DataRow row in parameters.Rows)
            {
                if (Convert.ToInt32(row["ParamType"]) != 1)
                    continue;
                double value = Utilities.GetValue(row["Value"]);
                if (Convert.ToString(row["Unit"]).Trim() == "%" && (value < 0 || value > 100))
                    return Globals.cmbLanguage == "Chinese" ? row["Parameter"] + " 须在 0 至 100 范围内。" : row["Parameter"] + " must be 0 to 100 %.";
                if (UnitOf(row) == 2 && value < 0)
                    return Globals.cmbLanguage == "Chinese" ? row["Parameter"] + " 不能为负。" : row["Parameter"] + " cannot be negative.";
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks the inputs, stores the table and recalculates when the inlet stream has flow.
        /// Returns false (and shows the warning) when an input is out of range.
        /// </summary>
        public bool Apply()
        {
            dgvParameters.EndEdit();
            lblWarning.Text = ValidateInputs();
            if (lblWarning.Text.Length > 0)
                return false;
            projectTable.Rows.Clear();
            foreach (DataRow row in parameters.Rows)
            {
                DataRow stored = projectTable.NewRow();
                foreach (DataColumn column in parameters.Columns)
                    stored[column.ColumnName] = row[column.ColumnName];
                stored["Value"] = ToInternal(row);
                projectTable.Rows.Add(stored);
            }
            Globals.isRecalcNeeded = true;
            if (WinflowsData.streams[inletStream].Flow > 0)
            {
                calculate(projectTable);
                for (int i = 0; i < projectTable.Rows.Count; i++)
                    parameters.Rows[i]["Value"] = ToDisplay(projectTable.Rows[i]);
            }
            return true;
        }

        private void InitializeComponent()
        {
            dgvParameters = new DataGridView();
            lblWarning = new Label();
            btnOK = new Button();
            btnCancel = new Button();

            dgvParameters.Location = new Point(12, 12);
            dgvParameters.Size = new Size(480, 300);
            dgvParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvParameters.AllowUserToAddRows = false;
            dgvParameters.AllowUserToDeleteRows = false;
            dgvParameters.RowHeadersVisible = false;
            dgvParameters.BackgroundColor = Color.White;

            lblWarning.Location = new Point(12, 318);
            lblWarning.Size = new Size(300, 34);
            lblWarning.ForeColor = Color.Red;
            lblWarning.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            btnOK.Text = "OK";
            btnOK.Location = new Point(336, 322);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(417, 322);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(504, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            CancelButton = btnCancel;
            Controls.Add(dgvParameters);
            Controls.Add(lblWarning);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Apply())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Turbocharger data (PressureExchanger table: turbine and pump efficiencies, exhaust
    /// pressure; results boost, recovered power, high-pressure pump discharge), calculated from
    /// the concentrate, stream 8.
    /// </summary>
    public class Turbo : ERDParameterForm
    {
        public Turbo()
            : base(Globals.cmbLanguage == "Chinese" ? "涡轮增压" : "Turbocharger", WinflowsData.PressureExchanger,
                  new DAL().GetPressureExchangerData(), 8, CalcsHelper.CalculateTurbo)
        {
        }
    }

    /// <summary>
    /// Pelton wheel data (PeltonWheel table: wheel efficiency; results brine flow, recovered
    /// power, pump shaft power, net motor power), calculated from the concentrate, stream 8.
    /// </summary>
    public class Pelton : ERDParameterForm
    {
        public Pelton()
            : base(Globals.cmbLanguage == "Chinese" ? "佩尔顿水轮" : "Pelton Wheel", WinflowsData.PeltonWheel,
                  new DAL().GetPeltonWheelData(), 8, CalcsHelper.CalculatePelton)
        {
        }
    }
}
