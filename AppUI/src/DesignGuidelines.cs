/*
 * Shows a fixed table of RO design limits by water source, in which only the unit of the flux rows
 * (3 to 5) and of the flow rows (10 to 17) can be changed. Load calls IntitalizeGrid, which fills
 * a 16-column grid from WinflowsCalcDLL.Helper.UpdateDesignGuidelines, turns column 2 of those
 * rows into unit combos and sets formats. Load then converts the values once to UnitHelper's
 * current units and fits the labels, button and form to the grid. A unit pick reaches
 * cmb_SelectedValueChanged, which moves the curr and new unit fields along and has ChangeUnits
 * rewrite the whole block.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data ;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
	/// <summary>
	/// Summary description for DesignGuidelines.
	/// </summary>
	public class DesignGuidelines : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every handler reaches rows by fixed index: flux rows 3 to 5, flow rows 10 to 17, and
		/// rows 0, 1, 6 and 7 for styling. A table from the helper with its rows in another order
		/// would shift all of them.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Title bar above the grid. Load moves it to the grid's left edge, and label2 and
		/// lblWaterSource are placed from its position.
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Hidden by the designer, but Load still sizes it to fill the grid width to the right of
		/// label1.
		/// </summary>
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Carries DialogResult.OK and is the AcceptButton. Load puts it 5 pixels under the grid
		/// and then sets the form height from its bottom.
		/// </summary>
		private System.Windows.Forms.Button button1;

        /// <summary>
        /// lblWaterSource and the four labels below are drawn over the grid's column headers so
        /// that one caption spans several columns. Load sets their widths from the final column
        /// widths.
        /// </summary>
        private System.Windows.Forms.Label lblWaterSource;
        private System.Windows.Forms.Label lblHero;
        private System.Windows.Forms.Label lblTertiary;
        private System.Windows.Forms.Label lblSurfSea;
        private System.Windows.Forms.Label lblBrackish;
        /// <summary>
        /// The note under the grid. Load aligns its top with the button.
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// The "curr" fields hold the unit the cells are shown in, and the "new" fields the last
        /// selection. Both start from UnitHelper, so the first change converts from the unit used
        /// at load.
        /// </summary>
        int currFlowUnit1 = UnitHelper.FlowUnit;
        int currFlowUnit2 = UnitHelper.FlowUnit;
        int currPressUnit = UnitHelper.PresUnit;
        /// <summary>
        /// Rows 3 to 5 share this single unit, so one field covers the whole flux block.
        /// </summary>
        int currFluxUnit = UnitHelper.FluxUnit;

        int newFlowUnit1 = UnitHelper.FlowUnit;
        /// <summary>
        /// cmb_SelectedValueChanged tracks all eight flow rows, 10 to 17, with this pair
        /// (currFlowUnit2 and newFlowUnit2).
        /// </summary>
        int newFlowUnit2 = UnitHelper.FlowUnit;
        int newPressUnit = UnitHelper.PresUnit;
        int newFluxUnit = UnitHelper.FluxUnit;
       
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// The grid stays empty here. Rows, combos and conversions are all built in Load, once the
		/// form is first shown.
		/// </summary>
		public DesignGuidelines()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Made before any edit: under Mono the first unit combo would create it while binding
			// its list, and the grid, rebinding to it, would end that edit and drop the combo.
			BindingContext = new BindingContext();
		}

		/// <summary>
		/// Steps run in a fixed order: build and fill the grid, convert its values, lay out labels,
		/// button and form from the grid's final size, and only then replace texts for Chinese.
		/// </summary>
		private void DesignGuidelines_Load(object sender, System.EventArgs e)
		{
            // IntitalizeGrid catches any exception itself, so Load carries on with whatever rows
            // and settings were in place when it stopped.
            IntitalizeGrid();
            // Both conversions treat the cell values as being in their default units (flux unit 1,
            // flow unit 5). They must run once, straight after IntitalizeGrid fills the grid. A
            // second call would convert values that are already converted.
            ChangeFlux(3, 5, UnitHelper.FluxUnit);
            // These row ranges must match the combo rows set up in IntitalizeGrid and the cases in
            // cmb_SelectedValueChanged.
            ChangeFlow(10, 17, UnitHelper.FlowUnit);

            label1.Left = dataGridView1.Left;
            // label2 starts where label1 ends and takes the rest of the grid width, so the two
            // together are exactly as wide as the grid. It also gets label1's height.
            label2.Left = label1.Right;
            label2.Width = dataGridView1.Width - label1.Width;
            label2.Height = label1.Height;


            
            // The 2-pixel offset, together with the Top + 2 below, keeps the label inside the
            // grid's border over the header cells.
            lblWaterSource.Left = label1.Left + 2;
            // Each header label covers several grid columns. The column widths are summed and
            // trimmed slightly so the borders stay visible.
            lblWaterSource.Width = dataGridView1.Columns[0].Width + dataGridView1.Columns[1].Width + dataGridView1.Columns[2].Width - 2;
            lblWaterSource.Top = dataGridView1.Top + 2;
            // Only this label is made one pixel taller; the other header labels keep their
            // designer height.
            lblWaterSource.Height = lblWaterSource.Height + 1;
            
            // Only width and top are set. Left stays at the designer position, so a change in
            // column widths also needs those positions moved.
            lblHero.Width = dataGridView1.Columns[13].Width + dataGridView1.Columns[14].Width + dataGridView1.Columns[15].Width - 3;
            lblHero.Top = dataGridView1.Top + 2;

            // After IntitalizeGrid, columns 3 to 12 are 62 wide and 13 to 15 are 40 wide. That
            // makes this label 62 + 62 − 2 = 122 pixels, as are lblSurfSea and lblBrackish, while
            // lblHero gets 3 × 40 − 3 = 117 and lblWaterSource 98 + 88 + 65 − 2 = 249.
            lblTertiary.Width = dataGridView1.Columns[10].Width +  dataGridView1.Columns[11].Width - 2;
            lblTertiary.Top = dataGridView1.Top + 2;

            lblSurfSea.Width = dataGridView1.Columns[8].Width + dataGridView1.Columns[9].Width - 2;
            lblSurfSea.Top = dataGridView1.Top + 2;

            lblBrackish.Width = dataGridView1.Columns[5].Width  + dataGridView1.Columns[6].Width - 2;
            lblBrackish.Top = dataGridView1.Top + 2;

            // The grid height was set in IntitalizeGrid, so the button follows the grid's real
            // bottom rather than its designer position.
            button1.Top = dataGridView1.Bottom + 5;

            int top1 = 0, bottom1 = 0, top2 = 0, btnWinHeight = 0;


            top1 = this.Top;
            bottom1 = this.Height;
            top2 = button1.Bottom + 5;
            btnWinHeight = top2 - top1;
            // The form ends 10 pixels below the button. With the button's bottom at 700, top2 is
            // 705 and the height becomes 705 + 35 + 10 = 750.
            this.Size = new System.Drawing.Size(this.Width, top2 + button1.Height + 10);

            // The note sits on the button's row at the left edge.
            label3.Top = button1.Top;


            // Grid headers were already picked by language in IntitalizeGrid. This only replaces
            // the form and label texts.
            if (Globals.cmbLanguage == "Chinese")
            {
                // Called before the ControlValue lookups below, which fetch each text by key.
                Utility.SettingCulture("AppUI.ChineseResx.DesignGuidelines");

                // Only the title, the header labels, the note, label1 and the button are replaced.
                // label2 keeps its English text, though it is hidden.
                this.Text = Utility.ControlValue("frmDesignTitle");
                this.lblWaterSource.Text = Utility.ControlValue("lblWaterSource");
                this.lblBrackish.Text = Utility.ControlValue("lblBrackish");
                this.lblSurfSea.Text = Utility.ControlValue("lblSurfSea");
                this.lblTertiary.Text = Utility.ControlValue("lblTertiary");
                this.lblHero.Text = Utility.ControlValue("lblHero");
                label3.Text = Utility.ControlValue("DesignNote");
                label1.Text = Utility.ControlValue("Designlabel1");
                button1.Text = Utility.ControlValue("btnOK");
                
            }
		}

        #region Helper Methods
        /// <summary>
        /// Builds 16 text columns, gets the values through
        /// WinflowsCalcDLL.Helper.UpdateDesignGuidelines and copies them into the grid as strings.
        /// It then sets widths, row heights, read-only flags, the unit combos, row formats and the
        /// starting unit names, in that order.
        /// </summary>
        private void IntitalizeGrid() {
            try
            {
                DataTable dtGuidelines = new DataTable();
                // The trailing dots keep column names unique, because DataTable rejects duplicate
                // names. The visible headers are set on the grid columns instead.
                dtGuidelines.Columns.Add("Water Source", typeof(string));
                // DataTable gives an empty column name a default ColumnN name, so these two
                // unnamed columns do not clash.
                dtGuidelines.Columns.Add("", typeof(string));
                dtGuidelines.Columns.Add("", typeof(string));
                dtGuidelines.Columns.Add("RO Permeate", typeof(string));
                dtGuidelines.Columns.Add("Brackish Well Water", typeof(string));
                dtGuidelines.Columns.Add("Brackish Surface Water", typeof(string));
                dtGuidelines.Columns.Add("Brackish Surface Water.", typeof(string));
                dtGuidelines.Columns.Add("Seawater Well", typeof(string));
                dtGuidelines.Columns.Add("Surface Seawater", typeof(string));
                dtGuidelines.Columns.Add("Surface Seawater.", typeof(string));
                dtGuidelines.Columns.Add("Territory Treated Wastewater", typeof(string));
                dtGuidelines.Columns.Add("Terrirtory Treated Wastewater.", typeof(string));
                dtGuidelines.Columns.Add("MBR Permeate", typeof(string));
                dtGuidelines.Columns.Add("High pH RO", typeof(string));
                dtGuidelines.Columns.Add("High pH RO.", typeof(string));
                dtGuidelines.Columns.Add("High pH RO..", typeof(string));

                // The designer makes the whole grid read-only. The grid is opened up here, and
                // each cell's ReadOnly is set row by row below, so only the unit combos stay
                // editable.
                dataGridView1.ReadOnly = false;
                // cmb_SelectedValueChanged finds the row it is editing through SelectedCells[0],
                // which relies on single-cell selection.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Must equal the 16 values passed to Rows.Add for each row.
                dataGridView1.ColumnCount = 16;
                // Rows added after this are 19 high. Row 0 is later raised to at least 30, and
                // rows 6 and 7 are lowered to 16.
                dataGridView1.RowTemplate.Height = 19;
                
                // Any language other than exactly "English" gets the Chinese first header. Columns
                // 3 to 15 get headers only for "English" or "Chinese".
                if (Globals.cmbLanguage == "English")
                    dataGridView1.Columns[0].HeaderText = "Water Source";
                else
                    dataGridView1.Columns[0].HeaderText = "水源";
                dataGridView1.Columns[0].Width = 98;
                dataGridView1.Columns[1].HeaderText = "";
                dataGridView1.Columns[1].Width = 88; 
                dataGridView1.Columns[2].HeaderText = "";
                dataGridView1.Columns[2].Width = 65;
                dataGridView1.Columns[2].ValueType = typeof(int);

                // Columns that one overlay label covers share a header: 5–6, 8–9, 10–11 and 13–15.
                // lblBrackish, lblSurfSea, lblTertiary and lblHero are laid over these groups in
                // Load.
                if (Globals.cmbLanguage == "English")
                {
                    dataGridView1.Columns[3].HeaderText = "RO Permeate";
                    dataGridView1.Columns[4].HeaderText = "Brackish Well Water";
                    dataGridView1.Columns[5].HeaderText = "Brackish Surface Water";
                    dataGridView1.Columns[6].HeaderText = "Brackish Surface Water";
                    dataGridView1.Columns[7].HeaderText = "Seawater Well";
                    dataGridView1.Columns[8].HeaderText = "Surface Seawater";
                    dataGridView1.Columns[9].HeaderText = "Surface Seawater";
                    dataGridView1.Columns[10].HeaderText = "Territory Treated Wastewater";
                    dataGridView1.Columns[11].HeaderText = "Terrirtory Treated Wastewater";
                    dataGridView1.Columns[12].HeaderText = "MBR Permeate";
                    dataGridView1.Columns[13].HeaderText = "High pH RO";
                    dataGridView1.Columns[14].HeaderText = "High pH RO";
                    dataGridView1.Columns[15].HeaderText = "High pH RO";
                }
                else if (Globals.cmbLanguage == "Chinese")
                {
                    dataGridView1.Columns[3].HeaderText = "\nRO产水\n";
                    dataGridView1.Columns[4].HeaderText = "苦咸地下水";
                    dataGridView1.Columns[5].HeaderText = "苦咸地表水";
                    dataGridView1.Columns[6].HeaderText = "苦咸地表水";
                    dataGridView1.Columns[7].HeaderText = "沙滩井海水";
                    dataGridView1.Columns[8].HeaderText = "表面海水";
                    dataGridView1.Columns[9].HeaderText = "表面海水";
                    dataGridView1.Columns[10].HeaderText = "三级处理废水";
                    dataGridView1.Columns[11].HeaderText = "三级处理废水";
                    dataGridView1.Columns[12].HeaderText = "MBR出水";
                    dataGridView1.Columns[13].HeaderText = "High pH RO";
                    dataGridView1.Columns[14].HeaderText = "High pH RO";
                    dataGridView1.Columns[15].HeaderText = "High pH RO";
                }
 
                // Formats apply only to numeric values. The strings added below show as they are
                // until the conversions write numbers back.
                dataGridView1.Columns[3].DefaultCellStyle.Format = "0";
                // Format "0" gives whole numbers in columns 3 to 15 unless a row or cell format
                // overrides it. The flux rows get their own row format further down.
                dataGridView1.Columns[4].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[5].DefaultCellStyle.Format = "0";
                // The width loop further down sets every column from 3 to 12 to 62, so this 105 is
                // replaced before the form is shown.
                dataGridView1.Columns[6].Width = 105;
                dataGridView1.Columns[6].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[7].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[8].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[9].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[10].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[11].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[12].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[13].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[14].DefaultCellStyle.Format = "0";
                dataGridView1.Columns[15].DefaultCellStyle.Format = "0";

                // Keeps the fixed heights set below, which totalHeight then adds up.
                dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
              
                DataTable dt = new DataTable();
                // The helper receives the empty column layout and returns the filled table. Only
                // its first 16 columns are read.
                dt = WinflowsCalcDLL.Helper.UpdateDesignGuidelines(dtGuidelines);

                // Rows are addressed by fixed index up to 17, so the helper table must return at
                // least 18 rows in this order.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Values are copied with ToString, so a DBNull becomes an empty string.
                    // ChangeFlux and ChangeUnits skip the range row when it is empty.
                    dataGridView1.Rows.Add(dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString(),
                                dt.Rows[i][2].ToString(),dt.Rows[i][3].ToString(),
                                dt.Rows[i][4].ToString(), dt.Rows[i][5].ToString(), 
                                dt.Rows[i][6].ToString(), dt.Rows[i][7].ToString(), 
                                dt.Rows[i][8].ToString(), dt.Rows[i][9].ToString(), 
                                dt.Rows[i][10].ToString(), dt.Rows[i][11].ToString(), 
                                dt.Rows[i][12].ToString(), dt.Rows[i][13].ToString(), 
                                dt.Rows[i][14].ToString(), dt.Rows[i][15].ToString());
                }
                dataGridView1.Rows[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                // Raising the minimum above the template's 19 also raises the row's height to 30.
                dataGridView1.Rows[0].MinimumHeight = 30;
                // Rows 6 and 7 are drawn 16 high, three pixels shorter than the rest.
                dataGridView1.Rows[6].Height = 16;
                dataGridView1.Rows[7].Height = 16;
                
                foreach (DataGridViewColumn column in dataGridView1.Columns)
                {
                    // Sorting would reorder rows that every handler addresses by index.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // Columns 0 to 2 keep their widths from above. The header labels in Load are
                    // sized from these final widths, so Load must call IntitalizeGrid before
                    // laying out the labels.
                    if (column.Index > 2 && column.Index <= 12)
                        column.Width = 62;
                    else if(column.Index > 12)
                        column.Width = 40; 
                }

                int totalHeight = 0;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // For example, row 0 at 30, rows 6 and 7 at 16 and fifteen more rows at 19 add
                    // up to 347 pixels.
                    totalHeight += row.Height;
                    // From row 10 down, the value cells get their own one-decimal format, while
                    // columns 0 to 2 keep their text.
                    if (row.Index > 9)
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            // A cell's own Style.Format takes precedence over the row and column
                            // formats. These cells therefore show one decimal whatever format is
                            // later set on their row.
                            if (cell.ColumnIndex > 2)
                                cell.Style.Format = "0.0";
                        }
                    }
                }
                // These widths are added on top of the designer sizes, so running IntitalizeGrid
                // twice would widen the grid and form twice.
                dataGridView1.Width += 500;
                this.Width += 140;
                // The height is the sum of the row heights plus the header and a small margin, so
                // no vertical scrollbar appears. It must follow every row height change above.
                dataGridView1.Height = totalHeight + dataGridView1.ColumnHeadersHeight + 3;
                // The same view is refiltered for each cell. ToTable gives each combo its own
                // snapshot, so later filter changes do not alter earlier cells.
                DataView unitsView = UnitHelper.Units.DefaultView;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Rows 3 to 5 and 10 to 17 get a unit combo in column 2. Every other row falls
                    // to default and is made read-only throughout.
                    switch (row.Index)
                    {
                        case 3:
                        case 4:
                        case 5:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                            // Only column 2 of the flux rows (3 to 5) and flow rows (10 to 17)
                            // becomes a combo. Every other cell is made read-only.
                            row.Cells[2] = new DataGridViewComboBoxCell();
                            // Mono inserts the new cell instead of replacing the old one, which then sits in a
                            // column past the last; it is removed so the row keeps one cell per column.
                            if (row.Cells.Count > dataGridView1.ColumnCount) row.Cells.RemoveAt(3);
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                if (cell.ColumnIndex == 2)
                                {
                                    // Set cell by cell because the grid as a whole was opened for
                                    // editing above.
                                    cell.ReadOnly = false;
                                    if (row.Index == 3 || row.Index == 4 || row.Index == 5)
                                    {
                                        // unitid 4 lists flux units and unitid 3 lists flow units,
                                        // matching the ids passed to GetUnitName below.
                                        unitsView.RowFilter = "unitid = 4";
                                        (cell as DataGridViewComboBoxCell).DataSource = unitsView.ToTable();
                                        (cell as DataGridViewComboBoxCell).DisplayMember = unitsView.Table.Columns["symbol"].ToString();
                                        (cell as DataGridViewComboBoxCell).ValueMember = unitsView.Table.Columns["subunitid"].ToString();
                                    }
                                    else if (row.Index == 10 || row.Index == 11 || row.Index == 12 || row.Index == 13)
                                    {
                                        // Rows 10 to 13 and the next branch's rows get the same
                                        // flow list, each as its own copy taken from the shared
                                        // view.
                                        unitsView.RowFilter = "unitid = 3";
                                        (cell as DataGridViewComboBoxCell).DataSource = unitsView.ToTable();
                                        (cell as DataGridViewComboBoxCell).DisplayMember = unitsView.Table.Columns["symbol"].ToString();
                                        (cell as DataGridViewComboBoxCell).ValueMember = unitsView.Table.Columns["subunitid"].ToString();
                                    }
                                    else if (row.Index == 14 || row.Index == 15 || row.Index == 16 || row.Index == 17 || row.Index == 18)
                                    {
                                        unitsView.RowFilter = "unitid = 3";
                                        (cell as DataGridViewComboBoxCell).DataSource = unitsView.ToTable();
                                        (cell as DataGridViewComboBoxCell).DisplayMember = unitsView.Table.Columns["symbol"].ToString();
                                        (cell as DataGridViewComboBoxCell).ValueMember = unitsView.Table.Columns["subunitid"].ToString();
                                    }
                                    (cell as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                }
                                else
                                    cell.ReadOnly = true;
                            }
                            break;
                        default:
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                cell.ReadOnly = true;
                            }
                            break;
                    }

               }
                // Unit 4 uses scientific notation and every other unit two decimals.
                // cmb_SelectedValueChanged repeats this rule, so both must change together.
                if (UnitHelper.FluxUnit == 1 || UnitHelper.FluxUnit == 2 || UnitHelper.FluxUnit == 3)
                {
                    // A row format overrides the columns' "0", so flux values show two decimals.
                    // For example, 14.5 reads "14.50" once ChangeFlux has written it back as a
                    // number.
                    dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00";
                    dataGridView1.Rows[4].DefaultCellStyle.Format = "0.00";
                    dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00";
                }
                else if (UnitHelper.FluxUnit == 4)
                {
                    // With unit 4 the same flux values print in exponent form, for example
                    // 0.000123 as "1.23E-04".
                    dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00E+00";
                    dataGridView1.Rows[4].DefaultCellStyle.Format = "0.00E+00";
                    dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00E+00";
                }
                else
                {
                    dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00";
                    dataGridView1.Rows[4].DefaultCellStyle.Format = "0.00";
                    dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00";
                }
                // The unit cells start with the names of the current units, matching the converted
                // values.
                DataGridViewCell cell1 = dataGridView1.Rows[3].Cells[2];
                DataGridViewCell cell1a = dataGridView1.Rows[4].Cells[2];
                DataGridViewCell cell1b = dataGridView1.Rows[5].Cells[2];
                // The name shown must equal a symbol in the combo list, so that FindStringExact in
                // dataGridView1_EditingControlShowing can select it.
                string sFluxUnit = UnitHelper.GetUnitName((short)4, UnitHelper.FluxUnit);
                object value1;
                object value1a = sFluxUnit;
                // Through the chained assignments, cells 3, 4 and 5 of column 2 all end up holding
                // sFluxUnit.
                cell1b.Value = sFluxUnit;
                cell1a.Value = value1 = value1a;
                cell1.Value = value1;

                DataGridViewCell cell2 = dataGridView1.Rows[10].Cells[2];
                DataGridViewCell cell3 = dataGridView1.Rows[11].Cells[2];
                DataGridViewCell cell4 = dataGridView1.Rows[12].Cells[2];
                DataGridViewCell cell5 = dataGridView1.Rows[13].Cells[2];
                string sFlowUnit = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);;

                object value2 = sFlowUnit;
                cell5.Value = sFlowUnit;
                // value1a and value1 are reused to pass sFlowUnit along, so rows 10 to 13 all get
                // the flow unit name.
                cell4.Value = value1a = value2;
                cell3.Value = value1 = value1a;
                cell2.Value = value1;
                
                // Rows 14 to 17 get the same flow name, so all eight flow cells start on one unit,
                // as cmb_SelectedValueChanged expects.
                dataGridView1.Rows[14].Cells[2].Value = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                dataGridView1.Rows[15].Cells[2].Value = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                dataGridView1.Rows[16].Cells[2].Value = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
                dataGridView1.Rows[17].Cells[2].Value = UnitHelper.GetUnitName((short)3, UnitHelper.FlowUnit);
            }
            catch
            {

            }
        }
        #endregion

        #region CellEvents
        /// <summary>
        /// Draws column 0 as merged blocks. A run of equal labels gets one text and one bottom
        /// line.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only body cells of column 0 are painted here. Header cells (RowIndex −1) and all
            // other columns keep the grid's own painting.
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                // New brushes and a new pen are created and disposed on each paint of a column 0
                // cell.
                using (Brush gridBrush = new SolidBrush(this.dataGridView1.GridColor),
                        backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                {
                    using (Pen gridLinePen = new Pen(gridBrush))
                    {
                        // Erase the cell.
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        // Draw the grid lines (only the right and bottom lines;
                        // DataGridView takes care of the others).
                        if (e.RowIndex < dataGridView1.Rows.Count - 1 && dataGridView1.Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value.ToString() != e.Value.ToString())
                            e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                            e.CellBounds.Bottom - 1, e.CellBounds.Right - 1,
                            e.CellBounds.Bottom - 1);

                        // The last row has no next row to compare with, so it always gets a bottom
                        // line to close its block.
                        if (e.RowIndex == dataGridView1.Rows.Count - 1)
                            e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                            e.CellBounds.Bottom - 1, e.CellBounds.Right - 1,
                            e.CellBounds.Bottom - 1);

                        // The right edge is drawn on every row, keeping column 0 separated from
                        // column 1 along the whole merged block.
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1,
                            e.CellBounds.Top, e.CellBounds.Right - 1,
                            e.CellBounds.Bottom);

                        // Draw the text content of the cell, ignoring alignment.
                        if (e.Value != System.DBNull.Value)
                        {
                            // A label equal to the one above is skipped, so each run shows its
                            // text only in its first row.
                            if (e.RowIndex > 0 && dataGridView1.Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value.ToString() == e.Value.ToString())
                            {
                            }
                            else
                            {
                                // Drawn at a fixed 2-pixel inset in black, whatever the cell
                                // style's alignment or fore colour says.
                                e.Graphics.DrawString(e.Value.ToString(),
                                    e.CellStyle.Font, Brushes.Black, e.CellBounds.X + 2,
                                    e.CellBounds.Y + 2, StringFormat.GenericDefault);
                            }
                        }
                        // Rows 0 and 1 take the header colour here rather than at setup.
                        if(e.RowIndex > -1 && e.RowIndex < 2)
                            dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightSteelBlue;
                        // Without this the default painting would draw the text again over the
                        // merged look.
                        e.Handled = true;
                    }
                }
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        private void Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Repaints the whole form with a vertical gradient. DoubleBuffered keeps this from
            // flickering.
            System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.AliceBlue, Color.LightSteelBlue, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            // The brush spans the form's outer size, so the gradient runs from AliceBlue at the
            // top to LightSteelBlue at the bottom.
            e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
        }

        /// <summary>
        /// Fires each time a unit cell enters edit mode, so the combo is prepared before the user
        /// picks a unit.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cmb = e.Control as ComboBox;
            // The grid reuses its editing control. Removing the handler first keeps it attached
            // only once, however many times a unit cell is edited. Only the combo cells in column
            // 2 are left editable, so the control here is expected to be a ComboBox. Its list
            // starts on the unit the cell shows, so only a unit chosen after this converts.
            cmb.SelectedValueChanged -= new EventHandler(cmb_SelectedValueChanged);
            // FindStringExact returns −1 when the shown text matches no symbol. The list then
            // starts with nothing selected, and any pick counts as a change.
            cmb.SelectedIndex = cmb.FindStringExact(Convert.ToString(dataGridView1.CurrentCell.Value));
            cmb.SelectedValueChanged += new EventHandler(cmb_SelectedValueChanged);
        }

        private void cmb_SelectedIndex(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On a unit pick, this writes the chosen name into every unit cell of the block. It moves
        /// the previous pick into the curr field, stores the chosen id as the new one and has
        /// ChangeUnits convert every value in the block.
        /// </summary>
        private void cmb_SelectedValueChanged(object sender, EventArgs e)
        {
            
            // With MultiSelect off, the only selected cell is the one being edited.
            int selrow = dataGridView1.SelectedCells[0].RowIndex;
            // While the combo binds its DataSource it can report null or a DataRowView instead of
            // a subunit id. Converting either would fail, so those events are ignored.
            if ((sender as ComboBox).SelectedValue == null)
                return;
            if ((sender as ComboBox).SelectedValue.GetType() == typeof(DataRowView))
                return;
            
            // The row being edited selects the block. Rows outside 3 to 5 and 10 to 17 do nothing.
            switch (selrow)
            {
                case 3:
                case 4:
                case 5:
                    // The old "new" unit becomes the current one before the selection is read.
                    // ChangeUnits then converts from the unit the cells are really in to the one
                    // just picked.
                    currFluxUnit = newFluxUnit;
                    DataGridViewCell dgvComboBox3 = dataGridView1[2, 3];

                    // All three flux unit cells get the selected value, because rows 3 to 5 always
                    // share one unit.
                    var dgvValue = dataGridView1[2, 4].Value = dataGridView1[2, 5].Value = (sender as ComboBox).Text;
                    dgvComboBox3.Value = dgvValue;
                    
                    // The cells show the unit's name; the new unit is the selected subunit id.
                    newFluxUnit = Convert.ToInt16((sender as ComboBox).SelectedValue);
                    // For example, cells loaded in unit 1 with unit 5 picked: currFluxUnit takes
                    // the earlier newFluxUnit (1), newFluxUnit becomes 5, and rows 3 to 5 are
                    // converted from 1 to 5.
                    ChangeUnits(3, 5, currFluxUnit, newFluxUnit, 4);
                    
                    int sel1 = Convert.ToInt32((sender as ComboBox).SelectedValue);
                    // Row 4 holds text, so its row format has no effect. ChangeUnits has already
                    // written its range in the format matching the new unit.
                    if (sel1 == 1 || sel1 == 2 || sel1 == 3)
                    {
                        dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00";
                        dataGridView1.Rows[4].DefaultCellStyle.Format = "0.00";
                        dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00";
                    }
                    else if (sel1 == 4)
                    {
                        dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00E+00";
                        dataGridView1.Rows[4].DefaultCellStyle.Format = "0.00E+00";
                        dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00E+00";
                    }
                    else
                    {
                        dataGridView1.Rows[3].DefaultCellStyle.Format = "0.00";
                        dataGridView1.Rows[4].DefaultCellStyle.Format = "0.00";
                        dataGridView1.Rows[5].DefaultCellStyle.Format = "0.00";
                    }
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                    currFlowUnit2 = newFlowUnit2;
                    // All eight flow unit cells share one unit, shown by its name.
                    dataGridView1[2, 10].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 11].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 12].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 13].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 14].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 15].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 16].Value = (sender as ComboBox).Text;
                    dataGridView1[2, 17].Value = (sender as ComboBox).Text;
                    newFlowUnit2 = Convert.ToInt16((sender as ComboBox).SelectedValue);
                    // The first pick converts from UnitHelper.FlowUnit, which the cells hold after
                    // Load's ChangeFlow, to the id just chosen.
                    ChangeUnits(10, 17, currFlowUnit2, newFlowUnit2, 3);

                    if ((sender as ComboBox).SelectedValue.ToString() == "14")
                    {
                        dataGridView1.Rows[12].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[13].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[15].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[16].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[17].DefaultCellStyle.Format = "0.0";
                    }
                    else
                    {
                        dataGridView1.Rows[12].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[13].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[15].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[16].DefaultCellStyle.Format = "0.0";
                        dataGridView1.Rows[17].DefaultCellStyle.Format = "0.0";
                    }
                    break;
                default:
                    break;
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        
        #region UnitConversion
        /// <summary>
        /// Converts rows startRow to endRow from currUnit to newUnit. unitID 3 means flow and
        /// unitID 4 means flux.
        /// </summary>
        private void ChangeUnits(int startRow, int endRow, int currUnit, int newUnit, int unitID)
        {
            short countRecords = Convert.ToInt16(UnitHelper.Units.Select("unitid = " + unitID.ToString()).Length);
            double value1 = 0;

            for (int row = startRow; row <= endRow; row++)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[row].Cells)
                {
                    // Columns 0 to 2 hold labels and the unit selector, not values.
                    if (cell.ColumnIndex < 3) continue;
                    // unitID picks the path: for flow, every cell is converted directly; for flux,
                    // the range row 4 is parsed as text.
                    if (unitID == 3)
                    {
                        cell.Value = UnitHelper.ConvertUnits(Utilities.GetValue(cell.Value),
                                                            (short)currUnit,
                                                            (short)newUnit,
                                                            3,
                                                            (short)15);
                    }
                    else if (unitID == 4)
                    {
                        // Row 4 holds a range as text, not a number. Both ends are converted
                        // separately and joined again as "a - b". Unit 4 uses scientific notation,
                        // unit 5 two decimals, and any other unit whole numbers.
                        if (row != 4)
                        {
                            cell.Value = UnitHelper.ConvertUnits(Utilities.GetValue(cell.Value),
                                                                (short)currUnit,
                                                           (short)newUnit,
                                                           4,
                                                           (short)5);
                        }
                        else
                        {
                            double value = 0;
                            // An empty cell has no space, so IndexOf would return -1 and Substring
                            // would throw.
                            if (String.IsNullOrEmpty(Convert.ToString(cell.Value)))
                                continue;
                            string strValueCell = Convert.ToString(cell.Value);
                            value1 = Convert.ToDouble(strValueCell.Substring(0, strValueCell.IndexOf(" ")));
                            value = Convert.ToDouble(strValueCell.Substring(strValueCell.IndexOf(" ") + 2));
                            value1 = UnitHelper.ConvertUnits(value1,
                                                                (short)currUnit,
                                                                (short)newUnit,
                                                                unitID,
                                                                (short)5);
                            value = UnitHelper.ConvertUnits(value,
                                                                (short)currUnit,
                                                                (short)newUnit,
                                                                unitID,
                                                                (short)5);
                            if (newUnit == 4)
                                cell.Value = value1.ToString("0.00E+00") + " - " + value.ToString("0.00E+00");
                            else if (newUnit == 5)
                                cell.Value = value1.ToString("0.00") + " - " + value.ToString("0.00");
                            else
                                cell.Value = value1.ToString("0") + " - " + value.ToString("0");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each value is read as default unit 5, converted to the internal unit, then to newUnit.
        /// </summary>
        private void ChangeFlow(int startRow, int endRow, int newUnit)
        {
            double value1 = 0;
            // The values from the helper are read as flow unit 5, whatever the current unit is.
            short defUnit = 5;
            for (int row = startRow; row <= endRow; row++)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[row].Cells)
                {
                    if (cell.ColumnIndex < 3) continue;
                    // Two steps through the internal unit: first from unit 5, then to the display
                    // unit. The result replaces the string in the cell.
                    value1 = UnitHelper.ToIntFlow(Utilities.GetValue(cell.Value), defUnit);
                    cell.Value = UnitHelper.ToExtFlow(Utilities.GetValue(value1), (short)newUnit);
                }
            }
        }

        /// <summary>
        /// Each value is read as default unit 1, converted to the internal unit, then to newUnit.
        /// Row 4 holds a range and is handled as text.
        /// </summary>
        private void ChangeFlux(int startRow, int endRow, int newUnit)
        {
            double value1 = 0;
            // The values from the helper are read as flux unit 1, whatever the current unit is.
            short defUnit = 1;
            for (int row = startRow; row <= endRow; row++)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[row].Cells)
                {
                    if (cell.ColumnIndex < 3) continue;
                    if (row != 4)
                    {
                     
                        value1 = UnitHelper.ToIntFlux(Utilities.GetValue(cell.Value), defUnit);
                        // Rows 3 and 5 hold single numbers, which go through the internal flux
                        // unit and back out in the display unit.
                        cell.Value = UnitHelper.ToExtFlux(Utilities.GetValue(value1), (short)newUnit);
                    }
                    else
                    {
                            double value = 0;
                            if (String.IsNullOrEmpty(Convert.ToString(cell.Value)))
                                continue;
                            string strValueCell = Convert.ToString(cell.Value);
                            // This splits at the first dash, so it expects a plain range from the
                            // helper such as "12-18", giving "12" and "18". A negative or exponent
                            // value would split in the wrong place.
                            value1 = Convert.ToDouble(strValueCell.Substring(0, strValueCell.IndexOf("-")));
                            value = Convert.ToDouble(strValueCell.Substring(strValueCell.IndexOf("-") + 1));
                            // Both ends of the range take the same two steps as the single values:
                            // into the internal unit from unit 1, then out to newUnit.
                            value1 = UnitHelper.ToIntFlux(value1, defUnit);
                            value = UnitHelper.ToIntFlux(value, defUnit);
                            value1 = UnitHelper.ToExtFlux(value1, (short)newUnit);
                            value = UnitHelper.ToExtFlux(value, (short)newUnit);

                            if (UnitHelper.FluxUnit == 1 || UnitHelper.FluxUnit == 2 || UnitHelper.FluxUnit == 3)
                            {
                                // Units 1 to 3 show whole numbers. For example, 15.678 becomes
                                // "15.68", then 15.68, then rounds to 16, so the cell reads "16 -
                                // 24". The branch follows UnitHelper.FluxUnit, which equals
                                // newUnit when called from Load.
                                value1 = Convert.ToDouble(value1.ToString("0.00"));
                                value = Convert.ToDouble(value.ToString("0.00"));
                                cell.Value = Math.Round(value1) + " - " + Math.Round(value);
                            }
                            else if (UnitHelper.FluxUnit == 4)
                            {
                                // Unit 4 keeps three significant digits. For example, 0.0001234
                                // prints as "1.23E-04", parses back to 0.000123, and the cell then
                                // shows "0.000123".
                                value1 = Convert.ToDouble(value1.ToString("0.00E+00"));
                                value = Convert.ToDouble(value.ToString("0.00E+00"));
                                cell.Value = value1 + " - " + value;
                            }
                            else
                            {
                                // Other units keep two decimals. For example, 8.456 becomes 8.46
                                // and the cell shows "8.46".
                                value1 = Convert.ToDouble(value1.ToString("0.00"));
                                value = Convert.ToDouble(value.ToString("0.00"));
                                cell.Value = value1 + " - " + value;
                            }
                    }
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent and so stays null, leaving only
			// the base disposal to run.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblWaterSource = new System.Windows.Forms.Label();
            this.lblHero = new System.Windows.Forms.Label();
            this.lblTertiary = new System.Windows.Forms.Label();
            this.lblSurfSea = new System.Windows.Forms.Label();
            this.lblBrackish = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(6, 60);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 62;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.RowTemplate.Height = 17;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1487, 662);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SteelBlue;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1487, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "Winflows RO Element Design Guidelines";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.SteelBlue;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new System.Drawing.Point(510, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(798, 33);
            this.label2.TabIndex = 1;
            this.label2.Text = "Original Feed Water Source (RO Feed before Cartridge Filter)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.SteelBlue;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button1.Location = new System.Drawing.Point(1378, 755);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 35);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // lblWaterSource
            // 
            this.lblWaterSource.BackColor = System.Drawing.Color.SteelBlue;
            this.lblWaterSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblWaterSource.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaterSource.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblWaterSource.Location = new System.Drawing.Point(6, 62);
            this.lblWaterSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaterSource.Name = "lblWaterSource";
            this.lblWaterSource.Size = new System.Drawing.Size(495, 72);
            this.lblWaterSource.TabIndex = 3;
            this.lblWaterSource.Text = "Water Source";
            this.lblWaterSource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHero
            // 
            this.lblHero.BackColor = System.Drawing.Color.SteelBlue;
            this.lblHero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHero.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHero.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblHero.Location = new System.Drawing.Point(1317, 62);
            this.lblHero.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHero.Name = "lblHero";
            this.lblHero.Size = new System.Drawing.Size(174, 72);
            this.lblHero.TabIndex = 4;
            this.lblHero.Text = "High pH RO";
            this.lblHero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTertiary
            // 
            this.lblTertiary.BackColor = System.Drawing.Color.SteelBlue;
            this.lblTertiary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTertiary.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTertiary.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTertiary.Location = new System.Drawing.Point(1038, 62);
            this.lblTertiary.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTertiary.Name = "lblTertiary";
            this.lblTertiary.Size = new System.Drawing.Size(202, 72);
            this.lblTertiary.TabIndex = 5;
            this.lblTertiary.Text = "Tertiary Treated Wastewater";
            this.lblTertiary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSurfSea
            // 
            this.lblSurfSea.BackColor = System.Drawing.Color.SteelBlue;
            this.lblSurfSea.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSurfSea.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSurfSea.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblSurfSea.Location = new System.Drawing.Point(850, 62);
            this.lblSurfSea.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSurfSea.Name = "lblSurfSea";
            this.lblSurfSea.Size = new System.Drawing.Size(202, 72);
            this.lblSurfSea.TabIndex = 6;
            this.lblSurfSea.Text = "Surface Seawater";
            this.lblSurfSea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBrackish
            // 
            this.lblBrackish.BackColor = System.Drawing.Color.SteelBlue;
            this.lblBrackish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBrackish.Font = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrackish.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblBrackish.Location = new System.Drawing.Point(572, 62);
            this.lblBrackish.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBrackish.Name = "lblBrackish";
            this.lblBrackish.Size = new System.Drawing.Size(202, 72);
            this.lblBrackish.TabIndex = 7;
            this.lblBrackish.Text = "Brackish Surface Water";
            this.lblBrackish.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(6, 755);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(363, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Note: Click on Unit cell to change into another Unit";
            // 
            // DesignGuidelines
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1496, 800);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblBrackish);
            this.Controls.Add(this.lblSurfSea);
            this.Controls.Add(this.lblTertiary);
            this.Controls.Add(this.lblHero);
            this.Controls.Add(this.lblWaterSource);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DesignGuidelines";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RO Design Guidelines";
            this.Load += new System.EventHandler(this.DesignGuidelines_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		}
}
