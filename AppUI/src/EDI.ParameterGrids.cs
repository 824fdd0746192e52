/*
 * Builds and checks the EDI form's two parameter grids. LoadEDIValueGrid and LoadOutputGrid each
 * start from the shared WinflowsData.EDI table, or from the passed table when the shared one is
 * empty. FilterTableRecords keeps the rows for m_ediID of one ParamType, then the loaders style
 * fixed row positions and convert values into the user's display units. Edits in the input grid go
 * through dgrdEDI1_CellEndEdit to ValidateEDI, which dispatches by row index to per-parameter
 * checks that write to lblWarningNote and ErrorHelper. UpdateDatasetEDI reads both grids' tables
 * back into the shared table in internal units, undoing the loaders' conversions.
 */
using System;
using System.ComponentModel;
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
		/// <summary>
		/// Shows the input rows (ParamType 1) for m_ediID. The row indexes used below are fixed
		/// positions in that filtered table, so it needs at least 17 rows. Rows 0 to 7 are styled
		/// as entries and rows 8 to 16 as read-only figures.
		/// </summary>
		protected virtual void LoadEDIValueGrid(DataTable dtedi)
		{
			// The shared table is copied before filtering, so the grid never edits
			// WinflowsData.EDI directly. dtedi is used only when the shared table holds no rows.
			if (WinflowsData.EDI.Rows.Count > 0)
				dgrdEDI1.DataSource = FilterTableRecords(WinflowsData.EDI.Copy(), 1, m_ediID);
			else
				dgrdEDI1.DataSource = FilterTableRecords(dtedi, 1, m_ediID);
			dgrdEDI1.Columns["EDIID"].Visible = false;
			dgrdEDI1.Columns["EDIID"].ReadOnly = true;
			dgrdEDI1.Columns["Parameter"].DefaultCellStyle.BackColor = Color.AliceBlue;
			dgrdEDI1.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgrdEDI1.Columns["Parameter"].Width = 260;
			dgrdEDI1.Columns["Parameter"].ReadOnly = true;
			dgrdEDI1.Columns["UnitID"].Visible = false;
			dgrdEDI1.Columns["ParamType"].Visible = false;
			dgrdEDI1.Columns["ParamID"].Visible = false;
			if (dgrdEDI1.Columns.Count > 8)
			{
				dgrdEDI1.Columns["StackModel"].Visible = false;
				dgrdEDI1.Columns["PassCode"].Visible = false;
			}
			dgrdEDI1.Columns["Unit"].DefaultCellStyle.BackColor = Color.AliceBlue;
			dgrdEDI1.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgrdEDI1.Columns["Unit"].Width = 75;
			dgrdEDI1.Columns["Unit"].ReadOnly = true;
			dgrdEDI1.Columns["Unit"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			dgrdEDI1.DefaultCellStyle.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular);
			dgrdEDI1.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgrdEDI1.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgrdEDI1.Columns["Value"].DefaultCellStyle.Padding = new Padding(0, 0, 7, 0);
			dgrdEDI1.Columns["Value"].Width = 110;
			dgrdEDI1.Columns["Range"].Width = 170;
			dgrdEDI1.Columns["Range"].DefaultCellStyle.BackColor = Color.AliceBlue;
			// Row 1 holds the flow and is made read-only. Its label is set to Feed Flow here and
			// may be replaced below for stand-alone mode or Chinese.
			dgrdEDI1.Rows[1].ReadOnly = true;
			dgrdEDI1.Rows[1].Cells["Value"].ReadOnly = true;
			dgrdEDI1.Rows[1].Cells["Parameter"].Value = "Feed Flow";
			// A zero flow is filled from inputFlow; in stand-alone mode the next block overwrites
			// this value anyway.
			if (System.Convert.ToDouble(dgrdEDI1.Rows[1].Cells["Value"].Value) == 0.0)
				dgrdEDI1.Rows[1].Cells["Value"].Value = inputFlow;
			// In stand-alone mode the flow comes from the first FlowSpecification row: Feed when
			// positive, otherwise Product. For example, Feed 0 and Product 50 gives the label
			// Product Flow and value 50, while Feed 40 gives Feed Flow and 40 whatever Product
			// holds.
			if (FlowsheetData.isEDIStandAlone)
			{
				DataRow dataRow = WinflowsData.FlowSpecification.Rows[0];
				if (System.Convert.ToDouble(dataRow["Feed"]) > 0.0)
					dgrdEDI1.Rows[1].Cells["Parameter"].Value = "Feed Flow";
				else
					dgrdEDI1.Rows[1].Cells["Parameter"].Value = "Product Flow";
				dgrdEDI1.Rows[1].Cells["Value"].Value = ((System.Convert.ToDouble(dataRow["Feed"]) > 0.0) ? System.Convert.ToDouble(dataRow["Feed"]) : System.Convert.ToDouble(dataRow["Product"]));
			}
			// Only the headers and the row 1 label are translated; outside stand-alone mode the
			// label is the feed flow one. The FlowSpecification row is read here even when not
			// stand-alone, so that table needs a row whenever Chinese is selected.
			if (Globals.cmbLanguage == "Chinese")
			{
				dgrdEDI1.Columns["Parameter"].HeaderText = "参数";
				dgrdEDI1.Columns["Unit"].HeaderText = "单位";
				dgrdEDI1.Columns["Value"].HeaderText = "价值";
				DataRow dataRow2 = WinflowsData.FlowSpecification.Rows[0];
				if (FlowsheetData.isEDIStandAlone)
				{
					if (System.Convert.ToDouble(dataRow2["Feed"]) > 0.0)
						dgrdEDI1.Rows[1].Cells["Parameter"].Value = "进水流量";
					else
						dgrdEDI1.Rows[1].Cells["Parameter"].Value = "产水流量";
				}
				else
					dgrdEDI1.Rows[1].Cells["Parameter"].Value = "进水流量";
			}
			FillEDITargetSilica();
			// Lets combo box editors in this grid size their drop-down list to column 6.
			dgrdEDI1.EditingControlShowing += dgrdEDI1_EditingControlShowing;
			FillEDIRectifierDCOutputDropDown();
			// Formats are set by row position. The flow in row 2 uses scientific notation when
			// FlowUnit is 13 and three decimals otherwise. Formats only change how numbers are
			// displayed, so setting them before the unit conversion below does not alter stored
			// values.
			dgrdEDI1.Rows[0].Cells["Value"].Style.Format = "0";
			if (UnitHelper.FlowUnit == 13)
				dgrdEDI1.Rows[2].Cells["Value"].Style.Format = "0.00E+00";
			else
				dgrdEDI1.Rows[2].Cells["Value"].Style.Format = "0.000";
			dgrdEDI1.Rows[3].Cells["Value"].Style.Format = "0";
			dgrdEDI1.Rows[4].Cells["Value"].Style.Format = "0";
			dgrdEDI1.Rows[5].Cells["Value"].Style.Format = "0";
			dgrdEDI1.MultiSelect = false;
			dgrdEDI1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgrdEDI1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Rows 8 to 16 become read-only with the label shading, and rows 0 to 7 get the entry
			// colour. Row 1 is then switched back to read-only shading because the second loop
			// coloured it as editable.
			for (int i = 8; i < 17; i++)
			{
				dgrdEDI1.Rows[i].Cells["Value"].ReadOnly = true;
				dgrdEDI1.Rows[i].Cells["Value"].Style.BackColor = Color.AliceBlue;
			}
			for (int j = 0; j < 8; j++)
			{
				dgrdEDI1.Rows[j].Cells["Value"].Style.BackColor = Color.SeaShell;
				dgrdEDI1.Rows[j].Cells["Value"].Style.ForeColor = Color.Black;
			}
			dgrdEDI1.Rows[1].Cells["Value"].ReadOnly = true;
			dgrdEDI1.Rows[1].Cells["Value"].Style.BackColor = Color.AliceBlue;
			// Converts values in the grid's own filtered copy from internal to display units and
			// sets the unit label by UnitID: 1 temperature, 2 pressure, 3 flow, 5 power. UnitID 0
			// rows keep their value, with ParamID 17 labelled as a percentage, and other UnitIDs
			// are left as they are. UpdateDatasetEDI applies the inverse conversions.
			foreach (DataRow row in (dgrdEDI1.DataSource as DataTable).Rows)
			{
				if (System.Convert.ToDouble(row["UnitID"]) == 0.0)
				{
					if (System.Convert.ToDouble(row["ParamID"]) == 17.0)
					{
						row["Unit"] = "%";
					}
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 1.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
					row["Value"] = UnitHelper.ToExtTemp(System.Convert.ToDouble(row["Value"]), UnitHelper.TempUnit);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 2.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
					row["Value"] = UnitHelper.ToExtPres(System.Convert.ToDouble(row["Value"]), UnitHelper.PresUnit);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 3.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
					row["Value"] = UnitHelper.ToExtFlow(System.Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 5.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
					row["Value"] = UnitHelper.ToExtPower(System.Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit);
				}
			}
			dgrdEDI1.Columns[6].Width = 95;
			// The ranges are set again from the values in display units.
			SetRangestoInputParameters();
			// Row 7, the RO permeate pressure entry, is shown only when the EDI is not
			// stand-alone; ValidateEDI skips its check in stand-alone mode to match.
			if (FlowsheetData.isEDIStandAlone)
			{
				dgrdEDI1.Rows[7].Visible = false;
			}
			else
			{
				dgrdEDI1.Rows[7].Visible = true;
				if (Globals.cmbLanguage == "English")
					dgrdEDI1.Rows[7].Cells["Parameter"].ToolTipText = "RO permeate pressure must be at least 0.34 bar | 5 psi higher than E-Cell feed pressure to account for pressure loss in piping between RO permeate and E-Cell feed";
				else
					dgrdEDI1.Rows[7].Cells["Parameter"].ToolTipText = "RO渗透压力必须至少为0.34 bar | 比E - Cell进料压力高5 psi，以解决RO渗透液和E - Cell进料之间管道中的压力损失";
			}
		}

		/// <summary>
		/// Runs whenever a cell editor appears; for a combo box editor it attaches cmb_DropDown.
		/// Any exception raised while attaching is swallowed, so editing continues.
		/// </summary>
		private void dgrdEDI1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			try
			{
				if (e.Control is ComboBox comboBox)
				{
					comboBox.DropDown += cmb_DropDown;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets the open list's width to the current width of grid column 6, which LoadEDIValueGrid
		/// sets to 95.
		/// </summary>
		private void cmb_DropDown(object sender, EventArgs e)
		{
			(sender as ComboBox).DropDownWidth = dgrdEDI1.Columns[6].Width;
		}

		/// <summary>
		/// Shows the result rows (ParamType 2) for m_ediID. The shared table is used only when it
		/// has rows and no warning is showing, so results are not read from it while an input is
		/// flagged.
		/// </summary>
		private void LoadOutputGrid(DataTable dtedi)
		{
			bool flag = false;
			if (WinflowsData.EDI.Rows.Count > 0 && lblWarningNote.Text == string.Empty)
			{
				dgrdEDI3.DataSource = FilterTableRecords(WinflowsData.EDI.Copy(), 2, m_ediID);
				// flag is true when the value in row 19 of the unfiltered table is positive. That
				// index counts rows in the whole table, in the order UpdateDatasetEDI adds them,
				// so the source table needs at least 20 rows.
				flag = System.Convert.ToDouble(WinflowsData.EDI.Rows[19]["Value"]) > 0.0;
			}
			else
			{
				dgrdEDI3.DataSource = FilterTableRecords(dtedi, 2, m_ediID);
				flag = System.Convert.ToDouble(dtedi.Rows[19]["Value"]) > 0.0;
			}
			dgrdEDI3.Columns[0].Visible = false;
			dgrdEDI3.Columns["Range"].Visible = false;
			dgrdEDI3.Columns["EDIID"].Visible = false;
			dgrdEDI3.Columns["EDIID"].Visible = false;
			dgrdEDI3.Columns["EDIID"].ReadOnly = true;
			dgrdEDI3.Columns["Parameter"].DefaultCellStyle.BackColor = Color.AliceBlue;
			dgrdEDI3.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgrdEDI3.Columns["Parameter"].Width = 197;
			dgrdEDI3.Columns["Parameter"].ReadOnly = true;
			dgrdEDI3.Columns["UnitID"].Visible = false;
			dgrdEDI3.Columns["ParamType"].Visible = false;
			dgrdEDI3.Columns["ParamID"].Visible = false;
			dgrdEDI3.Columns["Unit"].DefaultCellStyle.BackColor = Color.AliceBlue;
			dgrdEDI3.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgrdEDI3.Columns["Unit"].Width = 75;
			dgrdEDI3.Columns["Value"].DefaultCellStyle.BackColor = Color.AliceBlue;
			dgrdEDI3.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgrdEDI3.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgrdEDI3.DefaultCellStyle.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular);
			dgrdEDI3.Columns["Value"].Width = 90;
			if (Globals.cmbLanguage == "Chinese")
			{
				dgrdEDI3.Columns["Parameter"].HeaderText = "参数";
				dgrdEDI3.Columns["Unit"].HeaderText = "单位";
				dgrdEDI3.Columns["Value"].HeaderText = "价值";
			}
			// Formats are set by result row position and change only how numbers are displayed.
			dgrdEDI3.Rows[0].Cells["Value"].Style.Format = "0.0";
			DataRow dataRow = WinflowsData.FlowSpecification.Rows[0];
			// Row 1 is shown only in stand-alone mode with a positive Product specification.
			if (FlowsheetData.isEDIStandAlone && System.Convert.ToDouble(dataRow["Product"]) > 0.0)
				dgrdEDI3.Rows[1].Visible = true;
			else
				dgrdEDI3.Rows[1].Visible = false;
			dgrdEDI3.Rows[3].Visible = flag;
			dgrdEDI3.Rows[1].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[2].Cells["Value"].Style.Format = "0";
			dgrdEDI3.Rows[3].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[4].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[5].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[6].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[7].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[8].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[9].Cells["Value"].Style.Format = "0";
			dgrdEDI3.Rows[10].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[11].Cells["Value"].Style.Format = "0";
			dgrdEDI3.Rows[12].Cells["Value"].Style.Format = "0.00";
			dgrdEDI3.Rows[13].Cells["Value"].Style.Format = "0.00";
			dgrdEDI3.Rows[14].Cells["Value"].Style.Format = "0.00";
			dgrdEDI3.Rows[15].Cells["Value"].Style.Format = "0.0";
			dgrdEDI3.Rows[16].Cells["Value"].Style.Format = "0.00";
			dgrdEDI3.Rows[17].Cells["Value"].Style.Format = "0.00";
			dgrdEDI3.Rows[18].Cells["Value"].Style.Format = "0.00";
			// For either pharm model, rows 3 to 7 are hidden whatever was set above.
			if (Globals.EDI_MK3_Mini_Pharm || Globals.EDI_MK_Pharm)
			{
				dgrdEDI3.Rows[3].Visible = false;
				dgrdEDI3.Rows[4].Visible = false;
				dgrdEDI3.Rows[5].Visible = false;
				dgrdEDI3.Rows[6].Visible = false;
				dgrdEDI3.Rows[7].Visible = false;
			}
			// Same display conversion as in the input grid. ParamID 30 gets a fixed kWh/kgal label
			// first, so a UnitID branch that matches that row afterwards replaces the label.
			foreach (DataRow row in (dgrdEDI3.DataSource as DataTable).Rows)
			{
				if (System.Convert.ToInt32(row["ParamID"]) == 30)
					row["Unit"] = "kWh/kgal";
				if (System.Convert.ToDouble(row["UnitID"]) == 0.0)
				{
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 1.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
					row["Value"] = UnitHelper.ToExtTemp(System.Convert.ToDouble(row["Value"]), UnitHelper.TempUnit);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 2.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
					row["Value"] = UnitHelper.ToExtPres(System.Convert.ToDouble(row["Value"]), UnitHelper.PresUnit);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 3.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
					row["Value"] = UnitHelper.ToExtFlow(System.Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 5.0)
				{
					row["Unit"] = UnitHelper.GetUnitName(5, UnitHelper.PowerUnit);
					row["Value"] = UnitHelper.ToExtPower(System.Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit);
				}
			}
			dgrdEDI3.Rows[3].Visible = flag;
			// The row 9 cell is typed as int, in line with the whole-number format set above.
			dgrdEDI3.Rows[9].Cells["Value"].ValueType = typeof(int);
			dgrdEDI3.MultiSelect = false;
			dgrdEDI3.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dgrdEDI3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Row 3's final visibility is decided here: it is shown only when chk1 is visible and
			// checked, replacing the earlier settings based on flag.
			if (chk1.Visible)
				dgrdEDI3.Rows[3].Visible = chk1.Checked;
			else
				dgrdEDI3.Rows[3].Visible = false;
		}

		/// <summary>
		/// Returns a new table holding only the rows whose EDIID and ParamType match. The table is
		/// copied first so the caller's DefaultView filter is not touched. With ediID 2 and
		/// ParamType 1 the filter reads "EDIID = 2 and ParamType= 1". A filter that matches nothing
		/// yields an empty table with the same columns.
		/// </summary>
		private DataTable FilterTableRecords(DataTable dtBaseTable, int intParamTypeValue, int ediID)
		{
			DataTable dataTable = dtBaseTable.Copy();
			DataView defaultView = dataTable.DefaultView;
			defaultView.RowFilter = "EDIID = " + ediID + " and ParamType= " + intParamTypeValue;
			return defaultView.ToTable();
		}

		/// <summary>
		/// When the flow cell in row 1 is entered, its current value is kept in ProdFlowOld before
		/// any edit.
		/// </summary>
		private void dgrdEDI1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == dgrdEDI1.Columns["Value"].Index && e.RowIndex == 1)
			{
				if (dgrdEDI1.Rows[e.RowIndex].Cells["Value"].Value != null)
					ProdFlowOld = System.Convert.ToDouble(dgrdEDI1.Rows[e.RowIndex].Cells["Value"].Value);
			}
		}

		/// <summary>
		/// Runs after an input cell edit. If ValidateEDI rejects the row, the method returns and
		/// leaves the Calculate button as it was. Otherwise Calculate is enabled and the Value
		/// column loses the right padding given at load.
		/// </summary>
		private void dgrdEDI1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int rowIndex = e.RowIndex;
			if (!ValidateEDI(rowIndex))
				return;
			btnCalculate.Enabled = true;
			dgrdEDI1.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgrdEDI1.Columns["Value"].DefaultCellStyle.Padding = new Padding(0, 0, 0, 0);
			dgrdEDI1.Columns["Value"].Width = 110;
			dgrdEDI1.Columns["Parameter"].DefaultCellStyle.Padding = new Padding(3, 0, 0, 0);
		}

		/// <summary>
		/// Rebuilds the shared EDI table from both grids, converting display units back to internal
		/// ones. Input rows are added first, then results, so the row order matches what
		/// LoadOutputGrid indexes, including row 19. Rows with an unlisted UnitID keep their value
		/// unconverted.
		/// </summary>
		private void UpdateDatasetEDI()
		{
			// outputFlow is reset and the shared table emptied before refilling, so repeated calls
			// do not duplicate rows.
			outputFlow = 0.0;
			WinflowsData.EDI.Rows.Clear();
			foreach (DataRow row in (dgrdEDI1.DataSource as DataTable).Rows)
			{
				if (System.Convert.ToDouble(row["UnitID"]) == 0.0)
				{
					// Zero entries for ParamIDs 6 and 7 are replaced with 300 and 70. The defaults
					// are written into the grid's bound table too, so the grid shows them
					// afterwards.
					if (System.Convert.ToInt32(row["ParamID"]) == 6 && System.Convert.ToDouble(row["Value"]) == 0.0)
						row["Value"] = 300.0;
					if (System.Convert.ToInt32(row["ParamID"]) == 7 && System.Convert.ToDouble(row["Value"]) == 0.0)
						row["Value"] = 70;
					// Rows.Add fills columns by position, so this argument order has to stay in
					// step with the shared table's column order.
					WinflowsData.EDI.Rows.Add(row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], row["Value"]);
				}
				else if (System.Convert.ToDouble(row["UnitID"]) == 1.0)
					WinflowsData.EDI.Rows.Add(row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], UnitHelper.ToIntTemp(System.Convert.ToDouble(row["Value"]), UnitHelper.TempUnit));
				else if (System.Convert.ToDouble(row["UnitID"]) == 2.0)
					WinflowsData.EDI.Rows.Add(row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], UnitHelper.ToIntPres(System.Convert.ToDouble(row["Value"]), UnitHelper.PresUnit));
				else if (System.Convert.ToDouble(row["UnitID"]) == 3.0)
					WinflowsData.EDI.Rows.Add(row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], UnitHelper.ToIntFlow(System.Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit));
				else if (System.Convert.ToDouble(row["UnitID"]) == 5.0)
					WinflowsData.EDI.Rows.Add(row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], UnitHelper.ToIntPower(System.Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit));
				else
					WinflowsData.EDI.Rows.Add(row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], row["Value"]);
			}
			// outputFlow, the flow given to the EDI feed stream, is the feed flow (input ParamID 2)
			// in internal units.
			outputFlow = System.Convert.ToDouble(WinflowsData.EDI.Select("ParamID = 2")[0]["Value"]);
			// Result rows are added only after outputFlow is read, so the ParamID 2 lookup above
			// sees input rows only.
			foreach (DataRow row2 in (dgrdEDI3.DataSource as DataTable).Rows)
			{
				if (System.Convert.ToDouble(row2["UnitID"]) == 0.0)
					WinflowsData.EDI.Rows.Add(row2["EDIID"], row2["UnitID"], row2["ParamType"], row2["ParamID"], row2["Parameter"], row2["Range"], row2["Unit"], row2["Value"]);
				else if (System.Convert.ToDouble(row2["UnitID"]) == 1.0)
					WinflowsData.EDI.Rows.Add(row2["EDIID"], row2["UnitID"], row2["ParamType"], row2["ParamID"], row2["Parameter"], row2["Range"], row2["Unit"], UnitHelper.ToIntTemp(System.Convert.ToDouble(row2["Value"]), UnitHelper.TempUnit));
				else if (System.Convert.ToDouble(row2["UnitID"]) == 2.0)
					WinflowsData.EDI.Rows.Add(row2["EDIID"], row2["UnitID"], row2["ParamType"], row2["ParamID"], row2["Parameter"], row2["Range"], row2["Unit"], UnitHelper.ToIntPres(System.Convert.ToDouble(row2["Value"]), UnitHelper.PresUnit));
				else if (System.Convert.ToDouble(row2["UnitID"]) == 3.0)
					WinflowsData.EDI.Rows.Add(row2["EDIID"], row2["UnitID"], row2["ParamType"], row2["ParamID"], row2["Parameter"], row2["Range"], row2["Unit"], UnitHelper.ToIntFlow(System.Convert.ToDouble(row2["Value"]), UnitHelper.FlowUnit));
				else if (System.Convert.ToDouble(row2["UnitID"]) == 5.0)
					WinflowsData.EDI.Rows.Add(row2["EDIID"], row2["UnitID"], row2["ParamType"], row2["ParamID"], row2["Parameter"], row2["Range"], row2["Unit"], UnitHelper.ToIntPower(System.Convert.ToDouble(row2["Value"]), UnitHelper.PowerUnit));
				else
					WinflowsData.EDI.Rows.Add(row2["EDIID"], row2["UnitID"], row2["ParamType"], row2["ParamID"], row2["Parameter"], row2["Range"], row2["Unit"], row2["Value"]);
			}
			dgrdEDI1.Columns[6].Width = 95;
		}

		/// <summary>
		/// Checks the edited input row by its position. The warning label and its error icon are
		/// cleared first, so a row that passes wipes a message left by an earlier edit. Rows with
		/// no case, such as 3, 5, 11 and 15, pass, and row 3's value is never read, so value stays
		/// 0.
		/// </summary>
		private bool ValidateEDI(int row)
		{
			float value = 0f;
			lblWarningNote.Text = string.Empty;
			errorProvider1.SetError(lblWarningNote, string.Empty);
			bool result = true;
			if (row != 3)
				value = Utilities.GetValue(dgrdEDI1.Rows[row].Cells["Value"].Value);
			switch (row)
			{
				case 0:
					result = ValidateTargetResistivity();
					break;
				case 1:
					result = ValidateProductFlow(row, value);
					break;
				case 2:
					result = ValidateFlowPerStack(row);
					break;
				case 4:
					result = ValidateRectifierEfficiency(value);
					break;
				case 6:
					result = ValidateFeedPresure(value);
					break;
				case 7:
					if (FlowsheetData.isEDIStandAlone)
						result = true;
					else
						result = ValidateROPermeateFeedPresure(value);
					break;
				case 8:
					result = ValidateTemparature(value);
					break;
				case 9:
					result = ValidateTEA(value);
					break;
				case 10:
					result = ValidateTEC(value);
					break;
				case 12:
					result = ValidateAlkalinity(value);
					break;
				case 13:
					// With softening checked, hardness may be up to 10 ppm; without it, 0 to 1
					// ppm. The softening branch also sums the first two composition rows. Below
					// 0.1 it shows a note and disables Calculate without failing the row, and an
					// over-10 entry then replaces that note with its own message.
					HardnessWarning();
					if (chkSubModel1.Checked)
					{
						double totalHardness = System.Convert.ToDouble(dtStreamComposition.Rows[0]["ppm as CaCO3"]) + System.Convert.ToDouble(dtStreamComposition.Rows[1]["ppm as CaCO3"]);
						if (totalHardness < 0.1)
						{
							if (Globals.cmbLanguage == "English")
								lblWarningNote.Text = "No softening required as Hardness is < 0.1";
							else
								lblWarningNote.Text = "硬度<0.1，无需软化";
							errorProvider1.SetError(lblWarningNote, string.Empty);
							btnCalculate.Enabled = false;
						}
						if (value > 10f)
						{
							lblWarningNote.Text = "The Hardness must be less than 10 (ppm)";
							result = false;
						}
					}
					else
					{
						if (value < 0f || (double)value > 1.0)
						{
							lblWarningNote.Text = "The Hardness must be 0.0  - 1 (ppm)";
							result = false;
						}
					}
					break;
				case 14:
					result = ValidateSilica(value);
					break;
				case 16:
					result = ValidateChargeBalance(value);
					break;
			}
			return result;
		}

		/// <summary>
		/// First checks the pressure-loss entry against 0.34 atm, expressed in display units and
		/// rounded to one decimal; in psi that is 5.0. If that passes, it checks that the
		/// entry plus the feed pressure does not exceed the upstream stream pressure. The second
		/// failure only shows a warning; the method still returns true.
		/// </summary>
		private bool ValidateROPermeateFeedPresure(float value)
		{
			bool result = true;
			if (value < Math.Round(UnitHelper.ToExtPres(0.34, UnitHelper.PresUnit), 1))
			{
				if (Globals.cmbLanguage == "English")
					lblWarningNote.Text = "RO permeate feed pressure loss cannot be less than 5psi.";
				else
					lblWarningNote.Text = "RO渗透进料压力损失不能小于5psi。";
				result = false;
				ErrorHelper.SetError(162);
			}
			else
			{
				result = true;
				ErrorHelper.ClearErrors(162);
			}
			// The second check runs only while the label is still empty, which after ValidateEDI's
			// clearing means the first check passed.
			if (lblWarningNote.Text == string.Empty)
			{
				// Stream 31 takes stream 32's pressure before the comparison.
				WinflowsData.streams[31].Pressure = WinflowsData.streams[32].Pressure;
				// The pressure of stream StreamID is converted to display units, so it is compared
				// in the same units as the entry; exceeding it by the entry plus feedPressure sets
				// error 163.
				float num = (float)UnitHelper.ToExtPres(WinflowsData.streams[StreamID].Pressure, UnitHelper.PresUnit);
				if (value + feedPressure > num)
				{
					if (Globals.cmbLanguage == "English")
						lblWarningNote.Text = "Selected RO permeate pressure is too low. Adjust RO permeate pressure to at least 0.34 bar | 5 psi higher than E-Cell feed pressure to account for pressure loss in piping between RO permeate and E-Cell feed.";
					else
						lblWarningNote.Text = "EDI尚未收敛。选定的RO渗透压太低。将RO渗透液压力调节至至少0.34 bar | 比E - Cell进料压力高5 psi，以解决RO渗透液和E - Cell进料之间管道中的压力损失。";
					ErrorHelper.SetError(163);
				}
				else
				{
					ErrorHelper.ClearErrors(163);
					lblWarningNote.Text = string.Empty;
				}
			}
			return result;
		}

		/// <summary>
		/// Applies the same hardness limits as case 13 of ValidateEDI but reports through error 43,
		/// which it first clears, instead of returning a result. In the softening branch the
		/// low-hardness note can be replaced by the over-10 message.
		/// </summary>
		private void ValidateHardness(double value)
		{
			HardnessWarning();
			ErrorHelper.ClearErrors(43);
			if (chkSubModel1.Checked)
			{
				double num = System.Convert.ToDouble(dtStreamComposition.Rows[0]["ppm as CaCO3"]) + System.Convert.ToDouble(dtStreamComposition.Rows[1]["ppm as CaCO3"]);
				if (num < 0.1)
				{
					if (Globals.cmbLanguage == "English")
						lblWarningNote.Text = "No softening required as Hardness is < 0.1";
					else
						lblWarningNote.Text = "硬度<0.1，无需软化";
					errorProvider1.SetError(lblWarningNote, string.Empty);
					btnCalculate.Enabled = false;
				}
				if (value > 10.0)
				{
					lblWarningNote.Text = "The Hardness must be less than 10 (ppm)";
					ErrorHelper.SetError(43);
				}
			}
			else
			{
				if (value < 0.0 || value > 1.0)
				{
					lblWarningNote.Text = "The Hardness must be 0.0  - 1 (ppm)";
					ErrorHelper.SetError(43);
				}
			}
		}
	}
}
