/*
 * Saves the flowsheet project to an XML file and fills the single-pass flow fields on the form.
 * CheckROData tests the pass, bank and element tables for completeness and for references to
 * elements that no longer exist. SaveDiagram gets a file name, asking for one when none is set,
 * then calls UpdateFlowsheetState to copy the form's configuration flags into the FlowSheet row
 * before it commits and writes the WinflowsData dataset. UpdateFlowRates picks a flow routine from
 * the configuration flags and then copies the feed, product and concentrate boxes into Globals.
 * For a single stage, values come either from the WinflowsData.streams array or from
 * Calculation.CalculateSingleStageFlows, and the specified pump discharge pressure option then
 * overrides several of them with stream values.
 */
using System;
using System.Windows.Forms;
using System.Data;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        #region Code to Save Diagram...

        /// <summary>
        /// Returns false if any pass from 1 to the pass count has no ROData row or zero banks, or
        /// if any bank has no ROElementData row keyed (pass, bank) or has a zero Vessel, Element or
        /// ElementID. It also returns false if a nonzero ElementID is missing from
        /// MasterData.Elements. For example, a two-stage sheet needs ROData rows 1 and 2, and each
        /// of their banks needs an element row.
        /// </summary>
        private bool CheckROData()
        {
            bool valueOK = true;
            int passes = 1;

            // The three-pass test runs second, so if a two-pass flag and a three-pass flag are
            // both set, the count is 3. Any other layout keeps 1 pass.
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage) passes = 2;
            if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass) passes = 3;

            DataRow dt;
            for (int p = 1; p <= passes; p++)
            {
                dt = WinflowsData.ROData.Rows.Find(p);
                if (dt == null) { valueOK = false; break; }
                int banks = Convert.ToInt32(dt["NumBanks"]);
                if (banks == 0) { valueOK = false; break; }
                for (int b = 1; b <= banks; b++)
                {
                    dt = WinflowsData.ROElementData.Rows.Find(new object[] { p, b });
                    // This break leaves only the bank loop; the check after the loop then stops
                    // the pass loop.
                    if (dt == null) { valueOK = false; break; }
                    if (Utilities.GetValue(dt["Vessel"]) == 0 || Utilities.GetValue(dt["Element"]) == 0 ||
                                         Utilities.GetValue(dt["ElementID"]) == 0) { valueOK = false; break; }
                }
                if (!valueOK) { break; }
            }

            // The element check runs even when the checks above have already failed. It covers
            // every element row in the table, including banks that lie beyond the current pass
            // count.
            DataRow[] dr = WinflowsData.ROElementData.Select("ElementID <> 0");
            foreach (DataRow r in dr)
            {
                if (Convert.ToInt32(r["ElementID"]) != 0)
                {
                    if (MasterData.Elements.Rows.Find(r["ElementID"]) == null)
                    {
                        valueOK = false; // check if there are elements that have been deleted.
                        break;
                    }
                }
            }
            return valueOK;
        }

        public void SaveDiagram()
        {
            // Only an empty name opens the dialog. A null name skips the dialog; the flags are
            // still copied, but the null test below then returns without writing anything.
            if (m_FileName == string.Empty)
            {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.AddExtension = true;
                dlgSave.Filter = "WinFlows Files (*.win)| *.win";
                // The first ProjectInfo row's project name is offered as the default file name.
                if (WinflowsData.ProjectInfo.Rows.Count > 0)
                    dlgSave.FileName = WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString();
                // A cancelled dialog returns before any flowsheet state is touched, so the file
                // name stays empty.
                if (dlgSave.ShowDialog() == DialogResult.OK)
                    m_FileName = dlgSave.FileName;
                else
                    return;
            }
            // The flags are copied into the FlowSheet table before the write, so the saved XML
            // holds the current configuration.
            UpdateFlowsheetState();
            if (m_FileName != null)
            {
                if (m_FileName != string.Empty)
                {
                    this.Text = System.IO.Path.GetFileName(m_FileName);
                    // When there is no project row, one is created with the file name (without its
                    // extension) as the project name and empty strings in the other columns. An
                    // existing row only gets that name if its ProjectName is blank, so a name the
                    // user entered is kept. For example, "Plant.win" gives "Plant".
                    if (WinflowsData.ProjectInfo.Rows.Count == 0)
                        WinflowsData.ProjectInfo.Rows.Add(new object[] { System.IO.Path.GetFileNameWithoutExtension(m_FileName), "", "", "", "", "" });
                    else
                    {
                        string s = "";
                        s = System.IO.Path.GetFileNameWithoutExtension(m_FileName);
                        if (WinflowsData.ProjectInfo.Rows[0]["ProjectName"].ToString() == string.Empty)
                            WinflowsData.ProjectInfo.Rows[0]["ProjectName"] = s;
                    }

                    // isCalculateFirstTime reads false while the analyzer is built and its changes
                    // are committed. It is then set to true, whatever value it held before.
                    if (FlowsheetData.isArgoAnalyzer)
                    {
                        FlowsheetData.isCalculateFirstTime = false;
                        ArgoAnalyzer argoAnalyzer = new ArgoAnalyzer(m_projectNumber, m_isNew, false, (int)ArgoAnalyzer.FormType.ArgoAnalyzer);
                        argoAnalyzer.AcceptChanges(true);
                        FlowsheetData.isCalculateFirstTime = true;
                    }
                    // AcceptChanges marks every row unchanged before the dataset is written.
                    // isProgramSaved is set only after WriteXml returns, so a write that throws
                    // leaves the flag as it was.
                    WinflowsData.WinflowsDataBase.AcceptChanges();
                    WinflowsData.WinflowsDataBase.WriteXml(m_FileName);
                    isProgramSaved = true;
                    return;
                }
            }
        }

        private void UpdateFlowsheetState()
        {
            // An empty table gets a row with key 1 and every flag column false, so the Find(1)
            // below has a row to return.
            if (WinflowsData.FlowSheet.Rows.Count == 0)
                WinflowsData.FlowSheet.Rows.Add(new object[] {1, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false,
                        false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false});

            // All configuration flags are stored in this single row, keyed 1.
            DataRow dr = WinflowsData.FlowSheet.Rows.Find(1);

            dr["issinglestage"] = FlowsheetData.isSingleStage;
            dr["isTwoPass"] = FlowsheetData.isTwoPass;
            dr["isTwoStage"] = FlowsheetData.isTwoStage;
            dr["isThreePass"] = FlowsheetData.isThreePass;
            dr["isThreePassInter"] = FlowsheetData.isThreePassInter;
            dr["isFeedPreDose"] = FlowsheetData.isFeedPreDose;
            dr["isFeedAfterDose"] = FlowsheetData.isFeedAfterDose;
            dr["isInterDose"] = FlowsheetData.isInterDose;
            dr["isPreProductDose"] = FlowsheetData.isPreProductDose;
            dr["isProductDose"] = FlowsheetData.isProductDose;
            dr["isProduct1Dose"] = FlowsheetData.isProduct1Dose;
            dr["isFeedStripper"] = FlowsheetData.isFeedStripper;
            dr["isInterStripper"] = FlowsheetData.isInterStripper;
            dr["isPreProductstripper"] = FlowsheetData.isPreProductStripper;
            dr["isProductStripper"] = FlowsheetData.isProductStripper;
            dr["isFeedByPass"] = FlowsheetData.isFeedByPass;
            dr["isRecycle"] = FlowsheetData.isRecycle;
            dr["isInterPump"] = FlowsheetData.isInterPump;
            dr["isPreProductPump"] = FlowsheetData.isPreProductPump;
            // EDI, ERI, turbo and Pelton come from the toolbar buttons' checked state, not from
            // FlowsheetData.
            dr["isEDI"] = EDITSButton.Checked;
            dr["isFeedOK"] = FlowsheetData.isFeedOK;
            dr["isFlowRateOK"] = FlowsheetData.isFlowRatesOK;
            dr["isArrayOK"] = FlowsheetData.isArrayOK;
            dr["isArgoFeed"] = FlowsheetData.isArgoAnalyzer;
            dr["isArgoConc"] = FlowsheetData.isArgoConc;
            dr["isERI"] = ERITSButton.Checked;
            dr["isTurbo"] = TurboTSButton.Checked;
            // TurboStage is 0 whenever the turbo button is unchecked; otherwise it holds
            // Globals.TurboOnStage.
            if (!TurboTSButton.Checked)
                dr["TurboStage"] = 0;
            else
                dr["TurboStage"] = Globals.TurboOnStage;

            dr["isPelton"] = PeltonTSButton.Checked;
            dr["isCF"] = FlowsheetData.isCF;
            dr["isPermeateRecycle"] = FlowsheetData.isPermeateRecycle;
            dr["isDAPC"] = Globals.isDAPC;
            dr["IsROPumpSpecified"] = Globals.isRO1PumpDischargePressure;
            // PermRecycleOpt is always written as 0, whatever the permeate recycle flag holds.
            dr["PermRecycleOpt"] = 0; // no permeate recycle for 3-P
            dr["IsUFActive"] = FlowsheetData.isUF;
            dr["RackCategory"] = FlowsheetData.RackCategory;
            dr["isStandAlone"] = FlowsheetData.isEDIStandAlone;
        }

        #endregion

        #region Calculations.........

        /// <summary>
        /// The first flag that matches wins, in the order single stage, two stage, two pass, three
        /// pass. If no flag is set, no flow routine runs and only the box values are read back.
        /// </summary>
        private void UpdateFlowRates()
        {
            if (FlowsheetData.isSingleStage)
                UpdateSingleStageFlows();
            else if (FlowsheetData.isTwoStage)
                UpdateTwoStageFlows();
            else if (FlowsheetData.isTwoPass)
                UpdateTwoPassFlows();
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                UpdateThreePassFlows();
            Globals.FeedOptedFlow = Convert.ToDouble(txtFeedFlow.Text);
            Globals.ProdOptedFlow = Convert.ToDouble(txtProduct.Text);
            Globals.ConcOptedFlow = Convert.ToDouble(txtConcentrate.Text);
        }

        private void UpdateSingleStageFlows()
        {
            float[] SingleStageArray = new float[14];
            string flowUnit = UnitHelper.GetUnitName((short)UnitHelper.MEASReport.Flow, UnitHelper.FlowUnit);

            // A default FlowSpecification row is added so that later reads of Rows[0]["Recovery1"]
            // have a row to read.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });

            string format = "0.00";
            // When FlowUnit is 13, four decimals are shown instead of two. The same rule is
            // repeated wherever a format is chosen below.
            if (UnitHelper.FlowUnit == 13) format = "0.0000";

            // Every MainPanel control with a non-empty Tag has its text set to the flow unit name.
            // Convert.ToString turns a null Tag into an empty string, so untagged controls are
            // left alone.
            foreach (Control ctl in MainPanel.Controls)
            {
                if (Convert.ToString(ctl.Tag) != string.Empty)
                    ctl.Text = flowUnit;
            }
            
            // Stream values are used only when the streams array exists and isCalculateFirstTime
            // is true; otherwise the flows are recalculated.
            if (WinflowsData.streams != null && FlowsheetData.isCalculateFirstTime)
            {
                UpdateSinglePassUsingStreams();
            }
            else
            {


                // The result is indexed by position: 0 is shown as feed, 1 as feed bypass, 6 as
                // RO1 feed, 7 as recycle, 8 as pass 1 concentrate, 10 plus 11 as RO1 permeate, 11
                // as split, 17 as product and 18 as concentrate.
                SingleStageArray = Calculation.CalculateSingleStageFlows();
                txtFeedFlow.Text = UnitHelper.ToExtFlow(SingleStageArray[0], UnitHelper.FlowUnit).ToString(format);
                // FeedFlow keeps the same text as the feed box, using the same precision rule.
                if (UnitHelper.FlowUnit == 13)
                    FeedFlow = UnitHelper.ToExtFlow(SingleStageArray[0], UnitHelper.FlowUnit).ToString("0.0000");
                else
                    FeedFlow = UnitHelper.ToExtFlow(SingleStageArray[0], UnitHelper.FlowUnit).ToString("0.00");
                txtFeedByPass.Text = UnitHelper.ToExtFlow(SingleStageArray[1], UnitHelper.FlowUnit).ToString(format);
                txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                lblPass1Conc.Text = UnitHelper.ToExtFlow(SingleStageArray[8], UnitHelper.FlowUnit).ToString(format);

                if (UnitHelper.FlowUnit == 13)
                    ProdFlow = UnitHelper.ToExtFlow(SingleStageArray[17], UnitHelper.FlowUnit).ToString("0.0000");
                else
                    ProdFlow = UnitHelper.ToExtFlow(SingleStageArray[17], UnitHelper.FlowUnit).ToString("0.00");
                txtProduct.Text = UnitHelper.ToExtFlow(SingleStageArray[17], UnitHelper.FlowUnit).ToString(format);
                txtConcentrate.Text = UnitHelper.ToExtFlow(SingleStageArray[18], UnitHelper.FlowUnit).ToString(format);
                lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(SingleStageArray[6], UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                lblRO1PermFlow.Text = UnitHelper.ToExtFlow(SingleStageArray[10] + SingleStageArray[11], UnitHelper.FlowUnit).ToString(format) +
                    " " + flowUnit;

                // GetUpperBound(0) > 0 requires at least two streams. Stream 54 is shown as the
                // permeate recycle flow and is added to index 6, so the RO1 feed label includes
                // the recycled flow.
                if (FlowsheetData.isPermeateRecycle)
                {
                    if (WinflowsData.streams != null)
                        if (WinflowsData.streams.GetUpperBound(0 ) > 0)
                        {
                            double RecFlow = StreamsHelper.GetStreamFlow(54);
                            lblPermeateRec.Text = UnitHelper.ToExtFlow(RecFlow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                            RecFlow += SingleStageArray[6];
                            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(RecFlow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;// adding the recycle to get the actual feed to 
                        }                                                                          // first pressure vessel from pump
                }

                lblRecycle1Flow.Text = UnitHelper.ToExtFlow(SingleStageArray[7], UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                label8.Text = UnitHelper.ToExtFlow(SingleStageArray[11], UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                // Split1Flow always uses two decimals, even when the labels use four.
                Split1Flow = UnitHelper.ToExtFlow(SingleStageArray[11], UnitHelper.FlowUnit).ToString("0.00");
                label11.Text = UnitHelper.ToExtFlow(SingleStageArray[11], UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;

                // With a specified pump discharge pressure, concentrate and product are taken from
                // streams 34 and 33. The permeate label is first set from stream 33 and then
                // overwritten with stream 30, and a NaN flow is shown as 0.
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.streams != null)
                        if (WinflowsData.streams.GetUpperBound(0) > 0)
                        {
                            double flow = StreamsHelper.GetStreamFlow(34);
                            txtConcentrate.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format);

                            flow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(33), UnitHelper.FlowUnit);
                            if (double.IsNaN(flow)) flow = 0.0;
                            // The product text uses two decimals here whatever the flow unit is.
                            ProdFlow = txtProduct.Text = string.Format("{0:0.00}", flow);
                            lblRO1PermFlow.Text = string.Format("{0:0.00}", flow) + " " + flowUnit;

                            flow = StreamsHelper.GetStreamFlow(30);
                            if (double.IsNaN(flow)) flow = 0.0;
                            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;

                            // Here flow becomes stream 67, so the feed bypass sum below adds
                            // stream 67 instead of stream 30.
                            if (FlowsheetData.IsByPassPerm1)
                            {
                                flow = StreamsHelper.GetStreamFlow(67);
                                if (double.IsNaN(flow)) flow = 0.0;
                                label11.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                            }

                            if (FlowsheetData.isFeedByPass)
                            {
                                // Index 1 and flow are both in internal units and are converted
                                // after they are added. For example, a bypass of 10 plus a stream
                                // flow of 80 gives 90 before conversion.
                                txtProduct.Text = UnitHelper.ToExtFlow(SingleStageArray[1] + flow, UnitHelper.FlowUnit).ToString(format);

                            }
                        }
                }
                // This runs after the pump branch, so with the permeate bypass on, the RO1
                // permeate label goes back to index 10 plus 11 even if stream 30 was shown above.
                if (FlowsheetData.IsByPassPerm1)
                {
                    lblRO1PermFlow.Text = UnitHelper.ToExtFlow(SingleStageArray[10] + SingleStageArray[11], UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                }
                // For an OSM file, the recovery is recalculated once from the shown recovery, feed
                // and recycle, and written back to FlowSpecification as text. The flag is then
                // cleared, so later refreshes skip this step.
                if (Globals.IsOSMfile)
                {
                    Globals.IsOSMFileOK = true;
                    txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(SingleStageArray[0], UnitHelper.FlowUnit),
                        UnitHelper.ToExtFlow(SingleStageArray[7], UnitHelper.FlowUnit)));
                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                    Globals.IsOSMfile = false;
                }

                // The array's feed is total feed minus feed bypass, for example 100 minus 10 gives
                // 90. With a zero bypass both branches give the same value.
                float feed = 0;
                if (SingleStageArray[1] != 0)
                    feed = SingleStageArray[0] - SingleStageArray[1];
                else
                    feed = SingleStageArray[0];

                // This sets Globals.ArrayRecovery1, which is read just below. The last argument is
                // false here, while the streams path passes isCalculateFirstTime.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(SingleStageArray[10], UnitHelper.FlowUnit),
                                      UnitHelper.ToExtFlow(feed, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(SingleStageArray[7], UnitHelper.FlowUnit), 
                                      UnitHelper.ToExtFlow(SingleStageArray[11], UnitHelper.FlowUnit), 1, false);
                // A NaN recovery is shown as "0.00". The argument is a string, so the numeric
                // format has no effect on it.
                if (double.IsNaN(Globals.ArrayRecovery1))
                {
                    txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
                }
                else
                {
                    txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
                }

                // With a specified pump discharge pressure, the array recovery box is replaced by
                // the whole flowsheet recovery, shown with one decimal.
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.streams != null)
                    {
                        float recovery = Utilities.GetFlowSheetRecovery();
                        txtArrRecovery1.Text = string.Format("{0:0.0}", recovery);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the same fields as the calculated path, but reads them straight from the streams
        /// array. The array must hold at least indexes 0 to 34, and FlowSpecification must already
        /// have a row; the caller adds that row before calling.
        /// </summary>
        private void UpdateSinglePassUsingStreams()
        {
            string format = "0.00";
            if (UnitHelper.FlowUnit == 13) format = "0.0000";
            string flowUnit = UnitHelper.GetUnitName((short)UnitHelper.MEASReport.Flow, UnitHelper.FlowUnit);
           
            // Streams 0, 1, 6, 7, 8, 30, 33 and 34 are shown as feed, feed bypass, RO1 feed,
            // recycle, pass 1 concentrate, RO1 permeate, product and concentrate.
            txtFeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(format);
            FeedFlow = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(format);
            txtFeedByPass.Text = UnitHelper.ToExtFlow(WinflowsData.streams[1].Flow, UnitHelper.FlowUnit).ToString(format);
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            lblPass1Conc.Text = UnitHelper.ToExtFlow(WinflowsData.streams[8].Flow, UnitHelper.FlowUnit).ToString(format);
            if (UnitHelper.FlowUnit == 13)
                ProdFlow = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString("0.0000");
            else
                ProdFlow = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString("0.00");
            txtProduct.Text = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString(format);
            txtConcentrate.Text = UnitHelper.ToExtFlow(WinflowsData.streams[34].Flow, UnitHelper.FlowUnit).ToString(format);
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[30].Flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;

            // Unlike the calculated path, the recycle flow is only shown here and is not added to
            // the RO1 feed label.
            if (FlowsheetData.isPermeateRecycle)
            {
                if (WinflowsData.streams != null)
                    if (WinflowsData.streams.GetUpperBound(0) > 0)
                    {
                        double RecFlow = StreamsHelper.GetStreamFlow(54);
                        lblPermeateRec.Text = UnitHelper.ToExtFlow(RecFlow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                    }
            }

            // The split values come from ROData pass 1. A positive SplitFlow sets label8 and
            // Split1Flow, and a positive SplitProduct then overrides Split1Flow and sets label11.
            // If neither is positive, Split1Flow keeps its earlier value. For example, SplitFlow 5
            // and SplitProduct 3 leave Split1Flow converted from 3.
            DataRow dr = WinflowsData.ROData.Rows.Find(1);
            if (dr != null)
            {
                if (Utilities.GetValue(dr["SplitFlow"]) > 0)
                {
                    label8.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["SplitFlow"]), UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                    Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(dr["SplitFlow"]), UnitHelper.FlowUnit).ToString(format);
                }
                if (Utilities.GetValue(dr["SplitProduct"]) > 0)
                {
                    Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(dr["SplitProduct"]), UnitHelper.FlowUnit).ToString(format);
                    label11.Text = UnitHelper.ToExtFlow(Utilities.GetValue(dr["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00")
                        + " " + flowUnit;
                }
            }

            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;

            if (Globals.isRO1PumpDischargePressure)
            {
                if (WinflowsData.streams != null)
                    if (WinflowsData.streams.GetUpperBound(0) > 0)
                    {
                        double flow = StreamsHelper.GetStreamFlow(34);
                        txtConcentrate.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format);

                        flow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(33), UnitHelper.FlowUnit);
                        if (double.IsNaN(flow)) flow = 0.0;
                        // Unlike the calculated path, the product text here follows the
                        // four-decimal rule when FlowUnit is 13.
                        string us;
                        if (UnitHelper.FlowUnit == 13)
                            ProdFlow = txtProduct.Text = us = string.Format("{0:0.0000}", flow);
                        else
                            ProdFlow = txtProduct.Text = us = string.Format("{0:0.00}", flow);
                        lblRO1PermFlow.Text = string.Format("{0:0.00}", flow) + " " + flowUnit;

                        flow = StreamsHelper.GetStreamFlow(30);
                        if (double.IsNaN(flow)) flow = 0.0;
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;

                        if (FlowsheetData.IsByPassPerm1)
                        {
                            flow = StreamsHelper.GetStreamFlow(67);
                            if (double.IsNaN(flow)) flow = 0.0;
                            label11.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format) + " " + flowUnit;
                        }

                        if (FlowsheetData.isFeedByPass)
                        {
                            // flow holds stream 67 if the permeate bypass is on and stream 30
                            // otherwise. It is added to feed bypass stream 1 in internal units
                            // before conversion.
                            txtProduct.Text = UnitHelper.ToExtFlow(WinflowsData.streams[1].Flow + flow, UnitHelper.FlowUnit).ToString(format);

                        }
                    }
            }
            // Same one-time OSM recovery update as in the calculated path, here using streams 0
            // and 7 as feed and recycle.
            if (Globals.IsOSMfile)
            {
                Globals.IsOSMFileOK = true;
                txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit),
                        UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit)));
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                Globals.IsOSMfile = false;
            }

            // Feed to the array is stream 0 minus bypass stream 1. For example, 120 minus 20 gives
            // 100.
            float feed = 0;
            if (WinflowsData.streams[1].Flow != 0)
                feed = WinflowsData.streams[0].Flow - WinflowsData.streams[1].Flow;
            else
                feed = WinflowsData.streams[0].Flow;
            // Split1Flow is already in display units, so it is parsed and passed without
            // conversion. When it is empty, no recovery is calculated, and the ArrayRecovery1
            // value from an earlier call is shown below.
            if (!string.IsNullOrEmpty(Split1Flow))
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[30].Flow, UnitHelper.FlowUnit),
                                    UnitHelper.ToExtFlow(feed, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit),
                                    Convert.ToDouble(Split1Flow), 1, FlowsheetData.isCalculateFirstTime);
            if (double.IsNaN(Globals.ArrayRecovery1))
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            }
            else
            {
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            }

            // As in the calculated path, a specified pump discharge pressure replaces the array
            // recovery with the whole flowsheet recovery, shown with one decimal.
            if (Globals.isRO1PumpDischargePressure)
            {
                if (WinflowsData.streams != null)
                {
                    float recovery = Utilities.GetFlowSheetRecovery();
                    txtArrRecovery1.Text = string.Format("{0:0.0}", recovery);
                }
            }
        }
        #endregion
    }
}
