using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    /// <summary>
    /// The antiscalant analyzer. It takes the water where the analyzer sits on the flowsheet
    /// (Argo row 1: the feed after any feed dosing; row 2: the concentrate of the layout), lets
    /// the user choose an antiscalant of the master data and a recovery, and shows the dose from
    /// Argo.CalculateArgo / Argo.CalculateASDoseFeed: in the feed (ppm) and per day (kg), with
    /// the concentrate TDS, LSI and the salt saturations at that recovery. The choice and the
    /// dose are kept in the project's Argo row.
    /// </summary>
    public class ArgoAnalyzer : Form
    {
        /// <summary>Where the analyzer sits: the argo ID the constructor takes.</summary>
        public enum FormType
        {
            ArgoAnalyzer = 1,
            ArgoConc = 2
        }

        private readonly int m_projectNumber;
        private readonly bool m_isNew;
        private readonly bool m_isWizard;
        private readonly int m_argoID;
        private readonly DataTable m_dtAntiscalants;

        private Label lblAntiscalant;
        private ComboBox cmbAntiscalant;
        private Label lblRecovery;
        private NumericUpDown nudRecovery;
        private Label lblAluminium;
        private TextBox txtAluminium;
        private Button btnCalculate;
        private Label lblDoseFeed;
        private Label lblDoseFeedVal;
        private Label lblDoseDay;
        private Label lblDoseDayVal;
        private Label lblConcTDS;
        private Label lblConcTDSVal;
        private Label lblConcLSI;
        private Label lblConcLSIVal;
        private DataGridView dgvSaturation;
        private Button btnOK;
        private Button btnCancel;

        public ArgoAnalyzer(int projectNumber, bool isNew, bool isWizard, int argoID)
        {
            m_projectNumber = projectNumber;
            m_isNew = isNew;
            m_isWizard = isWizard;
            m_argoID = argoID == (int)FormType.ArgoConc ? (int)FormType.ArgoConc : (int)FormType.ArgoAnalyzer;
            InitializeComponent();
            m_dtAntiscalants = new DAL().GetAntiscalants();
            cmbAntiscalant.DataSource = m_dtAntiscalants;
            cmbAntiscalant.DisplayMember = "AntiscalantName";
            cmbAntiscalant.ValueMember = "AntiscalantID";
            LoadArgoRow();
        }

        private void InitializeComponent()
        {
            bool english = Globals.cmbLanguage == "English";
            lblAntiscalant = NewLabel(english ? "Antiscalant" : "阻垢剂", 12, 15);
            cmbAntiscalant = new ComboBox();
            cmbAntiscalant.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAntiscalant.Location = new Point(150, 12);
            cmbAntiscalant.Size = new Size(220, 21);
            lblRecovery = NewLabel(english ? "Recovery (%)" : "回收率 (%)", 12, 43);
            nudRecovery = new NumericUpDown();
            nudRecovery.Location = new Point(150, 40);
            nudRecovery.Size = new Size(80, 20);
            nudRecovery.Minimum = 0;
            nudRecovery.Maximum = 99;
            lblAluminium = NewLabel(english ? "Aluminium in feed (ppm)" : "给水中的铝 (ppm)", 12, 71);
            txtAluminium = new TextBox();
            txtAluminium.Location = new Point(150, 68);
            txtAluminium.Size = new Size(80, 20);
            txtAluminium.Text = "0.00";
            btnCalculate = new Button();
            btnCalculate.Text = english ? "Calculate" : "计算";
            btnCalculate.Location = new Point(295, 66);
            btnCalculate.Click += new EventHandler(btnCalculate_Click);

            lblDoseFeed = NewLabel(english ? "Dose in feed (ppm)" : "给水加药量 (ppm)", 12, 103);
            lblDoseFeedVal = NewLabel(string.Empty, 150, 103);
            lblDoseDay = NewLabel(english ? "Dose (kg/day)" : "加药量 (kg/天)", 12, 125);
            lblDoseDayVal = NewLabel(string.Empty, 150, 125);
            lblConcTDS = NewLabel(english ? "Concentrate TDS (mg/l)" : "浓水TDS (mg/l)", 12, 147);
            lblConcTDSVal = NewLabel(string.Empty, 150, 147);
            lblConcLSI = NewLabel(english ? "Concentrate LSI" : "浓水LSI", 12, 169);
            lblConcLSIVal = NewLabel(string.Empty, 150, 169);

            dgvSaturation = new DataGridView();
            dgvSaturation.Location = new Point(12, 195);
            dgvSaturation.Size = new Size(358, 150);
            dgvSaturation.ReadOnly = true;
            dgvSaturation.AllowUserToAddRows = false;
            dgvSaturation.RowHeadersVisible = false;
            dgvSaturation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            btnOK = new Button();
            btnOK.Text = english ? "OK" : "确定";
            btnOK.Location = new Point(214, 355);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = english ? "Cancel" : "取消";
            btnCancel.Location = new Point(295, 355);

            Text = m_argoID == (int)FormType.ArgoConc
                ? (english ? "Antiscalant Analyzer - Concentrate" : "阻垢剂分析 - 浓水")
                : (english ? "Antiscalant Analyzer - Feed" : "阻垢剂分析 - 给水");
            ClientSize = new Size(382, 390);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.AddRange(new Control[] { lblAntiscalant, cmbAntiscalant, lblRecovery, nudRecovery, lblAluminium, txtAluminium,
                btnCalculate, lblDoseFeed, lblDoseFeedVal, lblDoseDay, lblDoseDayVal, lblConcTDS, lblConcTDSVal, lblConcLSI, lblConcLSIVal,
                dgvSaturation, btnOK, btnCancel });
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y);
            label.AutoSize = true;
            return label;
        }

        /// <summary>
        /// The stored choice, or the first antiscalant; the recovery the user last chose, or the
        /// one of the last calculation (the whole system for a two-stage layout).
        /// </summary>
        private void LoadArgoRow()
        {
            DataRow row = WinflowsData.Argo.Rows.Find(m_argoID);
            if (row != null && row["MaxFeedConc"] != DBNull.Value)
                cmbAntiscalant.SelectedValue = Convert.ToInt32(row["MaxFeedConc"]);
            if (cmbAntiscalant.SelectedIndex < 0 && m_dtAntiscalants.Rows.Count > 0)
                cmbAntiscalant.SelectedIndex = 0;
            if (row != null && row["AluminiumFeedPPM"] != DBNull.Value)
                txtAluminium.Text = Convert.ToDouble(row["AluminiumFeedPPM"]).ToString("0.00");

            double recovery = Globals.ArgoChangedRecovery;
            if (recovery <= 0)
                recovery = FlowsheetData.isTwoStage ? Globals.SystemRecovery : Globals.ArrayRecovery1;
            nudRecovery.Value = (decimal)Math.Max(0, Math.Min(99, Math.Round(recovery, 0)));
        }

        /// <summary>
        /// The stream the analyzer reads: for the feed, the feed after dosing, before dosing or
        /// raw, as the flowsheet doses it; for the concentrate, the concentrate of the first RO
        /// (of the whole array for a two-stage layout).
        /// </summary>
        public int AnalyzedStream()
        {
            if (m_argoID == (int)FormType.ArgoAnalyzer)
            {
                if (FlowsheetData.isFeedAfterDose) return 5;
                if (FlowsheetData.isFeedPreDose) return 3;
                return 0;
            }
            if (FlowsheetData.isTwoStage) return 34;
            if (FlowsheetData.isSingleStage) return 8;
            return 10;
        }

        /// <summary>
        /// Runs the analyzer for the chosen antiscalant and recovery on the current stream
        /// results and shows the dose, the concentrate TDS and LSI and the salt saturations.
        /// </summary>
        public void Calculate()
        {
            if (cmbAntiscalant.SelectedValue == null)
                return;
            int asChoice = Convert.ToInt32(cmbAntiscalant.SelectedValue);
            string asName = Convert.ToString(((DataRowView)cmbAntiscalant.SelectedItem)["AntiscalantName"]);
            int recovery = (int)nudRecovery.Value;
            int stream = AnalyzedStream();
            float pH = StreamsHelper.GetStreampH(stream);

            double[] acidDose = null, alkDose = null, tds = null, lsi = null, sdi = null;
            double[] caSO4IP = null, baSO4IP = null, srSO4IP = null, caF2IP = null, siO2IP = null, caPO4IP = null;
            double[,] asDose = null, ratio = null, solub = null, saltWarnLim = null;
            double[,,,] limit = null;
            double[] ccppQuadLimit;
            Globals.IsCallFromCalc = false;
            Argo.CalculateArgo(StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(stream)), m_dtAntiscalants,
                pH, recovery, Globals.Temperature, asChoice, 1, false, false, false, false, false, false, pH, 0, m_argoID, txtAluminium.Text,
                ref acidDose, ref alkDose, ref tds, ref lsi, ref sdi, ref caSO4IP, ref baSO4IP, ref srSO4IP, ref caF2IP, ref siO2IP, ref caPO4IP,
                ref asDose, ref ratio, ref solub, ref saltWarnLim, ref limit, out ccppQuadLimit);

            EnsureArgoRow();
            string kgPerDay = string.Empty, ppmFeed = string.Empty, aluminium = txtAluminium.Text;
            double alConcPPM = 0;
            int flowStream = stream;
            Argo.CalculateASDoseFeed(recovery, asChoice, m_argoID == (int)FormType.ArgoConc, asName, false, asDose, m_dtAntiscalants,
                ref kgPerDay, ref ppmFeed, ref alConcPPM, ref aluminium, ref flowStream, m_argoID);

            lblDoseFeedVal.Text = ppmFeed;
            lblDoseDayVal.Text = kgPerDay;
            lblConcTDSVal.Text = tds[recovery].ToString("0.00");
            lblConcLSIVal.Text = lsi[recovery].ToString("0.00");

            DataTable saturation = new DataTable();
            saturation.Columns.Add(Globals.cmbLanguage == "English" ? "Salt" : "盐", typeof(string));
            saturation.Columns.Add(Globals.cmbLanguage == "English" ? "Saturation" : "饱和度", typeof(string));
            for (int salt = 1; salt < Argo.MAX_SALT_ID; salt++)
            {
                string species = Argo.GetSpecies(salt);
                if (species.Length > 0)
                    saturation.Rows.Add(species, ratio[recovery, salt].ToString("0.00"));
            }
            dgvSaturation.DataSource = saturation;
        }

        private DataRow EnsureArgoRow()
        {
            DataRow row = WinflowsData.Argo.Rows.Find(m_argoID);
            if (row == null)
            {
                row = WinflowsData.Argo.NewRow();
                row["ArgoID"] = m_argoID;
                WinflowsData.Argo.Rows.Add(row);
            }
            return row;
        }

        /// <summary>
        /// Keeps the choice in the Argo row. With recalculate the dose is worked out again first
        /// from the current results (the flowsheet calls it so, without showing the form, before
        /// a calculation and before saving).
        /// </summary>
        public void AcceptChanges(bool recalculate)
        {
            double aluminium;
            if (!double.TryParse(txtAluminium.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out aluminium) || aluminium < 0)
                aluminium = 0;
            txtAluminium.Text = aluminium.ToString("0.00");

            DataRow row = EnsureArgoRow();
            if (cmbAntiscalant.SelectedValue != null)
            {
                row["MaxFeedConc"] = Convert.ToInt32(cmbAntiscalant.SelectedValue);
                row["AScalantName"] = Convert.ToString(((DataRowView)cmbAntiscalant.SelectedItem)["AntiscalantName"]);
            }
            row["AluminiumFeedPPM"] = aluminium;
            if (row["AluminiumConcPPM"] == DBNull.Value)
                row["AluminiumConcPPM"] = 0;
            if (recalculate && StreamsHelper.GetStreamFlow(AnalyzedStream()) > 0)
                Calculate();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                AcceptChanges(false);
                Calculate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A recovery chosen here is the one the design checks use for the analyzer.
            Globals.ArgoChangedRecovery = (int)nudRecovery.Value;
            AcceptChanges(true);
            Globals.isRecalcNeeded = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
