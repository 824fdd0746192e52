/*
 * Refreshes the three-pass flowsheet's flow text boxes and labels from calculated flows, each
 * converted to the selected flow unit. It first places the concentrate box and makes sure
 * FlowSpecification has a row 0. Then it either hands off to UpdateThreePassUsingStreams or takes
 * a float array from Calculation and writes fixed indices of it to the controls. ROData rows 0 and
 * 1 (split settings) and FlowSpecification row 0 (recycle settings) then choose which pass-feed
 * and pass-permeate values replace the default labels, passing a running total in SecondRoFeed
 * from one branch to the next. Recycle flows, split flows, optional stream-based overrides and
 * per-pass array recoveries are filled last, and the form fields FeedFlow, ProdFlow, Split1Flow,
 * Split2Flow and ByPassPerm are written along the way.
 */
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System;
using System.Data;
using System.Windows.Forms;

namespace AppUI
{
    public partial class FlowSheetForm : Form
    {
        /// <summary>
        /// Any exception inside the try ends the update silently, so controls set before the
        /// failure keep their new text and later ones keep their old text.
        /// </summary>
        void UpdateThreePassFlows()
        {
            // SecondRoFeed is a running value shared across the split and recycle branches below,
            // and each branch reads whatever the branches before it left in it.
            float[] FMData = null;
            float SecondRoFeed = 0, SecondRoPerm = 0, ThirdRoFeed = 0, ThirdRoPerm = 0;

            // The layout runs before the try, so the concentrate box and label5 are moved even
            // when the calculation fails or the stream-based path returns early.
            this.txtConcentrate.Top = txtProduct.Top + 245;
            txtConcentrate.Left = txtProduct.Left;
            label5.Top = txtConcentrate.Top;
            label5.Left = txtConcentrate.Right + 5;


            // Every later read uses FlowSpecification.Rows[0], so an empty table gets a default
            // row of fifteen values before anything reads it.
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100});

            try
            {
                // When streams exist and the first-time flag is set, the stream-based update does
                // all the work and none of the array-based code below runs.
                if (WinflowsData.streams != null && FlowsheetData.isCalculateFirstTime)
                {
                    UpdateThreePassUsingStreams();
                    return;
                }
                // Unit 13 gets four decimals and every other unit gets one, and formatStr is
                // reused for almost every control filled below.
                string UnitName = UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                string formatStr = UnitHelper.FlowUnit == 13 ? "0.0000" : "0.0";
                // Both calculations return the same array layout, because every index below is
                // read the same way whichever one was chosen.
                FMData = FlowsheetData.isThreePass ? Calculation.CalculateThreePassFeedFlows() : Calculation.CalculateThreePassInterFlows();

                // Convert.ToString returns an empty string for a null Tag, so only controls with a
                // tag set have their text replaced by the unit name.
                foreach (Control cont in MainPanel.Controls)
                {
                    if (Convert.ToString(cont.Tag) != string.Empty)
                        cont.Text = UnitName;
                }

                // The FeedFlow field always keeps two decimals, while the text box follows
                // formatStr.
                double feedFlow = UnitHelper.ToExtFlow(FMData[0], UnitHelper.FlowUnit);
                txtFeedFlow.Text = UnitHelper.ToExtFlow(FMData[0], UnitHelper.FlowUnit).ToString(formatStr);
                FeedFlow = feedFlow.ToString("0.00");
                this.txtFeedByPass.Text = UnitHelper.ToExtFlow(FMData[1], UnitHelper.FlowUnit).ToString(formatStr);

                txtRecovery1.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                txtRecovery2.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
                txtRecovery3.Text = string.Format("{0:0.00}", WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);

                txtProduct.Text = UnitHelper.ToExtFlow(FMData[41], UnitHelper.FlowUnit).ToString(formatStr);
                // ProdFlow keeps four decimals for the four-decimal unit and two decimals for any
                // other unit, while txtProduct follows formatStr.
                ProdFlow = formatStr == "0.0000" ? UnitHelper.ToExtFlow(FMData[41], UnitHelper.FlowUnit).ToString("0.0000") : UnitHelper.ToExtFlow(FMData[41], UnitHelper.FlowUnit).ToString("0.00");
                txtConcentrate.Text = UnitHelper.ToExtFlow(FMData[42], UnitHelper.FlowUnit).ToString(formatStr);

                // These are default label values, and the split and recycle branches below may
                // replace them. The pass-1 permeate here is the sum of indices 10 and 11, for
                // example 80 + 5 = 85.
                lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(FMData[6], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRO1PermFlow.Text = UnitHelper.ToExtFlow(FMData[10] + FMData[11], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(FMData[16], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRO2PermFlow.Text = UnitHelper.ToExtFlow(FMData[19], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(FMData[26], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;

                float retentFlowByPass = 0;
                // Rows[1] is also read inside this block, so it expects at least two ROData rows;
                // with only one, the index error goes to the outer catch and the labels below it
                // are not updated.
                if (WinflowsData.ROData.Rows.Count > 0)
                {
                    // With a split flow the first-pass permeate label includes the split, and the
                    // second-pass feed starts from the permeate alone.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitFlow"]) > 0)
                    {
                        lblRO2FeedFlow.Visible = true;
                        float newperm2 = FMData[10] + FMData[11];
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(newperm2, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        SecondRoFeed = FMData[10];
                        lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                    }
                    // SplitFlow and SplitProduct are checked separately, so when both are above
                    // zero this block runs after the split-flow one and resets the pass-1 permeate
                    // label from 85 to index 10 alone (80 in the example above).
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitProduct"]) > 0)
                    {
                        // The pass-2 feed label is visible only when Recycle2 is set, because that
                        // is the only case in which the pass-2 branches below write a feed value
                        // to it.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                            lblRO2FeedFlow.Visible = true;
                        else
                            lblRO2FeedFlow.Visible = false;
                        // With a split product, the first-pass permeate label shows only FMData[10].
                        // FMData[11] is excluded because it is the split flow, which is shown
                        // separately in label8.
                        SecondRoFeed = FMData[10];
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                    }
                    // With neither split on pass 1, the value carried into the pass-2 branches is
                    // index 10.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitProduct"]) == 0 && Utilities.GetValue(WinflowsData.ROData.Rows[0]["SplitFlow"]) == 0)
                    {
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                            lblRO2FeedFlow.Visible = true;
                        else
                            lblRO2FeedFlow.Visible = false;
                        SecondRoFeed = FMData[10];
                        lblRO1PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                    }
                    //RO2
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitProduct"]) > 0)
                    {
                        // With no recycle into pass 2, the pass-2 permeate from index 19 is also
                        // the value carried into the pass-3 feed blocks.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(FMData[19], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed = FMData[19];
                        }

                        // The feed label shows the carried pass-1 value plus the Recycle2 flow at
                        // index 17 (the same index as lblRecycle2Flow), for example 80 + 10 = 90.
                        // The carried value is then reset to the pass-2 permeate.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            SecondRoFeed += FMData[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(FMData[19], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed = FMData[19];
                        }

                        // Here the pass-2 feed label shows the carried value with no recycle
                        // added, and the value passed to pass 3 ends as index 19.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            //Take off ThirdPass Recycle
                            SecondRoFeed -= FMData[35];
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(FMData[19], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed = FMData[19];
                        }

                        // With both recycles, the feed label shows the carried value plus index 17
                        // (80 + 10 = 90). Index 17 and the Recycle3 flow at index 35 are then
                        // removed (80 - 4 = 76), and that 76, not index 19, becomes both the
                        // permeate label and the value carried forward.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            SecondRoFeed += FMData[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed -= FMData[17];
                            SecondRoFeed -= FMData[35];
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        // Each pass-3 block first passes the carried value through
                        // UpdateByPassPermeateFlows for pass 2, which also writes the ByPassPerm
                        // field through its out parameter. Blocks with Recycle4 set then add its
                        // flow at index 27 (the lblRecycle4Flow index).
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed = Calculation.UpdateByPassPermeateFlows(SecondRoFeed, 2, out ByPassPerm);
                            SecondRoFeed += FMData[27];
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        // With only Recycle5 set, the pass-3 feed is the bypass-adjusted value
                        // with nothing added.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) == 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed = Calculation.UpdateByPassPermeateFlows(SecondRoFeed, 2, out ByPassPerm);
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed = Calculation.UpdateByPassPermeateFlows(SecondRoFeed, 2, out ByPassPerm);
                            SecondRoFeed += FMData[27];
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        // With neither Recycle4 nor Recycle5 set, only the pass-3 feed label
                        // changes, and the pass-3 permeate keeps its default of index 29.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) == 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed = Calculation.UpdateByPassPermeateFlows(SecondRoFeed, 2, out ByPassPerm);
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                    }
                    // If both SplitProduct and SplitFlow are set on pass 2, both blocks run in
                    // turn, and this one starts from the SecondRoFeed value the split-product
                    // block left.
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitFlow"]) > 0)
                    {
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            // With a split flow on pass 2, the permeate shown comes from
                            // UpdatePermeateUpStreamFlows rather than FMData[19] directly.
                            SecondRoFeed = Calculation.UpdatePermeateUpStreamFlows(FMData[19], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }

                        // The feed label shows the carried value plus index 17. Then the permeate
                        // label and the value carried forward both come from
                        // UpdatePermeateUpStreamFlows applied to index 19.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            SecondRoFeed += FMData[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            float newperm = Calculation.UpdatePermeateUpStreamFlows(FMData[19], 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(newperm, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed = newperm;
                        }

                        // The pass-2 feed label is hidden here but still given text, and the
                        // permeate comes from the upstream adjustment of index 19.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = false;
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed = FMData[19];
                            SecondRoFeed = Calculation.UpdatePermeateUpStreamFlows(SecondRoFeed, 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }

                        // As in the split-product case, the feed label shows the carried value
                        // plus index 17 before indices 17 and 35 are removed. Here, though, the
                        // remainder also goes through UpdatePermeateUpStreamFlows before it is
                        // shown as the permeate.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            SecondRoFeed += FMData[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed -= FMData[17];
                            SecondRoFeed -= FMData[35];
                            SecondRoFeed = Calculation.UpdatePermeateUpStreamFlows(SecondRoFeed, 2, out ByPassPerm);
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        //Recycle-4, Recycle-5
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        {
                            // This branch adds the Recycle4 flow at index 27 straight to the
                            // upstream-adjusted permeate, with no UpdateByPassPermeateFlows call,
                            // and the pass-3 permeate keeps its default.
                            lblRO3FeedFlow.Visible = true;

                            SecondRoFeed += FMData[27];
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed += FMData[27];
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        // With only Recycle5 set, the pass-3 feed label is hidden. No block in
                        // this group handles both recycles at zero, so in that case the pass-3
                        // labels keep their defaults.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) == 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        {
                            lblRO3FeedFlow.Visible = false;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                    }
                    //RO2
                    if (Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitProduct"]) == 0 && Utilities.GetValue(WinflowsData.ROData.Rows[1]["SplitFlow"]) == 0)
                    {
                        // Index 17 is added only for the feed label and then removed, so the
                        // carried value goes back to what the pass-1 blocks set.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0 &&
                            Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            SecondRoFeed += FMData[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed -= FMData[17];
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(FMData[19], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        // Only the permeate labels change here, and the pass-2 feed label keeps
                        // the visibility and text left by the pass-1 blocks.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) == 0)
                        {
                            SecondRoFeed -= FMData[35];
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(FMData[19], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }

                        // The permeate label shows the carried value minus index 35, for example
                        // 80 - 4 = 76, rather than index 19.
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0)
                        {
                            lblRO2FeedFlow.Visible = true;
                            SecondRoFeed += FMData[17];
                            lblRO2FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            SecondRoFeed -= FMData[17];
                            SecondRoFeed -= FMData[35];
                            lblRO2PermFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                        //Recycle-4, Recycle-5
                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed = FMData[19];
                            SecondRoFeed += FMData[27];
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }

                        if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0 && Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                        {
                            lblRO3FeedFlow.Visible = true;
                            SecondRoFeed = FMData[19];
                            SecondRoFeed += FMData[27];
                            lblRO3FeedFlow.Text = UnitHelper.ToExtFlow(SecondRoFeed, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                            lblRO3PermFlow.Text = UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        }
                    }
                }

                // The recycle labels are always taken straight from the array (indices 7, 17, 35,
                // 27 and 39), whatever the split settings are.
                lblRecycle1Flow.Text = UnitHelper.ToExtFlow(FMData[7], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRecycle2Flow.Text = UnitHelper.ToExtFlow(FMData[17], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRecycle3Flow.Text = UnitHelper.ToExtFlow(FMData[35], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRecycle4Flow.Text = UnitHelper.ToExtFlow(FMData[27], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                lblRecycle5Flow.Text = UnitHelper.ToExtFlow(FMData[39], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;

                // Index 11 fills both label8 and label11, and index 21 fills both label9 and
                // label12. The Split1Flow and Split2Flow fields always keep two decimals.
                label8.Text = UnitHelper.ToExtFlow(FMData[11], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                Split1Flow = UnitHelper.ToExtFlow(FMData[11], UnitHelper.FlowUnit).ToString("0.00");

                label9.Text = UnitHelper.ToExtFlow(FMData[21], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                Split2Flow = UnitHelper.ToExtFlow(FMData[21], UnitHelper.FlowUnit).ToString("0.00");

                label12.Text = UnitHelper.ToExtFlow(FMData[21], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                label11.Text = UnitHelper.ToExtFlow(FMData[11], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;

                // When a Recycle percentage is set and streams exist, the Recycle1 and pass-1 feed
                // labels are recomputed from stream data, and each one falls back to its array
                // value when the result is zero or NaN.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                {
                    if (WinflowsData.streams != null)
                    {
                        float concentration = 0;
                        float density = 0;
                        float flow = 0;

                        // The flow of stream 8 is converted to display units before it is scaled
                        // by the percentage, so the result is shown without any further
                        // conversion.
                        double feed = StreamsHelper.GetStreamFlow(8);
                        feed = UnitHelper.ToExtFlow(feed, UnitHelper.FlowUnit);
                        double percentRecycle = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) / 100;
                        feed = feed * percentRecycle;
                        if (double.IsNaN(feed))
                            feed = 0;

                        if (feed == 0)
                            lblRecycle1Flow.Text = UnitHelper.ToExtFlow(FMData[7], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        else
                            lblRecycle1Flow.Text = feed.ToString(formatStr) + " " + UnitName;

                        // Globals.Temperature is set before the density call reads it, and the
                        // value stays in that shared global after this method returns.
                        Globals.Temperature = WinflowsData.streams[24].Temperature;
                        // The weight percent comes from the grams of solute per kg of water in the
                        // pass-1, stage-0 feed ions. That percent and the temperature then give
                        // the density used to turn the stage feed flow into a flow value.
                        concentration = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
                        density = (float)Chemistry.DensityFromMolal(concentration, Globals.Temperature);
                        flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
                        flow = (float)Utilities.GetFlowValue(flow, density, concentration);

                        // A NaN from the chemistry chain is treated as zero, so the label falls
                        // back to array index 6.
                        if (float.IsNaN(flow))
                            flow = 0;

                        if (flow == 0)
                            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(FMData[6], UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                        else
                            lblRO1FeedFlow.Text = UnitHelper.ToExtFlow(flow, UnitHelper.FlowUnit).ToString(formatStr) + " " + UnitName;
                    }
                }

                // The code reads ArrayRecovery1, 2 and 3 after the calls made with pass numbers 1,
                // 2 and 3. Each call gets permeate, feed, 0 and split flow in display units. Pass
                // 1 uses index 10 alone as permeate, not 10 + 11, and pass 3 gets a split of 0.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(FMData[10], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(FMData[6], UnitHelper.FlowUnit), 0, UnitHelper.ToExtFlow(FMData[11], UnitHelper.FlowUnit), 1, false);
                if (double.IsNaN(Globals.ArrayRecovery1))
                    txtArrRecovery1.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery1.Text = string.Format("{0:0.00}", Globals.ArrayRecovery1);

                // Pass 2 takes its permeate from index 20, not from index 19 used for the permeate
                // label, with index 16 as feed and index 21 as split.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(FMData[20], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(FMData[16], UnitHelper.FlowUnit), 0, UnitHelper.ToExtFlow(FMData[21], UnitHelper.FlowUnit), 2, false);
                if (double.IsNaN(Globals.ArrayRecovery2))
                    txtArrRecovery2.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery2.Text = string.Format("{0:0.00}", Globals.ArrayRecovery2);

                // Pass 3 uses index 29 as permeate and index 26 as feed, the same indices as the
                // default pass-3 labels.
                Globals.CalculateArrayRecovery1(UnitHelper.ToExtFlow(FMData[29], UnitHelper.FlowUnit), UnitHelper.ToExtFlow(FMData[26], UnitHelper.FlowUnit), 0, 0, 3, false);
                if (double.IsNaN(Globals.ArrayRecovery3))
                    txtArrRecovery3.Text = string.Format("{0:0.00}", "0.00");
                else
                    txtArrRecovery3.Text = string.Format("{0:0.00}", Globals.ArrayRecovery3);
            }
            catch (Exception)
            {
            }
        }
    }
}
