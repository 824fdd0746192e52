/*
 * Lists cartridge filter models from the data layer in a grid and sizes them against the feed
 * flow. It then stores the chosen model in WinflowsData.CF when OK is pressed. On Load, LoadData
 * fills the unit labels, works out the feed stream and its flow, binds the grid through
 * LoadFilters and runs a first calculation; FormatGrid then hides and sizes the bound columns, and
 * the first Paint selects the row. Each later model change (click, arrow keys, Enter) or
 * flow-per-element entry calls Calculation.CFCalculation with cfID and flow, then copies
 * Calculation's static result strings into the read-only boxes. State is shared through static
 * members of Calculation and Globals, so CFFPT and CFFPT_GPM must be set before each calculation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// This dialog picks a cartridge filter model for the feed flow, shows the filter count,
    /// pressure drop and flow per element, and stores the choice in WinflowsData.CF.
    /// </summary>
    public class CFForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bound to the filters table. Column 0 holds the model ID, column 1 the model name, column
        /// 6 the flow per element and column 8 the fact-sheet file name. After FormatGrid, the last
        /// column is the fact-sheet button.
        /// </summary>
        DataGridView dgvFilters;
        Label label1;
        ComboBox cmbStreams;
        TextBox txtFlow;
        Label label2;
        Label label3;
        Label label4;
        Label label5;
        TextBox txtNumFilters;
        TextBox txtDP;
        TextBox txtActualFlow;
        Button btnCancel;
        System.ComponentModel.Container components = null;

        /// <summary>
        /// cfID follows the model used for the latest calculation; streamID is unused here.
        /// </summary>
        int streamID = 0, cfID = 0;
        int dgvFiltersSelectedIndex = 0;
        /// <summary>
        /// flow is set once in LoadData, in the user's flow unit, and is passed unchanged to every
        /// CFCalculation call; only the model or the flow per element changes afterwards.
        /// </summary>
        float flow = 0, temperature = 0, filterDP = 0,flowPerTIE=0, filtersNumber = 0;

        /// <summary>
        /// isLoad is set in Load and cleared on the first paint, which applies the initial row
        /// selection.
        /// </summary>
        bool isLoad = false;

		Label lblOutPut;
		Label lblActualFlow;
        /// <summary>
        /// Public and keyed on CF_ID once LoadFilters has run, so callers can look up a filter row
        /// by its ID.
        /// </summary>
        public DataTable filters=null;
		TextBox txtFPT;
        Button btnViewFactSheet;
        /// <summary>
        /// Holds the composition of the stream chosen in LoadData, i.e. the last enabled treatment
        /// step.
        /// </summary>
        public double[] dtComposition = null;
        Button btnOK;
        /// <summary>
        /// Indexed by stream ID, so entries 2 to 5 match the IDs added to the stream list in
        /// LoadData.
        /// </summary>
        float[] flowRates = null;

		/// <summary>
		/// Only builds the controls; all data loading waits for the Load event.
		/// </summary>
		public CFForm(){
			InitializeComponent();
		}

        /// <summary>
        /// LoadData must run before FormatGrid, because FormatGrid reshapes the columns that
        /// LoadFilters binds.
        /// </summary>
        private void CFForm_Load(object sender, System.EventArgs e)
        {
            // Set before LoadData so that the first Paint, which follows Load, applies the initial
            // row selection.
            isLoad = true;
            LoadData();
            FormatGrid();
        }

        void LoadData()
        {
            // These appends are not idempotent, so LoadData must run only once per form instance
            // or the unit suffix repeats.
            label2.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";
            label4.Text += " (" + UnitHelper.GetUnitName(2, UnitHelper.PresUnit) + ")";
            label5.Text += " (" + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit) + ")";
			lblActualFlow.Text +=" ("+UnitHelper.GetUnitName(3,UnitHelper.FlowUnit)+")";
            // Builds the list behind cmbStreams, which the designer hides; Net Feed with ID 2 is
            // always the first entry.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Rows.Add(new object[] { 2, "Net Feed" });
            // Each enabled treatment step overwrites streamID, so the last existing stream in the
            // chain is used. For example, with pre-dose and after-dose both on, stream 5 is used,
            // not 3.
            Globals.streamID = 2;
            if (FlowsheetData.isFeedPreDose)
            {
                dt.Rows.Add(new object[] { 3, "Pre Dosed Feed" });
                Globals.streamID = 3;
            }
            if (FlowsheetData.isFeedStripper)
            {
                dt.Rows.Add(new object[] { 4, "Stripped Feed" });
                Globals.streamID = 4;
            }
            if (FlowsheetData.isFeedAfterDose)
            {
                dt.Rows.Add(new object[] { 5, "Treated Feed" });
                Globals.streamID = 5;
            }
            cmbStreams.DataSource = dt;
            cmbStreams.DisplayMember = "Name";
            cmbStreams.ValueMember = "ID";
            // The composition is read for Globals.streamID after all the treatment flags have been
            // checked, so it belongs to the last enabled stream.
            dtComposition = StreamsHelper.GetStreamComposition(Globals.streamID);
            // Only the first true flowsheet flag, in this order, picks the flow calculator; the
            // others are not checked once one matches.
            if (FlowsheetData.isSingleStage)
                flowRates = Calculation.CalculateSingleStageFlows();
            else if (FlowsheetData.isTwoStage)
                flowRates = Calculation.CalculateTwoStageFlows();
            else if (FlowsheetData.isTwoPass)
                flowRates = Calculation.CalculateTwoPassFlows();
            else if (FlowsheetData.isThreePass)
                flowRates = Calculation.CalculateThreePassFeedFlows();
            else if (FlowsheetData.isThreePassInter)
                flowRates = Calculation.CalculateThreePassInterFlows();
            // Flow comes from the stream's entry in flowRates and is rounded to two decimals, e.g.
            // 123.456 becomes 123.46.
            flow = Convert.ToSingle(Math.Round(UnitHelper.ToExtFlow(flowRates[Globals.streamID], 5), 2));
            
            // A zero flow shows a message in the selected language before the form is closed.
            if (flow == 0)
            {
                if (Globals.cmbLanguage == "English")
                {
                    MessageBox.Show("Flow is Not Specified in Flow Specification.");
                }
                else
                {
                    MessageBox.Show("流量规范中未设定流量。");
                }
                Close();
            }
            // LoadFilters must run before the grid rows are read below for the default model and
            // the RO machine match.
            LoadFilters();

            // WinflowsData.CF holds the previous OK choice; onOkClick leaves at most one row in
            // it, so row 0 is that choice.
            if (WinflowsData.CF.Rows.Count > 0)
            {
                DataRow dr = WinflowsData.CF.Rows[0];
                cfID = Convert.ToInt32(dr["CFID"]);
                // A stored row with no FlowPerT falls back to "4", read in unit code 5.
                if (dr["FlowPerT"] == DBNull.Value)
                {
                    Calculation.CFFPT_GPM = "4";
                }
                else
                {
                    Calculation.CFFPT_GPM = Convert.ToString(dr["FlowPerT"]);
                }
            }
            else
            {
                // With no stored choice, the model ID and flow per element come from the ninth
                // grid row, column 0 and column 6.
                cfID = Convert.ToInt32(dgvFilters.Rows[8].Cells[0].Value);
                Calculation.CFFPT_GPM = dgvFilters.Rows[8].Cells[6].Value.ToString();
            }
            // CFFPT_GPM is held in flow unit code 5. Converting it to internal units and then to
            // the user's flow unit gives CFFPT, the value shown in txtFPT.
            Calculation.CFFPT = Convert.ToString(UnitHelper.ToIntFlow(Convert.ToDouble(Calculation.CFFPT_GPM), 5));
            Calculation.CFFPT = Convert.ToString(UnitHelper.ToExtFlow(Convert.ToDouble(Calculation.CFFPT), UnitHelper.FlowUnit));
            // strRO is set only when an RO machine model matches, and roCfID stays 0 unless that
            // branch assigns it; both drive the message-or-calculate choice below.
            string strRO = string.Empty;
            int roCfID = 0;
            // The first RO machine whose model contains Pass1ROMachMod wins, because the outer
            // loop breaks after it.
            if (MasterData.TotalROMachine > 0 && Globals.Pass1ROMachMod != string.Empty)
            {
                // Scans the machine table in order and stops at the first machine whose model text
                // contains Pass1ROMachMod.
                for (int rocount = 0; rocount < MasterData.TotalROMachine; rocount++)
                {
                    if (MasterData.ROMachData[rocount].MachineModel.Contains(Globals.Pass1ROMachMod))
                    {
                        strRO = Globals.Pass1ROMachMod;
                        foreach (DataGridViewRow row in dgvFilters.Rows)
                        {
                            // Before any name match, cfID and roCfID take the machine's CF_Id. A
                            // match replaces it with the row position plus one, e.g. a match on
                            // the third row gives 3.
                            cfID = roCfID = MasterData.ROMachData[rocount].CF_Id;
                            // The filter row is matched on the model name in column 1 against the
                            // machine's cartridge filter model.
                            if (row.Cells[1].Value.ToString() == MasterData.ROMachData[rocount].CartrigeFilterModel)
                            {
                                // Scrolls the grid so the matched filter row is visible when the
                                // form opens.
                                dgvFilters.FirstDisplayedScrollingRowIndex = row.Index;
                                cfID = roCfID = row.Index + 1;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            // roCfID is still 0 here with strRO set only if the machine's CF_Id is 0 and no row
            // name matched, or the grid has no rows. In that case the message replaces the
            // calculation and the result boxes stay empty.
            if (roCfID == 0 && strRO != string.Empty)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("No Cartridge filter model exists for ROMachine ->> " + strRO, "CF Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("RO机现有滤芯型号 ->> " + strRO, "CF Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Whichever model won above (stored, default row or machine match) is passed to
                // the calculation through cfID.
                roCfID = cfID;
                // true is passed wherever the flow per element was just set from CFFPT: on load
                // and on text entry. Model changes by click or key pass false.
                filtersNumber = Calculation.CFCalculation(roCfID, flow, out filterDP,out flowPerTIE, true);
                // CFCalculation writes its results into Calculation's static strings; the boxes
                // show those strings rather than the out values.
                txtFlow.Text = Calculation.CFFlow;
                txtNumFilters.Text = Calculation.CFNumFilter;
                txtDP.Text = Calculation.CFDP;
                // The display always shows two decimals, e.g. "3.5" shows as "3.50".
                txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
                txtActualFlow.Text = Calculation.CFActualFlow;
                lblOutPut.Text = Calculation.filterDetail + "\n" + Calculation.dpDetail;
                // The Chinese captions replace the labels, including the unit suffixes appended
                // above.
                if (Globals.cmbLanguage == "Chinese")
                {
                    // The culture must be set before ControlValue is read, since the captions come
                    // from that resource set.
                    Utility.SettingCulture("AppUI.ChineseResx.CFForm");
                    this.Text = Utility.ControlValue("frmCatTitle");
                    label1.Text = Utility.ControlValue("catlabel1");
                    label2.Text = Utility.ControlValue("catlabel2");
                    label3.Text = Utility.ControlValue("catlabel3");
                    label4.Text = Utility.ControlValue("catlabel4");
                    label5.Text = Utility.ControlValue("catlabel5");
                    btnOK.Text = Utility.ControlValue("btnOK");
                    btnCancel.Text = Utility.ControlValue("btnCancel");
                }
            }
        }

        void LoadFilters()
        {
            // A new DAL is made for each call, and the returned table replaces any earlier one
            // held in filters.
            DAL objDAL = new DAL();
            filters = objDAL.GetCartridgeFilters();
            // The key on CF_ID lets rows be found by ID; setting it throws if the table holds
            // duplicate IDs.
            filters.PrimaryKey = new DataColumn[] { filters.Columns["CF_ID"] };
            // The grid generates one column per table column, in table order; FormatGrid relies on
            // those positions.
            dgvFilters.DataSource = filters;
        }

        void FormatGrid()
        {
            // Sorting is disabled because several lookups depend on the grid keeping table order:
            // the default ninth row, row position plus one, and the Up and Down neighbours.
            foreach (DataGridViewColumn dgvCol in dgvFilters.Columns)
                dgvCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The ID column and columns 5 to 9 are hidden, leaving the name, P/N and the two short
            // columns visible.
            dgvFilters.Columns[0].Visible = false;
            dgvFilters.Columns[5].Visible = false;
            dgvFilters.Columns[6].Visible = false;
            dgvFilters.Columns[7].Visible = false;
            dgvFilters.Columns[8].Visible = false;
            dgvFilters.Columns[9].Visible = false;
            if (Globals.cmbLanguage == "Chinese")
            {
                dgvFilters.Columns[1].HeaderText = "过滤器";
                dgvFilters.Columns[4].HeaderText = "微米";
            }
            dgvFilters.Columns[1].Width = 113;
            dgvFilters.Columns[2].HeaderText = "P/N";
            dgvFilters.Columns[2].Width = 65;
            dgvFilters.Columns[3].Width = 30;
            dgvFilters.Columns[4].Width = 45;
            dgvFilters.Columns[5].HeaderText = "Coefficient";
            if (Globals.cmbLanguage == "Chinese")
                dgvFilters.Columns[5].HeaderText = "系数";
            dgvFilters.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // UseColumnTextForButtonValue shows "-*-" on every row. Because it is added after
            // binding, it becomes the last column, which CellClick treats as the fact-sheet
            // button.
            DataGridViewButtonColumn button = new DataGridViewButtonColumn();
            button.Name = "CFInfo";
            button.Text = "-*-";
            button.ToolTipText = "View";
            button.FlatStyle = FlatStyle.Popup;
            button.UseColumnTextForButtonValue = true;
            button.HeaderText = "View Fact Sheet";
            if (Globals.cmbLanguage == "Chinese")
                button.HeaderText = "显示规格表";
            button.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            dgvFilters.Columns.Add(button);
            dgvFilters.Columns[9].Width = 50;
            dgvFilters.Columns[9].DefaultCellStyle.BackColor = Color.SteelBlue;
            dgvFilters.Columns[9].DefaultCellStyle.ForeColor = Color.White;
        }

        private void CFForm_Paint(object sender, PaintEventArgs e)
        {
            // Paints a vertical AliceBlue-to-LightSteelBlue gradient over the whole form on every
            // repaint, before any selection work.
            LinearGradientBrush l = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), Color.AliceBlue, Color.LightSteelBlue, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(l, 0, 0, Width, Height);

            // Selection is applied on the first paint only. isLoad is then cleared so later
            // repaints do not override the user's choice. The grid's first row, selected by
            // default, is cleared first: Mono keeps it selected beside the one chosen here, and
            // OK stores the first selected row.
            if (isLoad)
            {
                dgvFilters.ClearSelection();
                if (WinflowsData.CF.Rows.Count > 0)
                {
                    if (isLoad)
                    {
                        foreach (DataGridViewRow row in dgvFilters.Rows)
                        {
                            // Selects the grid row whose ID equals the CFID stored in row 0 of
                            // WinflowsData.CF.
                            if (Convert.ToInt32(row.Cells[0].Value) == Convert.ToInt32(WinflowsData.CF.Rows[0]["CFID"]))
                                row.Selected = true;
                        }
                        isLoad = false;
                    }
                    else
                    {
                        foreach (DataGridViewRow row in dgvFilters.Rows)
                        {
                            if (Convert.ToInt32(row.Cells[0].Value) == cfID)
                                row.Selected = true;
                        }
                    }
                }
                else
                {
                    // With no stored choice, selects the row whose ID equals cfID from LoadData:
                    // the default ninth-row model or the RO machine's model.
                    foreach (DataGridViewRow row in dgvFilters.Rows)
                    {
                        if (Convert.ToInt32(row.Cells[0].Value) == cfID)
                            row.Selected = true;
                    }
                }
                isLoad = false;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Delegates to the public onOkClick so the same save can run without a click. The
            // designer gives btnOK DialogResult.OK, so the dialog closes after this returns.
            onOkClick();
        }
        
        public void onOkClick()
        {
            // CF is cleared first so it always holds exactly one row; LoadData and CFForm_Paint
            // read that choice from row 0.
            WinflowsData.CF.Clear();
            // This reverses the load-time conversion: the displayed flow per element goes back to
            // unit code 5. The saved FlowPerT can then be read as CFFPT_GPM the next time the form
            // loads.
            Calculation.CFFPT = Convert.ToString(UnitHelper.ToIntFlow(Convert.ToDouble(Calculation.CFFPT), UnitHelper.FlowUnit));
            Calculation.CFFPT = Convert.ToString(UnitHelper.ToExtFlow(Convert.ToDouble(Calculation.CFFPT), 5));
            // Row values are model ID, filter detail, pressure-drop detail and FlowPerT in unit
            // code 5; LoadData reads CFID and FlowPerT back from this row.
            WinflowsData.CF.Rows.Add(new object[] { Convert.ToInt32(dgvFilters.SelectedCells[0].Value),
                Calculation.filterDetail, Calculation.dpDetail, Calculation.CFFPT });
        }

        private void dgvFilters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // FormatGrid appends the button column after the bound columns, so the last column is
            // the fact-sheet button. Clicks on any other column recalculate for the selected
            // model.
            if (e.ColumnIndex != dgvFilters.ColumnCount - 1)
            {
                // FullRowSelect with MultiSelect off leaves exactly one selected row, whose column
                // 0 holds the model ID.
                cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index].Cells[0].Value);
                // flow stays the load-time value, so only the model ID differs from the previous
                // calculation.
                filtersNumber = Calculation.CFCalculation(cfID, flow, out filterDP,out flowPerTIE, false);
                txtFlow.Text = Calculation.CFFlow;
                txtNumFilters.Text = Calculation.CFNumFilter;
                txtDP.Text = Calculation.CFDP;
                txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
                txtActualFlow.Text = Calculation.CFActualFlow;
                lblOutPut.Text = Calculation.filterDetail + "\n" + Calculation.dpDetail;
            }
            try
            {
                // Clicks on data columns return here after recalculating; only the button column
                // goes on to open a fact sheet.
                if (e.ColumnIndex != dgvFilters.ColumnCount - 1)
                    return;
                // An empty file name throws on purpose, so the not-found message in the catch is
                // shown instead of starting a process.
                string str = (sender as DataGridView).Rows[e.RowIndex].Cells[8].Value.ToString();
                if (str.Length == 0)
                    throw new ApplicationException();
                // Only the file name is kept, so any directory stored in column 8 is ignored.
                str = Path.GetFileName(str);
                // The last character of the file name is dropped, then spaces are trimmed. For
                // example, "X.pdf#" becomes "X.pdf". An empty result goes to the catch and shows
                // the not-found message.
                str = str.Substring(0, str.Length - 1).Trim();
                if (str.Length == 0)
                    throw new ApplicationException();
                // Fact sheets are looked up in SpecFiles beside the startup folder, e.g. ...\bin
                // gives ...\SpecFiles.
                string filepath = Directory.GetParent(Application.StartupPath).FullName;
                filepath = Path.Combine(filepath, "SpecFiles");
                filepath = Path.Combine(filepath, str);
                // Starts the file directly by path. Any failure to start it, such as a missing
                // file, lands in the catch below.
                Process p = new Process();
                p.StartInfo.FileName = filepath;
                p.Start();
            }
            catch (Exception)
            {
                // Every failure in this block, including the deliberate throws, ends in the same
                // not-found message in the selected language.
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Fact Sheet for this Cartridge Filter could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("找不到该滤芯的规格书。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void dgvFilters_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before the grid moves its selection, so the neighbouring row is worked
            // out here. 38 is Up, 40 is Down and 13 is Enter. The index is clamped so the first
            // and last rows stay selected instead of stepping off the grid.
            if (e.KeyValue == 38)
            {
                if (dgvFilters.SelectedRows[0].Index != 0)
                    cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index - 1].Cells[0].Value);
                else
                    cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index].Cells[0].Value);
            }
            else if (e.KeyValue == 40 || e.KeyValue == 13)
            {
                if (dgvFilters.SelectedRows[0].Index == dgvFilters.RowCount - 1)
                    cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index].Cells[0].Value);
                else
                    cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index + 1].Cells[0].Value);
            }
            // Only Up, Down and Enter recalculate; other keys leave the shown results unchanged.
            if (e.KeyValue == 38 || e.KeyValue == 40 || e.KeyValue == 13)
            {
                filtersNumber = Calculation.CFCalculation(cfID, flow, out filterDP,out flowPerTIE, false);
                txtFlow.Text = Calculation.CFFlow;
                txtNumFilters.Text = Calculation.CFNumFilter;
                txtDP.Text = Calculation.CFDP;
                txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
                txtActualFlow.Text = Calculation.CFActualFlow;
                lblOutPut.Text = Calculation.filterDetail + "\n" + Calculation.dpDetail;
            }
        }

		private void txtFPT_Leave(object sender, System.EventArgs e)
		{
            // Reads the model from the single selected row, since FullRowSelect with MultiSelect
            // off allows only one.
            cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index].Cells[0].Value);
            double typedFPT;
            // Text that does not parse, such as an empty box, restores the last CFFPT with two
            // decimals and skips the calculation.
            if (!double.TryParse(txtFPT.Text, out typedFPT))
            {
                txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
                return;
            }
            // The typed text is kept as typed, e.g. "5.5"; the box is reformatted to "5.50" only
            // after the calculation.
            Calculation.CFFPT = txtFPT.Text;
            // CFFPT takes the typed text in the user's unit, and CFFPT_GPM is rebuilt in unit code
            // 5, so both stay in step before recalculating.
            Calculation.CFFPT_GPM = Convert.ToString(UnitHelper.ToExtFlow(Convert.ToDouble(UnitHelper.ToIntFlow(Convert.ToDouble(Calculation.CFFPT), UnitHelper.FlowUnit)), 5));
            filtersNumber = Calculation.CFCalculation(cfID, flow, out filterDP,out flowPerTIE, true);
            txtFlow.Text = Calculation.CFFlow;
            txtNumFilters.Text = Calculation.CFNumFilter;
            txtDP.Text = Calculation.CFDP;
            txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
            txtActualFlow.Text = Calculation.CFActualFlow;
            lblOutPut.Text = Calculation.filterDetail + "\n" + Calculation.dpDetail;
		}

		private void txtFPT_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits, backspace and the locale's decimal character are allowed, with at most
			// one decimal character in the box.
			if(!Char.IsNumber(e.KeyChar) & e.KeyChar != (char)8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
				e.Handled = true;
			// A second decimal character is refused once one is present, e.g. typing the decimal
			// character again in "1.5" is ignored.
			if((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
				e.Handled = true;

			// Moving focus to OK also fires txtFPT_Leave, which recalculates from the typed value.
			if(e.KeyChar =='\r')
				btnOK.Focus();
		}

		private void txtFPT_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter repeats the Leave logic here. KeyPress then moves focus to OK, which fires
			// Leave and runs the same calculation again with the same text.
			if(e.KeyValue == 13)
			{
				cfID = Convert.ToInt32(dgvFilters.Rows[dgvFilters.SelectedRows[0].Index].Cells[0].Value);
				double typedFPT;
				if (!double.TryParse(txtFPT.Text, out typedFPT))
				{
					txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
					return;
				}
				Calculation.CFFPT = txtFPT.Text;
				Calculation.CFFPT_GPM = Convert.ToString(UnitHelper.ToExtFlow(Convert.ToDouble(UnitHelper.ToIntFlow(Convert.ToDouble(Calculation.CFFPT), UnitHelper.FlowUnit)), 5));
				filtersNumber = Calculation.CFCalculation(cfID, flow, out filterDP,out flowPerTIE, true);
				txtFlow.Text = Calculation.CFFlow;
				txtNumFilters.Text = Calculation.CFNumFilter;
				txtDP.Text = Calculation.CFDP;
				txtFPT.Text = string.Format("{0:0.00}", Convert.ToDouble(Calculation.CFFPT));
				txtActualFlow.Text = Calculation.CFActualFlow;
				lblOutPut.Text = Calculation.filterDetail + "\n" + Calculation.dpDetail;
			}
		}

        private void txtActualFlow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digit, backspace and single-decimal filter as txtFPT, but with no Enter
            // handling. The designer disables this box, so it receives no keystrokes while
            // disabled.
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != (char)8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
        }

		private void txtActualFlow_Leave(object sender, System.EventArgs e)
		{
		}

        private void txtActualFlow_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        private void btnViewFactSheet_Click(object sender, EventArgs e)
        {
           
        }

		private void txtFPT_TextChanged(object sender, System.EventArgs e)
		{
		
		}

        private void dgvFilters_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Sets MultiSelect off, FullRowSelect and ReadOnly on the grid, which the selection
        /// lookups in the handlers depend on. It also gives OK and Cancel their dialog results and
        /// wires Load, Paint, grid and text-box events.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvFilters = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbStreams = new System.Windows.Forms.ComboBox();
            this.txtFlow = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNumFilters = new System.Windows.Forms.TextBox();
            this.txtDP = new System.Windows.Forms.TextBox();
            this.txtActualFlow = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblOutPut = new System.Windows.Forms.Label();
            this.lblActualFlow = new System.Windows.Forms.Label();
            this.txtFPT = new System.Windows.Forms.TextBox();
            this.btnViewFactSheet = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvFilters
            // 
            this.dgvFilters.AllowUserToAddRows = false;
            this.dgvFilters.AllowUserToDeleteRows = false;
            this.dgvFilters.AllowUserToResizeColumns = false;
            this.dgvFilters.AllowUserToResizeRows = false;
            this.dgvFilters.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFilters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFilters.ColumnHeadersHeight = 60;
            this.dgvFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFilters.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgvFilters.Location = new System.Drawing.Point(8, 8);
            this.dgvFilters.MultiSelect = false;
            this.dgvFilters.Name = "dgvFilters";
            this.dgvFilters.ReadOnly = true;
            this.dgvFilters.RowHeadersVisible = false;
            this.dgvFilters.RowTemplate.Height = 19;
            this.dgvFilters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFilters.Size = new System.Drawing.Size(335, 356);
            this.dgvFilters.TabIndex = 0;
            this.dgvFilters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellClick);
            this.dgvFilters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFilters_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(418, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Stream";
            this.label1.Visible = false;
            // 
            // cmbStreams
            // 
            this.cmbStreams.FormattingEnabled = true;
            this.cmbStreams.Location = new System.Drawing.Point(469, -3);
            this.cmbStreams.Name = "cmbStreams";
            this.cmbStreams.Size = new System.Drawing.Size(121, 24);
            this.cmbStreams.TabIndex = 2;
            this.cmbStreams.Visible = false;
            // 
            // txtFlow
            // 
            this.txtFlow.BackColor = System.Drawing.SystemColors.Window;
            this.txtFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFlow.Enabled = false;
            this.txtFlow.Location = new System.Drawing.Point(497, 9);
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.Size = new System.Drawing.Size(75, 24);
            this.txtFlow.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(348, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Flow";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(348, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(143, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Number of Filters";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(348, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "Filter DP";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(348, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "Flow per TIE";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNumFilters
            // 
            this.txtNumFilters.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumFilters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNumFilters.Enabled = false;
            this.txtNumFilters.Location = new System.Drawing.Point(497, 41);
            this.txtNumFilters.Name = "txtNumFilters";
            this.txtNumFilters.Size = new System.Drawing.Size(75, 24);
            this.txtNumFilters.TabIndex = 4;
            // 
            // txtDP
            // 
            this.txtDP.BackColor = System.Drawing.SystemColors.Window;
            this.txtDP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDP.Enabled = false;
            this.txtDP.Location = new System.Drawing.Point(497, 73);
            this.txtDP.Name = "txtDP";
            this.txtDP.Size = new System.Drawing.Size(75, 24);
            this.txtDP.TabIndex = 4;
            // 
            // txtActualFlow
            // 
            this.txtActualFlow.BackColor = System.Drawing.SystemColors.Window;
            this.txtActualFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActualFlow.Enabled = false;
            this.txtActualFlow.Location = new System.Drawing.Point(497, 105);
            this.txtActualFlow.Name = "txtActualFlow";
            this.txtActualFlow.Size = new System.Drawing.Size(75, 24);
            this.txtActualFlow.TabIndex = 4;
            this.txtActualFlow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtActualFlow_KeyDown);
            this.txtActualFlow.Leave += new System.EventHandler(this.txtActualFlow_Leave);
            this.txtActualFlow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtActualFlow_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCancel.Location = new System.Drawing.Point(419, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnOK.Location = new System.Drawing.Point(497, 335);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 29);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblOutPut
            // 
            this.lblOutPut.BackColor = System.Drawing.Color.Transparent;
            this.lblOutPut.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutPut.ForeColor = System.Drawing.Color.Blue;
            this.lblOutPut.Location = new System.Drawing.Point(349, 203);
            this.lblOutPut.Name = "lblOutPut";
            this.lblOutPut.Size = new System.Drawing.Size(220, 77);
            this.lblOutPut.TabIndex = 31;
            // 
            // lblActualFlow
            // 
            this.lblActualFlow.BackColor = System.Drawing.Color.Transparent;
            this.lblActualFlow.ForeColor = System.Drawing.Color.DimGray;
            this.lblActualFlow.Location = new System.Drawing.Point(348, 107);
            this.lblActualFlow.Name = "lblActualFlow";
            this.lblActualFlow.Size = new System.Drawing.Size(143, 16);
            this.lblActualFlow.TabIndex = 32;
            this.lblActualFlow.Text = "Actual Flow / TIE";
            this.lblActualFlow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFPT
            // 
            this.txtFPT.BackColor = System.Drawing.SystemColors.Window;
            this.txtFPT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFPT.Location = new System.Drawing.Point(497, 137);
            this.txtFPT.Name = "txtFPT";
            this.txtFPT.Size = new System.Drawing.Size(75, 24);
            this.txtFPT.TabIndex = 33;
            this.txtFPT.TextChanged += new System.EventHandler(this.txtFPT_TextChanged);
            this.txtFPT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFPT_KeyDown);
            this.txtFPT.Leave += new System.EventHandler(this.txtFPT_Leave);
            this.txtFPT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPT_KeyPress);
            // 
            // btnViewFactSheet
            // 
            this.btnViewFactSheet.BackColor = System.Drawing.Color.SteelBlue;
            this.btnViewFactSheet.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnViewFactSheet.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewFactSheet.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnViewFactSheet.Location = new System.Drawing.Point(452, 300);
            this.btnViewFactSheet.Name = "btnViewFactSheet";
            this.btnViewFactSheet.Size = new System.Drawing.Size(120, 29);
            this.btnViewFactSheet.TabIndex = 34;
            this.btnViewFactSheet.Text = "View fact Sheet";
            this.btnViewFactSheet.UseVisualStyleBackColor = false;
            this.btnViewFactSheet.Visible = false;
            this.btnViewFactSheet.Click += new System.EventHandler(this.btnViewFactSheet_Click);
            // 
            // CFForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(578, 367);
            this.Controls.Add(this.btnViewFactSheet);
            this.Controls.Add(this.txtFPT);
            this.Controls.Add(this.lblActualFlow);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtActualFlow);
            this.Controls.Add(this.txtDP);
            this.Controls.Add(this.txtNumFilters);
            this.Controls.Add(this.txtFlow);
            this.Controls.Add(this.cmbStreams);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvFilters);
            this.Controls.Add(this.lblOutPut);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CFForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cartridge Filters";
            this.Load += new System.EventHandler(this.CFForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CFForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
