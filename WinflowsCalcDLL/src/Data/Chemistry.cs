using System;
using System.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Water chemistry of the streams: solute mass and density, ion pairs and ionic strength,
    /// osmotic pressure, conductivity, the carbonate system and the scaling indices.
    /// Units are the callers': temperatures in °C, ion arrays as the 34 molal species of
    /// StreamsHelper.GetPrincipalSepcies (index i = IonLibraryMolal IonID i + 1), mg/l values with
    /// their molecular weights, osmotic pressure in atm (the internal pressure unit).
    /// Ion pairs hold, for each cation x anion of MasterData.Cations/Anions, the moles per kg water
    /// of the neutral salt M(nC)A(nA) (nC·zc = nA·|za|), followed by the molal neutral species of
    /// NeutralionsH and NeutralionsOH whose Formulae is 0 (the layout of master-data IP_Diffusion).
    /// </summary>
    public static class Chemistry
    {
        /// <summary>
        /// Relative diffusion coefficient of each ion pair (index pair + 1; index 0 is the key
        /// column of the master-data row). 1 means the diffusivity CalcsHelper.DiffusivityNumber
        /// gives (NaCl).
        /// </summary>
        public static double[] drDiffusion;
        /// <summary>
        /// Ionic strength carried by one unit of each ion pair (index pair + 1), so that
        /// Σ pairs[p] · drIS_Constant[p + 1] is the ionic strength of the pairs.
        /// </summary>
        public static double[] drIS_Constant;

        const int SPECIES = 34;
        const double R_ATM = 0.0820574;          // L·atm/(mol·K)
        const double KELVIN = 273.15;
        const double MW_HCO3 = 61.017, MW_CO2 = 44.010, MW_CO3 = 60.009;
        const double MW_CA = 40.078, MW_CACO3_EQ = 50.0435;
        const double NACL_LAMBDA0 = 50.10 + 76.31;
        const double NACL_DIFFUSION = 1.61e-9;   // m²/s at 25 °C

        // log10 solubility products at 25 °C (gypsum, barite, celestite, fluorite, β-Ca3(PO4)2,
        // struvite MgNH4PO4·6H2O).
        const double LOG_KSP_CASO4 = -4.58, LOG_KSP_BASO4 = -9.97, LOG_KSP_SRSO4 = -6.63;
        const double LOG_KSP_CAF2 = -10.46, LOG_KSP_CA3PO42 = -28.92, LOG_KSP_STRUVITE = -13.26;
        // Phosphoric, silicic acid dissociation at 25 °C.
        const double PKA1_H3PO4 = 2.15, PKA2_H3PO4 = 7.20, PKA3_H3PO4 = 12.35, PKA1_H4SIO4 = 9.84;

        /// <summary>
        /// Limiting equivalent conductance at 25 °C (S·cm²/eq) of each of the 34 species, by
        /// species index; 0 for neutral species.
        /// </summary>
        static readonly double[] Lambda0 =
        {
            349.65, 59.47, 53.0, 50.10, 73.48, 0, 73.5, 63.6, 59.4, 54.0,
            53.5, 198.0, 80.0, 52.0, 76.31, 55.4, 0, 71.42, 78.1, 69.0,
            57.0, 36.0, 0, 32.0, 0, 40.0, 30.0, 0, 53.0, 65.0,
            0, 44.5, 0, 69.3
        };

        #region Solute mass and density

        /// <summary>
        /// Grams of solute per kg of water: Σ molal × molar mass over the 34 species. An array of
        /// ion-pair length is read as pairs. Null or empty gives 0.
        /// </summary>
        public static double CalculateGramSolutePerKgWater(double[] ions)
        {
            if (ions == null || ions.Length == 0)
                return 0;
            double grams = 0;
            if (ions.Length != SPECIES && ions.Length == MasterData.maxIonPair)
            {
                ForEachPair(ions, (c, a, value) =>
                {
                    if (a < 0)
                        grams += value * Mass(c);
                    else
                        grams += value * (Stoich(c, a, true) * Mass(c) + Stoich(c, a, false) * Mass(a));
                });
                return grams;
            }
            for (int i = 0; i < Math.Min(SPECIES, ions.Length); i++)
                grams += ions[i] * Mass(i);
            return grams;
        }

        /// <summary>Weight percent of solute in the solution: 100·g / (1000 + g).</summary>
        public static double WeightPercentSolute(double gramSolutePerKgWater)
        {
            if (gramSolutePerKgWater <= 0 || double.IsNaN(gramSolutePerKgWater))
                return 0;
            return 100.0 * gramSolutePerKgWater / (1000.0 + gramSolutePerKgWater);
        }

        /// <summary>
        /// Density (kg/m³) of an NaCl-like solution of the given weight percent solute at
        /// temperature (°C): pure water plus 7.05·w + 0.0226·w² (fits NaCl solutions to 26 %).
        /// </summary>
        public static double DensityFromMolal(double percentSolute, double temperature)
        {
            double w = Math.Max(0, percentSolute);
            return CalculateH2ODensity((float)temperature) + 7.05 * w + 0.0226 * w * w;
        }

        /// <summary>Density (kg/m³) of the solution an ion-pair array describes.</summary>
        public static double DensityFromPairs(double[] pairs, float temperature)
        {
            return DensityFromMolal(WeightPercentSolute(CalculateGramSolutePerKgWater(pairs)), temperature);
        }

        /// <summary>
        /// Density (kg/m³) of a water with tds mg/l at temperature (°C). The weight percent
        /// depends on the density itself, so it is iterated.
        /// </summary>
        public static double CalculateDensity(float tds, float temperature)
        {
            double density = CalculateH2ODensity(temperature);
            if (tds <= 0 || float.IsNaN(tds))
                return density;
            for (int i = 0; i < 10; i++)
                density = DensityFromMolal(0.1 * tds / density, temperature);
            return density;
        }

        /// <summary>Density of pure water (kg/m³) at temperature (°C), Kell (1975).</summary>
        public static double CalculateH2ODensity(float temperature)
        {
            double t = temperature;
            return (999.83952 + 16.945176 * t - 7.9870401e-3 * t * t - 46.170461e-6 * t * t * t
                + 105.56302e-9 * Math.Pow(t, 4) - 280.54253e-12 * Math.Pow(t, 5)) / (1 + 16.879850e-3 * t);
        }

        #endregion

        #region Ion pairs and ionic strength

        /// <summary>
        /// Puts the molality of every ion of the pair tables into column 1 of
        /// MasterData.Cations, Anions, NeutralionsH and NeutralionsOH, for MakePairs.
        /// </summary>
        public static void FromMolalToPairs(double[] ions)
        {
            SetColumn(MasterData.Cations, 1, MasterData.catIons, ions);
            SetColumn(MasterData.Anions, 1, MasterData.anIons, ions);
            SetColumn(MasterData.NeutralionsH, 0, MasterData.NeutralIonsH == null ? 0 : MasterData.NeutralIonsH.Rows.Count - 1, ions);
            SetColumn(MasterData.NeutralionsOH, 0, MasterData.NeutralIonsOH == null ? 0 : MasterData.NeutralIonsOH.Rows.Count - 1, ions);
            // Charged species without a row of their own (HSO4, HPO4, H2PO4, H2SiO4) are carried
            // by the row of the same base ion, so the totals survive the pairing.
            if (ions == null || MasterData.IonLibraryMolal == null)
                return;
            for (int i = 0; i < Math.Min(SPECIES, ions.Length); i++)
            {
                double z = Charge(i);
                if (z == 0 || ions[i] <= 0 || InTable(MasterData.Cations, MasterData.catIons, i) || InTable(MasterData.Anions, MasterData.anIons, i))
                    continue;
                DataRow species = MasterData.IonLibraryMolal.Rows.Find(i + 1);
                int baseIon = species == null ? 0 : Convert.ToInt32(Utilities.GetValue(species["BaseIonID"]));
                double[,] table = z > 0 ? MasterData.Cations : MasterData.Anions;
                int last = z > 0 ? MasterData.catIons : MasterData.anIons;
                for (int row = 1; baseIon > 0 && row <= last; row++)
                    if ((int)table[row, 3] == baseIon)
                    {
                        table[row, 1] += ions[i];
                        break;
                    }
            }
        }

        static bool InTable(double[,] table, int last, int species)
        {
            for (int row = 1; row <= Math.Min(last, table.GetLength(0) - 1); row++)
                if (SpeciesOf(table, row) == species)
                    return true;
            return false;
        }

        /// <summary>
        /// Builds the ion pairs from the molalities FromMolalToPairs stored: each cation shares
        /// its equivalents with the anions in proportion to their equivalents
        /// (eqC·eqA / mean total equivalents), turned into moles of salt; neutral species go in
        /// as molal. A missing or short
        /// array is replaced by one of MasterData.maxIonPair.
        /// </summary>
        public static void MakePairs(ref double[] pairs)
        {
            EnsurePairConstants();
            if (pairs == null || pairs.Length < MasterData.maxIonPair)
                pairs = new double[MasterData.maxIonPair];
            double sumC = 0, sumA = 0;
            for (int c = 1; c <= MasterData.catIons; c++)
                sumC += Equivalents(MasterData.Cations, c);
            for (int a = 1; a <= MasterData.anIons; a++)
                sumA += Equivalents(MasterData.Anions, a);
            double mean = (sumC + sumA) / 2;
            int k = 0;
            for (int c = 1; c <= MasterData.catIons; c++)
                for (int a = 1; a <= MasterData.anIons; a++, k++)
                {
                    int cation = SpeciesOf(MasterData.Cations, c), anion = SpeciesOf(MasterData.Anions, a);
                    double perMole = cation < 0 || anion < 0 ? 0 : Stoich(cation, anion, true) * Math.Abs(Charge(cation));
                    pairs[k] = mean > 0 && perMole > 0 ? Equivalents(MasterData.Cations, c) * Equivalents(MasterData.Anions, a) / mean / perMole : 0;
                }
            foreach (double[,] table in new[] { MasterData.NeutralionsH, MasterData.NeutralionsOH })
            {
                for (int n = 0; n < NeutralCount(table); n++)
                    if (table[n, 2] == 0 && k < pairs.Length)
                        pairs[k++] = Math.Max(0, table[n, 1]);
            }
        }

        /// <summary>
        /// Splits ion pairs back into the 34 molal species, written into ions (when it holds 34
        /// entries), and returns the 19 totals StreamsHelper.ChargeBalance takes. Species no pair
        /// holds (H+, OH-) come out 0.
        /// </summary>
        public static double[] DecodePairs(double[] pairs, double[] ions, float temperature)
        {
            double[] species = (ions != null && ions.Length >= SPECIES) ? ions : new double[SPECIES];
            for (int i = 0; i < SPECIES; i++)
                species[i] = 0;
            if (pairs != null)
            {
                ForEachPair(pairs, (c, a, value) =>
                {
                    if (value <= 0 || double.IsNaN(value))
                        return;
                    if (a < 0)
                    {
                        species[c] += value;
                        return;
                    }
                    species[c] += value * Stoich(c, a, true);
                    species[a] += value * Stoich(c, a, false);
                });
            }
            return StreamsHelper.GetTotalSpecies(species);
        }

        /// <summary>Ionic strength (molal) of ion pairs: ½ Σ n·(nC·zc² + nA·za²).</summary>
        public static float IonicStrengthFromPairs(double[] pairs)
        {
            double ionicStrength = 0;
            if (pairs == null)
                return 0;
            ForEachPair(pairs, (c, a, value) =>
            {
                if (a >= 0)
                    ionicStrength += 0.5 * value * (Stoich(c, a, true) * Charge(c) * Charge(c) + Stoich(c, a, false) * Charge(a) * Charge(a));
            });
            return (float)ionicStrength;
        }

        /// <summary>Ionic strength (molal) of the 34 species: ½ Σ m·z². Null gives 0.</summary>
        public static double IonicStrengthMolal(double[] ions)
        {
            if (ions == null)
                return 0;
            double ionicStrength = 0;
            for (int i = 0; i < Math.Min(SPECIES, ions.Length); i++)
                ionicStrength += 0.5 * ions[i] * Charge(i) * Charge(i);
            return ionicStrength;
        }

        /// <summary>
        /// Ionic strength (mol/kg water) of a composition table with mg/l per ion (IonID,
        /// "mg/l", and Charge/Mass columns or the ion library). Total rows and CO2 are left out;
        /// mg/l is turned into molal with the density of the water at temperature (°C).
        /// </summary>
        public static float IonicStrength(DataTable composition, float temperature)
        {
            if (composition == null || !composition.Columns.Contains("mg/l"))
                return 0;
            bool hasCharge = composition.Columns.Contains("Charge");
            bool hasMass = composition.Columns.Contains("Mass");
            bool hasName = composition.Columns.Contains("Ion");
            double tds = 0, sum = 0;
            foreach (DataRow row in composition.Rows)
            {
                int ionID = Convert.ToInt32(Utilities.GetValue(row["IonID"]));
                if (ionID == 10 || ionID == 23 || (hasName && Convert.ToString(row["Ion"]).Contains("Total")))
                    continue;
                double mg = Utilities.GetValue(row["mg/l"]);
                double z = hasCharge ? Utilities.GetValue(row["Charge"]) : 0;
                double mw = hasMass ? Utilities.GetValue(row["Mass"]) : 0;
                if (z == 0)
                    z = IonHelper.GetIonCharge(ionID);
                if (mw <= 0)
                    mw = IonHelper.GetIonMolWt(ionID);
                if (ionID != 21)
                    tds += mg;
                if (mw > 0 && mg > 0)
                    sum += mg / 1000.0 / mw * z * z;
            }
            double waterPerLitre = (CalculateDensity((float)tds, temperature) - tds / 1000.0) / 1000.0;
            return (float)(0.5 * sum / waterPerLitre);
        }

        #endregion

        #region Osmotic pressure and conductivity

        /// <summary>
        /// Osmotic pressure (atm) π = φ·ρw·Σm·R·T. With usePairs the solute comes from pairs;
        /// without, pairs is first filled from ions (callers rely on that) and the solute is the
        /// 34 species. φ is Pitzer's NaCl osmotic coefficient at the ionic strength.
        /// </summary>
        public static double OsmoticPressureFromPairs(double[] ions, double[] pairs, double temperature, double pH, bool usePairs = false)
        {
            double particles = 0, ionicStrength = 0;
            if (usePairs)
            {
                if (pairs == null)
                    return 0;
                ForEachPair(pairs, (c, a, value) =>
                {
                    if (a < 0)
                        particles += value;
                    else
                        particles += value * (Stoich(c, a, true) + Stoich(c, a, false));
                });
                ionicStrength = IonicStrengthFromPairs(pairs);
            }
            else
            {
                if (ions == null)
                    return 0;
                if (pairs != null && pairs.Length > 0)
                {
                    double[] built = pairs;
                    FromMolalToPairs(ions);
                    MakePairs(ref built);
                    if (!ReferenceEquals(built, pairs))
                        Array.Copy(built, pairs, Math.Min(built.Length, pairs.Length));
                }
                for (int i = 0; i < Math.Min(SPECIES, ions.Length); i++)
                    particles += Math.Max(0, ions[i]);
                ionicStrength = IonicStrengthMolal(ions);
            }
            if (particles <= 0)
                return 0;
            double waterDensity = CalculateH2ODensity((float)temperature) / 1000.0;
            return OsmoticCoefficient(ionicStrength, temperature) * waterDensity * particles * R_ATM * (temperature + KELVIN);
        }

        /// <summary>
        /// Conductivity (µS/cm) from the pairs (usePairs) or the 34 species, plus H+ and OH- from
        /// pH: Σ λ·c with limiting conductances at 25 °C, +2 %/°C, and the Onsager reduction
        /// (0.229·λ0 + 30.1)·|z|·√I/(1+√I).
        /// </summary>
        public static double CalculateConductivityFromPairs(double[] ions, double[] pairs, float temperature, double pH, bool usePairs)
        {
            double[] equivalents = new double[SPECIES];
            double ionicStrength;
            if (usePairs && pairs != null)
            {
                ForEachPair(pairs, (c, a, value) =>
                {
                    if (a < 0 || value <= 0)
                        return;
                    double eq = value * Stoich(c, a, true) * Math.Abs(Charge(c));
                    equivalents[c] += eq;
                    equivalents[a] += eq;
                });
                ionicStrength = IonicStrengthFromPairs(pairs);
            }
            else
            {
                if (ions == null)
                    return 0;
                for (int i = 0; i < Math.Min(SPECIES, ions.Length); i++)
                    equivalents[i] = Math.Max(0, ions[i]) * Math.Abs(Charge(i));
                ionicStrength = IonicStrengthMolal(ions);
            }
            if (usePairs && !double.IsNaN(pH) && pH > 0)
            {
                double kelvin = temperature + KELVIN;
                double gamma1 = Math.Pow(10, DaviesLogGamma(1, ionicStrength, temperature));
                equivalents[0] = Math.Pow(10, -pH) / gamma1;
                equivalents[11] = Math.Pow(10, LogKw(kelvin) + pH) / gamma1;
            }
            double sqrtI = Math.Sqrt(Math.Max(0, ionicStrength));
            double relaxation = sqrtI / (1 + sqrtI);
            double waterDensity = CalculateH2ODensity(temperature) / 1000.0;
            double kappa = 0;
            for (int i = 0; i < SPECIES; i++)
            {
                if (equivalents[i] <= 0 || Lambda0[i] == 0)
                    continue;
                double z = Math.Abs(Charge(i));
                if (z == 0)
                    z = 1;
                double lambda = Lambda0[i] - (0.229 * Lambda0[i] + 30.1) * z * relaxation;
                lambda = Math.Max(0, lambda) * (1 + 0.02 * (temperature - 25));
                kappa += lambda * equivalents[i] * waterDensity * 1000.0;
            }
            return kappa;
        }

        #endregion

        #region Carbonate system

        /// <summary>
        /// pH of a water from its carbonate species in mmol/l (HCO3, CO2, CO3 in that order):
        /// total carbon and carbonate alkalinity are kept and the species are re-equilibrated at
        /// ionicStrength (molal) and temperature (°C). Without carbon the pH is left as it is.
        /// </summary>
        public static void CO2toPH(float ionicStrength, float temperature, ref float pH, ref double hco3, ref double co2, ref double co3)
        {
            double total = Math.Max(0, hco3) + Math.Max(0, co2) + Math.Max(0, co3);
            if (total <= 0)
                return;
            double ratio = (Math.Max(0, hco3) + 2 * Math.Max(0, co3)) / total;
            double low = 0, high = 14;
            for (int i = 0; i < 60; i++)
            {
                double mid = (low + high) / 2;
                double[] a = CarbonateFractions(ionicStrength, mid, temperature);
                if (a[1] + 2 * a[2] < ratio)
                    low = mid;
                else
                    high = mid;
            }
            pH = (float)((low + high) / 2);
            double[] alpha = CarbonateFractions(ionicStrength, pH, temperature);
            co2 = total * alpha[0];
            hco3 = total * alpha[1];
            co3 = total * alpha[2];
        }

        /// <summary>
        /// Redistributes the carbonate species, in mg/l (HCO3, CO2, CO3), at the given pH, keeping
        /// the total carbon.
        /// </summary>
        public static void CarbonateEquilibrium(float ionicStrength, float pH, float temperature, ref double hco3, ref double co2, ref double co3)
        {
            double total = Math.Max(0, hco3) / MW_HCO3 + Math.Max(0, co2) / MW_CO2 + Math.Max(0, co3) / MW_CO3;
            double[] alpha = CarbonateFractions(ionicStrength, pH, temperature);
            co2 = total * alpha[0] * MW_CO2;
            hco3 = total * alpha[1] * MW_HCO3;
            co3 = total * alpha[2] * MW_CO3;
        }

        /// <summary>
        /// Total alkalinity (mg/l as CaCO3) of carbonate and bicarbonate (mg/l) with OH- and H+
        /// from pH; density is kg of water per litre.
        /// </summary>
        public static double TotalAlkalinity(double co3, double hco3, float pH, float density)
        {
            double water = density > 0 ? density : 1;
            double eq = Math.Max(0, hco3) / 1000.0 / MW_HCO3 + 2 * Math.Max(0, co3) / 1000.0 / MW_CO3;
            eq += (Math.Pow(10, pH - 14) - Math.Pow(10, -pH)) * water;
            return eq * 1000.0 * MW_CACO3_EQ;
        }

        #endregion

        #region Scaling

        /// <summary>Ion product [Ca][SO4] (mol/l) from mg/l and molecular weights.</summary>
        public static double CalculateCaSO4IP(float calcium, float sulfate, float mwCalcium, float mwSulfate)
        {
            return Molar(calcium, mwCalcium) * Molar(sulfate, mwSulfate);
        }

        public static double CalculateBaSO4IP(float barium, float sulfate, float mwBarium, float mwSulfate)
        {
            return Molar(barium, mwBarium) * Molar(sulfate, mwSulfate);
        }

        public static double CalculateSrSO4IP(float strontium, float sulfate, float mwStrontium, float mwSulfate)
        {
            return Molar(strontium, mwStrontium) * Molar(sulfate, mwSulfate);
        }

        /// <summary>Ion product [Ca][F]² (mol/l).</summary>
        public static double CalculateCaF2IP(float calcium, float fluoride, float mwCalcium, float mwFluoride)
        {
            double f = Molar(fluoride, mwFluoride);
            return Molar(calcium, mwCalcium) * f * f;
        }

        /// <summary>Silica "ion product": the SiO2 concentration itself (mg/l).</summary>
        public static double CalculateSiO2IP(float silica)
        {
            return Math.Max(0, silica);
        }

        /// <summary>
        /// log10 of the ion activity product {Ca2+}³{PO4³-}² of Ca3(PO4)2, with the PO4³- share of
        /// total phosphate (mg/l as PO4) at pH; 0 without calcium or phosphate.
        /// </summary>
        public static double CalculateCaPO4IP(float ionicStrength, float calcium, float phosphate, float mwCalcium, float mwPhosphate, float pH, float temperature)
        {
            double ca = Molar(calcium, mwCalcium), po4 = Molar(phosphate, mwPhosphate);
            if (ca <= 0 || po4 <= 0)
                return 0;
            double I = EffectiveIS(ionicStrength);
            double logCa = Math.Log10(ca) + DaviesLogGamma(2, I, temperature);
            double logPO4 = Math.Log10(po4 * PhosphateFraction(pH)) + DaviesLogGamma(3, I, temperature);
            return 3 * logCa + 2 * logPO4;
        }

        /// <summary>
        /// Conditional solubility product [Ca][SO4] (mol/l) of gypsum at ionic strength:
        /// Ksp / (γCa·γSO4). KSP of BaSO4, SrSO4 and CaF2 follow the same form.
        /// </summary>
        public static double CalculateCaSO4KSP(float ionicStrength)
        {
            return ConditionalKsp(LOG_KSP_CASO4, ionicStrength, 2, 2, 1);
        }

        public static double CalculateBaSO4KSP(float ionicStrength)
        {
            return ConditionalKsp(LOG_KSP_BASO4, ionicStrength, 2, 2, 1);
        }

        public static double CalculateSrSO4KSP(float ionicStrength)
        {
            return ConditionalKsp(LOG_KSP_SRSO4, ionicStrength, 2, 2, 1);
        }

        public static double CalculateCaF2KSP(float ionicStrength)
        {
            return ConditionalKsp(LOG_KSP_CAF2, ionicStrength, 2, 1, 2);
        }

        /// <summary>
        /// Solubility (mg/l SiO2) of amorphous silica at temperature (°C) and pH:
        /// log S = 4.52 − 731/T(K) (Fournier &amp; Rowe), raised by 1 + Ka/{H} for the silicate
        /// formed at high pH. Calcium and magnesium do not enter this limit.
        /// </summary>
        public static double CalculateSiO2KSP(float silica, float calcium, float magnesium, float mwCalcium, float mwMagnesium, float pH, float temperature)
        {
            double solubility = Math.Pow(10, 4.52 - 731.0 / (temperature + KELVIN));
            return solubility * (1 + Math.Pow(10, pH - PKA1_H4SIO4));
        }

        /// <summary>log10 of the solubility product of β-Ca3(PO4)2 (pairs with CalculateCaPO4IP).</summary>
        public static double CalculateCaPO4KSP(float pH, float temperature)
        {
            return LOG_KSP_CA3PO42;
        }

        /// <summary>
        /// Saturation of BaSO4 as a fraction of the solubility product (1 = saturated; the
        /// callers show it as a percentage), from ionic strength (molal) and mg/l. The CaSO4,
        /// SrSO4 and CaF2 forms are alike.
        /// </summary>
        public static float CalculateBaSO4Saturation(float ionicStrength, float barium, float sulfate, float mwBarium, float mwSulfate)
        {
            return (float)(CalculateBaSO4IP(barium, sulfate, mwBarium, mwSulfate) / CalculateBaSO4KSP(ionicStrength));
        }

        public static double CalculateCaSO4Saturation(float ionicStrength, float calcium, float sulfate, float mwCalcium, float mwSulfate)
        {
            return CalculateCaSO4IP(calcium, sulfate, mwCalcium, mwSulfate) / CalculateCaSO4KSP(ionicStrength);
        }

        public static double CalculateSrSO4Saturation(float ionicStrength, float strontium, float sulfate, float mwStrontium, float mwSulfate)
        {
            return CalculateSrSO4IP(strontium, sulfate, mwStrontium, mwSulfate) / CalculateSrSO4KSP(ionicStrength);
        }

        public static double CalculateCaF2Saturation(float ionicStrength, float calcium, float fluoride, float mwCalcium, float mwFluoride)
        {
            return CalculateCaF2IP(calcium, fluoride, mwCalcium, mwFluoride) / CalculateCaF2KSP(ionicStrength);
        }

        /// <summary>Silica saturation, a fraction of the amorphous-silica solubility at pH and T.</summary>
        public static double CalculateSiO2Saturation(float silica, double calcium, double magnesium, float mwCalcium, float mwMagnesium, float pH, float temperature)
        {
            return CalculateSiO2IP(silica) / CalculateSiO2KSP(silica, (float)calcium, (float)magnesium, mwCalcium, mwMagnesium, pH, temperature);
        }

        /// <summary>Ca3(PO4)2 saturation, a fraction of the solubility product.</summary>
        public static double CalculateCaPO4Saturation(float ionicStrength, float calcium, float phosphate, float mwCalcium, float mwPhosphate, float pH, float temperature, double[] composition)
        {
            double logIAP = CalculateCaPO4IP(ionicStrength, calcium, phosphate, mwCalcium, mwPhosphate, pH, temperature);
            if (logIAP == 0)
                return 0;
            return Math.Pow(10, logIAP - CalculateCaPO4KSP(pH, temperature));
        }

        /// <summary>
        /// Struvite (MgNH4PO4·6H2O) saturation, a fraction of Ksp. Mg2+, NH4+ and PO4³- come from the 34
        /// molal species when given, otherwise from the mg/l totals split at pH.
        /// </summary>
        public static double CalculateStruviteSaturation_New(float ionicStrength, float magnesium, float ammonium, float phosphate,
            float mwMagnesium, float mwAmmonium, float mwPhosphate, float pH, float temperature, double[] ions)
        {
            double mg, nh4, po4;
            if (ions != null && ions.Length >= SPECIES)
            {
                mg = ions[2];
                nh4 = ions[6];
                po4 = ions[19];
            }
            else
            {
                double kelvin = temperature + KELVIN;
                double pKaNH4 = 0.09018 + 2729.92 / kelvin;
                mg = Molar(magnesium, mwMagnesium);
                nh4 = Molar(ammonium, mwAmmonium) / (1 + Math.Pow(10, pH - pKaNH4));
                po4 = Molar(phosphate, mwPhosphate) * PhosphateFraction(pH);
            }
            if (mg <= 0 || nh4 <= 0 || po4 <= 0)
                return 0;
            double I = EffectiveIS(ionicStrength);
            double logIAP = Math.Log10(mg) + DaviesLogGamma(2, I, temperature) + Math.Log10(nh4) + DaviesLogGamma(1, I, temperature)
                + Math.Log10(po4) + DaviesLogGamma(3, I, temperature);
            return Math.Pow(10, logIAP - LOG_KSP_STRUVITE);
        }

        /// <summary>
        /// Langelier index from mg/l: pH − pHs with pHs = pK2 − pKs + p{Ca} + p{HCO3}, the
        /// alkalinity counted as HCO3 (HCO3 + 2·CO3 in equivalents), activities by Davies at
        /// ionicStrength, constants at temperature (°C). NaN without calcium or alkalinity.
        /// </summary>
        public static double CalculateLangIndex(float ionicStrength, float calcium, double bicarbonate, double carbonate,
            float mwCalcium, float mwBicarbonate, float mwCarbonate, float pH, float temperature)
        {
            double ca = Molar(calcium, mwCalcium);
            double alk = Molar((float)bicarbonate, mwBicarbonate) + 2 * Molar((float)carbonate, mwCarbonate);
            return pH - SaturationPH(ca, alk, EffectiveIS(ionicStrength), temperature);
        }

        /// <summary>
        /// Langelier index of a stream from molal Ca and HCO3 (total carbon stands in when there
        /// is no HCO3), with the activity coefficients CalculateActCoefAndKii last stored.
        /// </summary>
        public static float CalculateLSI(double calcium, double bicarbonate, double totalCarbon, float pH, float temperature)
        {
            double hco3 = bicarbonate > 0 ? bicarbonate : Math.Max(0, totalCarbon) * CarbonateFractions(0, pH, temperature)[1];
            if (calcium <= 0 || hco3 <= 0)
                return float.NaN;
            double logGammaCa = StoredLogGamma(1), logGammaHCO3 = StoredLogGamma(StreamsHelper.STRM_STRIPPED_PERM);
            double pHs = PK2(temperature) - PKs(temperature) - Math.Log10(calcium) - logGammaCa - Math.Log10(hco3) - logGammaHCO3;
            return (float)(pH - pHs);
        }

        /// <summary>
        /// Stiff &amp; Davis index from mg/l of Ca and HCO3: pH − (pCa + pAlk + K) with
        /// K = pK2 − pKs − log γCa − log γHCO3 at ionicStrength and temperature.
        /// </summary>
        public static double CalculateStiffDavisIndex(float ionicStrength, float calcium, float bicarbonate, float pH, float temperature)
        {
            return pH - SaturationPH(Molar(calcium, (float)MW_CA), Molar(bicarbonate, (float)MW_HCO3), EffectiveIS(ionicStrength), temperature);
        }

        /// <summary>
        /// Stiff &amp; Davis index of a stream from molal Ca and HCO3, their molar masses and the
        /// kg of water per litre.
        /// </summary>
        public static double CalculateSnDI(double ionicStrength, double calcium, double bicarbonate, double massCalcium, double massBicarbonate,
            double pH, double temperature, float density)
        {
            double water = density > 0 ? density : 1;
            double ca = Math.Max(0, calcium) * water * 1000.0 * (massCalcium > 0 ? massCalcium : MW_CA);
            double hco3 = Math.Max(0, bicarbonate) * water * 1000.0 * (massBicarbonate > 0 ? massBicarbonate : MW_HCO3);
            return CalculateStiffDavisIndex((float)ionicStrength, (float)ca, (float)hco3, (float)pH, (float)temperature);
        }

        #endregion

        #region Helpers

        /// <summary>Davies log10 γ of charge z at ionic strength I and temperature (°C).</summary>
        static double DaviesLogGamma(double z, double I, double temperature)
        {
            if (z == 0)
                return 0.1 * I;
            I = Math.Max(0, I);
            double sqrtI = Math.Sqrt(I);
            return -DebyeHuckelA(temperature) * z * z * (sqrtI / (1 + sqrtI) - 0.3 * I);
        }

        /// <summary>
        /// Osmotic coefficient of NaCl at molality I (Pitzer, β0 0.0765, β1 0.2664, Cφ 0.00127),
        /// Aφ from the Debye-Hückel constant at temperature.
        /// </summary>
        static double OsmoticCoefficient(double I, double temperature)
        {
            if (I <= 0)
                return 1;
            double aPhi = DebyeHuckelA(temperature) * Math.Log(10) / 3;
            double sqrtI = Math.Sqrt(I);
            return 1 - aPhi * sqrtI / (1 + 1.2 * sqrtI) + I * (0.0765 + 0.2664 * Math.Exp(-2 * sqrtI)) + I * I * 0.00127;
        }

        static double DebyeHuckelA(double t)
        {
            double dielectric = 87.74 - 0.40008 * t + 9.398e-4 * t * t - 1.41e-6 * t * t * t;
            return 1.82e6 * Math.Pow(dielectric * (t + KELVIN), -1.5);
        }

        /// <summary>
        /// An ionic strength above 20 is taken as TDS in mg/l and turned into ionic strength by
        /// Langelier's 2.5e-5 per mg/l.
        /// </summary>
        static double EffectiveIS(double ionicStrength)
        {
            if (double.IsNaN(ionicStrength) || ionicStrength < 0)
                return 0;
            return ionicStrength > 20 ? 2.5e-5 * ionicStrength : ionicStrength;
        }

        static double ConditionalKsp(double logKsp, double ionicStrength, double zCation, double zAnion, int anions)
        {
            double I = EffectiveIS(ionicStrength);
            return Math.Pow(10, logKsp - DaviesLogGamma(zCation, I, 25) - anions * DaviesLogGamma(zAnion, I, 25));
        }

        /// <summary>pHs of Ca and alkalinity (mol/l) by Langelier; NaN when either is 0.</summary>
        static double SaturationPH(double calcium, double alkalinity, double I, double temperature)
        {
            if (calcium <= 0 || alkalinity <= 0)
                return double.NaN;
            return PK2(temperature) - PKs(temperature) - Math.Log10(calcium) - DaviesLogGamma(2, I, temperature)
                - Math.Log10(alkalinity) - DaviesLogGamma(1, I, temperature);
        }

        /// <summary>pK2 of carbonic acid (Plummer &amp; Busenberg 1982), temperature in °C.</summary>
        static double PK2(double temperature)
        {
            double T = temperature + KELVIN;
            return -(-107.8871 - 0.03252849 * T + 5151.79 / T + 38.92561 * Math.Log10(T) - 563713.9 / (T * T));
        }

        static double PK1(double temperature)
        {
            double T = temperature + KELVIN;
            return -(-356.3094 - 0.06091964 * T + 21834.37 / T + 126.8339 * Math.Log10(T) - 1684915 / (T * T));
        }

        /// <summary>pKs of calcite (Plummer &amp; Busenberg 1982), temperature in °C.</summary>
        static double PKs(double temperature)
        {
            double T = temperature + KELVIN;
            return -(-171.9065 - 0.077993 * T + 2839.319 / T + 71.595 * Math.Log10(T));
        }

        static double LogKw(double kelvin)
        {
            return -4470.99 / kelvin + 6.0875 - 0.01706 * kelvin;
        }

        /// <summary>
        /// Fractions of total carbon as CO2, HCO3 and CO3 at pH (an activity), with the
        /// constants made conditional on the HCO3 and CO3 activity coefficients.
        /// </summary>
        static double[] CarbonateFractions(double ionicStrength, double pH, double temperature)
        {
            double I = EffectiveIS(ionicStrength);
            double g1 = Math.Pow(10, DaviesLogGamma(1, I, temperature)), g2 = Math.Pow(10, DaviesLogGamma(2, I, temperature));
            double k1 = Math.Pow(10, -PK1(temperature)) / g1;
            double k2 = Math.Pow(10, -PK2(temperature)) * g1 / g2;
            double h = Math.Pow(10, -pH);
            double d = h * h + k1 * h + k1 * k2;
            return new[] { h * h / d, k1 * h / d, k1 * k2 / d };
        }

        /// <summary>Fraction of total phosphate present as PO4³- at pH.</summary>
        static double PhosphateFraction(double pH)
        {
            double h = Math.Pow(10, -pH);
            double k1 = Math.Pow(10, -PKA1_H3PO4), k2 = Math.Pow(10, -PKA2_H3PO4), k3 = Math.Pow(10, -PKA3_H3PO4);
            return k1 * k2 * k3 / (h * h * h + k1 * h * h + k1 * k2 * h + k1 * k2 * k3);
        }

        static double Molar(float mgPerLitre, float molecularWeight)
        {
            if (mgPerLitre <= 0 || molecularWeight <= 0 || float.IsNaN(mgPerLitre))
                return 0;
            return mgPerLitre / 1000.0 / molecularWeight;
        }

        /// <summary>
        /// log10 of the activity coefficient MasterData.PrincipalSpecies holds for a species; 0
        /// (γ = 1) when none has been stored.
        /// </summary>
        static double StoredLogGamma(int species)
        {
            double gamma = MasterData.PrincipalSpecies[species, 5];
            return gamma > 0 && !double.IsNaN(gamma) ? Math.Log10(gamma) : 0;
        }

        static double Charge(int species)
        {
            return species >= 0 && species < SPECIES ? MasterData.PrincipalSpecies[species, 1] : 0;
        }

        static double Mass(int species)
        {
            return species >= 0 && species < SPECIES ? MasterData.PrincipalSpecies[species, 2] : 0;
        }

        /// <summary>Species index (IonID − 1) of a pair-table row, or −1.</summary>
        static int SpeciesOf(double[,] table, int row)
        {
            int index = (int)table[row, 0] - 1;
            return index >= 0 && index < SPECIES ? index : -1;
        }

        static double Equivalents(double[,] table, int row)
        {
            int species = SpeciesOf(table, row);
            return species < 0 ? 0 : Math.Max(0, table[row, 1]) * Math.Abs(Charge(species));
        }

        static int NeutralCount(double[,] table)
        {
            DataTable source = ReferenceEquals(table, MasterData.NeutralionsH) ? MasterData.NeutralIonsH : MasterData.NeutralIonsOH;
            return source == null ? 0 : Math.Min(source.Rows.Count, table.GetLength(0));
        }

        static void SetColumn(double[,] table, int first, int last, double[] ions)
        {
            for (int row = first; row <= Math.Min(last, table.GetLength(0) - 1); row++)
            {
                int species = SpeciesOf(table, row);
                table[row, 1] = (ions != null && species >= 0 && species < ions.Length) ? Math.Max(0, ions[species]) : 0;
            }
        }

        /// <summary>
        /// Calls action(cation species, anion species, value) for each charged pair and
        /// action(neutral species, −1, value) for each neutral pair, in pair order.
        /// </summary>
        static void ForEachPair(double[] pairs, Action<int, int, double> action)
        {
            int k = 0;
            for (int c = 1; c <= MasterData.catIons; c++)
                for (int a = 1; a <= MasterData.anIons; a++, k++)
                {
                    if (k >= pairs.Length)
                        return;
                    int cation = SpeciesOf(MasterData.Cations, c), anion = SpeciesOf(MasterData.Anions, a);
                    if (cation >= 0 && anion >= 0 && Charge(cation) != 0 && Charge(anion) != 0)
                        action(cation, anion, pairs[k]);
                }
            foreach (double[,] table in new[] { MasterData.NeutralionsH, MasterData.NeutralionsOH })
            {
                for (int n = 0; n < NeutralCount(table); n++)
                {
                    if (table[n, 2] != 0)
                        continue;
                    if (k >= pairs.Length)
                        return;
                    int species = SpeciesOf(table, n);
                    if (species >= 0)
                        action(species, -1, pairs[k]);
                    k++;
                }
            }
        }

        /// <summary>
        /// Fills drDiffusion and drIS_Constant once: from the master-data IP_Diffusion rows whose
        /// sConstants is "Diffusivity" and "IS Constant" (pair p in column P(p+1)) when they are
        /// there, otherwise from the ions of each pair (IS: ½(nC·zc² + nA·za²); diffusion:
        /// Nernst-Haskell from the limiting conductances, relative to NaCl).
        /// </summary>
        static void EnsurePairConstants()
        {
            if (drDiffusion != null && drIS_Constant != null && drDiffusion.Length == MasterData.maxIonPair + 1)
                return;
            int count = MasterData.maxIonPair;
            double[] isConstant = new double[count + 1], diffusion = new double[count + 1];
            ForEachPairIndex(count, (c, a, p) =>
            {
                if (a < 0)
                {
                    diffusion[p + 1] = 1;
                    return;
                }
                double zc = Math.Abs(Charge(c)), za = Math.Abs(Charge(a));
                isConstant[p + 1] = 0.5 * (Stoich(c, a, true) * zc * zc + Stoich(c, a, false) * za * za);
                double dc = IonDiffusion(c), da = IonDiffusion(a);
                diffusion[p + 1] = dc > 0 && da > 0 ? (zc + za) / (zc / da + za / dc) / NACL_DIFFUSION : 1;
            });
            ReadMasterRow("IS Constant", isConstant);
            ReadMasterRow("Diffusivity", diffusion);
            drIS_Constant = isConstant;
            drDiffusion = diffusion;
        }

        static void ForEachPairIndex(int count, Action<int, int, int> action)
        {
            int k = 0;
            for (int c = 1; c <= MasterData.catIons; c++)
                for (int a = 1; a <= MasterData.anIons; a++, k++)
                {
                    int cation = SpeciesOf(MasterData.Cations, c), anion = SpeciesOf(MasterData.Anions, a);
                    if (k < count && cation >= 0 && anion >= 0 && Charge(cation) != 0 && Charge(anion) != 0)
                        action(cation, anion, k);
                }
            for (; k < count; k++)
                action(0, -1, k);
        }

        /// <summary>
        /// Stoichiometric count of the cation (or the anion) in the neutral salt of a pair:
        /// nC = |za|/g, nA = |zc|/g with g their greatest common divisor.
        /// </summary>
        static double Stoich(int cation, int anion, bool ofCation)
        {
            int zc = (int)Math.Round(Math.Abs(Charge(cation))), za = (int)Math.Round(Math.Abs(Charge(anion)));
            if (zc == 0 || za == 0)
                return 1;
            int a = zc, b = za;
            while (b != 0)
            {
                int r = a % b;
                a = b;
                b = r;
            }
            return ofCation ? za / a : zc / a;
        }

        /// <summary>Ionic diffusion coefficient (m²/s, 25 °C) from λ0: D = RTλ/(z²F²).</summary>
        static double IonDiffusion(int species)
        {
            double z = Math.Abs(Charge(species));
            if (z == 0 || Lambda0[species] == 0)
                return 0;
            return 8.314 * 298.15 * Lambda0[species] * 1e-4 / (z * 96485.0 * 96485.0);
        }

        static void ReadMasterRow(string keyPart, double[] target)
        {
            DataTable table = MasterData.IPDiffusion;
            if (table == null || !table.Columns.Contains("sConstants"))
                return;
            int key = table.Columns["sConstants"].Ordinal;
            foreach (DataRow row in table.Rows)
            {
                if (!string.Equals(Convert.ToString(row[key]).Trim(), keyPart, StringComparison.OrdinalIgnoreCase))
                    continue;
                for (int p = 1; p < target.Length; p++)
                {
                    int column = table.Columns.Contains("P" + p) ? table.Columns["P" + p].Ordinal : key + p;
                    if (column >= table.Columns.Count)
                        break;
                    double value = Utilities.GetValue(row[column]);
                    if (value > 0)
                        target[p] = value;
                }
                return;
            }
        }

        #endregion
    }
}
