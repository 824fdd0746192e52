/*
 * Blends every stream listed in Globals.streams into stream 55. Each stream's volume flow is
 * turned into a water mass flow (volume × density × water fraction), which weights the sums of
 * species, ionic strength, SDI and pH; pH is also weighted by alkalinity. The averaged species
 * totals are charge-balanced to give the ion concentrations and a pH. Density is then recomputed
 * from the blended composition to turn the summed mass flow back into a volume.
 */
using System;
using System.Linq;
using WinflowsCalcDLL.Utility;


namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        #region Data Read/Write

        

        public static void MixFinalStream()
        {
            // With fewer than two listed streams nothing is mixed and stream 55 keeps whatever
            // values it already had.
            if (Globals.streams.Count < 2) return;
            double[] resultComposition = null;
            float resultFlow = 0.0f, resultAlkalinity = 0.0f, resultAlkalinityFlow = 0.0f, resultPH = 0.0f, resultIS = 0.0f;
            float resultSolutePercent = 0.0f;
            float resultDensity = 0.0f;
            float resultSDI = 0.0f;
            float resultPHFlow = 0.0f;

            // Flow-weighted sums of the first 19 totals from GetTotalSpecies, divided by the total
            // weight after the loop.
            double[] muladdSpeciesConc = new double[19];
            for (int i = 0; i < 19; i++)
                muladdSpeciesConc[i] = 0.0;

            foreach (object i in Globals.streams)
            {
                float curFlow = 0.0f, curAlkalinity = 0.0f;
                double dummy = 0.0;
                resultComposition = StreamsHelper.GetStreamComposition(Convert.ToInt32(i));
                resultSolutePercent = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(resultComposition));
                resultDensity = (float)Chemistry.DensityFromMolal(resultSolutePercent, Globals.Temperature);

                double[] curSpeciesConc = StreamsHelper.GetTotalSpecies(resultComposition);
                //  Flow: m3/h * density * solvent fraction
                curFlow = StreamsHelper.GetStreamFlow(Convert.ToInt32(i)) * resultDensity * (1.0f - 0.01f * resultSolutePercent);
                resultIS += StreamsHelper.CalculateStreamIS(Convert.ToInt32(i)) * curFlow;
                resultSDI += (float)StreamsHelper.GetStreamSDI(Convert.ToInt32(i)) * curFlow;
                //  alkalinity in (CaCO3) mg/L
                curAlkalinity = (float)StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(i), out dummy);
                // Weighting by alkalinity as well as flow lets well-buffered streams dominate the
                // blended pH.
                resultPH += (float)StreamsHelper.GetStreampH(Convert.ToInt32(i)) * curAlkalinity * curFlow;
                resultPHFlow += (float)StreamsHelper.GetStreampH(Convert.ToInt32(i)) * curFlow;
                resultAlkalinityFlow += curAlkalinity * curFlow;
                resultFlow += curFlow;
                for (int j = 0; j < 19; j++) muladdSpeciesConc[j] += curSpeciesConc[j] * curFlow;
            }

            for (int j = 0; j < 19; j++) muladdSpeciesConc[j] = muladdSpeciesConc[j] / resultFlow;

            // If every stream has zero alkalinity the pH falls back to a flow-weighted average.
            resultPH = resultAlkalinityFlow != 0.0f ? resultPH / resultAlkalinityFlow : resultPHFlow / resultFlow;
            resultSDI = resultSDI / resultFlow;
            resultIS = resultIS / resultFlow;

            // For example, pH 7 gives 1e-7. ChargeBalance returns the final pH through its out
            // parameter, which replaces this weighted average.
            double resulthydrogenconc = (Math.Pow(10.0, (double)-resultPH));

            double[] resultConc = StreamsHelper.ChargeBalance(muladdSpeciesConc, resulthydrogenconc, resultIS, out resultPH);
            

            int index = 0;

            // Only the first 34 entries of the charge-balanced result are copied into stream 55.
            for (; index < 34; index++)
                WinflowsData.streams[55].Ions[index] = resultConc[index];

            // Density and solute percent of the blend, from the composition just written to 55.
            resultSolutePercent = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(StreamsHelper.GetStreamComposition(55)));
            resultDensity = (float)Chemistry.DensityFromMolal(resultSolutePercent, Globals.Temperature);

            WinflowsData.streams[55].Flow = Utilities.GetValue(resultFlow / resultDensity / (1.0 - 0.01 * resultSolutePercent)); 
            WinflowsData.streams[55].PH = resultPH;
            WinflowsData.streams[55].SDI = resultSDI;
            // The stored temperature matches the Globals.Temperature used for every density above.
            WinflowsData.streams[55].Temperature = Globals.Temperature;

        }
    }
    #endregion
}
