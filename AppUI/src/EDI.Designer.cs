using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class EDI : UnitOps
    {
        // Water-analysis captions and saturation results that only the EDI page shows. The
        // saturation rows sit in the base class's groupBox1: caption at x 7, value at x 198, unit
        // at x 265 (UpdateUIforStandAlone moves conductivity and CCPP to the top in stand-alone).
        private System.Windows.Forms.Label PH;
        private System.Windows.Forms.Label labelTDS;
        private System.Windows.Forms.Label am;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label lblSnDI;
        private System.Windows.Forms.Label lblBaSO4;
        private System.Windows.Forms.Label lblCaF2;
        private System.Windows.Forms.Label lblCaSO4;
        private System.Windows.Forms.Label lblSiO2;
        private System.Windows.Forms.Label lblSrSO4;
        private System.Windows.Forms.Label lblStruvite;
        private System.Windows.Forms.Label lblLSI;
        private System.Windows.Forms.Label lblPi;
        private System.Windows.Forms.Label lblConductivity;
        private System.Windows.Forms.Label lblCCPP;
        private System.Windows.Forms.Label lbllebel;

        /// <summary>
        /// Scaling indices of the analysed water shown in the saturation group. Stream code 0 is
        /// the composition in the grid (its species were last written to IonLibraryMolal by the
        /// balance); any other code is that stream's own species. Items follow
        /// Utilities.CalculateSaturation: 0 BaSO4, 1 CaF2, 2 SiO2, 3 SrSO4, 4 LSI, 5 CaSO4,
        /// 7 struvite, 8 CCPP, 9 osmotic pressure (internal unit), 10 conductivity, 11 S&amp;DSI.
        /// </summary>
        private void CalcSaturation(int sCode)
        {
            float temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit));
            float pH = Utilities.GetValue(lblPH.Text);
            int recovery = Convert.ToInt32(Utilities.GetValue(lblRecovery.Text));
            ArrayList al;
            if (sCode > 0)
            {
                double[] ions = WinflowsData.streams[sCode].Ions;
                double streamTds = Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(ions), 2);
                al = Utilities.CalculateSaturation(ions, temperature, pH, streamTds, recovery);
            }
            else
            {
                DataTable composition = dgrdWaterWork.DataSource as DataTable;
                if (composition == null)
                    return;
                al = Utilities.CalculateSaturation(composition, temperature, pH, recovery, 0);
            }

            ShowSaturation(lblBaSO4, label4, al[0]);
            ShowSaturation(lblCaF2, label5, al[1]);
            ShowSaturation(lblSiO2, label6, al[2]);
            ShowSaturation(lblSrSO4, label7, al[3]);
            ShowSaturation(lblCaSO4, label8, al[5]);
            ShowSaturation(lblStruvite, label19, al[7]);
            lblLSI.Text = NumberOrZero(al[4]);
            lblCCPP.Text = NumberOrZero(al[8]);
            lblPi.Text = UnitHelper.ToExtPres(Convert.ToSingle(al[9]), UnitHelper.PresUnit).ToString("0.00");
            lblConductivity.Text = NumberOrZero(al[10]);
            lblSnDI.Text = NumberOrZero(al[11]);
        }

        /// <summary>A saturation over 100 % turns the value and its caption bold.</summary>
        private static void ShowSaturation(Label value, Label caption, object result)
        {
            string text = result.ToString() == float.NaN.ToString() ? "0.00 %" : result.ToString();
            value.Text = text;
            FontStyle style = Utilities.GetValue(text.Replace("%", string.Empty)) > 100 ? FontStyle.Bold : FontStyle.Regular;
            value.Font = caption.Font = new Font(value.Font, style);
        }

        private static string NumberOrZero(object result)
        {
            return result.ToString() == float.NaN.ToString() ? "0.00" : result.ToString();
        }

        private static Label NewLabel(string name, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.Location = new Point(x, y);
            label.Size = new Size(width, 20);
            return label;
        }

        private static Label NewValueLabel(string name, int x, int y)
        {
            Label label = NewLabel(name, "0.0", x, y, 62);
            label.BorderStyle = BorderStyle.Fixed3D;
            label.TextAlign = ContentAlignment.MiddleRight;
            return label;
        }

        private static Button NewButton(string name, string text, int x, int y, int width, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(width, 26);
            button.Click += click;
            return button;
        }

        private static DataGridView NewGrid(string name, int x, int y, int width, int height)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.Location = new Point(x, y);
            grid.Size = new Size(width, height);
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.BackgroundColor = Color.White;
            grid.RowHeadersVisible = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            return grid;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            //
            // Feed water page: ion library, grid buttons, feed captions, saturation rows
            //
            this.label109 = NewLabel("label109", "Select water type", 8, 15, 110);
            this.cmbIonLibrary = new System.Windows.Forms.ComboBox();
            this.cmbIonLibrary.Name = "cmbIonLibrary";
            this.cmbIonLibrary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbIonLibrary.Location = new Point(124, 12);
            this.cmbIonLibrary.Size = new Size(200, 21);
            this.cmbIonLibrary.SelectedIndexChanged += new EventHandler(this.cmbIonLibrary_SelectedIndexChanged);
            this.groupBox11.Controls.Add(this.label109);
            this.groupBox11.Controls.Add(this.cmbIonLibrary);
            this.groupBox11.Height = 505;

            this.btnCommit = NewButton("btnCommit", "Commit", 540, 548, 94, new EventHandler(this.btnCommit_Click));
            this.btnClear = NewButton("btnClear", "Clear Values", 9, 548, 94, new EventHandler(this.btnClear_Click));
            this.btnAddNa = NewButton("btnAddNa", "Add Na", 210, 548, 94, new EventHandler(this.btnAddNa_Click));
            this.btnAddCl = NewButton("btnAddCl", "Add Cl", 320, 548, 94, new EventHandler(this.btnAddCl_Click));
            this.btnBalance = NewButton("btnBalance", "Balance", 430, 548, 94, new EventHandler(this.btnBalance_Click));
            this.btnImport = NewButton("btnImport", "Import", 9, 514, 94, new EventHandler(this.btnImport_Click));
            this.btnExport = NewButton("btnExport", "Export", 110, 514, 94, new EventHandler(this.btnExport_Click));
            this.btnAddCl.Enabled = false;
            this.btnAddNa.Enabled = false;
            this.tabPage1.Controls.Add(this.btnCommit);
            this.tabPage1.Controls.Add(this.btnClear);
            this.tabPage1.Controls.Add(this.btnAddNa);
            this.tabPage1.Controls.Add(this.btnAddCl);
            this.tabPage1.Controls.Add(this.btnBalance);
            this.tabPage1.Controls.Add(this.btnImport);
            this.tabPage1.Controls.Add(this.btnExport);
            this.tabPage1.Leave += new EventHandler(this.tabPage1_Leave);

            this.labelTDS = NewLabel("labelTDS", "TDS (mg/l)", 7, 50, 185);
            this.PH = NewLabel("PH", "pH", 7, 78, 185);
            this.am = NewLabel("am", "SDI", 7, 134, 185);
            this.groupBox5.Controls.Add(this.labelTDS);
            this.groupBox5.Controls.Add(this.PH);
            this.groupBox5.Controls.Add(this.am);
            this.lblTDS.Enter += new EventHandler(this.lblTDS_Enter);
            this.lblTDS.Leave += new EventHandler(this.lblTDS_Leave);
            this.lblTotalAlkalinity.Enter += new EventHandler(this.lblTotalAlkalinity_Enter);
            this.lblTotalAlkalinity.Leave += new EventHandler(this.lblTotalAlkalinity_Leave);
            this.lblPH.Enter += new EventHandler(this.lblPH_Enter);
            this.lblPH.Leave += new EventHandler(this.lblPH_Leave);
            this.lblTemperature.Enter += new EventHandler(this.lblTemperature_Enter);
            this.lblTemperature.Leave += new EventHandler(this.lblTemperature_Leave);

            this.label4 = NewLabel("label4", "BaSO4", 7, 20, 185);
            this.label5 = NewLabel("label5", "CaF2", 7, 43, 185);
            this.label6 = NewLabel("label6", "SiO2", 7, 66, 185);
            this.label7 = NewLabel("label7", "SrSO4", 7, 89, 185);
            this.label8 = NewLabel("label8", "CaSO4", 7, 112, 185);
            this.label9 = NewLabel("label9", "LSI", 7, 135, 185);
            this.label19 = NewLabel("label19", "Struvite", 7, 158, 185);
            this.label22 = NewLabel("label22", "CCPP", 7, 266, 185);
            this.label28 = NewLabel("label28", "µS/cm", 265, 237, 60);
            this.lbllebel = NewLabel("lbllebel", "mg/l", 265, 261, 60);
            this.lblBaSO4 = NewValueLabel("lblBaSO4", 198, 20);
            this.lblCaF2 = NewValueLabel("lblCaF2", 198, 43);
            this.lblSiO2 = NewValueLabel("lblSiO2", 198, 66);
            this.lblSrSO4 = NewValueLabel("lblSrSO4", 198, 89);
            this.lblCaSO4 = NewValueLabel("lblCaSO4", 198, 112);
            this.lblLSI = NewValueLabel("lblLSI", 198, 135);
            this.lblStruvite = NewValueLabel("lblStruvite", 198, 158);
            this.lblSnDI = NewValueLabel("lblSnDI", 198, 181);
            this.lblPi = NewValueLabel("lblPi", 198, 208);
            this.lblConductivity = NewValueLabel("lblConductivity", 198, 237);
            this.lblCCPP = NewValueLabel("lblCCPP", 198, 261);
            this.groupBox1.Controls.AddRange(new Control[] {
                this.label4, this.label5, this.label6, this.label7, this.label8, this.label9, this.label19,
                this.label22, this.label28, this.lbllebel, this.lblBaSO4, this.lblCaF2, this.lblSiO2,
                this.lblSrSO4, this.lblCaSO4, this.lblLSI, this.lblStruvite, this.lblSnDI, this.lblPi,
                this.lblConductivity, this.lblCCPP });
            //
            // EDI page: stack model, options, input and result grids
            //
            this.grpModels = new System.Windows.Forms.GroupBox();
            this.grpModels.Name = "grpModels";
            this.grpModels.Text = "EDI Stack Model";
            this.grpModels.Location = new Point(6, 6);
            this.grpModels.Size = new Size(380, 80);
            this.label3 = NewLabel("label3", "Stack", 8, 22, 60);
            this.cmbStacks = new System.Windows.Forms.ComboBox();
            this.cmbStacks.Name = "cmbStacks";
            this.cmbStacks.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStacks.Location = new Point(70, 19);
            this.cmbStacks.Size = new Size(180, 21);
            this.cmbStacks.SelectedIndexChanged += new EventHandler(this.cmbStacks_SelectedIndexChanged);
            this.lblFactsheet = NewLabel("lblFactsheet", "", 260, 22, 115);
            this.lblFactsheet.ForeColor = Color.Blue;
            this.lblFactsheet.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline);
            this.lblFactsheet.Cursor = Cursors.Hand;
            this.lblFactsheet.Click += new EventHandler(this.lblFactsheet_Click);
            this.label2 = NewLabel("label2", "Fact sheets", 8, 50, 60);
            this.cmbStandard = new System.Windows.Forms.ComboBox();
            this.cmbStandard.Name = "cmbStandard";
            this.cmbStandard.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStandard.Location = new Point(70, 47);
            this.cmbStandard.Size = new Size(180, 21);
            this.cmbStandard.Items.AddRange(new object[] { "Select", "MK-3", "E-Cell-3X", "MK-7", "MK-3 PharmHT", "MK-3 MiniHT Pharm", "MK-3 MiniHT Industrial" });
            this.cmbStandard.SelectedIndexChanged += new EventHandler(this.cmbStandard_SelectedIndexChanged);
            this.grpModels.Controls.AddRange(new Control[] { this.label3, this.cmbStacks, this.lblFactsheet, this.label2, this.cmbStandard });

            this.grpSub = new System.Windows.Forms.GroupBox();
            this.grpSub.Name = "grpSub";
            this.grpSub.Text = "Options";
            this.grpSub.Location = new Point(392, 6);
            this.grpSub.Size = new Size(396, 80);
            this.chkSubModel1 = new System.Windows.Forms.CheckBox();
            this.chkSubModel1.Name = "chkSubModel1";
            this.chkSubModel1.Text = "RO Permeate Softening";
            this.chkSubModel1.Location = new Point(8, 20);
            this.chkSubModel1.Size = new Size(185, 22);
            this.chkSubModel1.CheckedChanged += new EventHandler(this.chkSubModel1_CheckedChanged);
            this.chkSubModel2 = new System.Windows.Forms.CheckBox();
            this.chkSubModel2.Name = "chkSubModel2";
            this.chkSubModel2.Text = "ServicE-Cell";
            this.chkSubModel2.Location = new Point(8, 48);
            this.chkSubModel2.Size = new Size(185, 22);
            this.chkCoCurrentFlow = new System.Windows.Forms.CheckBox();
            this.chkCoCurrentFlow.Name = "chkCoCurrentFlow";
            this.chkCoCurrentFlow.Text = "Co-current Flow";
            this.chkCoCurrentFlow.Location = new Point(200, 20);
            this.chkCoCurrentFlow.Size = new Size(185, 22);
            this.chkCoCurrentFlow.CheckedChanged += new EventHandler(this.chkCoCurrentFlow_CheckedChanged);
            this.chkRecycleEDI = new System.Windows.Forms.CheckBox();
            this.chkRecycleEDI.Name = "chkRecycleEDI";
            this.chkRecycleEDI.Text = "Recycle EDI Concentrate";
            this.chkRecycleEDI.Location = new Point(200, 48);
            this.chkRecycleEDI.Size = new Size(185, 22);
            this.chkRecycleEDI.CheckedChanged += new EventHandler(this.chkRecycleEDI_CheckedChanged);
            this.grpSub.Controls.AddRange(new Control[] { this.chkSubModel1, this.chkSubModel2, this.chkCoCurrentFlow, this.chkRecycleEDI });

            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Input / System Parameters";
            this.groupBox2.Location = new Point(6, 90);
            this.groupBox2.Size = new Size(430, 440);
            this.dgrdEDI1 = NewGrid("dgrdEDI1", 8, 20, 414, 412);
            this.dgrdEDI1.CellEndEdit += new DataGridViewCellEventHandler(this.dgrdEDI1_CellEndEdit);
            this.dgrdEDI1.CellEnter += new DataGridViewCellEventHandler(this.dgrdEDI1_CellEnter);
            this.dgrdEDI1.DataError += new DataGridViewDataErrorEventHandler(this.dgrdEDI1_DataError);
            this.dgrdEDI1.CellParsing += new DataGridViewCellParsingEventHandler(this.dgrdEDI1_CellParsing);
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.chk1.Name = "chk1";
            this.chk1.Text = "Silica target";
            this.chk1.Location = new Point(300, 0);
            this.chk1.Size = new Size(120, 18);
            this.chk1.CheckedChanged += new EventHandler(this.chk1_CheckedChanged);
            this.chk1.MouseHover += new EventHandler(this.chk1_MouseHover);
            this.chk1.MouseLeave += new EventHandler(this.chk1_MouseLeave);
            this.groupBox2.Controls.Add(this.chk1);
            this.groupBox2.Controls.Add(this.dgrdEDI1);

            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Calculated Output Parameters";
            this.groupBox4.Location = new Point(442, 90);
            this.groupBox4.Size = new Size(346, 440);
            this.dgrdEDI3 = NewGrid("dgrdEDI3", 8, 20, 330, 412);
            this.dgrdEDI3.ReadOnly = true;
            this.dgrdEDI3.DataError += new DataGridViewDataErrorEventHandler(this.dgrdEDI3_DataError);
            this.groupBox4.Controls.Add(this.dgrdEDI3);

            this.lblSilicaNote = NewLabel("lblSilicaNote", "Please uncheck the box in case of No Silica Target", 6, 532, 300);
            this.lblSilicaNote.Visible = false;
            this.lblWarningNote = NewLabel("lblWarningNote", "", 6, 532, 560);
            this.lblWarningNote.ForeColor = Color.Red;
            this.lblWarningNote.Height = 30;
            this.lblWarning = NewLabel("lblWarning", "", 6, 562, 380);
            this.lblWarning.ForeColor = Color.Red;
            this.lblWarning1 = NewLabel("lblWarning1", "", 392, 562, 396);
            this.lblWarning1.ForeColor = Color.DarkOrange;
            this.label1 = NewLabel("label1", "Note: flows and pressures are in the project units.", 570, 532, 218);
            this.label1.Height = 30;
            this.btnFeedReq = NewButton("btnFeedReq", "Feed Requirements", 6, 588, 130, new EventHandler(this.btnFeedReq_Click));
            this.btnProd = NewButton("btnProd", "Product Quality", 142, 588, 130, new EventHandler(this.btnProd_Click));
            this.btnCalculate = NewButton("btnCalculate", "Calculate", 658, 588, 130, new EventHandler(this.btnCalculate_Click));
            this.tabPage2.Controls.AddRange(new Control[] {
                this.grpModels, this.grpSub, this.groupBox2, this.groupBox4, this.lblSilicaNote, this.lblWarningNote,
                this.lblWarning, this.lblWarning1, this.label1, this.btnFeedReq, this.btnProd, this.btnCalculate });
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Text = "EDI";
            this.tabPage2.Click += new EventHandler(this.tabPage2_Click);
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Height = 650;
            //
            // OK / Cancel
            //
            this.btnOK = NewButton("btnOK", "OK", 620, 660, 90, new EventHandler(this.btnOK_Click));
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel = NewButton("btnCancel", "Cancel", 716, 660, 90, new EventHandler(this.btnCancel_Click));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            //
            // EDI
            //
            this.ClientSize = new Size(810, 694);
            this.Name = "EDI";
            this.Text = "EDI";
            this.Activated += new EventHandler(this.EDI_Activated);
            this.Deactivate += new EventHandler(this.EDI_Deactivate);
            this.FormClosed += new FormClosedEventHandler(this.EDI_FormClosed);
            this.Load += new EventHandler(this.EDI_Load);
            this.Shown += new EventHandler(this.EDI_Shown);
            this.groupBox11.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
