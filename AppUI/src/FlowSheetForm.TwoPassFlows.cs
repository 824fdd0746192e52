/*
 * Fills the flow sheet's two-pass flow labels, text boxes and string fields from the flow results.
 * It either hands off to the stream-based update or reads the flow array from
 * Calculation.CalculateTwoPassFlows and formats each value with UnitHelper.ToExtFlow in the
 * current flow unit. Row 0 of FlowSpecification and rows 0 and 1 of ROData decide which labels are
 * shown and which array indices are added into the second-pass feed and permeate. It then rewrites
 * recovery text boxes for OSM files, substitutes a percent-recycle feed flow when streams exist,
 * and computes both array recoveries through Globals.
 */
#region using

using System;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL.Data;

#endregion

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        /// <summary>
        /// Takes the stream path only when streams exist and FlowsheetData.isCalculateFirstTime is
        /// set. The other branch also writes FeedFlow, ProdFlow, Split1Flow, Split2Flow and
        /// ByPassPerm, and can write the Recovery1 and Recovery2 columns back into
        /// FlowSpecification.
        /// </summary>
        private void UpdateTwoPassFlows()
        {
            // f1 holds the running second-pass feed flow in calculation units and is shared by
            // every ROData block below. f4 holds the adjusted second-pass permeate returned by
            // UpdatePermeateUpStreamFlows.
            float f1 = 0, f4 = 0;
            // Calculate MDT data using stream object
            if (WinflowsData.streams != null && FlowsheetData.isCalculateFirstTime)
                UpdateTwoPassUsingStreams();
            else
            {
                float[] arrCalculatedValue = new float[19];

                // Adds a default row when the table is empty, so every later Rows[0] read in this
                // method has a row to read.
                if (WinflowsData.FlowSpecification.Rows.Count == 0)
                    WinflowsData.FlowSpecification.Rows.Add(0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);

                string flowUnit = UnitHelper.GetUnitName((short)TYPE_DATA.FLOW, UnitHelper.FlowUnit);
                // GPM values get four decimals and every other unit gets one. This format is used
                // for text boxes and labels, but not for the FeedFlow and Split fields, which
                // always use two decimals.
                string strDecimalPlace = UnitHelper.FlowUnit == (int)FlowType.GALLONSPERMINUTE ? "0.0000" : "0.0";
                // Update all flow labels on flowsheet
                arrCalculatedValue = Calculation.CalculateTwoPassFlows();

                // Any control whose Tag converts to a non-empty string shows the unit name. A null
                // Tag converts to an empty string, so untagged controls are left alone.
                foreach (Control control in MainPanel.Controls)
                {
                    if (System.Convert.ToString(control.Tag) != string.Empty)
                        control.Text = flowUnit;
                }

                // On this path the pass-1 feed label is always shown, even when the ROData
                // branches below hide the pass-2 feed label.
                lblRO1FeedFlow.Visible = true;

                txtFeedFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[0], UnitHelper.FlowUnit).ToString(strDecimalPlace);
                // FeedFlow is kept at two decimals whatever the unit, so it can differ in
                // precision from txtFeedFlow when the unit is GPM.
                FeedFlow = UnitHelper.ToExtFlow(arrCalculatedValue[0], UnitHelper.FlowUnit).ToString("0.00");
                txtFeedByPass.Text = UnitHelper.ToExtFlow(arrCalculatedValue[1], UnitHelper.FlowUnit).ToString(strDecimalPlace);

                // Recoveries come straight from the FlowSpecification row. They are replaced
                // further down only when an OSM file was loaded.
                txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);

                // Product is read from index 31 and concentrate from index 32 of the returned
                // array.
                txtProduct.Text = UnitHelper.ToExtFlow(arrCalculatedValue[31], UnitHelper.FlowUnit).ToString(strDecimalPlace);

                // ProdFlow follows the GPM precision rule, unlike FeedFlow, which always uses two
                // decimals.
                if (UnitHelper.FlowUnit == (int)FlowType.GALLONSPERMINUTE)
                    ProdFlow = UnitHelper.ToExtFlow(arrCalculatedValue[31], UnitHelper.FlowUnit).ToString("0.0000");
                else
                    ProdFlow = UnitHelper.ToExtFlow(arrCalculatedValue[31], UnitHelper.FlowUnit).ToString("0.00");

                txtConcentrate.Text = UnitHelper.ToExtFlow(arrCalculatedValue[32], UnitHelper.FlowUnit).ToString(strDecimalPlace);

                // Default labels: pass-1 feed is index 6, pass-1 permeate is index 10 plus index
                // 11, and pass-2 feed is index 10. The ROData branches below may overwrite any of
                // them.
                lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[6], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                lblRO1PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[10] + arrCalculatedValue[11], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[10], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;

                // With no ROData rows, every pass-2 label keeps the text and visibility it already
                // had, and f1 stays 0.
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    // Each of the three first-row branches sets f1 to index 10. So whenever ROData
                    // has a row, f1 equals arrCalculatedValue[10] before the second-row blocks
                    // run.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitFlow"]) > 0)
                    {
                        lblRO2FeedFlow.Visible = true;
                        float lrecycle2 = (arrCalculatedValue[10] + arrCalculatedValue[11]);
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(lrecycle2, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        f1 = arrCalculatedValue[10];
                    }

                    // This block runs when the first RO row has a split product. Its permeate
                    // text, without the split flow, is shown on the label and starts the
                    // second-pass feed.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitProduct"]) > 0)
                    {
                        // If SplitFlow and SplitProduct are both positive, this block runs after
                        // the split-flow block. Its visibility rule and its permeate text, index
                        // 10 only, win over the split-flow block's.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                            lblRO2FeedFlow.Visible = true;
                        else
                            lblRO2FeedFlow.Visible = false;

                        float lrecycle3 = arrCalculatedValue[10];
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(lrecycle3, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        f1 = lrecycle3;
                    }

                    // Inlet flow stream labels
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitProduct"]) == 0 && Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitFlow"]) == 0)
                    {
                        // With neither split on the first row, the pass-2 feed label is shown only
                        // when Recycle2 is positive.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                            lblRO2FeedFlow.Visible = true;
                        else
                            lblRO2FeedFlow.Visible = false;
                        f1 = arrCalculatedValue[10];
                    }

                    // Permeate flow stream labels
                    lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;

                    // Set flow values
                    if (WinflowsData.ROData.Rows.Count > 1 && Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitProduct"]) > 0)
                    {
                        // With no recycles, this repeats the plain index-23 permeate already set
                        // above.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;

                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            // Recycle2 adds index 17 to the pass-2 feed. For example, index 10 =
                            // 40 and index 17 = 5 gives a label of 45 before unit conversion.
                            f1 = f1 + arrCalculatedValue[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0)
                        {
                            // With only Recycle3, the label shows f1 before index 20 is
                            // subtracted. The reduced f1 carries into the split-flow block below
                            // when the second row also has a split flow.
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit; ;
                            // f1 is not reset between the second-row blocks, so a split-flow block
                            // that runs after this one starts from f1 minus index 20.
                            f1 -= arrCalculatedValue[20];
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            f1 = f1 + arrCalculatedValue[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }
                    }

                    if (WinflowsData.ROData.Rows.Count > 1 && Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitFlow"]) > 0)
                    {
                        // For a split flow on the second row, the permeate label shows the value
                        // returned for pass 2 rather than raw index 23. Every branch of this block
                        // also sets ByPassPerm.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            // The call sets ByPassPerm. The returned value replaces the raw second-pass permeate on the
                            // label.
                            f4 = Calculation.UpdatePermeateUpStreamFlows(arrCalculatedValue[23], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(f4, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        // If the split-product block has already added index 17, f1 gets index 17
                        // added again here, because f1 is shared.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            f1 = f1 + arrCalculatedValue[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;

                            f4 = Calculation.UpdatePermeateUpStreamFlows(arrCalculatedValue[23], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(f4, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        // The feed label shows f1 unchanged here, which is index 10 or the value
                        // left by the split-product block.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0)
                        {
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit; ;
                            f4 = Calculation.UpdatePermeateUpStreamFlows(arrCalculatedValue[23], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(f4, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        // With both recycles, index 17 is added to f1 and the permeate comes from
                        // the upstream-flow call.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            f1 = f1 + arrCalculatedValue[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                            f4 = Calculation.UpdatePermeateUpStreamFlows(arrCalculatedValue[23], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(f4, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }
                    }

                    // Inlet flow stream labels
                    if (WinflowsData.ROData.Rows.Count > 1 && Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitProduct"]) == 0 && Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitFlow"]) == 0)
                    {
                        // With neither split on the second row, there is no branch for zero
                        // recycles, so the permeate label keeps the index-23 text set earlier.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            f1 = f1 + arrCalculatedValue[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        // Only the Recycle3-only case here routes the permeate through
                        // UpdatePermeateUpStreamFlows. The Recycle2 cases show raw index 23.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0)
                        {
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                            float perm = Calculation.UpdatePermeateUpStreamFlows(arrCalculatedValue[23], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(perm, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }

                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            f1 = f1 + arrCalculatedValue[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(f1, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[23], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        }
                    }
                }

                // Update recycle 1, 2 and 3 flows
                lblRecycle1Flow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[7], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                // Recycle 2 is index 17 and recycle 3 is index 20. The recycle 1 label set just
                // above can be replaced further down when percent recycle applies.
                lblRecycle2Flow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[17], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                lblRecycle3Flow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[20], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;

                // Update split
                label8.Text = UnitHelper.ToExtFlow(arrCalculatedValue[11], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                // Split1Flow is index 11 at a fixed two decimals. Split2Flow below is index 25,
                // formatted the same way.
                Split1Flow = UnitHelper.ToExtFlow(arrCalculatedValue[11], UnitHelper.FlowUnit).ToString("0.00");
                label9.Text = UnitHelper.ToExtFlow(Convert.ToSingle(arrCalculatedValue[25]), UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                Split2Flow = UnitHelper.ToExtFlow(Convert.ToSingle(arrCalculatedValue[25]), UnitHelper.FlowUnit).ToString("0.00");

                // Assigning SPLIT and SPLIT2 from Flow Specification tab to Feed Trains
                label11.Text = UnitHelper.ToExtFlow(Convert.ToSingle(arrCalculatedValue[11]), UnitHelper.FlowUnit).ToString("0.00") + " " + flowUnit;
                // These feed-train labels repeat the split values at a fixed two decimals,
                // whatever the flow unit.
                label12.Text = UnitHelper.ToExtFlow(Convert.ToSingle(arrCalculatedValue[25]), UnitHelper.FlowUnit).ToString("0.00") + " " + flowUnit;
                // Update array recovery
                if (Globals.IsOSMfile)
                {
                    // The recoveries are parsed back from the text boxes filled earlier, so those
                    // assignments must come first. The recomputed values are stored into
                    // FlowSpecification as formatted strings. Clearing IsOSMfile at the end makes
                    // this happen once per loaded file.
                    Globals.IsOSMFileOK = true;
                    txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(arrCalculatedValue[6], UnitHelper.FlowUnit), 0));
                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                    txtRecovery2.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery2.Text), UnitHelper.ToExtFlow(arrCalculatedValue[16], UnitHelper.FlowUnit), 0));
                    WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = txtRecovery2.Text;
                    Globals.IsOSMfile = false;
                }

                // Stays 0 unless Recycle is positive, isRecyclePercent is true and streams exist.
                // A 0 here sends the pass-1 feed back to index 6 below.
                double recyclePassFlow = 0;
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0 && Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
                {
                    if (WinflowsData.streams != null)
                    {
                        float feedTds = 0;
                        float feedDensity = 0;
                        float feedPh = 0;
                        // Stream flow
                        double streamFlow = StreamsHelper.GetStreamFlow((int)Stream.OverPressure);
                        streamFlow = UnitHelper.ToExtFlow(streamFlow, UnitHelper.FlowUnit);
                        // Recycle percentage
                        double recyclePercent = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) / 100F;
                        // A NaN stream flow is treated as 0, which gives a zero recycle flow, so
                        // the recycle 1 label falls back to index 7.
                        if (double.IsNaN(streamFlow))
                            streamFlow = 0;
                        double recycleFlow = streamFlow * recyclePercent / (1.0 - recyclePercent);
                        // The temperature must be set before the density call below, which reads
                        // Globals.Temperature.
                        Globals.Temperature = WinflowsData.streams[(int)Stream.ToPermeate].Temperature;
                        if (recycleFlow == 0)
                            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[7], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                        else
                            lblRecycle1Flow.Text = recycleFlow.ToString(strDecimalPlace) + " " + flowUnit;

                        //To update the calculation for showing the permeate flow on flowsheet when recycle is selected(for MDT recycle).
                        feedTds = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], (int)RODataHelper.RETURN_VALUE.AS_IS)));
                        // The density comes from the feed TDS of the first RO stage at the
                        // permeate stream's temperature. GetFlowValue then converts the stage feed
                        // flow using that density and TDS.
                        feedDensity = (float)Chemistry.DensityFromMolal(feedTds,Globals.Temperature);
                        recyclePassFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], (int)RODataHelper.RETURN_VALUE.AS_IS);
                        recyclePassFlow = (float)Utilities.GetFlowValue((float)recyclePassFlow, feedDensity, feedTds);
                        // A NaN flow becomes 0, so the pass-1 feed falls back to index 6 rather
                        // than showing NaN.
                        if (double.IsNaN(recyclePassFlow))
                            recyclePassFlow = 0;
                    }
                }
                // In the fallback, recyclePassFlow takes index 6, so the pass-1 recovery below
                // always has a non-zero-path feed value to use.
                if (recyclePassFlow == 0)
                {
                    lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(arrCalculatedValue[6], UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;
                    recyclePassFlow = arrCalculatedValue[6];
                }
                else
                    lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(recyclePassFlow, UnitHelper.FlowUnit).ToString(strDecimalPlace) + " " + flowUnit;

                // Pass 1 uses permeate index 10, feed recyclePassFlow and split index 11, with
                // pass number 1. The result is read back from Globals.ArrayRecovery1, not from a
                // return value.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(arrCalculatedValue[10], UnitHelper.FlowUnit),
                                        UnitHelper.ToExtFlow(recyclePassFlow, UnitHelper.FlowUnit), 0,
                                        UnitHelper.ToExtFlow(arrCalculatedValue[11], UnitHelper.FlowUnit), 1, false);
                // A NaN recovery, such as one from a zero feed, is shown as "0.00". Formatting the
                // string "0.00" leaves it unchanged.
                if (double.IsNaN(Globals.ArrayRecovery1))
                    txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);

                // Pass 2 uses permeate index 24, feed index 16 and split index 25, with pass
                // number 2. Its result is read from Globals.ArrayRecovery2.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(arrCalculatedValue[24], UnitHelper.FlowUnit),
                                        UnitHelper.ToExtFlow(arrCalculatedValue[16], UnitHelper.FlowUnit), 0,
                                              UnitHelper.ToExtFlow(Convert.ToSingle(arrCalculatedValue[25]), UnitHelper.FlowUnit), 2, false);

                // The same NaN rule applies to the second array recovery text box.
                if (double.IsNaN(Globals.ArrayRecovery2))
                    txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
            }
        }
    }
}
