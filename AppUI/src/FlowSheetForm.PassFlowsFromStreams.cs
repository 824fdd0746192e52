using System;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {

        #region UpdateFlow

        /// <summary>
        /// Two-pass refresh: pass 1 is read from feed stream 6 and permeate stream 9, pass 2 from
        /// feed stream 14 and permeate stream 30. The pass-1 feed shown and used for recovery may
        /// be replaced by a recycle-adjusted flow.
        /// </summary>
        private void UpdateTwoPassUsingStreams()
        {
            // MGD flows get four decimals and every other flow unit gets one, so 0.52347 MGD shows
            // as 0.5235 while 52.36 in another unit shows as 52.4.
            string format = UnitHelper.FlowUnit == (short)FlowUnitsEnum.MGD ? "0.0000" : "0.0";

            // The unit name is appended after a space to every flow label below. The textboxes get
            // no unit.
            String unitName = UnitHelper.GetUnitName((short)UnitType.FLOW, UnitHelper.FlowUnit);

            txtFeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(format);

            // FeedFlow keeps the same converted value and precision as the feed textbox.
            this.FeedFlow = (UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit)).ToString(format);

            txtFeedByPass.Text = UnitHelper.ToExtFlow(WinflowsData.streams[1].Flow, UnitHelper.FlowUnit).ToString(format);
            // Recoveries come from the first FlowSpecification row with two decimals. The OSM
            // branch below may overwrite both the text and the row.
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
            txtProduct.Text = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString(format);

            // ProdFlow has its own precision: four decimals for MGD, two otherwise. Outside MGD it
            // therefore keeps one more digit than the product textbox.
            if (UnitHelper.FlowUnit == (short)FlowUnitsEnum.MGD)
                ProdFlow = (UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit)).ToString("0.0000");
            else
                ProdFlow = (UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit)).ToString("0.00");

            txtConcentrate.Text = UnitHelper.ToExtFlow(WinflowsData.streams[34].Flow, UnitHelper.FlowUnit).ToString(format);


            //feed flow in streams 
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            // Stream index to label: 6 is pass-1 feed, 9 pass-1 permeate, 14 pass-2 feed, 30
            // pass-2 permeate.
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[9].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[30].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;

            if (string.IsNullOrEmpty(Split2Flow))
                Split2Flow = "0.00";
            if (string.IsNullOrEmpty(Split1Flow))
                Split1Flow = "0.00";

            // Rows.Find looks up ROData by primary key. When no row has key 1 or 2 it returns
            // null, and that pass's split label and string are left as they were.
            DataRow SpltRoStage1 = WinflowsData.ROData.Rows.Find(1);
            DataRow SpltRoStage2 = WinflowsData.ROData.Rows.Find(2);

            // Recycle labels start from streams 7, 16 and 18. The first may be replaced below by a
            // computed recycle flow.
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRecycle2Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[16].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRecycle3Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[18].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;

            if (SpltRoStage1 != null)
            {

                // SplitFlow takes precedence over SplitProduct. label8 uses the flow format and
                // label11 always uses two decimals. Split1Flow is always stored in external units
                // with two decimals, and the label of the branch not taken is not cleared.
                if (Utilities.GetValue(SpltRoStage1["SplitFlow"]) > 0)
                {
                    label8.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitFlow"]), UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    this.Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");
                }
                else if (Utilities.GetValue(SpltRoStage1["SplitProduct"]) > 0)
                {
                    label11.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00") + " " + unitName;
                    this.Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00");
                }
            }
            if (SpltRoStage2 != null)
            {

                // Same precedence for the second stage: SplitFlow fills label9, SplitProduct fills
                // label12, and Split2Flow gets the value with two decimals.
                if (Utilities.GetValue(SpltRoStage2["SplitFlow"]) > 0)
                {
                    label9.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitFlow"]), UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    this.Split2Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");
                }
                else if (Utilities.GetValue(SpltRoStage2["SplitProduct"]) > 0)
                {
                    label12.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00") + " " + unitName;
                    this.Split2Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00");
                }
            }
                       

            // Runs only while Globals.IsOSMfile is set. It recalculates both pass recoveries from
            // the values just displayed and marks the OSM file as accepted.
            if ((Globals.IsOSMfile))
            {
                Globals.IsOSMFileOK = true;
                // The recovery is parsed back from the two-decimal text and passed with the
                // external pass-1 feed flow (stream 6) and 0.0. The result replaces both the text
                // and the stored Recovery1, as a string.
                txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit), 0.0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                txtRecovery2.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery2.Text), UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit), 0.0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = txtRecovery2.Text;
                // Clearing the flag makes the OSM conversion run once. Later refreshes read the
                // rewritten recoveries from FlowSpecification.
                Globals.IsOSMfile = false;
            }
            // Holds the pass-1 feed flow in internal units. It stays 0 unless the recycle
            // calculation below yields a value, and then falls back to stream 6.
            double flow = 0;
            // Applies only when Recycle is positive and marked as a percentage. The
            // isRecyclePercent flag is read only after the Recycle check passes.
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0 && Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]))
            {
                if (WinflowsData.streams != null)
                {
                    
                    float roStageOneRecycleStreamFPTDS = 0;
                    float roStageOneRecycleStreamDensity = 0;                    
                    float roStageOneRecycleStreamFlow = 0;
                    // Concentrate stream 10 is converted to external units first, so the recycle
                    // flow derived from it is ready to display without a further ToExtFlow.
                    double roStageOneConcentrateFlow = StreamsHelper.GetStreamFlow(10);
                    roStageOneConcentrateFlow = UnitHelper.ToExtFlow(roStageOneConcentrateFlow, UnitHelper.FlowUnit);
                    double recyclePercent = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) / 100;
                    //calculate the flow,pass 1 recycle

                    if (double.IsNaN(roStageOneConcentrateFlow)) { roStageOneConcentrateFlow = 0; }
                    // Recycle flow is p/(1-p) times the concentrate, with p the recycle fraction.
                    // With a concentrate of 100 and Recycle 20, p is 0.2 and the result is
                    // 100*0.2/0.8 = 25, which is 20% of the 125 total.
                    double roStageOneRecycleStreamFlow2 = roStageOneConcentrateFlow * (recyclePercent) / (1 - recyclePercent);
                    // A zero result, including a NaN reset to zero, falls back to the solved
                    // stream 7 flow, which still needs conversion.
                    if (roStageOneRecycleStreamFlow2 == 0)
                    {
                        lblRecycle1Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    }
                    else
                    {
                        lblRecycle1Flow.Text = roStageOneRecycleStreamFlow2.ToString(format) + " " + unitName;
                    }

                    // Sets the shared Globals.Temperature from the pass-2 feed stream. The density
                    // step below reads it, and so does any later reader of that global.
                    Globals.Temperature = Convert.ToSingle(WinflowsData.streams[14].Temperature);
                    // Computes the stage-one feed solute content from the first RO stage's feed
                    // ions: grams of solute per kg of water, then weight percent solute.
                    roStageOneRecycleStreamFPTDS = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
                    roStageOneRecycleStreamDensity = (float)Chemistry.DensityFromMolal(roStageOneRecycleStreamFPTDS, Globals.Temperature);

                    // The stage feed flow is adjusted by GetFlowValue using that density and TDS.
                    // The result is treated as internal units, since ToExtFlow is applied to it
                    // below.
                    roStageOneRecycleStreamFlow = (float)RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
                    roStageOneRecycleStreamFlow = (float)Utilities.GetFlowValue(roStageOneRecycleStreamFlow, roStageOneRecycleStreamDensity, roStageOneRecycleStreamFPTDS);

                    flow = roStageOneRecycleStreamFlow;
                    // Resetting NaN to 0 sends a failed calculation to the stream 6 fallback
                    // below.
                    if (double.IsNaN(flow)) { flow = 0; }
                }
            }
            // On fallback, flow takes stream 6's internal value so the recovery call below always
            // gets a feed figure.
            if (flow == 0)
            {
                lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                flow = WinflowsData.streams[6].Flow;
            }
            else
                lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;

            // Pass-1 array recovery uses permeate stream 9, the possibly recycle-adjusted feed,
            // and Split1Flow parsed back from its two-decimal string, with pass index 1. The
            // result is read from Globals.ArrayRecovery1.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[9].Flow, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit), 0.0, Convert.ToDouble(Split1Flow), 1, FlowsheetData.isCalculateFirstTime);
            // A NaN recovery shows as "0.00". The format specifier has no effect on a string
            // argument, so the literal is shown as is.
            if (double.IsNaN(Globals.ArrayRecovery1))
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            else
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            // The same method with pass index 2 uses permeate stream 30, raw feed stream 14 and
            // Split2Flow. Its result is read from Globals.ArrayRecovery2.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[30].Flow, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit), 0.0, Convert.ToDouble(Split2Flow), 2, FlowsheetData.isCalculateFirstTime);
            if (double.IsNaN(Globals.ArrayRecovery2))
                txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
            else
                txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
        }
        /// <summary>
        /// Three-pass refresh. It follows the two-pass steps with streams remapped for a third
        /// pass, adds a third recovery, has no OSM handling, and computes the recycle flow only for
        /// display.
        /// </summary>
        private void UpdateThreePassUsingStreams()
        {
            String unitName = UnitHelper.GetUnitName((short)UnitType.FLOW, UnitHelper.FlowUnit);
            string format = UnitHelper.FlowUnit == (short)FlowUnitsEnum.MGD ? "0.0000" : "0.0";  //displyed it for flow showing and feed flow description

            txtFeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(format);

            this.FeedFlow = (UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit)).ToString(format);

            txtFeedByPass.Text = UnitHelper.ToExtFlow(WinflowsData.streams[1].Flow, UnitHelper.FlowUnit).ToString(format);
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
            txtRecovery3.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);
            txtProduct.Text = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString(format);

            if (UnitHelper.FlowUnit == (short)FlowUnitsEnum.MGD)
                ProdFlow = (UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit)).ToString("0.0000");
            else
                ProdFlow = (UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit)).ToString("0.00");

            txtConcentrate.Text = UnitHelper.ToExtFlow(WinflowsData.streams[34].Flow, UnitHelper.FlowUnit).ToString(format);

            //feed flow in streams    
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[9].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            // Stream index to label: 20 is pass-2 permeate, 24 pass-3 feed, 30 pass-3 permeate.
            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[20].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[24].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[30].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;

            // Five recycle labels come from streams 7, 16, 18, 26 and 28. Only the first may be
            // replaced by the recycle calculation.
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRecycle2Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[16].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRecycle3Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[18].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRecycle4Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[26].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
            lblRecycle5Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[28].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;

            if (string.IsNullOrEmpty(Split2Flow))
                Split2Flow = "0.00";
            if (string.IsNullOrEmpty(Split1Flow))
                Split1Flow = "0.00";

            DataRow SpltRoStage1 = WinflowsData.ROData.Rows.Find(1);
            DataRow SpltRoStage2 = WinflowsData.ROData.Rows.Find(2);

            // Split handling matches the two-pass method: SplitFlow before SplitProduct, and the
            // strings are stored with two decimals in external units.
            if (SpltRoStage1 != null)
            {
                if (Utilities.GetValue(SpltRoStage1["SplitFlow"]) > 0)
                {
                    label8.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitFlow"]), UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    this.Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");
                }
                else if (Utilities.GetValue(SpltRoStage1["SplitProduct"]) > 0)
                {
                    label11.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00") + " " + unitName;
                    this.Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage1["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00");
                }
            }
            if (SpltRoStage2 != null)
            {
                if (Utilities.GetValue(SpltRoStage2["SplitFlow"]) > 0)
                {
                    label9.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitFlow"]), UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    this.Split2Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");
                }
                else if (Utilities.GetValue(SpltRoStage2["SplitProduct"]) > 0)
                {
                    label12.Text = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00") + " " + unitName;
                    this.Split2Flow = UnitHelper.ToExtFlow(Utilities.GetValue(SpltRoStage2["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00");
                }
            }


            //Flowsheet Show RO1 Feed Flow with Recycle
            if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
            {
                // This block runs whenever Recycle is positive. Unlike the two-pass method, it has
                // no isRecyclePercent check.
                if (WinflowsData.streams != null)
                {
                   
                    float roStageOneRecycleStreamFPTDS = 0;
                    float roStageOneRecycleStreamDensity = 0;
                    float roStageOneRecycleStreamFlow = 0;
                    // The concentrate is taken from stream 8 here, rather than stream 10 as in the
                    // two-pass method, and is converted to external units.
                    double roStageOneConcentrateFlow = StreamsHelper.GetStreamFlow(8);//Concentrate Flow                    
                    roStageOneConcentrateFlow = UnitHelper.ToExtFlow(roStageOneConcentrateFlow, UnitHelper.FlowUnit);
                    double recyclePercent = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) / 100;
                    // The recycle is a plain share of the concentrate, not the p/(1-p) form. A
                    // concentrate of 100 at Recycle 20 gives 20.
                    roStageOneConcentrateFlow = roStageOneConcentrateFlow * recyclePercent;
                    if (double.IsNaN(roStageOneConcentrateFlow)) { roStageOneConcentrateFlow = 0; }

                    // Zero falls back to the converted stream 7 flow. A non-zero value is already
                    // external and is shown directly.
                    if (roStageOneConcentrateFlow == 0)
                    {
                        lblRecycle1Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    }
                    else
                    {
                        lblRecycle1Flow.Text = roStageOneConcentrateFlow.ToString(format) + " " + unitName;
                    }

                    // Globals.Temperature is taken from the pass-3 feed stream here, where the
                    // two-pass method uses stream 14.
                    Globals.Temperature = Convert.ToSingle(WinflowsData.streams[24].Temperature);
                    roStageOneRecycleStreamFPTDS = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
                    roStageOneRecycleStreamDensity = (float)Chemistry.DensityFromMolal(roStageOneRecycleStreamFPTDS, Globals.Temperature);

                    roStageOneRecycleStreamFlow = (float)RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
                    // The same TDS, density and GetFlowValue chain as the two-pass method, applied
                    // to the first RO stage feed.
                    roStageOneRecycleStreamFlow = (float)Utilities.GetFlowValue(roStageOneRecycleStreamFlow, roStageOneRecycleStreamDensity, roStageOneRecycleStreamFPTDS);

                    if (float.IsNaN(roStageOneRecycleStreamFlow)) { roStageOneRecycleStreamFlow = 0; }

                    // The adjusted flow only changes the pass-1 feed label. The recovery below
                    // still uses stream 6 directly.
                    if (roStageOneRecycleStreamFlow == 0)
                    {
                        lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                    }
                    else
                        lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(roStageOneRecycleStreamFlow, UnitHelper.FlowUnit).ToString(format) + " " + unitName;
                }
            }

            // Pass-1 recovery uses permeate stream 9 and feed stream 6 with Split1Flow. The result
            // is read from Globals.ArrayRecovery1, with NaN shown as "0.00".
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[9].Flow, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit), 0.0, Convert.ToDouble(Split1Flow), 1, FlowsheetData.isCalculateFirstTime);
            if (double.IsNaN(Globals.ArrayRecovery1))
                txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
            else
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);
            // Pass-2 recovery uses permeate stream 20 and feed stream 14 with Split2Flow, and is
            // read from Globals.ArrayRecovery2.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[20].Flow, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit), 0.0, Convert.ToDouble(Split2Flow), 2, FlowsheetData.isCalculateFirstTime);
            if (double.IsNaN(Globals.ArrayRecovery2))
                txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
            else
                txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
            // Pass-3 recovery uses permeate stream 30 and feed stream 24 with a split of 0.0 and
            // pass index 3. The result is read from Globals.ArrayRecovery3.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[30].Flow, UnitHelper.FlowUnit), UnitHelper.ToExtFlow(WinflowsData.streams[24].Flow, UnitHelper.FlowUnit), 0.0, 0.0, 3, FlowsheetData.isCalculateFirstTime);
            if (double.IsNaN(Globals.ArrayRecovery3))
                txtArrRecovery3.Text = string.Format("{0:0.00}", "0.00");
            else
                txtArrRecovery3.Text = string.Format("{0:0.00}", Globals.ArrayRecovery3);
        }

        #endregion
    }
}
