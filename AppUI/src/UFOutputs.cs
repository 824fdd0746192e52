/*
 * Shows the results of the UF module held in FlowSheetForm.UFClass. They appear in three read-only
 * grids on tabs named Inputs, Results and Operation. The constructor builds all three DataTables
 * once, exposes them as properties and binds them, so the window reflects the module as it was
 * when opened. The input table copies the module's keyed parameter, value and unit entries. The
 * results table turns the 11x2 array from UFModule.GetOutPuts into rows, adding a one-train-idle
 * column. The operation table converts internal quantities into the user's units through
 * UnitHelper.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// The results of the last UFModule.UFCalculation on FlowSheetForm.UFClass: the input
    /// summary UFModule.GetInputParameters built, the design results of UFModule.GetOutPuts (with
    /// the one-train-idle case beside them when there is more than one train), and the operating
    /// flows, volumes and chemicals. Values are shown in the user's units.
    /// </summary>
    public class UFOutputs : Form
    {
        private TabControl tabOutputs;
        private DataGridView dgvInputs;
        private DataGridView dgvResults;
        private DataGridView dgvOperation;
        private Button btnClose;

        public UFOutputs()
        {
            InitializeComponent();
            // The grids must exist before FillTables binds to them.
            FillTables();
        }

        /// <summary>The input summary, one row per parameter.</summary>
        public DataTable Inputs { get; private set; }

        /// <summary>The design results: all trains in operation, and one train idle.</summary>
        public DataTable Results { get; private set; }

        /// <summary>The operating flows, volumes, heater power and chemicals.</summary>
        public DataTable Operation { get; private set; }

        private void InitializeComponent()
        {
            bool english = Globals.cmbLanguage == "English";
            tabOutputs = new TabControl();
            dgvInputs = UFSubForm.NewGrid(true);
            dgvResults = UFSubForm.NewGrid(true);
            dgvOperation = UFSubForm.NewGrid(true);
            btnClose = new Button();

            tabOutputs.Location = new Point(12, 12);
            tabOutputs.Size = new Size(700, 380);
            tabOutputs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            UFSubForm.AddTab(tabOutputs, english ? "Inputs" : "输入", dgvInputs);
            UFSubForm.AddTab(tabOutputs, english ? "Results" : "结果", dgvResults);
            UFSubForm.AddTab(tabOutputs, english ? "Operation" : "运行", dgvOperation);

            btnClose.Text = english ? "Close" : "关闭";
            btnClose.Location = new Point(608, 402);
            btnClose.Size = new Size(104, 28);
            btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnClose.BackColor = Color.SteelBlue;
            btnClose.ForeColor = Color.White;
            btnClose.Font = new Font("Arial Unicode MS", 9F, FontStyle.Bold);
            btnClose.UseVisualStyleBackColor = false;
            btnClose.DialogResult = DialogResult.OK;

            Text = english ? "Winflows UF - Outputs" : "Winflows UF - 输出";
            ClientSize = new Size(724, 440);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            AcceptButton = btnClose;
            CancelButton = btnClose;
            Controls.Add(tabOutputs);
            Controls.Add(btnClose);
            Paint += new PaintEventHandler(UFOutputs_Paint);
        }

        private void FillTables()
        {
            // Nothing is recalculated here; the module's stored values are read as they are.
            UFModule uf = FlowSheetForm.UFClass;
            Inputs = InputTable(uf);
            Results = ResultTable(uf);
            Operation = OperationTable(uf);
            dgvInputs.DataSource = Inputs;
            dgvResults.DataSource = Results;
            dgvOperation.DataSource = Operation;
        }

        /// <summary>
        /// Rows 1 to 21 of the three summaries GetInputParameters filled; their row 0 names the
        /// columns. A key without a unit is shown blank.
        /// </summary>
        private static DataTable InputTable(UFModule uf)
        {
            bool english = Globals.cmbLanguage == "English";
            DataTable table = new DataTable();
            // Key 0 of each collection holds its column caption. A null caption falls back to a
            // localized default.
            table.Columns.Add(Convert.ToString(uf.UFInputParam[0] ?? (english ? "Input Parameters" : "输入参数")));
            table.Columns.Add(Convert.ToString(uf.UFInputValue[0] ?? (english ? "Input Values" : "输入值")));
            table.Columns.Add(Convert.ToString(uf.UFInputUnit[0] ?? (english ? "Input Unit" : "输入单位")));
            // Keys 1 to 21 are tried, and missing keys are skipped without leaving a gap. Only the
            // parameter collection is tested; the value and unit entries are read at the same key.
            for (int key = 1; key < 22; key++)
            {
                if (uf.UFInputParam.ContainsKey(key))
                    table.Rows.Add(Convert.ToString(uf.UFInputParam[key]), Convert.ToString(uf.UFInputValue[key]), Convert.ToString(uf.UFInputUnit[key]));
            }
            return table;
        }

        /// <summary>
        /// The eleven rows of UFModule.GetOutPuts; with more than one UF train, the rows that
        /// depend on the number of trains on line also get the one-train-idle value.
        /// </summary>
        private static DataTable ResultTable(UFModule uf)
        {
            bool english = Globals.cmbLanguage == "English";
            // Row 0 holds the caption for the value column in [0,1]. Rows 1 to 10 hold name/value
            // pairs.
            object[,] outputs = new object[11, 2];
            UFModule.GetOutPuts(outputs, uf);

            DataTable table = new DataTable();
            table.Columns.Add(english ? "Variable" : "变量");
            table.Columns.Add(Convert.ToString(outputs[0, 1]));
            table.Columns.Add(english ? "1 train idle" : "1个系列闲置");
            // Output row i becomes table row i-1, so table row 0 is output row 1. The idle column
            // starts blank.
            for (int i = 1; i < 11; i++)
                table.Rows.Add(outputs[i, 0], outputs[i, 1], "");

            // With a single train there is no idle case, so the third column stays empty.
            if (uf.NoUFTrain > 1)
            {
                // Table row 0 repeats output row 1's value, so the first result is identical with
                // one train idle.
                table.Rows[0][2] = outputs[1, 1];
                // The net and instantaneous idle fluxes are converted from internal units to the
                // user's flux unit and shown to two decimals.
                table.Rows[1][2] = UnitHelper.ToExtFlux(uf.Flux1idleNet, UnitHelper.FluxUnit).ToString("0.00");
                table.Rows[2][2] = UnitHelper.ToExtFlux(uf.Flux1idleInstant, UnitHelper.FluxUnit).ToString("0.00");
                // The flux ratio and the cycle minutes have no unit conversion. Rows after the
                // fifth keep a blank idle value.
                table.Rows[3][2] = uf.FluxN1AllInstantfluxAllNet.ToString("0.00");
                table.Rows[4][2] = uf.MinutesCycle1idlePermeation.ToString("0.00");
            }
            return table;
        }

        /// <summary>
        /// UFCalculation leaves the per-train flows in m3/hr, the volumes in m3 (per day or per
        /// year), the air rate in ft3/min and the heater power in internal units.
        /// </summary>
        private static DataTable OperationTable(UFModule uf)
        {
            bool english = Globals.cmbLanguage == "English";
            // These unit names fill the Unit column and match the conversions used for the flow,
            // volume and power rows below.
            string flow = UnitHelper.GetUnitName((short)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
            string volume = UnitHelper.GetUnitName((short)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            string power = UnitHelper.GetUnitName(UnitHelper.UNIT_POWER, UnitHelper.PowerUnit);

            DataTable table = new DataTable();
            table.Columns.Add(english ? "Variable" : "变量");
            table.Columns.Add(english ? "Unit" : "单位");
            table.Columns.Add(english ? "Value" : "值");
            table.Rows.Add(english ? "UF recovery" : "UF回收率", "%", uf.PercentageRecovery.ToString("0.00"));
            table.Rows.Add(english ? "On-line factor, all trains in operation" : "在线系数（所有系列运行）", "", uf.OnLineAllFactor.ToString("0.000"));
            table.Rows.Add(english ? "Instantaneous feed flow per train" : "每列瞬时给水流量", flow, HourlyFlow(uf.FlowPerTrainAllInstant));
            table.Rows.Add(english ? "Backwash flow per train" : "每列反洗流量", flow, HourlyFlow(uf.FlowPermBWTrain));
            table.Rows.Add(english ? "Maintenance cleaning flow per train" : "每列维护性清洗流量", flow, HourlyFlow(uf.FlowMCTrain));
            // The air rate is shown in ft3/min as stored, with no conversion to the user's units.
            table.Rows.Add(english ? "Aeration air per train" : "每列曝气气量", "ft3/min", uf.ScfmPerTrainAir.ToString("0.00"));
            table.Rows.Add(english ? "Backwash permeate per day" : "每天反洗用产水量", volume, Volume(uf.VolPerDayAllPermBW));
            table.Rows.Add(english ? "Feed flush water per day" : "每天给水快冲水量", volume, Volume(uf.VolPerDayAllFeedBW));
            // The heater power goes from internal units to the user's power unit.
            table.Rows.Add(english ? "CIP heater power" : "CIP加热器功率", power, UnitHelper.ToExtPower(uf.KWHeater, UnitHelper.PowerUnit).ToString("0.00"));
            table.Rows.Add(english ? "NaOCl make-up solution per year" : "每年NaOCl配制溶液量", volume, Volume(uf.VolPerYrNaOClTot));
            table.Rows.Add(english ? "Citric acid make-up solution per year" : "每年柠檬酸配制溶液量", volume, Volume(uf.VolPerYrCitAcidTot));
            return table;
        }

        private static string HourlyFlow(double m3PerHour)
        {
            // The flow is first converted into the internal flow unit, then out to the user's flow
            // unit, to two decimals.
            return UnitHelper.ToExtFlow(UnitHelper.ToIntFlow(m3PerHour, 14), UnitHelper.FlowUnit).ToString("0.00");
        }

        private static string Volume(double m3)
        {
            // The stored m3 value goes straight to ToExtVolume and is shown to two decimals.
            return UnitHelper.ToExtVolume(m3, UnitHelper.VolumeUnit).ToString("0.00");
        }

        private void UFOutputs_Paint(object sender, PaintEventArgs e)
        {
            // The whole client area is repainted with a vertical gradient. The brush is disposed
            // after each paint.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
        }
    }
}
