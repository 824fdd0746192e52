/*
 * Serves as the base form for single-stream unit operations. It builds a two-tab dialog whose
 * first tab holds the ion grid, the feed parameter boxes and the saturation labels; the second tab
 * starts empty. The Load event goes through a private handler to the virtual UnitOps_Load, so a
 * derived form's override runs when the form is shown. Derived forms fill the protected controls
 * and bind their ion table through LoadIonCompositionGrid, which hides internal columns, formats
 * numbers and locks total rows.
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
    /// Base form of the unit operations that work on one stream (EDI, energy recovery). It holds
    /// the shared water-analysis page: the ion grid, the feed parameters and the saturation group.
    /// Derived forms add their own pages and controls and override UnitOps_Load.
    /// </summary>
    public class UnitOps : System.Windows.Forms.Form
    {
        protected System.Windows.Forms.TabControl tabControl1;
        protected System.Windows.Forms.TabPage tabPage1;
        protected System.Windows.Forms.TabPage tabPage2;
        protected System.Windows.Forms.GroupBox groupBox11;
        protected System.Windows.Forms.DataGridView dgrdWaterWork;
        protected System.Windows.Forms.GroupBox groupBox5;
        protected System.Windows.Forms.Label TotalAlkalinity;
        /// <summary>
        /// Despite their lbl prefix, these feed values are read-only text boxes.
        /// </summary>
        protected System.Windows.Forms.TextBox lblTotalAlkalinity;
        protected System.Windows.Forms.TextBox lblTDS;
        protected System.Windows.Forms.Label Temperature;
        protected System.Windows.Forms.TextBox lblTemperature;
        protected System.Windows.Forms.TextBox lblPH;
        protected System.Windows.Forms.Label lblSDI;
        protected System.Windows.Forms.Label Recovery;
        protected System.Windows.Forms.Label lblRecovery;
        /// <summary>
        /// This label is created but kept invisible.
        /// </summary>
        protected System.Windows.Forms.Label lblFouling;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label labelSnDI;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label lblNote;

        /// <summary>Project the form edits, and whether it was opened for a new project or from the wizard.</summary>
        protected int m_projId;
        protected bool m_isNew;
        protected bool m_isWizard;

        /// <summary>
        /// Builds the controls only; the project id stays 0 and both flags stay false.
        /// </summary>
        public UnitOps()
        {
            InitializeComponent();
        }

        public UnitOps(int projId, bool isNew, bool isWizard)
            : this()
        {
            m_projId = projId;
            m_isNew = isNew;
            m_isWizard = isWizard;
        }

        /// <summary>
        /// Runs when the form is shown. The base shows the analysis page first; derived forms set
        /// their captions and load their data, calling the base first.
        /// </summary>
        protected virtual void UnitOps_Load(object sender, EventArgs e)
        {
            // The Contains check lets a derived form remove the analysis page without this
            // selecting a page the control no longer holds.
            if (tabControl1.TabPages.Contains(tabPage1))
                tabControl1.SelectedTab = tabPage1;
        }

        /// <summary>
        /// Binds an ion composition (IonId, Ion, mg/l, meq/l, ppm as CaCO3, molal, optionally
        /// Polarity/Charge/Mass) to the analysis grid. Total rows are shown as read-only headers.
        /// An empty table leaves the grid unbound.
        /// </summary>
        protected void LoadIonCompositionGrid(DataTable dtComposition)
        {
            // A null or empty table unbinds the grid, so rows from an earlier binding do not stay
            // on screen.
            if (dtComposition == null || dtComposition.Rows.Count == 0)
            {
                dgrdWaterWork.DataSource = null;
                return;
            }
            dgrdWaterWork.DataSource = dtComposition;
            // Internal columns are hidden only if present, since the optional ones may be missing
            // from the table.
            foreach (string hidden in new[] { "IonId", "IonLibraryId", "Polarity", "Charge", "Mass", "molal" })
            {
                if (dgrdWaterWork.Columns.Contains(hidden))
                    dgrdWaterWork.Columns[hidden].Visible = false;
            }
            foreach (DataGridViewColumn col in dgrdWaterWork.Columns)
            {
                // Sorting is off, so rows keep the table's order with totals where the table
                // placed them.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (col.Name != "Ion")
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.Width = 72;
                }
            }
            if (dgrdWaterWork.Columns.Contains("Ion"))
            {
                dgrdWaterWork.Columns["Ion"].ReadOnly = true;
                dgrdWaterWork.Columns["Ion"].Width = 150;
                dgrdWaterWork.Columns["Ion"].DefaultCellStyle.BackColor = Color.AliceBlue;
            }
            if (dgrdWaterWork.Columns.Contains("mg/l"))
                dgrdWaterWork.Columns["mg/l"].DefaultCellStyle.Format = "0.00";
            if (dgrdWaterWork.Columns.Contains("meq/l"))
                dgrdWaterWork.Columns["meq/l"].DefaultCellStyle.Format = "0.0000";
            if (dgrdWaterWork.Columns.Contains("ppm as CaCO3"))
                dgrdWaterWork.Columns["ppm as CaCO3"].DefaultCellStyle.Format = "0.00";
            dgrdWaterWork.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Unlike the guarded steps above, this loop reads the Ion cell directly and so needs
            // an Ion column. A row counts as a total when its upper-cased name contains TOTAL or
            // either Chinese phrase.
            foreach (DataGridViewRow dgvr in dgrdWaterWork.Rows)
            {
                string ion = Convert.ToString(dgvr.Cells["Ion"].Value).ToUpper();
                if (ion.Contains("TOTAL") || ion.Contains("共有阳离子") || ion.Contains("总离子"))
                {
                    dgvr.DefaultCellStyle.BackColor = Color.SteelBlue;
                    dgvr.DefaultCellStyle.ForeColor = Color.White;
                    dgvr.DefaultCellStyle.Font = new Font(dgrdWaterWork.Font, FontStyle.Bold);
                    // Making total rows read-only stops the user from editing computed sums.
                    dgvr.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Lays out the controls; tabPage2 gets no controls here and is left for derived forms to
        /// fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.dgrdWaterWork = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.TotalAlkalinity = new System.Windows.Forms.Label();
            this.lblTotalAlkalinity = new System.Windows.Forms.TextBox();
            this.lblTDS = new System.Windows.Forms.TextBox();
            this.Temperature = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.TextBox();
            this.lblPH = new System.Windows.Forms.TextBox();
            this.lblSDI = new System.Windows.Forms.Label();
            this.Recovery = new System.Windows.Forms.Label();
            this.lblRecovery = new System.Windows.Forms.Label();
            this.lblFouling = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSnDI = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWaterWork)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(802, 617);
            this.tabControl1.TabIndex = 0;
            //
            // tabPage1
            //
            this.tabPage1.Controls.Add(this.groupBox11);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.lblNote);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(794, 588);
            this.tabPage1.Text = "Feed Water Analysis";
            //
            // tabPage2
            //
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(794, 588);
            this.tabPage2.Text = "Results";
            //
            // groupBox11
            //
            this.groupBox11.Controls.Add(this.dgrdWaterWork);
            this.groupBox11.Location = new System.Drawing.Point(6, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(420, 540);
            this.groupBox11.Text = "Feed Water Analysis";
            //
            // dgrdWaterWork
            //
            this.dgrdWaterWork.AllowUserToAddRows = false;
            this.dgrdWaterWork.AllowUserToDeleteRows = false;
            this.dgrdWaterWork.BackgroundColor = System.Drawing.Color.White;
            this.dgrdWaterWork.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdWaterWork.Location = new System.Drawing.Point(8, 38);
            this.dgrdWaterWork.Name = "dgrdWaterWork";
            this.dgrdWaterWork.RowHeadersVisible = false;
            this.dgrdWaterWork.Size = new System.Drawing.Size(404, 460);
            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.TotalAlkalinity);
            this.groupBox5.Controls.Add(this.lblTotalAlkalinity);
            this.groupBox5.Controls.Add(this.lblTDS);
            this.groupBox5.Controls.Add(this.Temperature);
            this.groupBox5.Controls.Add(this.lblTemperature);
            this.groupBox5.Controls.Add(this.lblPH);
            this.groupBox5.Controls.Add(this.lblSDI);
            this.groupBox5.Controls.Add(this.Recovery);
            this.groupBox5.Controls.Add(this.lblRecovery);
            this.groupBox5.Controls.Add(this.lblFouling);
            this.groupBox5.Location = new System.Drawing.Point(432, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(356, 200);
            this.groupBox5.Text = "Feed Parameters";
            //
            // TotalAlkalinity
            //
            this.TotalAlkalinity.Location = new System.Drawing.Point(7, 22);
            this.TotalAlkalinity.Name = "TotalAlkalinity";
            this.TotalAlkalinity.Size = new System.Drawing.Size(185, 20);
            this.TotalAlkalinity.Text = "Total Alkalinity (mg/l as CaCO3)";
            //
            // lblTotalAlkalinity
            //
            this.lblTotalAlkalinity.Location = new System.Drawing.Point(198, 20);
            this.lblTotalAlkalinity.Name = "lblTotalAlkalinity";
            this.lblTotalAlkalinity.ReadOnly = true;
            this.lblTotalAlkalinity.Size = new System.Drawing.Size(90, 22);
            this.lblTotalAlkalinity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // lblTDS
            //
            this.lblTDS.Location = new System.Drawing.Point(198, 48);
            this.lblTDS.Name = "lblTDS";
            this.lblTDS.ReadOnly = true;
            this.lblTDS.Size = new System.Drawing.Size(90, 22);
            this.lblTDS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // lblPH
            //
            this.lblPH.Location = new System.Drawing.Point(198, 76);
            this.lblPH.Name = "lblPH";
            this.lblPH.ReadOnly = true;
            this.lblPH.Size = new System.Drawing.Size(90, 22);
            this.lblPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // Temperature
            //
            this.Temperature.Location = new System.Drawing.Point(7, 106);
            this.Temperature.Name = "Temperature";
            this.Temperature.Size = new System.Drawing.Size(185, 20);
            this.Temperature.Text = "Temperature";
            //
            // lblTemperature
            //
            this.lblTemperature.Location = new System.Drawing.Point(198, 104);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.ReadOnly = true;
            this.lblTemperature.Size = new System.Drawing.Size(90, 22);
            this.lblTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // lblSDI
            //
            this.lblSDI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSDI.Location = new System.Drawing.Point(198, 132);
            this.lblSDI.Name = "lblSDI";
            this.lblSDI.Size = new System.Drawing.Size(90, 22);
            this.lblSDI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // Recovery
            //
            this.Recovery.Location = new System.Drawing.Point(7, 162);
            this.Recovery.Name = "Recovery";
            this.Recovery.Size = new System.Drawing.Size(185, 20);
            this.Recovery.Text = "Recovery (%)";
            //
            // lblRecovery
            //
            this.lblRecovery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRecovery.Location = new System.Drawing.Point(198, 160);
            this.lblRecovery.Name = "lblRecovery";
            this.lblRecovery.Size = new System.Drawing.Size(90, 22);
            this.lblRecovery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblFouling (kept for the stream's fouling allowance, not shown)
            //
            this.lblFouling.Location = new System.Drawing.Point(294, 160);
            this.lblFouling.Name = "lblFouling";
            this.lblFouling.Size = new System.Drawing.Size(50, 22);
            this.lblFouling.Visible = false;
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.labelSnDI);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Location = new System.Drawing.Point(432, 210);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 300);
            this.groupBox1.Text = "Saturation Data";
            //
            // labelSnDI
            //
            this.labelSnDI.Location = new System.Drawing.Point(7, 181);
            this.labelSnDI.Name = "labelSnDI";
            this.labelSnDI.Size = new System.Drawing.Size(185, 20);
            this.labelSnDI.Text = "S&DSI";
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(7, 208);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(185, 20);
            this.label10.Text = "Osmotic Pressure";
            //
            // label17
            //
            this.label17.Location = new System.Drawing.Point(294, 208);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 20);
            this.label17.Text = "bar";
            //
            // label23
            //
            this.label23.Location = new System.Drawing.Point(7, 237);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(185, 20);
            this.label23.Text = "Conductivity (µS/cm)";
            //
            // lblNote
            //
            this.lblNote.ForeColor = System.Drawing.Color.Blue;
            this.lblNote.Location = new System.Drawing.Point(432, 516);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(356, 60);
            this.lblNote.Text = "Note: saturation values are percentages of the solubility product at the stream temperature.";
            //
            // UnitOps
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(810, 660);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitOps";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.OnUnitOpsLoad);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWaterWork)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // The Load event reaches the derived form's override through this one handler.
        private void OnUnitOpsLoad(object sender, EventArgs e)
        {
            // Forwards the event, so whichever override of UnitOps_Load the runtime type has is
            // what runs.
            UnitOps_Load(sender, e);
        }
    }
}
