/*
 * Writes one worksheet block with five rows of reverse-osmosis figures: feed flow, feed pressure,
 * recovery, permeate flux and permeate flow. Column 4 holds the unit and columns 5, 6 and 7 hold
 * the values for the first, second and third RO entries. Values come from RODataHelper.roData,
 * StreamsHelper, Utilities and the report's own permeate totals, and are converted to the display
 * units. Column 6 is filled only for two-pass, two-stage or three-pass layouts, and column 7 only
 * for the three-pass layouts. The method also sets the shared Globals.Temperature and leaves it
 * set to the last stream it read.
 */
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class ExcelReport
    {

        /// <summary>
        /// Uses row for feed flow and advances it once per quantity, so the block covers row
        /// through row+4.
        /// </summary>
        private void ProcessROSection(Excel.Worksheet ws, int row)
        {
            string RECOVERY_PASS1 = string.Empty;
            string RECOVERY_PASS2 = string.Empty;
            string RECOVERY_PASS3 = string.Empty;

            double value = 0;

            ws.Cells[row, 4] = flowUnit;                //FEED FLOW

            double Density = 0;
            double Weight = 0;

            // Globals.Temperature must be set before DensityFromMolal is called, because the
            // density is worked out at that temperature.
            Globals.Temperature = WinflowsData.streams[6].Temperature;
            Weight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], 0)));
            Density = Chemistry.DensityFromMolal(Weight, Globals.Temperature);

            value = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], 0);
            // Divides the stored feed flow by the solution density and then by the water fraction.
            // For example, at 3.5 weight percent the divisor is 1 - 0.035 = 0.965.
            value = ((value / Density) / (1 - 0.01f * Weight));
            value = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit);

            ws.Cells[row, 5] = value;

            float recovery = 0;

            // Fills the overall recovery and the three per-pass recovery strings, which are
            // written to the Recovery row below.
            Utilities.GetRecovery(ref recovery, ref RECOVERY_PASS1, ref RECOVERY_PASS2, ref RECOVERY_PASS3);


            // In a single-stage flowsheet with the RO1 pump discharge pressure option set, the
            // pass-1 recovery string is replaced with the flowsheet recovery.
            if (FlowsheetData.isSingleStage)
            {
                if (Globals.isRO1PumpDischargePressure)
                {
                    if (WinflowsData.streams != null)
                    {
                        float r = Utilities.GetFlowSheetRecovery();
                        // Formats to one decimal place, so 75.04 becomes "75.0".
                        RECOVERY_PASS1 = string.Format("{0:0.0}", r);
                    }
                }
            }

            // The second-entry feed flow is computed in the same way as the first, using roData[1]
            // and a stream temperature that depends on the flowsheet type.
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                if (FlowsheetData.isTwoStage)
                    Globals.Temperature = WinflowsData.streams[16].Temperature;
                else
                    Globals.Temperature = WinflowsData.streams[14].Temperature;

                Weight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[1], 0)));
                Density = Chemistry.DensityFromMolal(Weight, Globals.Temperature);

                value = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[1], 0);
                value = ((value / Density) / (1 - 0.01 * Weight));
                value = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit);

                ws.Cells[row, 6] = value;
                // A third entry exists only in the three-pass layouts, which read roData[2] and
                // stream 24.
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    Globals.Temperature = WinflowsData.streams[24].Temperature;
                    Weight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[2], 0)));
                    Density = Chemistry.DensityFromMolal(Weight, Globals.Temperature);

                    value = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[2], 0);
                    value = ((value / Density) / (1 - 0.01f * Weight));
                    value = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit);

                    ws.Cells[row, 7] = value;
                }
            }

            //Feed Pressure
            row++;

            // Feed pressure needs no density step, only a unit conversion of each entry's stage
            // feed pressure.
            ws.Cells[row, 4] = pressUnit;

            value = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
            value = UnitHelper.ToExtPres(value, UnitHelper.PresUnit);

            ws.Cells[row, 5] = value;

            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                value = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
                value = UnitHelper.ToExtPres(value, UnitHelper.PresUnit);

                ws.Cells[row, 6] = value;

                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    value = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);
                    value = UnitHelper.ToExtPres(value, UnitHelper.PresUnit);

                    ws.Cells[row, 7] = value;
                }
            }

            //Recovery
            row++;

            ws.Cells[row, 4] = "%";

            // Recovery values are written as the preformatted strings, not as numbers.
            ws.Cells[row, 5] = RECOVERY_PASS1;

            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                ws.Cells[row, 6] = RECOVERY_PASS2;

                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    ws.Cells[row, 7] = RECOVERY_PASS3;
                }
            }


            //Permeate Flux
            row++;

            ws.Cells[row, 4] = flowUnit;

            // The permeate totals are written as they are, with no unit conversion in this method.
            ws.Cells[row, 5] = TotalPermPass1;

            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                ws.Cells[row, 6] = TotalPermPass2;

                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    ws.Cells[row, 7] = TotalPermPass3;
                }
            }


            //Permeate Flow
            row++;

            ws.Cells[row, 4] = flowUnit;

            // Permeate flow reads streams 46 and 47 directly, not the roData entries.
            value = StreamsHelper.GetStreamFlow(46); 
            value = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit);

            ws.Cells[row, 5] = value;

            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
            {
                value = StreamsHelper.GetStreamFlow(47); 
                value = UnitHelper.ToExtFlow(value, UnitHelper.FlowUnit);

                ws.Cells[row, 6] = value;
                if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                {
                    // The third column gets a "---" placeholder, not a value.
                    ws.Cells[row, 7] = "---";
                }
            }
        }
    }
}
