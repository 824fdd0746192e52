/*
 * Fills the two-stage flow sheet: feed, bypass, product, concentrate, per-stage feed and permeate,
 * recycle and split flows, plus stage and array recoveries. UpdateTwoStageFlows chooses the
 * source. When WinflowsData.streams exists and FlowsheetData.isCalculateFirstTime is set, it hands
 * off to UpdateTwoStageUsingStreams, which reads numbered stream slots. Otherwise it reads the
 * array from Calculation.CalculateTwoStageFlows. Both paths convert internal flows with
 * UnitHelper.ToExtFlow, may rewrite the stored recoveries once while Globals.IsOSMfile is set, and
 * show recoveries that Globals.CalculateArrayRecovery1 leaves in Globals.ArrayRecovery1 and
 * ArrayRecovery2.
 */
using System;
using System.Windows.Forms;
using DataGridViewTextBoxCell = System.Windows.Forms.DataGridViewTextBoxCell;
using DataGridView = System.Windows.Forms.DataGridView;
using System.Data;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;


namespace AppUI
{
    public partial class FlowSheetForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entry point for refreshing the two-stage display. FlowSpecification must have a row
        /// before either branch runs, because both read Rows[0] for the stage recoveries.
        /// </summary>
        private void UpdateTwoStageFlows()
        {
            float[] formValues = new float[24];

            // A default row is added when the table is empty, so the later Rows[0] reads and
            // writes cannot fail. UpdateTwoStageUsingStreams relies on this too, because it is
            // only reached from here.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });

            string unitName = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);

            // Flow unit 13 gets four decimals and every other unit gets two. The split and feed
            // text fields below keep a fixed two-decimal format whatever the unit.
            var flowFormat = UnitHelper.FlowUnit == 13 ? "0.0000" : "0.00";

            // The stream branch runs only when streams exist and the first-time flag is set. In
            // every other case the flows are recalculated into an array.
            if (WinflowsData.streams != null && FlowsheetData.isCalculateFirstTime)
            {
                UpdateTwoStageUsingStreams();
            }
            else
            {
                // Slots used below: 0 feed, 1 bypass, 6 stage-one feed, 7 recycle, 10 and 11
                // stage-one permeate parts (11 is also the split flow), 16 stage-two feed, 17
                // stage-two permeate, 22 product, 23 concentrate.
                formValues = Calculation.CalculateTwoStageFlows();
                foreach (Control ctrl in MainPanel.Controls)
                {
                    // Convert.ToString turns a null Tag into an empty string. So only controls on
                    // MainPanel that have a Tag receive the unit name as their text.
                    if (Convert.ToString(ctrl.Tag) != string.Empty) ctrl.Text = unitName;
                }
                txtFeedFlow.Text = UnitHelper.ToExtFlow(formValues[0], UnitHelper.FlowUnit).ToString(flowFormat);
                FeedFlow = UnitHelper.ToExtFlow(formValues[0], UnitHelper.FlowUnit).ToString("0.00");
                txtFeedByPass.Text = UnitHelper.ToExtFlow(formValues[1], UnitHelper.FlowUnit).ToString(flowFormat);
                txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                txtProduct.Text = UnitHelper.ToExtFlow(formValues[22], UnitHelper.FlowUnit).ToString(flowFormat);
                if (UnitHelper.FlowUnit == 13) ProdFlow = UnitHelper.ToExtFlow(formValues[22], UnitHelper.FlowUnit).ToString("0.0000");
                else ProdFlow = UnitHelper.ToExtFlow(formValues[22], UnitHelper.FlowUnit).ToString("0.00");
                txtConcentrate.Text = UnitHelper.ToExtFlow(formValues[23], UnitHelper.FlowUnit).ToString(flowFormat);
                lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(formValues[6], UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                lblRO1PermFlow.Text = UnitHelper.ToExtFlow(formValues[10] + formValues[11], UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitFlow"]) > 0)
                    {
                        var ro1PermFlow = formValues[10] + formValues[11];
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(ro1PermFlow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                    }
                }
                lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(formValues[16], UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                lblRO2PermFlow.Text = UnitHelper.ToExtFlow(formValues[17], UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                lblRecycle1Flow.Text = UnitHelper.ToExtFlow(formValues[7], UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                label8.Text = UnitHelper.ToExtFlow(formValues[11], UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                Split1Flow = UnitHelper.ToExtFlow(formValues[11], UnitHelper.FlowUnit).ToString("0.00");
                // The recovery text parsed here is the value formatted just above from
                // FlowSpecification, so those assignments must come first. The result is written
                // back to the row as text. Clearing the flag afterwards means this adjustment
                // happens once, not on every refresh.
                if (Globals.IsOSMfile)
                {
                    Globals.IsOSMFileOK = true;
                    txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(formValues[0], UnitHelper.FlowUnit), 0));
                    WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                    txtRecovery2.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery2.Text), UnitHelper.ToExtFlow(formValues[16], UnitHelper.FlowUnit), 0));
                    WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = txtRecovery2.Text;
                    Globals.IsOSMfile = false;
                }
                float feedFlow = 0;
                // The stage-one feed excludes the bypass. For example, feed 100 with bypass 10
                // gives 90. With no bypass the whole feed is used.
                if (formValues[1] != 0)
                    feedFlow = formValues[0] - formValues[1];
                else
                    feedFlow = formValues[0];
                // Stage-one permeate, net feed, recycle and split flow are passed in external
                // units, with stage selector 1. The code then reads the result from
                // Globals.ArrayRecovery1.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(formValues[10], UnitHelper.FlowUnit),
                                        UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit),
                                        UnitHelper.ToExtFlow(formValues[7], UnitHelper.FlowUnit),
                                        UnitHelper.ToExtFlow(formValues[11], UnitHelper.FlowUnit), 1, false);

                // A NaN recovery is shown as "0.00" rather than "NaN".
                if (Double.IsNaN(Globals.ArrayRecovery1)) txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);

                // Stage two passes zero recycle and zero split with selector 2. The result is read
                // from Globals.ArrayRecovery2.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(formValues[17], UnitHelper.FlowUnit),
                                        UnitHelper.ToExtFlow(formValues[16], UnitHelper.FlowUnit),
                                        0, 0, 2, false);

                if (Double.IsNaN(Globals.ArrayRecovery2)) txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);

            }

        }






        /// <summary>
        /// Same display as the calculated branch, but fed from fixed stream slots: 0 feed, 1
        /// bypass, 6 and 14 stage-one feed and permeate, 7 recycle, 18 and 19 stage-two feed and
        /// permeate, 33 product, 34 concentrate. The split flows come from the ROData rows. Stream
        /// 46 is added to the stage-one permeate when a split is set.
        /// </summary>
        private void UpdateTwoStageUsingStreams()
        {
            string unitName = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
            var flowFormat = UnitHelper.FlowUnit == 13 ? "0.0000" : "0.00";
            txtFeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(flowFormat);
            FeedFlow = UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit).ToString(flowFormat);
            txtFeedByPass.Text = UnitHelper.ToExtFlow(WinflowsData.streams[1].Flow, UnitHelper.FlowUnit).ToString(flowFormat);
            txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
            txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
            txtProduct.Text = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString(flowFormat);
            if (UnitHelper.FlowUnit == 13) ProdFlow = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString("0.0000");
            else
                ProdFlow = UnitHelper.ToExtFlow(WinflowsData.streams[33].Flow, UnitHelper.FlowUnit).ToString("0.00");
            txtConcentrate.Text = UnitHelper.ToExtFlow(WinflowsData.streams[34].Flow, UnitHelper.FlowUnit).ToString(flowFormat);
            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[6].Flow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
            lblRO1PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
            // The first ROData row's SplitFlow decides whether stream 46 is included. For example,
            // 40 plus 5 shows 45 rather than 40.
            if (WinflowsData.ROData.Rows.Count > 0)
            {
                if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitFlow"]) > 0)
                {
                    var ro1PermFlow = WinflowsData.streams[14].Flow + WinflowsData.streams[46].Flow;
                    lblRO1PermFlow.Text = UnitHelper.ToExtFlow(ro1PermFlow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                }
            }
            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[18].Flow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[19].Flow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;

            // The rows are looked up by primary key values 1 and 2. A missing row gives null, and
            // the split labels for that stage are then left unchanged.
            var ro1Row = WinflowsData.ROData.Rows.Find(1);
            var ro2Row = WinflowsData.ROData.Rows.Find(2);

            if (string.IsNullOrEmpty(Split2Flow)) Split2Flow = "0.00";
            if (string.IsNullOrEmpty(Split1Flow)) Split1Flow = "0.00";

            if (ro1Row != null)
            {

                label8.Text = UnitHelper.ToExtFlow(Utilities.GetValue(ro1Row["SplitFlow"]), UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                // Split1Flow holds the split already converted to external units. It is parsed
                // back unchanged when passed to the recovery calculation.
                Split1Flow = UnitHelper.ToExtFlow(Utilities.GetValue(ro1Row["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");
                label11.Text = UnitHelper.ToExtFlow(Utilities.GetValue(ro1Row["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00") + " " + unitName;

            }
            if (ro2Row != null)
            {
                label9.Text = UnitHelper.ToExtFlow(Utilities.GetValue(ro2Row["SplitFlow"]), UnitHelper.FlowUnit).ToString(flowFormat) + " " + unitName;
                Split2Flow = UnitHelper.ToExtFlow(Utilities.GetValue(ro2Row["SplitFlow"]), UnitHelper.FlowUnit).ToString("0.00");
                label12.Text = UnitHelper.ToExtFlow(Utilities.GetValue(ro2Row["SplitProduct"]), UnitHelper.FlowUnit).ToString("0.00") + " " + unitName;
            }
            // Same one-time recovery rewrite as the calculated branch. Stage two uses stream 18,
            // the stage-two feed, as its flow.
            if (Globals.IsOSMfile)
            {
                Globals.IsOSMFileOK = true;
                txtRecovery1.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery1.Text), UnitHelper.ToExtFlow(WinflowsData.streams[0].Flow, UnitHelper.FlowUnit), 0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = txtRecovery1.Text;
                txtRecovery2.Text = string.Format("{0:0.00}", Globals.CalculateOSMRecovery(Convert.ToDouble(txtRecovery2.Text), UnitHelper.ToExtFlow(WinflowsData.streams[18].Flow, UnitHelper.FlowUnit), 0));
                WinflowsData.FlowSpecification.Rows[0]["Recovery2"] = txtRecovery2.Text;
                Globals.IsOSMfile = false;
            }
            float feedFlow = 0;
            if (WinflowsData.streams[1].Flow != 0)
                feedFlow = WinflowsData.streams[0].Flow - WinflowsData.streams[1].Flow;
            else
                feedFlow = WinflowsData.streams[0].Flow;
            // Unlike the calculated branch, this passes FlowsheetData.isCalculateFirstTime as the
            // last argument instead of false. The split comes from the parsed Split1Flow string
            // rather than a stream.
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[14].Flow, UnitHelper.FlowUnit),
                                    UnitHelper.ToExtFlow(feedFlow, UnitHelper.FlowUnit),
                                    UnitHelper.ToExtFlow(WinflowsData.streams[7].Flow, UnitHelper.FlowUnit),
                                    Convert.ToDouble(Split1Flow), 1, FlowsheetData.isCalculateFirstTime);

            if (Double.IsNaN(Globals.ArrayRecovery1)) txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");

            else
                txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);

            // Stage two again passes zero recycle and zero split. Its result is read from
            // Globals.ArrayRecovery2, with NaN shown as "0.00".
            Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(WinflowsData.streams[19].Flow, UnitHelper.FlowUnit),
                                    UnitHelper.ToExtFlow(WinflowsData.streams[18].Flow, UnitHelper.FlowUnit),
                                    0, 0, 2, FlowsheetData.isCalculateFirstTime);

            if (Double.IsNaN(Globals.ArrayRecovery2)) txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
            else
                txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);
        }
    }
}
