/*
 * Handles the EDI form's water data, CSV import and export, and calculation, all through shared
 * static tables and streams in WinflowsData, FlowsheetData and Globals. Import reads a CSV by line
 * position into the ion grid, the parameter labels and the two EDI grids. In stand-alone mode it
 * also writes the feed analysis and stream 0, then balances and recomputes saturation. Export
 * writes the same positional layout, so an exported file can be read back. CalculateEDI runs a
 * chain of validators, fills stream 43, calls the EDI calculation on WinflowsData.EDI and reloads
 * the grids. CheckForNegConcPressEror then derives the pressure warnings from the results.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL;

namespace AppUI
{
    /// <summary>
    /// Independent EDI Unit operation class
    /// </summary>
    public partial class EDI : UnitOps
    {
        #region Private methods

        /// <summary>
        /// Leaves the input tab only when the composition passes both checks. Row 16 of
        /// dtStreamComposition, which the warning calls boron, must not exceed 0.3 mg/l. The pH
        /// label must lie within 4–11. On either failure a message is shown and the tab stays where
        /// it is.
        /// </summary>
        private void btnCommit_Click(object sender, EventArgs e)
        {
            // Only a stand-alone EDI takes its feed source from the ion library combo. In a
            // flowsheet the feed comes from upstream.
            if (FlowsheetData.isEDIStandAlone)
                FlowsheetData.FeedSource = Convert.ToInt32(cmbIonLibrary.SelectedValue);
            if (dtStreamComposition != null && Convert.ToDouble(dtStreamComposition.Rows[16]["mg/l"]) > 0.3)
            {
                if (Globals.cmbLanguage == "English")
                {
                    MessageBox.Show("Boron concentration is above the maximum allowed, contact Prironex WT&S personnel.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("硼浓度高于允许的最大值，请联系Veolia WT＆S人员", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // An empty pH label skips the range check and goes straight to the output tab.
                if (!string.IsNullOrEmpty(lblPH.Text))
                {
                    double ph = Convert.ToDouble(lblPH.Text);
                    if (ph < 4.0 || ph > 11.0)
                    {
                        if (Globals.cmbLanguage == "English")
                        {
                            MessageBox.Show("pH outside of allowable range(4-11)", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("pH值超出允许范围（4-11)", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                }
                tabControl1.SelectTab(tabPage2.Name);
            }
        }

        /// <summary>
        /// Loads the water analysis values into the input labels
        /// </summary>

        private void LoadInputs()
        {  
            // Needs at least one WaterAnalysis row. Temperature is stored in the internal unit and
            // converted to the display unit here. Recovery and Alkalinity are copied as stored,
            // without the two-decimal format.
            lblTemperature.Text = UnitHelper.ToExtTemp(Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["Temperature"]), UnitHelper.TempUnit).ToString("0.00");
            lblPH.Text = Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["pH"]).ToString("0.00");
            lblTDS.Text = Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["TDS"]).ToString("0.00");
            lblSDI.Text = Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["SDI"]).ToString("0.00");
            lblRecovery.Text = (WinflowsData.WaterAnalysis.Rows[0]["Recovery"]).ToString();
            lblTotalAlkalinity.Text = (WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"]).ToString();
            cmbIonLibrary.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills Ions[0..33] of stream StreamID from the molal ion library, looking up each row by
        /// key 1..34, so index i receives the row with key i + 1. Any exception ends the copy at
        /// that ion, and the remaining ions keep their previous values.
        /// </summary>
        private void UpdateStreamData()
        {
            try
            {  
                for (int cntr = 0; cntr < 34; cntr++)
                    WinflowsData.streams[StreamID].Ions[cntr] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(cntr + 1)["Molal"]);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Reads a CSV by position, in the order btnExport_Click writes: a title, a header, then 18
        /// ion lines and the system parameters. Two lines follow that are read and ignored, then
        /// one line per output row. A short or malformed file throws, and the exception is reported
        /// in a message box.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            string fn = string.Empty;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Application.StartupPath;
            ofd.Filter = "CSV File (*.CSV) | *.CSV";
            ofd.Multiselect = false;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                fn = ofd.FileName;
                string lineRead;
                StreamReader sr = null;

                try
                {
                    sr = new StreamReader(File.Open(@fn, FileMode.Open));
                    sr.ReadLine();//Read Title
                    sr.ReadLine();//Read Column Header

                    // Iterations 0–25 each read one line. Iterations 24 and 25 consume the blank
                    // line and the output titles without using them. Iteration 26 reads the whole
                    // output section in its inner loop.
                    for (int cntr = 0; cntr < 27; cntr++)
                    {
                        if (cntr < 26)
                        {
                            lineRead = sr.ReadLine();
                            string[] StarrRC = lineRead.Split(',');


                            // Columns 1–4 hold mg/l, meq/l, ppm as CaCO3 and molal; column 0, the
                            // ion name, is not read.
                            if (cntr < 9)//cations
                            {
                                dgrdWaterWork.Rows[cntr].Cells["mg/l"].Value = Convert.ToDouble(StarrRC[1]);
                                dgrdWaterWork.Rows[cntr].Cells["meq/l"].Value = Convert.ToDouble(StarrRC[2]);
                                dgrdWaterWork.Rows[cntr].Cells["PPM as CaCO3"].Value = Convert.ToDouble(StarrRC[3]);
                                dgrdWaterWork.Rows[cntr].Cells["molal"].Value = Convert.ToDouble(StarrRC[4]);
                            }
                            else if (cntr < 18 && cntr > 8)//anions
                            {
                                dgrdWaterWork.Rows[cntr +1].Cells["mg/l"].Value = Convert.ToDouble(StarrRC[1]);
                                dgrdWaterWork.Rows[cntr +1].Cells["meq/l"].Value = Convert.ToDouble(StarrRC[2]);
                                dgrdWaterWork.Rows[cntr +1].Cells["PPM as CaCO3"].Value = Convert.ToDouble(StarrRC[3]);
                                dgrdWaterWork.Rows[cntr +1].Cells["molal"].Value = Convert.ToDouble(StarrRC[4]);
                            }
                            else if (cntr == 18)
                            {
                                lblTotalAlkalinity.Text = Convert.ToDouble(StarrRC[1]).ToString("0.00");
                            }
                            else if (cntr == 19)
                            {   
                                // The file holds temperature in the internal unit, because export
                                // writes it with ToIntTemp. It is converted here for display.
                                lblTemperature.Text= UnitHelper.ToExtTemp(Convert.ToDouble(StarrRC[1]), UnitHelper.TempUnit).ToString();
                            }
                            else if (cntr == 20)
                            {
                                lblPH.Text = StarrRC[1] .ToString();
                            }
                            else if (cntr == 21)
                            {
                                lblTDS.Text = StarrRC[1].ToString();
                            }
                            else if (cntr == 22)
                            {
                                lblSDI.Text = StarrRC[1].ToString();
                            }
                            else if (cntr == 23)
                            {
                                lblRecovery.Text = StarrRC[1] .ToString();
                            }
                        }
                        else if (cntr > 25)
                        {
                            int outputIndex = 0;
                            // Reads one line per dgrdEDI3 row. Column 1 is the input value for
                            // rows that also exist in dgrdEDI1, and column 4 is always the
                            // calculated output. Rows past dgrdEDI1's count come from export lines
                            // starting ",,,", so column 4 still holds their value.
                            while (outputIndex < dgrdEDI3.RowCount)
                            {
                                lineRead = sr.ReadLine();
                                string[] StarrRCData = lineRead.Split(',');
                                if (outputIndex < dgrdEDI1.RowCount)
                                {                                   
                                    // In stand-alone mode row 1's line is consumed, but neither
                                    // grid takes its values, because continue also skips the
                                    // dgrdEDI3 assignment below.
                                    if (outputIndex == 1 && FlowsheetData.isEDIStandAlone)
                                    {
                                        outputIndex++;
                                        continue;
                                    }
                                    else//2nd Grid 
                                    {
                                        // Row 3 exported as "No Target" unchecks chk1 instead of
                                        // setting a number. CalculateEDI turns an unchecked chk1
                                        // into a value of 0.
                                        if (outputIndex == 3 && StarrRCData[1] == "No Target")
                                        {
                                            chk1.Checked = false;
                                        }
                                        else
                                        {
                                            dgrdEDI1.Rows[outputIndex].Cells["Value"].Value = Convert.ToDouble(StarrRCData[1]);
                                        }
                                    }
                                }
                                dgrdEDI3.Rows[outputIndex].Cells["Value"].Value = Convert.ToDouble(StarrRCData[4]);                                 
                                outputIndex++;
                            }
                        } 

                    }

                    // A stand-alone EDI owns the project feed. The analysis row is created if
                    // missing, otherwise its temperature, alkalinity, pH and SDI are overwritten,
                    // and stream 0 takes the same temperature, pH and alkalinity.
                    if (FlowsheetData.isEDIStandAlone)
                    {
                        WinflowsData.WAComposition.Clear();
                        double intTemperature = Convert.ToDouble(UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit));
                        if (WinflowsData.WaterAnalysis.Rows.Count == 0)
                        {
                            // A new row gets the imported temperature, pH and alkalinity plus
                            // fixed values for the remaining columns.
                            WinflowsData.WaterAnalysis.Rows.Add(intTemperature, lblPH.Text, lblTotalAlkalinity.Text, 0, 4, 0.9, 0, 0, 0, 0, 0.0, 75, 5);
                        }
                        else
                        {
                            WinflowsData.WaterAnalysis.Rows[0]["temperature"] = intTemperature;
                            WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"] = lblTotalAlkalinity.Text;
                            WinflowsData.WaterAnalysis.Rows[0]["ph"] = lblPH.Text;
                            WinflowsData.WaterAnalysis.Rows[0]["SDI"] = lblSDI.Text;
                        }

                        WinflowsData.streams[0].Temperature = Convert.ToSingle(intTemperature);
                        WinflowsData.streams[0].PH = Convert.ToSingle(lblPH.Text);
                        WinflowsData.streams[0].Alkalinity = Convert.ToSingle(lblTotalAlkalinity.Text);

                    }

                    sr.Close();
                    // Balance runs after the grids are filled and before the composition is copied
                    // below. WAComposition and stream 0 therefore receive the balanced values.
                    Balance();

                    // Only a stand-alone EDI's analysis is the project's feed (cleared above). In a
                    // flowsheet the EDI takes the RO permeate, and the project's feed analysis and
                    // stream stay as they are.
                    if (FlowsheetData.isEDIStandAlone)
                    {
                        WinflowsData.WAComposition.Load((dgrdWaterWork.DataSource as DataTable).CreateDataReader());
                        List<double> ions = new List<double>();
                        // Only the first 34 library rows, taken by position, become stream 0's ion
                        // vector. Array.Copy needs all 34, so a library with fewer rows throws.
                        for (int cntr = 0; cntr < MasterData.IonLibraryMolal.Rows.Count; cntr++)
                        {
                            if (cntr < 34)
                                ions.Add(Convert.ToDouble(MasterData.IonLibraryMolal.Rows[cntr]["molal"]));
                        }
                        Array.Copy(ions.ToArray(), WinflowsData.streams[0].Ions, 34);
                    }

                    // CalcSaturation(0) runs in both modes, after the stand-alone feed has been
                    // updated.
                    CalcSaturation(0);
                }
                catch (ApplicationException a)
                {
                    MessageBox.Show(a.Message, "EDI");
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }

                // While either add button is enabled, Commit stays disabled and Balance enabled,
                // so the user balances before moving to the output tab.
                if (btnAddCl.Enabled || btnAddNa.Enabled)
                {
                    btnCommit.Enabled = false;
                    btnBalance.Enabled = true;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the layout that btnImport_Click reads. The title and headers follow the selected
        /// language, so a Chinese export carries Chinese labels in the fields that import skips.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Application.StartupPath;
            sfd.Filter = "Comma Seperated Values (CSV)| *.csv";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                StreamWriter sw = null;

                try
                {
                    sw = new StreamWriter(File.Create(sfd.FileName), Encoding.UTF8);
                    string strIon = "";
                    string strOutput = "";

                    if (Globals.cmbLanguage == "English")
                    {
                        sw.WriteLine("EDI Water Composition");
                        strIon = "Ion,mg/l,meq/l,PPM as CaCO3, Molal";
                        strOutput = "Input / System Parameter,Value,,Calculated Output Parameter,Value";
                    }
                    else
                    {
                        sw.WriteLine("EDI水组成");
                        strIon = "离子,mg/l,meq/l,PPM as CaCO3, Molal";
                        // The Chinese output header is built from the two group box captions
                        // rather than fixed text.
                        strOutput = groupBox2.Text + ",价值,," + groupBox4.Text;
                    }
                    sw.WriteLine(strIon);
                    string ionNameExport = string.Empty;

                    foreach (DataGridViewRow dgvr in dgrdWaterWork.Rows)
                    {
                        if (Globals.cmbLanguage == "English")
                        { ionNameExport = dgvr.Cells["Ion"].Value.ToString(); }
                        else
                        { ionNameExport = dgvr.Cells["IonCh"].Value.ToString(); }
                        // Skips IonID 10 and any IonID of 20 or more. The grid's row order sets
                        // the ion line order that import maps back by position.
                        if (Convert.ToInt32(dgvr.Cells["IonID"].Value) == 10)
                        { }
                        else if (Convert.ToInt32(dgvr.Cells["IonID"].Value) < 20)
                            sw.WriteLine(ionNameExport + "," + dgvr.Cells["mg/l"].Value + "," + dgvr.Cells["meq/l"].Value + "," + dgvr.Cells["ppm as caco3"].Value + "," + dgvr.Cells["molal"].Value);
                    }
                    sw.WriteLine(TotalAlkalinity.Text + "," + lblTotalAlkalinity.Text);
                    // Temperature is written in the internal unit, not the displayed one, and
                    // import converts it back.
                    sw.WriteLine(Temperature.Text + "," + UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit).ToString("0.00"));
                    sw.WriteLine(PH.Text + "," + lblPH.Text);
                    sw.WriteLine(labelTDS.Text + "," + lblTDS.Text);
                    sw.WriteLine(am.Text + "," + lblSDI.Text);
                    sw.WriteLine(Recovery.Text + "," + lblRecovery.Text);
                    sw.WriteLine("");//empty line
                    sw.WriteLine(strOutput);//titles
                    // Each line pairs an input row from dgrdEDI1, in columns 0–1, with an output
                    // row from dgrdEDI3, in columns 3–4. Output rows beyond the input grid get
                    // three leading commas, so their value stays in column 4.
                    for (int cntr = 0; cntr < dgrdEDI3.RowCount; cntr++)
                    {
                        if (cntr < dgrdEDI1.RowCount)
                        {
                            // A target value of "0" in row 3 is written as "No Target". On import
                            // this unchecks chk1.
                            if (cntr == 3 && dgrdEDI1.Rows[cntr].Cells["Value"].Value.ToString() == "0")
                            {
                                sw.WriteLine(dgrdEDI1.Rows[cntr].Cells["Parameter"].Value.ToString() + "," + "No Target" + ",," + dgrdEDI3.Rows[cntr].Cells["Parameter"].Value.ToString() + "," + dgrdEDI3.Rows[cntr].Cells["Value"].Value.ToString());
                            }
                            else
                            {
                                sw.WriteLine(dgrdEDI1.Rows[cntr].Cells["Parameter"].Value.ToString() + "," + dgrdEDI1.Rows[cntr].Cells["Value"].Value.ToString() + ",," + dgrdEDI3.Rows[cntr].Cells["Parameter"].Value.ToString() + "," + dgrdEDI3.Rows[cntr].Cells["Value"].Value.ToString());
                            }
                        }
                        else
                            sw.WriteLine(",,," + dgrdEDI3.Rows[cntr].Cells["Parameter"].Value.ToString() + "," + dgrdEDI3.Rows[cntr].Cells["Value"].Value.ToString());
                    }

                    sw.Close();
                }
                catch (ApplicationException a)
                {
                    MessageBox.Show(a.Message, "EDI");
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "EDI");
                }
            }
        }           
       
        /// <summary>
        /// Saves the EDI inputs and records the form's choices in row 0 of EDILocator. Column 1
        /// takes a name mapped from the stack combo text; a model not listed leaves column 1
        /// unchanged. Columns 2–5 take the sub-model, co-current and recycle check states.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            UpdateDatasetEDI();
            if (chkRecycleEDI.Checked)
                FlowsheetData.EDIRecycle = true;
            else
                FlowsheetData.EDIRecycle = false;

            if (cmbStacks.SelectedItem.ToString() == "MK-3")
                WinflowsData.EDILocator.Rows[0][1] = "rdbMK3";
            else if (cmbStacks.SelectedItem.ToString() == "E-Cell-3X")
                WinflowsData.EDILocator.Rows[0][1] = "rdbEcell3X";
            else if (cmbStacks.SelectedItem.ToString() == "MK-7")
                WinflowsData.EDILocator.Rows[0][1] = "rdbMK7";
            else if(cmbStacks.SelectedItem.ToString() == "MK-3 PharmHT")
                WinflowsData.EDILocator.Rows[0][1] = "rdbMK3Pharm";
            else if (cmbStacks.SelectedItem.ToString() == "MK-3 MiniHT Pharm")
                WinflowsData.EDILocator.Rows[0][1] = "rdbMK3MiniPharm";
            else if (cmbStacks.SelectedItem.ToString() == "MK-3 MiniHT Industrial")
                WinflowsData.EDILocator.Rows[0][1] = "rdbMK3Mini";

            WinflowsData.EDILocator.Rows[0][2] = chkSubModel1.Checked;
            WinflowsData.EDILocator.Rows[0][3] = chkSubModel2.Checked;
            WinflowsData.EDILocator.Rows[0][4] = chkCoCurrentFlow.Checked;
            WinflowsData.EDILocator.Rows[0][5] = chkRecycleEDI.Checked;
        }

        private void tabPage1_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With a handler attached, the grid does not show its default error dialog for bad cell
        /// values.
        /// </summary>
        private void dgrdEDI1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Same purpose as the handler for dgrdEDI1.
        /// </summary>
        private void dgrdEDI3_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Validates the EDI inputs, runs the EDI calculation and loads the results
        /// </summary>
        public void CalculateEDI()
        {
            // A nonzero result from the calculation helper, together with error flags 133 or 161,
            // decides later whether the error dialog opens.
            double calcResult = 0;
            // In a flowsheet the EDI needs the upstream calculation to have run, shown by
            // Globals.IsEDICalculated. In stand-alone mode earlier errors are cleared before a new
            // run.
            if (!FlowsheetData.isEDIStandAlone)
            {
                if (!Globals.IsEDICalculated)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Calculate RO data first !", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("先运行RO计算！", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else
            {
                ErrorHelper.ClearAllErrors();
            }

            // Each validator reports through lblWarningNote. Non-empty text stops the run,
            // disables Calculate and zeros the output rows (16–34) so no stale results remain on
            // screen. Product flow in row 1 is checked first, then flow per stack, target
            // resistivity and feed pressure in row 6.
            ValidateProductFlow(1, Utilities.GetValue(dgrdEDI1.Rows[1].Cells["Value"].Value));
            if (lblWarningNote.Text != string.Empty)
            {
                btnCalculate.Enabled = false;
                if (WinflowsData.EDI.Rows.Count > 0)
                    LoadOutputGrid(SetZeros());
                return;
            }

            ValidateFlowPerStack(2);
            if (lblWarningNote.Text != string.Empty)
            {
                btnCalculate.Enabled = false;
                if (WinflowsData.EDI.Rows.Count > 0)
                    LoadOutputGrid(SetZeros());
                return;
            }

            ValidateTargetResistivity();
            if (lblWarningNote.Text != string.Empty)
            {
                btnCalculate.Enabled = false;
                if (WinflowsData.EDI.Rows.Count > 0)
                    LoadOutputGrid(SetZeros());
                return;
            }

            ValidateFeedPresure(Utilities.GetValue(dgrdEDI1.Rows[6].Cells["Value"].Value));
            if (lblWarningNote.Text != string.Empty)
            {
                btnCalculate.Enabled = false;
                if (WinflowsData.EDI.Rows.Count > 0)
                    LoadOutputGrid(SetZeros());
                return;
            }

            // The RO permeate pressure in row 7 applies only when the EDI takes RO permeate in a
            // flowsheet.
            if (!FlowsheetData.isEDIStandAlone)
            {
                ValidateROPermeateFeedPresure(Utilities.GetValue(dgrdEDI1.Rows[7].Cells["Value"].Value));
                if (lblWarningNote.Text != string.Empty)
                {
                    btnCalculate.Enabled = false;
                    if (WinflowsData.EDI.Rows.Count > 0)
                        LoadOutputGrid(SetZeros());
                    return;
                }
            }

            // Hardness is the sum of the first two composition rows in ppm as CaCO3, for example
            // 2.0 + 1.5 = 3.5. It is written into input row 13 before being validated.
            double hardness = Convert.ToDouble(dtStreamComposition.Rows[0]["ppm as CaCO3"]) + Convert.ToDouble(dtStreamComposition.Rows[1]["ppm as CaCO3"]);
            dgrdEDI1.Rows[13].Cells["Value"].Value = hardness;
            ValidateHardness(hardness);
            if (lblWarningNote.Text != string.Empty)
            {
                btnCalculate.Enabled = false;
                if (WinflowsData.EDI.Rows.Count > 0)
                    LoadOutputGrid(SetZeros());
                return;
            }

            // When m_isStatus is false, stream 43 is rebuilt from the labels in internal units.
            // Its ions come from the stream that EDILocator column 0 names: source 32 or 76 both
            // read stream 32. Any other source leaves the ions zeroed by ZeroStream.
            UpdateDatasetEDI();
            if (!m_isStatus)
            {
                StreamsHelper.ZeroStream(43);
                WinflowsData.streams[43].Flow = Convert.ToSingle(outputFlow);
                WinflowsData.streams[43].PH = Utilities.GetValue(lblPH.Text);
                WinflowsData.streams[43].Temperature = Utilities.GetValue(UnitHelper.ToIntTemp(Utilities.GetValue(lblTemperature.Text), UnitHelper.TempUnit));
                WinflowsData.streams[43].Alkalinity = Utilities.GetValue(lblTotalAlkalinity.Text);
                WinflowsData.streams[43].SDI = Utilities.GetValue(lblSDI.Text);

                int sourceStream = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                if (sourceStream == 32 || sourceStream == 76)
                    Array.Copy(WinflowsData.streams[32].Ions, WinflowsData.streams[43].Ions, 34);
                else if (sourceStream == 46)
                    Array.Copy(WinflowsData.streams[46].Ions, WinflowsData.streams[43].Ions, 34);
                else if (sourceStream == 47)
                    Array.Copy(WinflowsData.streams[47].Ions, WinflowsData.streams[43].Ions, 34);
            }

            DataRow flowSpecification = WinflowsData.FlowSpecification.Rows[0];
            // Except for the two pharm models, row 3 follows chk1. Unchecked forces 0, meaning no
            // target. Checked with a stored 0 defaults to 5.
            if (!Globals.EDI_MK_Pharm && !Globals.EDI_MK3_Mini_Pharm)
            {
                if (!chk1.Checked)
                {
                    WinflowsData.EDI.Rows[3]["Value"] = 0;
                }
                else if (Convert.ToDouble(WinflowsData.EDI.Rows[3]["Value"]) == 0)
                {
                    WinflowsData.EDI.Rows[3]["Value"] = 5;
                }
            }

            if (FlowsheetData.isEDIStandAlone)
            {
                // In stand-alone mode stream 0, the feed written on import, is copied into stream
                // 43 first. A positive Product flow in FlowSpecification selects the stand-alone
                // calculation.
                StreamsHelper.CopyStream(0, 43, false);
                if (Convert.ToDouble(flowSpecification["Product"]) > 0)
                    calcResult = CalcsHelper.CalculateEDIInStandAlone(WinflowsData.EDI, 43);
                else
                    calcResult = CalcsHelper.CalculateEDI(WinflowsData.EDI, 43);
            }
            else
                calcResult = CalcsHelper.CalculateEDI(WinflowsData.EDI, 43);

            // A pH outside 4–11 still runs the calculation, but sets error 150 and zeros rows
            // 16–34 in WinflowsData.EDI itself. The copies loaded below therefore show zeros.
            if (Convert.ToDouble(lblPH.Text) < 4.0 || Convert.ToDouble(lblPH.Text) > 11.0)
            {
                ErrorHelper.SetError(150);
                SetZeros();
            }

            // The grids receive copies, so later grid edits do not write into WinflowsData.EDI.
            LoadEDIValueGrid(WinflowsData.EDI.Copy());
            LoadOutputGrid(WinflowsData.EDI.Copy());
            HardnessWarning();

            // Row validation stops at the first row that fails.
            foreach (DataGridViewRow row in dgrdEDI1.Rows)
            {
                if (!ValidateEDI(row.Index))
                    break;
            }

            // The error icon is cleared first and may be set again by the pressure check that
            // follows.
            errorProvider1.SetError(lblWarningNote, string.Empty);
            CheckForNegConcPressEror();
            btnOK.Focus();

            // The error dialog opens in stand-alone mode, or in a flowsheet only when the run came
            // from the Calculate button, which sets isEDICalculate.
            if ((calcResult != 0 || ErrorHelper.boolError[133] || ErrorHelper.boolError[161]) && (FlowsheetData.isEDIStandAlone || isEDICalculate))
            {
                CalcErrors calcErrors = new CalcErrors(true);
                calcErrors.ShowDialog();
            }

            // For the MK-3 Mini pharm model, output rows 2–5 are hidden. They are still written by
            // export.
            if (Globals.EDI_MK3_Mini_Pharm)
            {
                dgrdEDI3.Rows[2].Visible = false;
                dgrdEDI3.Rows[3].Visible = false;
                dgrdEDI3.Rows[4].Visible = false;
                dgrdEDI3.Rows[5].Visible = false;
            }
            dgrdEDI1.Columns[6].Width = 95;
        }

        /// <summary>
        /// Warns about negative product outlet and concentrate bleed pressures
        /// </summary>
        private void CheckForNegConcPressEror()
        {
            double outletPressure = 0;
            FlowsheetData.EDIStackModel = cmbStacks.SelectedItem.ToString();
            // Row 17 at zero means no calculated results, for example after SetZeros, so neither
            // pressure check runs. The first check converts the product pressure in row 32 with
            // unit code 1 and warns under 1, setting or clearing error 170.
            if (Utilities.GetValue(WinflowsData.EDI.Rows[17]["Value"]) == 0f)
                return;

            float productPressure = Utilities.GetValue(WinflowsData.EDI.Rows[32]["Value"]);
            outletPressure = UnitHelper.ToExtPres(Convert.ToDouble(productPressure), 1);
            double productPressureExt = 0;
            if (outletPressure < 1)
            {
                if (Globals.cmbLanguage == "English")
                    lblWarningNote.Text = "Negative Predicted Product Outlet Pressure.Recommended to increase Feed Pressure.";
                else
                    lblWarningNote.Text = "警告！！预测产品出口压力为负。建议增加进料压力。";
                errorProvider1.SetError(lblWarningNote, lblWarningNote.Text);
                ErrorHelper.SetError(170);
            }
            else
            {
                ErrorHelper.ClearErrors(170);
                lblWarningNote.Text = "";
                errorProvider1.SetError(lblWarningNote, string.Empty);
            }

            productPressureExt = UnitHelper.ToExtPres(Convert.ToDouble(productPressure), 9);
            double flowPerStack = 0;
            // Flow per stack divides the concentrate flow in row 34, in display units, by the
            // stack count in row 26. Any flow unit other than 5 also gets the factor 4.40287; e.g.
            // 8 / 4 × 4.40287 ≈ 8.81.
            double concentrateFlow = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.EDI.Rows[34]["Value"]), UnitHelper.FlowUnit);
            if (UnitHelper.FlowUnit == 5)
                flowPerStack = concentrateFlow / Convert.ToDouble(WinflowsData.EDI.Rows[26]["Value"]);
            else
                flowPerStack = concentrateFlow / Convert.ToDouble(WinflowsData.EDI.Rows[26]["Value"]) * 4.40287;

            double stackFlowFactor;
            // Each model group has its own divisor, and the drop is at least 10. For an MK-3 with
            // flow per stack 2.0: 2.0 / 0.4 = 5, and 5 × 4 = 20, so the drop is 20. With flow per
            // stack 0.8: 0.8 / 0.4 = 2, and 2 × 4 = 8, so the drop is 10.
            if (FlowsheetData.EDIStackModel == "MK-3" || FlowsheetData.EDIStackModel == "MK-3 PharmHT")
                stackFlowFactor = flowPerStack / 0.4;
            else if (FlowsheetData.EDIStackModel == "E-Cell-3X" || FlowsheetData.EDIStackModel == "MK-7")
                stackFlowFactor = flowPerStack / 0.57;
            else
                stackFlowFactor = flowPerStack / 0.1333;

            double pressureDrop = Math.Max(10.0, stackFlowFactor * 4.0);
            // Counter-current subtracts the drop plus 5, divided by 14.504, from the product
            // pressure. Co-current adds the drop divided by 14.504. For example, 3 − (10 + 5) /
            // 14.504 ≈ 1.966 before the final conversion. A non-positive product pressure keeps
            // the first check's value.
            if (productPressureExt > 0)
            {
                if (!Globals.EDICoCurrentFlow)
                    outletPressure = Math.Round(UnitHelper.ToExtPres(productPressureExt - (pressureDrop + 5.0) / 14.504, 1), 2);
                else
                    outletPressure = Math.Round(UnitHelper.ToExtPres(productPressureExt + pressureDrop / 14.504, 1), 2);
            }

            // This second check sets the final label text and error 169. Its else branch also
            // clears any text the first check left.
            if (outletPressure < 1)
            {
                ErrorHelper.SetError(169);
                if (Globals.cmbLanguage == "English")
                    lblWarningNote.Text = "WARNING!! Negative Concentrate Bleed Pressure.Recommended to increase Feed Pressure.";
                else
                    lblWarningNote.Text = "警告！！ 负浓缩液排出压力。建议增加进料压力。";
                errorProvider1.SetError(lblWarningNote, lblWarningNote.Text);
            }
            else
            {
                ErrorHelper.ClearErrors(169);
                lblWarningNote.Text = "";
                errorProvider1.SetError(lblWarningNote, string.Empty);
            }
        }

        /// <summary>
        /// Clears the calculated output values of the EDI table
        /// </summary>
        private DataTable SetZeros()
        {
            // Zeros rows 16–34 (19 rows) of the shared table in place and returns that same
            // instance. A non-empty table must therefore hold at least 35 rows.
            DataTable ediTable = WinflowsData.EDI;
            if (ediTable.Rows.Count > 0)
            {
                for (int row = 16; row <= 34; row++)
                    ediTable.Rows[row]["Value"] = 0;
            }
            return ediTable;
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // The flag exists only for this call, so the error dialog in CalculateEDI opens in
            // flowsheet mode only on a direct click.
            isEDICalculate = true;
            CalculateEDI();
            isEDICalculate = false;
        }

        private void lblTDS_Enter(object sender, EventArgs e)
        {
            // Keeps the TDS value as it was before the user edits the field.
            tdsOld = Utilities.GetValue(lblTDS.Text);
        }
    }
}
