/*
 * Lets the user choose before which first-pass stage the turbocharger sits, offering only the
 * stages the flowsheet has. The constructor works out the number of stages and disables the
 * options beyond it. It then checks the option matching Globals.TurboOnStage, clamped into range.
 * OK writes the Stage property back to that global and raises the recalculation flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Asks before which first-pass stage the turbocharger boosts the feed and keeps it in
    /// Globals.TurboOnStage (1 = on the high-pressure pump discharge, 2 or 3 = an interstage
    /// boost). Only the stages the flowsheet has are offered.
    /// </summary>
    public class TurboChargerStage : Form
    {
        private GroupBox gbStage;
        private RadioButton optStage1;
        private RadioButton optStage2;
        private RadioButton optStage3;
        private Button btnOK;
        private Button btnCancel;

        public TurboChargerStage()
        {
            InitializeComponent();
            // The flags are tested in order: two-stage gives 2, either three-pass flag gives 3,
            // and anything else gives 1.
            int stages = FlowsheetData.isTwoStage ? 2 : (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter) ? 3 : 1;
            // The bank count of the first RO data set can raise this. For example, flags giving 1
            // with 3 banks result in 3 stages.
            stages = Math.Max(stages, RODataHelper.GetRONumBanks(RODataHelper.roData[0]));
            optStage2.Enabled = stages >= 2;
            optStage3.Enabled = stages >= 3;
            // Clamps the saved stage into 1..stages. A saved 0 becomes 1, and a saved 3 on a
            // two-stage flowsheet becomes 2.
            int current = Math.Min(Math.Max(Globals.TurboOnStage, 1), stages);
            optStage1.Checked = current == 1;
            optStage2.Checked = current == 2;
            optStage3.Checked = current == 3;
            // Only "Chinese" replaces the English captions set in InitializeComponent; any other
            // language keeps them.
            if (Globals.cmbLanguage == "Chinese")
            {
                Text = "涡轮增压位置";
                gbStage.Text = "涡轮增压置于某段前";
                btnOK.Text = "确定";
                btnCancel.Text = "取消";
            }
        }

        /// <summary>The chosen stage, 1 to 3.</summary>
        public int Stage
        {
            // Reads the highest checked option and gives 1 when none is checked.
            get { return optStage3.Checked ? 3 : optStage2.Checked ? 2 : 1; }
        }

        private void InitializeComponent()
        {
            gbStage = new GroupBox();
            optStage1 = FixedDialog.Option("optStage1", "Stage 1 (high-pressure pump)", null, 0);
            optStage2 = FixedDialog.Option("optStage2", "Stage 2", null, 1);
            optStage3 = FixedDialog.Option("optStage3", "Stage 3", null, 2);
            btnOK = new Button();
            btnCancel = new Button();

            gbStage.Text = "Turbocharger placed before";
            gbStage.Location = new Point(12, 12);
            gbStage.Size = new Size(260, 104);
            gbStage.Controls.Add(optStage1);
            gbStage.Controls.Add(optStage2);
            gbStage.Controls.Add(optStage3);

            btnOK.Text = "OK";
            btnOK.Location = new Point(116, 128);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(197, 128);

            Text = "Turbocharger";
            ClientSize = new Size(284, 164);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(gbStage);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.TurboOnStage = Stage;
            // Changing the turbocharger stage marks the current results as needing recalculation.
            Globals.isRecalcNeeded = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
