using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// The progress dialog of a calculation. It clears the warnings of the previous run, solves
    /// the flowsheet of the current layout on a BackgroundWorker (the library reports its steps
    /// through the worker) and closes by itself when the solve ends: OK when it finished, Abort
    /// when the library threw. The results stay in the streams, RODataHelper.roData and Globals,
    /// where the calculate handler and the Explorer read them.
    /// </summary>
    public class Simulator : Form
    {
        private ProgressBar progressBar;
        private Label lblStatus;
        private BackgroundWorker worker;

        public Simulator()
        {
            InitializeComponent();
            if (Globals.cmbLanguage != "English")
            {
                Text = "计算";
                lblStatus.Text = "正在计算，请稍候...";
            }
        }

        private void InitializeComponent()
        {
            progressBar = new ProgressBar();
            lblStatus = new Label();
            worker = new BackgroundWorker();

            lblStatus.Text = "Calculating, please wait...";
            lblStatus.Location = new Point(12, 12);
            lblStatus.AutoSize = true;

            progressBar.Location = new Point(12, 36);
            progressBar.Size = new Size(330, 22);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;

            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            Text = "Simulation";
            ClientSize = new Size(354, 72);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            Shown += new EventHandler(Simulator_Shown);
        }

        private void Simulator_Shown(object sender, EventArgs e)
        {
            // The texts of the warnings are built once per language; the flags of the previous
            // design are cleared so only this run's warnings reach the list.
            if (ErrorHelper.strErrorMsg[2] == null)
                ErrorHelper.InitializeErrors();
            ErrorHelper.ClearAllErrors();
            Globals.boolBadCalc = false;
            worker.RunWorkerAsync();
        }

        /// <summary>Solves the flowsheet of the layout FlowsheetData names.</summary>
        public static void Calculate(BackgroundWorker worker)
        {
            if (FlowsheetData.isTwoStage)
                Calculation.CalculateTwoStage(worker);
            else if (FlowsheetData.isTwoPass)
                Calculation.CalculateTwoPass(worker);
            else if (FlowsheetData.isThreePass)
                Calculation.CalculateThreePassFeed(worker);
            else if (FlowsheetData.isThreePassInter)
                Calculation.CalculateThreePassInter(worker);
            else
                Calculation.CalculateSingleStage(worker);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Calculate((BackgroundWorker)sender);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The library's step numbers grow with the banks solved and may pass 100.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Globals.boolBadCalc = true;
                ErrorHelper.SetError(ErrorHelper.ERROR_FATAL);
                DialogResult = DialogResult.Abort;
            }
            else
            {
                progressBar.Value = progressBar.Maximum;
                // This run's system recovery, worked out as the Explorer does from the feed and
                // product flows it shows, for the diagram's box read as soon as this closes.
                string format = UnitHelper.FlowUnit == 13 ? "0.00E+00" : "0.00";
                string feed = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(format);
                string product = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString(format);
                float recovery = Utilities.GetValue(feed) > 0f ? Utilities.SetRecovery(product, "", "", feed) * 100f : 0f;
                Globals.SystemRecovery = float.IsNaN(recovery) ? 0f : recovery;
                DialogResult = DialogResult.OK;
            }
            Close();
        }
    }
}
