/*
 * Fills the reverse-osmosis element form from the stored project data. FillData sets the recovery,
 * split, bypass and temperature fields for passes 1 to 3. It then fills the two machine combo
 * boxes and fills each pass grid with FillGridData. FillGridData takes each grid row from a keyed
 * table and relies on FillElementsCombo to set up the three element-selection combo cells.
 * UpdateROData overwrites a grid with housing and element counts from a chosen machine model. The
 * order matters: the machine combos must be loaded and selected before the grids are filled,
 * because FillGridData reads their SelectedIndex to pick its source table.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
	/// <summary>
	/// Summary description for ROElementData.
	/// </summary>
	public partial class ROElementData : System.Windows.Forms.Form
	{
        #region FillData
        /// <summary>
        /// Function to Fill ROElement Data from the database and display it in Grid
        /// </summary>
        private void FillData()
		{
            // "75" is only a fallback; the flow specification row read below replaces it.
            txtRecovery.Text = "75";
            // All three temperature labels show the temperature-difference unit for the current
            // temperature unit, so they agree even when no pass row supplies a temperature.
            lblROTempUnit1.Text = UnitHelper.GetUnitName( ( short ) UnitType.ttempdiff, UnitHelper.TempUnit );
            lblROTempUnit2.Text = UnitHelper.GetUnitName( ( short ) UnitType.ttempdiff, UnitHelper.TempUnit );
            lblROTempUnit3.Text = UnitHelper.GetUnitName( ( short ) UnitType.ttempdiff, UnitHelper.TempUnit );

            // Both approximate permeate flow labels use the current flow unit; UpdateROData fills
            // the matching text boxes later.
            lblAppPerm1Unit.Text = UnitHelper.GetUnitName( ( short ) UnitType.tflow, UnitHelper.FlowUnit );
            lblAppPerm2Unit.Text = UnitHelper.GetUnitName( ( short ) UnitType.tflow, UnitHelper.FlowUnit );

            // Stage 1
            txtTemp2.Text = string.Format( "0" );
            // The pass 2 and pass 3 temperature boxes keep "0" unless a matching ROData row below
            // has a non-empty Temperature.
            txtTemp3.Text = string.Format( "0");

            // The first FlowSpecification row holds one recovery value per pass, read here as
            // Recovery1 and below as Recovery2 and Recovery3.
            DataRow drFlowSpec = WinflowsData.FlowSpecification.Rows[ 0 ];

            if( drFlowSpec != null )
                txtRecovery.Text = drFlowSpec[ "Recovery1" ].ToString();

			// Split and bypass boxes start at zero with two decimals; the ROData loop replaces
			// them when a row exists for the pass.
			txtSP1.Text = Globals.ZeroValue.ToString("0.00");
			txtByPass1.Text = Globals.ZeroValue.ToString("0.00");
			txtP2Recovery.Text = "75";

			drFlowSpec = WinflowsData.FlowSpecification.Rows[0];
			if(drFlowSpec != null)
				txtP2Recovery.Text = drFlowSpec["Recovery2"].ToString();
			txtSP2.Text = Globals.ZeroValue.ToString("0.00");
			txtByPass2.Text =	Globals.ZeroValue.ToString("0.00");
			txtP3Recovery.Text = "75";

			drFlowSpec = WinflowsData.FlowSpecification.Rows[0];
			if(drFlowSpec != null)
				txtP3Recovery.Text = drFlowSpec["Recovery3"].ToString();
			txtFluxP3.Text = Globals.ZeroValue.ToString("0.00");

			//load R.O. Machines
            LoadROMachine();

			// These hold values in internal flow units and are reused for each pass row; each
			// branch reassigns them before use.
			float dblSplit =0,dblByPass = 0;

            // Deleted rows are skipped because reading field values from a deleted DataRow throws.
            foreach (DataRow dr in WinflowsData.ROData.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                    continue;

                #region Stage 1
                // The "pass" field decides which set of controls a row fills; a value that is not
                // pass 1, 2 or 3 leaves the form unchanged.
                if (Convert.ToInt32(dr["pass"]) == (int)Pass.Pass1)
                {
                    // The stored flow is converted to the display flow unit. A nonzero value also
                    // checks the split radio button; a zero value leaves the radio button as it
                    // was.
                    dblSplit = Utilities.GetValue(dr["SplitFlow"]);
                    txtSP1.Text = UnitHelper.ToExtFlow(dblSplit, UnitHelper.FlowUnit).ToString("0.00");

                    txtRecovery.Text = WinflowsData.FlowSpecification.Rows[0]["Recovery1"].ToString();
                    if (dblSplit != 0)
                        rdSplit1.Checked = true;

                    dblByPass = Utilities.GetValue(dr["SplitProduct"]);
                    txtByPass1.Text = UnitHelper.ToExtFlow(dblByPass, UnitHelper.FlowUnit).ToString("0.00");
                    if (dblByPass != 0)
                        rdByPass1.Checked = true;

                    // An empty machine name leaves the combo text as set by LoadROMachine.
                    if (dr["ROMachine"].ToString() != "")
                        cmbROMachPass1.Text = dr["ROMachine"].ToString();
                }
                #endregion

                #region Stage 2
                else if (Convert.ToInt32(dr["pass"]) == (int)Pass.Pass2)
                {
                    // Recovery is taken from the flow specification again, not from the ROData
                    // row, so it matches the value set before the loop.
                    txtP2Recovery.Text = WinflowsData.FlowSpecification.Rows[0]["Recovery2"].ToString();
                    
					dblSplit = Utilities.GetValue(dr["SplitFlow"]);
					txtSP2.Text = UnitHelper.ToExtFlow( dblSplit, UnitHelper.FlowUnit ).ToString( "0.00" );
					if(dblSplit != 0)
						rdSplit2.Checked = true;

					dblByPass = Utilities.GetValue(dr["SplitProduct"]);
					txtByPass2.Text = UnitHelper.ToExtFlow( dblByPass, UnitHelper.FlowUnit ).ToString( "0.00" );
					if(dblByPass != 0)
						rdByPass2.Checked = true;

					// A temperature is shown only when the field is neither DBNull nor an empty
					// string; otherwise the "0" default stays.
					if(dr["Temperature"] != DBNull.Value)
						if(dr["Temperature"].ToString() != "")
						{
							txtTemp2.Text = Globals.ToExtTempDiff((Convert.ToSingle(dr["Temperature"]))).ToString("0.00");
							lblROTempUnit2.Text = UnitHelper.GetUnitName((short)UnitType.ttempdiff, UnitHelper.TempUnit);
						}

                    if (dr["ROMachine"].ToString() != "")
                        cmbROMachPass2.Text = dr["ROMachine"].ToString();
                }
                #endregion

                #region Stage 3
                else if (Convert.ToInt32(dr["pass"]) == (int)Pass.Pass3)
                {
                    // Pass 3 has no split, bypass or machine controls, so only temperature and
                    // recovery are filled here.
                    if (dr["Temperature"] != DBNull.Value)
                        if (dr["Temperature"].ToString() != "")
                        {
                            txtTemp3.Text = Globals.ToExtTempDiff(Convert.ToSingle(dr["Temperature"])).ToString("0.00");
                            lblROTempUnit3.Text = UnitHelper.GetUnitName((short)UnitType.ttempdiff, UnitHelper.TempUnit);
                        }
                    txtP3Recovery.Text = WinflowsData.FlowSpecification.Rows[0]["Recovery3"].ToString();                    
                }
                #endregion
            }
            //Fill the Grids
            FillGridData(dgvPass1, (int)Pass.Pass1);
            // Each call picks its source table from the machine combo of its own pass. Those
            // combos were loaded and set above, which is why the grids are filled last.
            FillGridData(dgvPass2, (int)Pass.Pass2);
            FillGridData(dgvPass3, (int)Pass.Pass3);

			//disable specific columns
			SetGridEditMode( dgvPass1 );
			SetGridEditMode( dgvPass2 );
			SetGridEditMode( dgvPass3 );

			// This records the current feed source. The next FillGridData call then sees
			// SelWaterIndex equal to FeedSource and keeps stored A/B values instead of resetting
			// them to defaults.
			Globals.SelWaterIndex  = FlowsheetData.FeedSource;
		}

		/// <summary>
		/// Function to fill the grids for specific pass
		/// </summary>
		/// <param name="IntPass"></param>
		private void FillTempData(int IntPass)
		{
			// Only passes 1 and 2 are refilled; any other value does nothing, so the pass 3 grid
			// is never refreshed through this method.
			if(IntPass == 1)
			{
				FillGridData(dgvPass1, (int)Pass.Pass1); 
				SetGridEditMode( dgvPass1 );
			}

			if(IntPass == 2)
			{
				FillGridData(dgvPass2, (int)Pass.Pass2); 
				SetGridEditMode( dgvPass2 );
			}
		}

		/// <summary>
		/// Function to Load RO Machine
		/// </summary>
		private void LoadROMachine()
		{
			// Both lists are cleared first so that repeated calls do not add the machines twice.
			cmbROMachPass1.Items.Clear();
			cmbROMachPass2.Items.Clear();
            try
            {
                // "None" is always at index 0, and FillGridData treats SelectedIndex 0 as "no
                // machine" and then reads the temporary element table.
                cmbROMachPass1.Items.Add("None");
                cmbROMachPass2.Items.Add("None");
                foreach (DataRow dr in  MasterData.ROMachine.Rows )
				{
					if(dr != null)
					{
						// The third column of each machine row supplies the name shown; both
						// passes get the same list in the same order.
						cmbROMachPass1.Items.Add(dr[2]);
						cmbROMachPass2.Items.Add(dr[2]);
					}
				}
			}

			catch (Exception)
			{
				// Any failure while listing machines shows one message in the language chosen in
				// Globals.cmbLanguage; the entries added before the failure stay in the combos.
				if (Globals.cmbLanguage == "English")
					MessageBox.Show("RO Machine Model loading error !", "Winflows",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				else
					MessageBox.Show("RO机器型号读取错误", "Winflows",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Function to Update RO Element Data based on Machine and 
		/// Place the elements in respective cell
		/// </summary>
		/// <param name="DataGrid"></param>
		/// <param name="pass"></param>
		/// <param name="SelectedMachine"></param>
		private void UpdateROData(DataGridView DataGrid, int pass, string SelectedMachine)
        {
            // Linear search for the first machine whose model equals SelectedMachine; an unknown
            // name changes nothing on the grid.
            for (int ctr = 0; ctr < MasterData.ROMachData.Length; ctr++)
            {
                if (SelectedMachine == MasterData.ROMachData[ctr].MachineModel)
                {
                    int IntROElement = MasterData.ROMachData[ctr].ElementNumber;
                    // The element number from the machine entry is the key into the master element
                    // table; dr stays null when no element matches.
                    DataRow dr = MasterData.Elements.Rows.Find((int)IntROElement);
                    // Up to four stages are visited, and the loop stops at the first stage whose
                    // housing count for this pass is zero. For example, housings 2, 1, 0, 3
                    // process stages 0 and 1 only.
                    for (Int16 iROStage = 0; iROStage < 4; iROStage++)
                    {
                        if (pass == 1)
                        {
                            if (iROStage == 0)
                            {
                                if (MasterData.ROMachData[ctr].Pass1HousingStage1 == 0)
                                    break;
                            }
                            if (iROStage == 1)
                            {
                                if (MasterData.ROMachData[ctr].Pass1HousingStage2 == 0)
                                    break;
                            }
                            if (iROStage == 2)
                            {
                                if (MasterData.ROMachData[ctr].Pass1HousingStage3 == 0)
                                    break;
                            }
                            if (iROStage == 3)
                            {
                                if (MasterData.ROMachData[ctr].Pass1HousingStage4 == 0)
                                    break;
                            }
                        }
                        if (pass == 2)
                        {
                            if (iROStage == 0)
                            {
                                if (MasterData.ROMachData[ctr].Pass2HousingStage1 == 0)
                                    break;
                            }
                            if (iROStage == 1)
                            {
                                if (MasterData.ROMachData[ctr].Pass2HousingStage2 == 0)
                                    break;
                            }
                            if (iROStage == 2)
                            {
                                if (MasterData.ROMachData[ctr].Pass2HousingStage3 == 0)
                                    break;
                            }
                            if (iROStage == 3)
                            {
                                if (MasterData.ROMachData[ctr].Pass2HousingStage4 == 0)
                                    break;
                            }
                        }
                        // The reset is placed after the housing check, so it runs only when stage
                        // 0 has housings. It clears counts, model, pressures and both selection
                        // cells on all six rows, plus either the A/B columns (5, 6) or the
                        // alternative columns (7, 8), depending on isDAPC.
                        if (IsDataReset == true)
                        {
                            for (int iROElement = 0; iROElement < 6; iROElement++)
                            {
                                DataGrid.Rows[iROElement].Cells[1].Value = 0;
                                DataGrid.Rows[iROElement].Cells[2].Value = 0;
                                DataGrid.Rows[iROElement].Cells[3].Value = "";
                                DataGrid.Rows[iROElement].Cells[9].Value = 0;
                                DataGrid.Rows[iROElement].Cells[10].Value = 0;
                                DataGrid.Rows[iROElement].Cells[11].Value = 0;
                                DataGrid.Rows[iROElement].Cells[12].Value = 0;
                                ((DataGridViewComboBoxCell)(DataGrid.Rows[iROElement].Cells[14])).Value = "";
                                ((DataGridViewComboBoxCell)(DataGrid.Rows[iROElement].Cells[15])).Value = "";
                                if (Globals.isDAPC)
                                {
                                    DataGrid.Rows[iROElement].Cells[5].Value = 0;
                                    DataGrid.Rows[iROElement].Cells[6].Value = 0;
                                }
                                else
                                {
                                    DataGrid.Rows[iROElement].Cells[7].Value = 0;
                                    DataGrid.Rows[iROElement].Cells[8].Value = 0;
                                }
                            }
                            // Clearing the flag limits the reset to one run per machine selection,
                            // so later stages do not wipe rows already filled.
                            IsDataReset = false;
                        }

                        // Every processed stage row gets the same element: its selection A and B
                        // values, plus a model list loaded for that pair.
                        if (dr != null)
                        {
                            ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[14])).Value = dr["SelectionA"];
                            // Selection B choices are gathered from every master element that
                            // shares the machine element's selection A, and Contains stops
                            // duplicates.
                            foreach (DataRow drROElement in MasterData.Elements.Rows)
                            {
                                if (drROElement["SelectionA"].Equals(dr["SelectionA"]))
                                {
                                    if(!((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[15])).Items.Contains(drROElement["SelectionB"]))
                                        ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[15])).Items.Add(drROElement["SelectionB"]);
                                }
                            }
                            ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[15])).Value = dr["SelectionB"];
                            // The model combo in column 3 is bound to elements matching the
                            // selection pair and category, showing strModel and keyed by
                            // nElementNumber.
                            DAL objSQL = new DAL();
                            DataTable dt =
                                objSQL.GetSelectionBElements(dr["SelectionA"].ToString(), dr["SelectionB"].ToString(),Globals.Catgegory);
                            ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[3])).DataSource = dt;
                            ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[3])).DisplayMember = "strModel";
                            ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[3])).ValueMember = "nElementNumber";
                            if (IntROElement != 0 && dr != null)
                                ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[3])).Value = dr["strModel"];
                            else
                                ((DataGridViewComboBoxCell)(DataGrid.Rows[iROStage].Cells[3])).Value = null;
                        }
                    }
                    // Housing and element counts are copied only for stages with housings. A stage
                    // with zero housings keeps its earlier cell values, or the zeros from a reset.
                    if (pass == 1)
                    {
                        if (MasterData.ROMachData[ctr].Pass1HousingStage1 != 0)
                        {
                            DataGrid.Rows[0].Cells[1].Value = MasterData.ROMachData[ctr].Pass1HousingStage1;
                            DataGrid.Rows[0].Cells[2].Value = MasterData.ROMachData[ctr].Pass1ElementStage1;
                        }
                        if (MasterData.ROMachData[ctr].Pass1HousingStage2 != 0)
                        {
                            DataGrid.Rows[1].Cells[1].Value = MasterData.ROMachData[ctr].Pass1HousingStage2;
                            DataGrid.Rows[1].Cells[2].Value = MasterData.ROMachData[ctr].Pass1ElementStage2;
                        }
                        if (MasterData.ROMachData[ctr].Pass1HousingStage3 != 0)
                        {
                            DataGrid.Rows[2].Cells[1].Value = MasterData.ROMachData[ctr].Pass1HousingStage3;
                            DataGrid.Rows[2].Cells[2].Value = MasterData.ROMachData[ctr].Pass1ElementStage3;
                        }
                        if (MasterData.ROMachData[ctr].Pass1HousingStage4 != 0)
                        {
                            DataGrid.Rows[3].Cells[1].Value = MasterData.ROMachData[ctr].Pass1HousingStage4;
                            DataGrid.Rows[3].Cells[2].Value = MasterData.ROMachData[ctr].Pass1ElementStage4;
                        }
                        double ApermFlow = 0;
                        // The machine's approximate permeate flow is stored in GPM, converted to
                        // internal units, then to the display unit. With a display unit of GPM, a
                        // stored 10 is shown as "10.00".
                        ApermFlow = UnitHelper.ToIntFlow(Utilities.GetValue(MasterData.ROMachData[ctr].ApproxPremFlow), UnitHelper.UNIT_GPM);
                        txtAproxPermFlow.Text = UnitHelper.ToExtFlow(Utilities.GetValue(ApermFlow), UnitHelper.FlowUnit).ToString("0.00");
                        lblAppPerm1Unit.Text = UnitHelper.GetUnitName((short)UnitType.tflow, UnitHelper.FlowUnit);
                    }
                    if (pass == 2)
                    {
                        if (MasterData.ROMachData[ctr].Pass2HousingStage1 != 0)
                        {
                            DataGrid.Rows[0].Cells[1].Value = MasterData.ROMachData[ctr].Pass2HousingStage1;
                            DataGrid.Rows[0].Cells[2].Value = MasterData.ROMachData[ctr].Pass2ElementStage1;
                        }
                        if (MasterData.ROMachData[ctr].Pass2HousingStage2 != 0)
                        {
                            DataGrid.Rows[1].Cells[1].Value = MasterData.ROMachData[ctr].Pass2HousingStage2;
                            DataGrid.Rows[1].Cells[2].Value = MasterData.ROMachData[ctr].Pass2ElementStage2;
                        }
                        if (MasterData.ROMachData[ctr].Pass2HousingStage3 != 0)
                        {
                            DataGrid.Rows[2].Cells[1].Value = MasterData.ROMachData[ctr].Pass2HousingStage3;
                            DataGrid.Rows[2].Cells[2].Value = MasterData.ROMachData[ctr].Pass2ElementStage3;
                        }
                        if (MasterData.ROMachData[ctr].Pass2HousingStage4 != 0)
                        {
                            DataGrid.Rows[3].Cells[1].Value = MasterData.ROMachData[ctr].Pass2HousingStage4;
                            DataGrid.Rows[3].Cells[2].Value = MasterData.ROMachData[ctr].Pass2ElementStage4;
                        }
                        double ApermFlow = 0;
                        ApermFlow = UnitHelper.ToIntFlow(Utilities.GetValue(MasterData.ROMachData[ctr].ApproxPremFlow), UnitHelper.UNIT_GPM);
                        txtAproxPermFlow2.Text = UnitHelper.ToExtFlow(Utilities.GetValue(ApermFlow), UnitHelper.FlowUnit).ToString("0.00");
                        lblAppPerm2Unit.Text = UnitHelper.GetUnitName((short)UnitType.tflow, UnitHelper.FlowUnit);
                    }

                    // Only the first three rows get default A/B values, and only when both housing
                    // and element counts are nonzero and both current values are zero.
                    for (int i = 0; i < 3; i++)
                    {
                        if (Convert.ToInt32(DataGrid.Rows[i].Cells[1].Value) != 0 && Convert.ToInt32(DataGrid.Rows[i].Cells[2].Value) != 0)
                        {
                            if (Globals.isDAPC)
                            {
                                if ((Convert.ToDouble(DataGrid.Rows[i].Cells[5].Value) == 0) && (Convert.ToDouble(DataGrid.Rows[i].Cells[6].Value) == 0))
                                {
                                    DataGrid.Rows[i].Cells[5].Value = m_DefaultAValue;
                                    DataGrid.Rows[i].Cells[6].Value = m_DefaultBValue;
                                }
                            }
                            else
                            {
                                if ((Convert.ToDouble(DataGrid.Rows[i].Cells[7].Value) == 0) && (Convert.ToDouble(DataGrid.Rows[i].Cells[8].Value) == 0))
                                {
                                    // Without DAPC, both columns default to 1.
                                    DataGrid.Rows[i].Cells[7].Value = 1;
                                    DataGrid.Rows[i].Cells[8].Value = 1;
                                }
                            }
                        }
                    }
                    // Only the first matching machine is applied.
                    break;
                }
            }
        }

		/// <summary>
		/// Function to fill the grids
		/// </summary>
		/// <param name="dg"></param>
		/// <param name="pass"></param>
		private void FillGridData(DataGridView dg ,int pass)
		{
			// Any exception ends the fill silently, and the rows not yet filled keep their
			// previous cell values.
			try
			{
				DataRow dr = null;
				float a = 0;
				float d = 0;
				// Each of the six grid rows is looked up by the key (pass, position), with
				// position counted from 1, so grid row 0 matches position 1.
				for(int ctr = 0; ctr<6;ctr++)
				{
					// With "None" chosen for pass 1 or 2, rows come from Globals.TempROElement.
					// With a machine chosen, and for every pass 3 row, they come from
					// WinflowsData.ROElementData.
					if(cmbROMachPass1.SelectedIndex == 0 && pass == 1)
						dr = Globals.TempROElement.Rows.Find( new object[]{ pass, ctr + 1} );
					else if(cmbROMachPass2.SelectedIndex == 0 && pass == 2)
						dr = Globals.TempROElement.Rows.Find( new object[]{ pass, ctr + 1} );
					else
						dr = WinflowsData.ROElementData.Rows.Find( new object[]{ pass, ctr + 1} );

					// A missing row clears the grid row: column 0 is left alone, the model and
					// selection combos become null, and every other cell becomes 0.
					if(dr == null)
					{
						foreach(DataGridViewCell dc in dg.Rows[ctr].Cells)
						{
							if(dc.ColumnIndex != 0
                                && dc.ColumnIndex != 3
                                && dc.ColumnIndex != 14
                                && dc.ColumnIndex != 15)
								dc.Value = 0;
							else if (dc.ColumnIndex == 3
                                || dc.ColumnIndex == 14
                                || dc.ColumnIndex == 15)
								dc.Value = null;
							// The last column stays editable only when its value is positive. A
							// cell just cleared to 0 or null converts to 0 and becomes read-only.
							if(dc.ColumnIndex == dg.ColumnCount - 1)
							{
								if(Convert.ToDouble(dc.Value) > 0)
								{
									dc.ReadOnly = false;
								}
								else
								{
									dc.ReadOnly = true;
								}
							}
						}
					}
					else
					{
						
						// Vessel and element counts go to columns 1 and 2, which UpdateROData also
						// writes and checks.
						dg.Rows[ctr].Cells[1].Value = Utilities.GetValue(dr["Vessel"]);
						dg.Rows[ctr].Cells[2].Value = Utilities.GetValue(dr["Element"]);


						// This sets up the selection and model combos before the remaining values,
						// and it may write default selections back into dr.
						FillElementsCombo(dg, dr, ctr);

						dg.Rows[ctr].Cells[4].Value = Utilities.GetValue(dr["Age"]);                        

                        if (Globals.isDAPC)
                        {
                            // Stored APC values of zero are replaced by defaults only for a new
                            // project. Pass 1 uses the default A/B values, while later passes use
                            // them only when the flowsheet is two-stage and otherwise use
                            // m_ROAValue/m_ROBValue.
                            if ((Utilities.GetValue(dr["AValueAPC"]) == 0 && Utilities.GetValue(dr["BValueAPC"]) == 0) && Globals.IsProjectNew)
                            {
                                // Default Values
                                if (pass == 1)
                                {
                                    a = m_DefaultAValue;
                                    d = m_DefaultBValue;
                                }
                                else
                                {
                                    a = FlowsheetData.isTwoStage ? m_DefaultAValue : m_ROAValue;
                                    d = FlowsheetData.isTwoStage ? m_DefaultBValue : m_ROBValue;
                                }
                            }
                            else
                            {
                                a = Utilities.GetValue(dr["AValueAPC"]);
                                d = Utilities.GetValue(dr["BValueAPC"]);
                            }

                            // When the feed source differs from the one recorded by the last
                            // FillData, stored A/B values are not shown and the defaults are used
                            // instead.
                            if (Globals.SelWaterIndex == FlowsheetData.FeedSource)
                            {
                                dg.Rows[ctr].Cells[5].Value = a;
                                dg.Rows[ctr].Cells[6].Value = d;
                            }
                            else if (Globals.SelWaterIndex != FlowsheetData.FeedSource)
                            {
                                dg.Rows[ctr].Cells[5].Value = m_DefaultAValue;
                                dg.Rows[ctr].Cells[6].Value = m_DefaultBValue;
                            }
                        }
                        else
                        {
                            // Without DAPC, the same stored APC fields go to columns 7 and 8, and
                            // the age cell is overwritten with "0.00".
                            a = Utilities.GetValue(dr["AValueAPC"]);
                            d = Utilities.GetValue(dr["BValueAPC"]);

                            dg.Rows[ctr].Cells[4].Value = string.Format("0.00");
                            dg.Rows[ctr].Cells[7].Value = a;
                            dg.Rows[ctr].Cells[8].Value = d;
                        }

						//if the housing quantity and element quantity is zero, all cells will be zero
						if(Utilities.GetValue(dr[0]) == 0 || Utilities.GetValue(dr[1]) == 0 || Utilities.GetValue(dr[2]) == 0)
						{		
							// When any of the first three fields of the data row is zero, all four
							// A/B columns are forced to "0.00", whatever was set above.
							dg.Rows[ctr].Cells[5].Value = string.Format("0.00");
							dg.Rows[ctr].Cells[6].Value = string.Format("0.00");
							dg.Rows[ctr].Cells[7].Value = string.Format("0.00");
							dg.Rows[ctr].Cells[8].Value = string.Format("0.00");
						}

                        // The boost-related column 12 is editable only when the row has a positive
                        // pressure boost. It is blanked here, and then given the value of field 15
                        // further down.
                        if (Utilities.GetValue(dr["PressureBoost"]) > 0)
                        {
                            dg.Rows[ctr].Cells[12].ReadOnly = false;
                        }
                        else
                        {
                            dg.Rows[ctr].Cells[12].ReadOnly = true;
                            dg.Rows[ctr].Cells[12].Value = string.Format("0.00");
                        }

                        // 2nd stage back pressure should be less than inlet feed pressure to first stage
                        if ((FlowsheetData.isPreProductPump && pass == (int)Pass.Pass2) || (FlowsheetData.isInterPump && pass == (int)Pass.Pass1))
                        {
                            // When a pump feeds this pass, a back pressure at or above the
                            // first-stage feed pressure of this pass is reset to 0 in the data row
                            // itself. The comparison uses display units, and it is skipped when
                            // that feed pressure is not positive.
                            if (RODataHelper.GetROStageFeedPress(RODataHelper.roData[pass], 0) > 0)
                            {
                                if (UnitHelper.ToExtPres((float)Utilities.GetValue(dr["BackPressure"]), UnitHelper.PresUnit) >= UnitHelper.ToExtPres(RODataHelper.GetROStageFeedPress(RODataHelper.roData[pass], 0), UnitHelper.PresUnit))
                                    dr["BackPressure"] = 0;
                            }
                        }

                        // Back pressure, pressure drop and pressure boost are stored internally
                        // and shown in the current pressure unit.
                        dg.Rows[ctr].Cells[9].Value = UnitHelper.ToExtPres((float)Utilities.GetValue(dr["BackPressure"]),												UnitHelper.PresUnit );
						dg.Rows[ctr].Cells[10].Value = UnitHelper.ToExtPres((float)Utilities.GetValue(dr["PressureDrop"]),												UnitHelper.PresUnit );
						dg.Rows[ctr].Cells[11].Value = UnitHelper.ToExtPres((float)Utilities.GetValue(dr["PressureBoost"]),												UnitHelper.PresUnit );

                        // A positive boost with a zero value in field 15 sets "70" in both the
                        // cell and the data row, so the default persists. Otherwise the stored
                        // field 15 is shown.
                        if (Utilities.GetValue(dr[15]) == 0 && Utilities.GetValue(dr["PressureBoost"]) > 0)
                        {
                            dg.Rows[ctr].Cells[12].Value = "70";
                            dr[15] = "70";
                        }
                        else
                            dg.Rows[ctr].Cells[12].Value = Utilities.GetValue(dr[15]);

                    }
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Sets up the selection A, selection B and model combo cells of one grid row from the
		/// master element named by the row's ElementID; when that element is not found, none of the
		/// cells change.
		/// </summary>
		private void FillElementsCombo(DataGridView dg, DataRow dr, int ctr)
		{
	      
            int intROElement =(int) Utilities.GetValue( dr["ElementID"] );

			// The master element, not the stored selection strings, supplies the values shown; the
			// stored strings only decide whether defaults are written back.
			DataRow drROElement = MasterData.Elements.Rows.Find( intROElement );
			if(drROElement == null)
				return;
            
			//Selection A
			if(dr["ElemSelectionA"] != null)
			{
				// A non-empty stored selection A shows the master element's value. An empty one
				// shows it too and also writes it into the data row.
				string strSelectionA = dr["ElemSelectionA"].ToString();
				if(strSelectionA != "")
					((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[14])).Value = drROElement["SelectionA"];
				else
				{
					if(drROElement != null)
					{
						((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[14])).Value = drROElement["SelectionA"];
						dr["ElemSelectionA"] = drROElement["SelectionA"];
					}
				}
			}

            string[] passWordValues = new string[6];
			//Selection B
			if(dr["ElemSelectionB"] != null)
			{
				if(dr["ElemSelectionA"] != null)
				{
					// Selection B choices come from master elements with the same selection A.
					// Each choice is added once, and only if allowed for the current category.
					foreach(DataRow selB in MasterData.Elements.Rows)
					{
						if(selB["SelectionA"].Equals(drROElement["SelectionA"]))
						{
							if( !((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[15])).Items.Contains(selB["SelectionB"])) 
							{
								// passWordCode is a comma-separated list of integers. An entry
								// equal to Globals.Catgegory or to 0 allows the choice: with
								// category 5, "2,5" and "0" both allow it, while "2,3" does not. A
								// non-numeric entry throws, and FillGridData's handler absorbs it.
								passWordValues = selB["passWordCode"].ToString().Split(',');
								foreach(string passValue in passWordValues)
								{
									if(Globals.Catgegory == Convert.ToInt32(passValue) ||  Convert.ToInt32(passValue)==0 )
									{
										((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[15])).Items.Add(selB["SelectionB"]);
										break;
									}
								
								}
							}
						}
					} 	
				}
			}


			//Selection B
			string strSelectionB = dr["ElemSelectionB"].ToString();

			// Selection B follows the same rule as selection A: the master value is always shown,
			// and an empty stored value is filled in from it.
			if(strSelectionB != "")
				((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[15])).Value = drROElement["SelectionB"];
			else
			{
				if(drROElement != null)
				{
					((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[15])).Value = drROElement["SelectionB"];
					dr["ElemSelectionB"] = drROElement["SelectionB"];
				}
			}

			if(drROElement["SelectionA"] != null)
			{
				if(drROElement["SelectionB"] != null)
				{
					// The model combo is rebound on every call to the elements matching the master
					// element's selection pair and the current category.
					DAL objSQL = new DAL();
                    DataTable dt =
                        objSQL.GetSelectionBElements(drROElement["SelectionA"].ToString(), drROElement["SelectionB"].ToString(),Globals.Catgegory);
                    ((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[3])).DataSource = dt;
                    ((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[3])).DisplayMember = "strModel";
                    ((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[3])).ValueMember = "nElementNumber";
				}
			}
			// An ElementID of 0 leaves the model cell empty; otherwise the master element's model
			// name is selected.
			if(intROElement!=0 && drROElement != null)
				((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[3])).Value = drROElement["strModel"];
			else
				((DataGridViewComboBoxCell)(dg.Rows[ctr].Cells[3])).Value = null;

		}
        #endregion
    }
}
