/*
 * Builds a read-only two-column table of EDI stack limits and shows it in a small dialog. The
 * constructor reads FlowsheetData.isEDIFeedReq once to choose both the title and the table
 * builder, so the flag must be set before the form is created. Both builders start from NewTable
 * and format flows through FlowRange in the project's flow unit, and they can also be called
 * without the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Lists what the chosen EDI stack model asks of its feed (FlowsheetData.isEDIFeedReq set) or
    /// what it delivers as product (flag cleared). The limits are the selected model's, as the
    /// EDI form checks them (Globals EDI_* model flags and the ranges set for the model), in the
    /// project's units.
    /// </summary>
    public class FeedReq_EDI : Form
    {
        private DataGridView dgvRequirements;
        private Label lblModel;
        private Button btnClose;

        public FeedReq_EDI()
        {
            InitializeComponent();
            bool feed = FlowsheetData.isEDIFeedReq;
            string model = ModelName();
            Text = feed ? "EDI Feed Requirements" : "EDI Product Quality";
            if (Globals.cmbLanguage == "Chinese")
                Text = feed ? "EDI进水要求" : "EDI产水水质";
            lblModel.Text = (Globals.cmbLanguage == "Chinese" ? "模块型号: " : "Stack model: ") + model;
            // The grid builds its columns from the DataTable, so the column lookups below work
            // only after this binding and only with the names NewTable adds.
            dgvRequirements.DataSource = feed ? FeedRequirements() : ProductQuality();
            dgvRequirements.Columns["Parameter"].Width = 220;
            dgvRequirements.Columns["Requirement"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>The stack model the EDI_* flags select (the EDI form sets them from its stack list).</summary>
        public static string ModelName()
        {
            // The checks run in this order and the first set flag wins, so if several flags are
            // true the earlier model is reported; with none set, the model name stored in the
            // flowsheet data is returned.
            if (Globals.EDI_MK3) return "MK-3";
            if (Globals.EDI_Ecell) return "E-Cell-3X";
            if (Globals.EDI_MK7) return "MK-7";
            if (Globals.EDI_MK_Pharm) return "MK-3 PharmHT";
            if (Globals.EDI_MK3_Mini_Pharm) return "MK-3 MiniHT Pharm";
            if (Globals.EDI_MK_Mini) return "MK-3 MiniHT Industrial";
            return FlowsheetData.EDIStackModel;
        }

        private static DataTable NewTable()
        {
            DataTable table = new DataTable("Requirements");
            table.Columns.Add("Parameter", typeof(string));
            table.Columns.Add("Requirement", typeof(string));
            return table;
        }

        private static string FlowRange(double min, double max)
        {
            string unit = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            // Flow unit 13 gets scientific notation, so 0.00012 shows as 1.20E-04 where two fixed
            // decimals would show 0.00.
            string fmt = UnitHelper.FlowUnit == 13 ? "0.00E+00" : "0.00";
            string text = UnitHelper.ToExtFlow(min, UnitHelper.FlowUnit).ToString(fmt);
            // The test is on max in internal units, before conversion; zero or below means no
            // upper limit, so min 2.5 with max 0 reads ">= 2.50" followed by the unit name.
            if (max > 0)
                text += " - " + UnitHelper.ToExtFlow(max, UnitHelper.FlowUnit).ToString(fmt);
            else
                text = ">= " + text;
            return text + " " + unit;
        }

        /// <summary>Feed limits of the selected model.</summary>
        public static DataTable FeedRequirements()
        {
            DataTable table = NewTable();
            string presUnit = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
            table.Rows.Add("Feed source", "RO permeate");
            table.Rows.Add("Flow per stack", FlowRange(Globals.GetFlowPerStackMin(), Globals.GetFlowPerStackMax()));
            table.Rows.Add("Feed pressure", UnitHelper.ToExtPres(Globals.minPressure, UnitHelper.PresUnit).ToString("0.0") + " - "
                + UnitHelper.ToExtPres(Globals.maxPressure, UnitHelper.PresUnit).ToString("0.0") + " " + presUnit);
            // The temperature limits are fixed text, switched only between Celsius (unit 2) and
            // Fahrenheit.
            table.Rows.Add("Temperature", UnitHelper.TempUnit == 2 ? "4.4 - 40.0 °C" : "40 - 104 °F");
            table.Rows.Add("pH", "4 - 11");
            table.Rows.Add("Total hardness", Globals.EDICoCurrentFlow ? "0 - 0.1 ppm CaCO3" : "0 - 1 ppm CaCO3");
            table.Rows.Add("Total exchangeable anions", Globals.minTEA + " - " + Globals.maxTEA + " ppm CaCO3");
            table.Rows.Add("Total exchangeable cations", Globals.minTEC + " - " + Globals.maxTEC + " ppm CaCO3");
            // The upper alkalinity limit scales with flowFactor: a factor of 1.5 gives 30 ppm.
            table.Rows.Add("Total alkalinity", Globals.minAlk + " - " + (Globals.flowFactor * 20) + " ppm CaCO3");
            table.Rows.Add("Silica", "0 - " + Globals.maxSilica + " ppb");
            table.Rows.Add("Rectifier efficiency", Globals.GetRectifierEfficiencyMin() + " - " + Globals.GetRectifierEfficiencyMax() + " %");
            return table;
        }

        /// <summary>Product quality and bleeds of the selected model.</summary>
        public static DataTable ProductQuality()
        {
            DataTable table = NewTable();
            double[] bleed = Globals.GetConcentrateBleedParams();
            table.Rows.Add("Product resistivity", Globals.GetTargetResistivityMin() + " - " + Globals.GetTargetResistivityMax() + " MOhm.cm");
            // The product flow limits are converted from unit 5 into internal units first, because
            // FlowRange converts from internal units to the project's unit.
            table.Rows.Add("Product flow", FlowRange(UnitHelper.ToIntFlow(Globals.GetProductFlowMin(), 5),
                UnitHelper.ToIntFlow(Globals.GetProductFlowMax(), 5)));
            // Only the third entry of the bleed parameters is shown; the bleeds and the pressure
            // drop below stay in gpm and psi whatever the project units, and "0.###" prints 1.0 as
            // 1 and 0.25 as 0.25.
            table.Rows.Add("Concentrate bleed per stack", bleed[2].ToString("0.###") + " gpm");
            table.Rows.Add("Electrode bleed per stack", Globals.GetElectrodeBleedParam().ToString("0.###") + " gpm");
            table.Rows.Add("Stack pressure drop at maximum flow", Globals.GetPreProoutpressureParam() + " psi");
            return table;
        }

        /// <summary>
        /// Close carries DialogResult.Cancel and is the CancelButton, so Esc closes the dialog; the
        /// grid is anchored on all sides and grows with the form, while Close stays at the bottom
        /// right.
        /// </summary>
        private void InitializeComponent()
        {
            lblModel = new Label();
            dgvRequirements = new DataGridView();
            btnClose = new Button();

            lblModel.Location = new Point(12, 10);
            lblModel.Size = new Size(420, 20);
            lblModel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);

            dgvRequirements.Location = new Point(12, 34);
            dgvRequirements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvRequirements.Size = new Size(430, 330);
            dgvRequirements.ReadOnly = true;
            dgvRequirements.AllowUserToAddRows = false;
            dgvRequirements.AllowUserToDeleteRows = false;
            dgvRequirements.RowHeadersVisible = false;
            dgvRequirements.BackgroundColor = Color.White;

            btnClose.Text = "Close";
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(367, 374);
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Click += new EventHandler(btnClose_Click);

            ClientSize = new Size(454, 410);
            Controls.Add(lblModel);
            Controls.Add(dgvRequirements);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
