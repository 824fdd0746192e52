using System;
using WinflowsCalcDLL.Data;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    /// <summary>
    /// Hand-worked values use the Davies A of 0.5102 at 25 °C, pK2 10.329 and pKs(calcite) 8.480
    /// (Plummer &amp; Busenberg) and pK1 6.352.
    /// </summary>
    public class ChemistryTests
    {
        [Fact]
        public void DensityFollowsPublishedWaterAndNaClTables()
        {
            // Pure water 997.05 kg/m³ at 25 °C, 999.97 at 4 °C; 10 % NaCl at 20 °C 1071.3 (CRC).
            Assert.InRange(Chemistry.CalculateH2ODensity(25f), 997.03, 997.06);
            Assert.InRange(Chemistry.CalculateH2ODensity(4f), 999.96, 999.98);
            Assert.Equal(1071.3, Chemistry.DensityFromMolal(10, 20), 0);
            // 58.44 g NaCl per kg water is 5.52 %.
            Assert.Equal(5.521, Chemistry.WeightPercentSolute(58.44), 3);
            Assert.Equal(0, Chemistry.WeightPercentSolute(0));
            // No solids: the density of water; 35 000 mg/l NaCl-like: about 1021-1023.
            Assert.Equal(Chemistry.CalculateH2ODensity(25f), Chemistry.CalculateDensity(0f, 25f));
            Assert.InRange(Chemistry.CalculateDensity(35000f, 25f), 1021, 1023);
            Assert.Equal(0, Chemistry.CalculateGramSolutePerKgWater(new double[0]));
            Assert.Equal(0, Chemistry.CalculateGramSolutePerKgWater(null));
        }

        [Fact]
        public void SulfateAndFluorideSaturationAgainstConditionalKsp()
        {
            // Ca 400, SO4 1500 mg/l at I = 0.1: IP = 1.5585e-4; log γ2 = -0.4291, so
            // Ksp' = 10^(-4.58 + 0.8582) = 1.8972e-4 and the saturation 0.821 (82.1 %).
            Assert.Equal(1.5585e-4, Chemistry.CalculateCaSO4IP(400f, 1500f, 40.078f, 96.06f), 7);
            Assert.Equal(0.821, Chemistry.CalculateCaSO4Saturation(0.1f, 400f, 1500f, 40.078f, 96.06f), 3);
            Assert.Equal(Chemistry.CalculateCaSO4IP(400f, 1500f, 40.078f, 96.06f) / Chemistry.CalculateCaSO4KSP(0.1f),
                Chemistry.CalculateCaSO4Saturation(0.1f, 400f, 1500f, 40.078f, 96.06f), 6);
            // The solubility product grows with ionic strength (smaller activity coefficients).
            Assert.True(Chemistry.CalculateBaSO4KSP(0.5f) > Chemistry.CalculateBaSO4KSP(0.01f));
            // CaF2 squares the fluoride: twice the fluoride is four times the saturation.
            double caF2 = Chemistry.CalculateCaF2Saturation(0.01f, 100f, 1f, 40.078f, 19f);
            Assert.Equal(4 * caF2, Chemistry.CalculateCaF2Saturation(0.01f, 100f, 2f, 40.078f, 19f), 6);
            // Zero concentrations give no saturation.
            Assert.Equal(0f, Chemistry.CalculateBaSO4Saturation(0.1f, 0f, 1500f, 137.33f, 96.06f));
            Assert.Equal(0, Chemistry.CalculateSrSO4Saturation(0.1f, 10f, 0f, 87.62f, 96.06f));
        }

        [Fact]
        public void SilicaSolubilityFollowsTemperatureAndPH()
        {
            // Amorphous silica at 25 °C: 10^(4.52 - 731/298.15) = 117.0 mg/l, ×1.0014 at pH 7.
            Assert.Equal(117.2, Chemistry.CalculateSiO2KSP(50f, 0, 0, 40f, 24f, 7f, 25f), 1);
            Assert.Equal(0.50, Chemistry.CalculateSiO2Saturation(58.6f, 0, 0, 40f, 24f, 7f, 25f), 2);
            Assert.True(Chemistry.CalculateSiO2KSP(50f, 0, 0, 40f, 24f, 7f, 35f) > Chemistry.CalculateSiO2KSP(50f, 0, 0, 40f, 24f, 7f, 15f));
            Assert.True(Chemistry.CalculateSiO2KSP(50f, 0, 0, 40f, 24f, 10f, 25f) > 2 * Chemistry.CalculateSiO2KSP(50f, 0, 0, 40f, 24f, 7f, 25f));
        }

        [Fact]
        public void CalciumPhosphateUsesThePO4ShareAtPH()
        {
            // Ca 100, PO4 10 mg/l, pH 7.5, I 0.01: log IAP = 3(-2.7823) + 2(-9.4077) = -27.162,
            // against log Ksp -28.92: 10^1.758 = 57.2 times saturation.
            double logIap = Chemistry.CalculateCaPO4IP(0.01f, 100f, 10f, 40.078f, 94.97f, 7.5f, 25f);
            Assert.Equal(-27.162, logIap, 2);
            Assert.InRange(Chemistry.CalculateCaPO4Saturation(0.01f, 100f, 10f, 40.078f, 94.97f, 7.5f, 25f, null), 56.5, 58.0);
            // No phosphate: IP 0 (Argo reads it as "no ratio") and no saturation.
            Assert.Equal(0, Chemistry.CalculateCaPO4IP(0.01f, 100f, 0f, 40.078f, 94.97f, 7.5f, 25f));
            Assert.Equal(0, Chemistry.CalculateCaPO4Saturation(0.01f, 100f, 0f, 40.078f, 94.97f, 7.5f, 25f, new double[23]));
            Assert.Equal(0, Chemistry.CalculateStruviteSaturation_New(0.01f, 10f, 5f, 0f, 24.3f, 18f, 94.97f, 7.5f, 25f, null));
        }

        [Fact]
        public void LangelierAndStiffDavisIndicesOfStatedWaters()
        {
            // Ca 100 mg/l, HCO3 122 mg/l, pH 7.5, 25 °C, I 0.01:
            // pHs = 1.849 + 2.6029 + 0.1794 + 2.6992 + 0.0449 = 7.375, LSI = 0.125.
            double lsi = Chemistry.CalculateLangIndex(0.01f, 100f, 122f, 0, 40.08f, 61.02f, 60.01f, 7.5f, 25f);
            Assert.Equal(0.125, lsi, 2);
            // Carbonate counts twice as alkalinity; warmer water scales more.
            Assert.True(Chemistry.CalculateLangIndex(0.01f, 100f, 122f, 30, 40.08f, 61.02f, 60.01f, 7.5f, 25f) > lsi);
            Assert.True(Chemistry.CalculateLangIndex(0.01f, 100f, 122f, 0, 40.08f, 61.02f, 60.01f, 7.5f, 50f) > lsi);
            // Seawater-like Ca 410, HCO3 142 mg/l, pH 8.1, I 0.7: pHs 7.099, S&DSI 1.00.
            Assert.Equal(1.00, Chemistry.CalculateStiffDavisIndex(0.7f, 410f, 142f, 8.1f, 25f), 2);
            // The molal form gives the same index once converted with masses and water density.
            Assert.Equal(Chemistry.CalculateStiffDavisIndex(0.7f, 410f, 142f, 8.1f, 25f),
                Chemistry.CalculateSnDI(0.7, 410 / 40078.0, 142 / 61017.0, 40.078, 61.017, 8.1, 25, 1f), 3);
            // An ionic strength given as TDS (mg/l) is turned into I = 2.5e-5·TDS.
            Assert.Equal(Chemistry.CalculateStiffDavisIndex(0.5f, 410f, 142f, 8.1f, 25f),
                Chemistry.CalculateStiffDavisIndex(20000f, 410f, 142f, 8.1f, 25f), 4);
            // Without calcium there is no index; callers turn NaN into 0.
            Assert.True(double.IsNaN(Chemistry.CalculateLangIndex(0.01f, 0f, 122f, 0, 40.08f, 61.02f, 60.01f, 7.5f, 25f)));
        }

        [Fact]
        public void CarbonateSystemKeepsCarbonAndFindsPH()
        {
            // 1 mmol HCO3 at pH = pK1 6.352: half CO2 (22.0 mg/l), half HCO3 (30.5 mg/l).
            double hco3 = 61.017, co2 = 0, co3 = 0;
            Chemistry.CarbonateEquilibrium(0f, 6.352f, 25f, ref hco3, ref co2, ref co3);
            Assert.Equal(30.5, hco3, 1);
            Assert.Equal(22.0, co2, 1);
            Assert.True(co3 < 0.01);
            // Equal HCO3 and CO2 (mmol/l) give pH ≈ pK1, carbon kept.
            float pH = 0;
            double h = 2, c = 2, k = 0;
            Chemistry.CO2toPH(0f, 25f, ref pH, ref h, ref c, ref k);
            Assert.Equal(6.35, pH, 2);
            Assert.Equal(4.0, h + c + k, 6);
            // No carbon: the pH is left alone.
            pH = 7.2f;
            h = c = k = 0;
            Chemistry.CO2toPH(0f, 25f, ref pH, ref h, ref c, ref k);
            Assert.Equal(7.2f, pH);
            // 122.034 mg/l HCO3 is 2 meq/l = 100.09 mg/l as CaCO3; 60.009 mg/l CO3 adds 2 meq more.
            Assert.Equal(100.09, Chemistry.TotalAlkalinity(0, 122.034, 7f, 1f), 2);
            Assert.Equal(200.17, Chemistry.TotalAlkalinity(60.009, 122.034, 7f, 1f), 2);
        }
    }
}

namespace WinflowsCalcDLL.Tests
{
    /// <summary>Ion pairs, osmotic pressure and conductivity read the master data (charges, masses, pair tables).</summary>
    public class ChemistryPairsTests
    {
        static double[] NaCl(double molal)
        {
            double[] ions = new double[34];
            ions[3] = molal;   // Na+
            ions[14] = molal;  // Cl-
            return ions;
        }

        [Fact]
        public void OsmoticPressureOfHalfMolalNaClIsAbout22Atm()
        {
            // π = φ·ρw·Σm·RT = 0.921 × 0.99705 × 1.0 × 0.0820574 × 298.15 = 22.47 atm.
            double[] pairs = new double[MasterData.maxIonPair];
            double osmotic = Chemistry.OsmoticPressureFromPairs(NaCl(0.5), pairs, 25, 7, false);
            Assert.Equal(22.47, osmotic, 1);
            // Without usePairs the pairs are filled from the ions; with it they give the same result.
            Assert.Equal(0.5, Chemistry.IonicStrengthFromPairs(pairs), 4);
            Assert.Equal(osmotic, Chemistry.OsmoticPressureFromPairs(null, pairs, 25, 7, true), 6);
            Assert.Equal(0, Chemistry.OsmoticPressureFromPairs(new double[34], new double[MasterData.maxIonPair], 25, 7, false));
        }

        [Fact]
        public void PairsDecodeBackToTheIonsAndTotals()
        {
            double[] ions = NaCl(0.5);
            ions[1] = 0.01;   // Ca2+
            ions[12] = 0.01;  // SO4 2-
            double[] pairs = null;
            Chemistry.FromMolalToPairs(ions);
            Chemistry.MakePairs(ref pairs);
            Assert.Equal(MasterData.maxIonPair, pairs.Length);
            Assert.Equal(Chemistry.IonicStrengthMolal(ions), Chemistry.IonicStrengthFromPairs(pairs), 4);
            Assert.Equal(Chemistry.CalculateGramSolutePerKgWater(ions), Chemistry.CalculateGramSolutePerKgWater(pairs), 3);
            double[] decoded = new double[34];
            double[] totals = Chemistry.DecodePairs(pairs, decoded, 25f);
            Assert.Equal(0.5, decoded[3], 4);
            Assert.Equal(0.01, decoded[1], 4);
            Assert.Equal(0.5, totals[2], 4);
            Assert.Equal(0.01, totals[9], 4);
            // 0.5 molal NaCl: I = 0.5, 29.22 g solute per kg water.
            Assert.Equal(29.22, Chemistry.CalculateGramSolutePerKgWater(NaCl(0.5)), 2);
            // Per-pair constants exist for every pair once pairs are made.
            Assert.Equal(MasterData.maxIonPair + 1, Chemistry.drIS_Constant.Length);
            Assert.Equal(MasterData.maxIonPair + 1, Chemistry.drDiffusion.Length);
        }

        [Fact]
        public void ConductivityOfDiluteNaClMatchesTables()
        {
            // 0.01 mol/kg NaCl at 25 °C: about 1185 µS/cm (Λ 118.5).
            double[] ions = NaCl(0.01);
            double[] pairs = new double[MasterData.maxIonPair];
            Chemistry.FromMolalToPairs(ions);
            Chemistry.MakePairs(ref pairs);
            Assert.InRange(Chemistry.CalculateConductivityFromPairs(ions, pairs, 25f, 7, true), 1160, 1200);
            // Pure water at pH 7: only H+ and OH-, about 0.055 µS/cm.
            Assert.InRange(Chemistry.CalculateConductivityFromPairs(new double[34], new double[MasterData.maxIonPair], 25f, 7, true), 0.05, 0.06);
        }

        [Fact]
        public void StreamLsiUsesTheStoredActivityCoefficients()
        {
            // Same water as the mg/l Langelier test (Ca 100, HCO3 122 mg/l, pH 7.5, I 0.01): 0.125.
            Utility.Utilities.CalculateActCoefAndKii(0.01, 25f, true);
            float lsi = Chemistry.CalculateLSI(100 / 40080.0, 122 / 61020.0, 122 / 61020.0, 7.5f, 25f);
            Assert.Equal(0.125, lsi, 2);
            Assert.True(float.IsNaN(Chemistry.CalculateLSI(0, 0.002, 0.002, 7.5f, 25f)));
        }
    }
}
