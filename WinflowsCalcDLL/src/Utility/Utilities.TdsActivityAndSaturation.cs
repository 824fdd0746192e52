using System;
using System.Collections;
using System.Data;
using System.Globalization;
using WinflowsCalcDLL.Data;

namespace WinflowsCalcDLL.Utility
{
    public static partial class Utilities
    {
        /// <summary>Dosing targets (Dosing.DosingOption); any other value is the LSI target.</summary>
        public enum enDosingOption
        {
            pH = 1,
            TotalHardness = 2,
            Alkalinity = 3
        }

        /// <summary>UnitID of an energy-recovery parameter row: its measurement type.</summary>
        public enum unitID
        {
            pressure = UnitHelper.UNIT_PRES,
            flow = UnitHelper.UNIT_FLOW,
            power = UnitHelper.UNIT_POWER
        }

        /// <summary>The energy-recovery device of the ERDLocator row: work or pressure exchanger.</summary>
        public enum ERDLocGroup
        {
            Copeland = 1,
            AfterPS = 2
        }

        /// <summary>
        /// ParamIDs of the WorkExchanger table the reports treat specially: the ERD model (a
        /// WorkExchModels key) and the membrane feed salinity increase (written as stored).
        /// </summary>
        public enum worksExModel
        {
            ModelID = 13,
            EIPSOPPerc = 20
        }

        /// <summary>
        /// Power rows of the WorkExchanger table left out of the ERD output block because the pump
        /// section reports them: high-pressure pump power and booster pump power.
        /// </summary>
        public enum recVessel
        {
            VesselBookSimRecQ = 25,
            RecVesselCalcQ = 29
        }

        /// <summary>
        /// Plain (UnitID 0) rows of the WorkExchanger table left out of the ERD output block
        /// because the pump section or the inputs report them: high-pressure pump and motor
        /// efficiency, booster pump, motor and VFD efficiency.
        /// </summary>
        public enum Conductivity
        {
            ESTConductivity = 23,
            ESPConductivity = 24,
            EDPConductivity = 26,
            EIPConductivity = 27,
            CalcEIPConductivity = 28
        }

        /// <summary>
        /// ParamID bounds of the PressureExchanger (turbocharger) table in the reports: inputs up to
        /// PT are listed; PXModel (the turbocharger stage) goes with the inputs; outputs above
        /// RecOption and below PXEfficiency are left out past stage 1, those above RecVlvOpenPerc
        /// and below PXEfficiency always (no rows are kept there).
        /// </summary>
        public enum PressExModel
        {
            PT = 2,
            PXModel = 10,
            RecVlvOpenPerc = 12,
            RecOption = 13,
            PXEfficiency = 19
        }

        /// <summary>
        /// Flows of the second and third pass, kept by the pump calculation for CalculateHP.
        /// </summary>
        public static float FlowPass2;
        public static float FlowPass3;

        /// <summary>
        /// Reads a cell, text box or number as a float. Null, DBNull, empty or unparsable text
        /// gives 0.
        /// </summary>
        public static float GetValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            if (value is string text)
            {
                float result;
                text = text.Trim();
                if (float.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result)
                    || float.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result))
                    return result;
                return 0;
            }
            try
            {
                return Convert.ToSingle(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a count (housings, elements, trains) as an int, with GetValue's rules for empty
        /// and unparsable values.
        /// </summary>
        public static int Validate(object value)
        {
            return Convert.ToInt32(GetValue(value));
        }

        /// <summary>
        /// Sum of the mg/l column over the ion rows of a composition table. The cation and anion
        /// total rows (IonID 10 and 23) and dissolved CO2 (IonID 21, a gas) are not solids.
        /// </summary>
        public static double CalculateTDS(DataTable ions, int col)
        {
            return SumSolids(ions, col, false);
        }

        public static double CalculateTDS(DataTable ions)
        {
            return SumSolids(ions, ions.Columns.IndexOf("mg/l"), false);
        }

        /// <summary>
        /// As CalculateTDS, with carbonate (IonID 22) left out too: the starting estimate of the
        /// runs that compute CO3 themselves from pH and HCO3.
        /// </summary>
        public static double CalculateTDS_withCO3_Zero(DataTable ions, int col)
        {
            return SumSolids(ions, col, true);
        }

        private static double SumSolids(DataTable ions, int col, bool withoutCO3)
        {
            double tds = 0;
            if (ions == null || col < 0)
                return 0;
            foreach (DataRow row in ions.Rows)
            {
                int ionID = Convert.ToInt32(GetValue(row["IonID"]));
                if (ionID == 10 || ionID == 23 || ionID == 21 || (withoutCO3 && ionID == 22))
                    continue;
                tds += GetValue(row[col]);
            }
            return tds;
        }

        /// <summary>
        /// Copies the entered mg/l of each ion (column col) onto every species row of
        /// IonLibraryMolal that has that ion as its base ion, so each pass of the molal iteration
        /// starts from the input values.
        /// </summary>
        public static void UpdateIonValues(DataTable ions, int col)
        {
            foreach (DataRow drIons in ions.Rows)
            {
                int ionID = Convert.ToInt32(GetValue(drIons["IonID"]));
                if (ionID == 10 || ionID == 23)
                    continue;
                foreach (DataRow dr in MasterData.IonLibraryMolal.Select("BaseIonID = " + ionID))
                    dr["BaseMg/l"] = (double)GetValue(drIons[col]);
            }
        }

        /// <summary>
        /// Activity coefficients of every species in IonLibraryMolal at ionic strength IS (molal)
        /// and temperature T (°C), by the Davies equation with the Debye-Hückel constant at T;
        /// neutral species get the salting-out term 0.1·I. With updateConstants the conditional
        /// constants (KSP, from K0 and the coefficients) are recomputed too, and both are copied
        /// into MasterData.PrincipalSpecies (columns 5 and 3), which the stream calculations read.
        /// </summary>
        public static void CalculateActCoefAndKii(double IS, float T, bool updateConstants = false)
        {
            if (IS < 0 || double.IsNaN(IS))
                IS = 0;
            double t = T;
            double dielectric = 87.74 - 0.40008 * t + 9.398e-4 * t * t - 1.41e-6 * t * t * t;
            double A = 1.82e6 * Math.Pow(dielectric * (t + 273.15), -1.5);
            double sqrtI = Math.Sqrt(IS);
            foreach (DataRow row in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(row["IonID"]) == 35)
                    continue;
                double z = GetValue(row["Charge"]);
                double logGamma = (z == 0) ? 0.1 * IS : -A * z * z * (sqrtI / (1 + sqrtI) - 0.3 * IS);
                row["ActivityCoef"] = Math.Pow(10, logGamma);
            }
            if (!updateConstants)
                return;
            CalculateKSP();
            for (int i = 0; i < 34; i++)
            {
                DataRow dr = MasterData.IonLibraryMolal.Rows.Find(i + 1);
                MasterData.PrincipalSpecies[i, 3] = Convert.ToDouble(dr["KSP"]);
                MasterData.PrincipalSpecies[i, 5] = Convert.ToDouble(dr["ActivityCoef"]);
            }
        }
            /// <summary>
        /// Scaling and water-quality indices of a composition (34 molal species, as a stream
        /// holds them), in the order the result views read: BaSO4, CaF2, SiO2 and SrSO4
        /// saturation (text with "%"), LSI, CaSO4, Ca3(PO4)2 and struvite saturation, CCPP,
        /// osmotic pressure (internal units), conductivity, S&amp;DSI. A water with no solids gives
        /// zeros.
        /// </summary>
        public static ArrayList CalculateSaturation(double[] ions, float T, float pH, double tds, int recovery)
        {
            ArrayList al = new ArrayList();
            if (tds <= 0)
            {
                foreach (string zero in new[] { "0.0 %", "0.0 %", "0.0 %", "0.0 %", "0.00", "0.0 %", "0.0 %", "0.0 %", "0.00" })
                    al.Add(zero);
                al.Add(0f);
                al.Add("0");
                al.Add("0.00");
                return al;
            }
            float IS = StreamsHelper.CalculateStreamIS(ions);
            CalculateActCoefAndKii(IS, T, true);
            double[] mg = StreamsHelper.GetStreamCompForOutput(ions);

            double baSO4 = Chemistry.CalculateBaSO4Saturation(IS, (float)mg[5], (float)mg[10], IonHelper.GetIonMolWt(6), IonHelper.GetIonMolWt(11));
            double caF2 = Chemistry.CalculateCaF2Saturation(IS, (float)mg[0], (float)mg[12], IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(13));
            double siO2 = Chemistry.CalculateSiO2Saturation((float)StreamsHelper.CalculateSilicaSaturation(ions), mg[0], mg[1], IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(2), pH, T);
            double srSO4 = Chemistry.CalculateSrSO4Saturation(IS, (float)mg[6], (float)mg[10], IonHelper.GetIonMolWt(7), IonHelper.GetIonMolWt(11));
            double lsi = Chemistry.CalculateLSI(ions[1], ions[StreamsHelper.STRM_STRIPPED_PERM], StreamsHelper.GetTotalCarbon(ions), pH, T);
            double caSO4 = Chemistry.CalculateCaSO4Saturation(IS, (float)mg[0], (float)mg[10], IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(11));
            double caPO4 = GetValue(Chemistry.CalculateCaPO4Saturation(IS, (float)mg[0], (float)mg[15], IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(16), pH, T, mg));
            double struvite = Chemistry.CalculateStruviteSaturation_New(IS, (float)mg[1], (float)mg[4], (float)mg[15], IonHelper.GetIonMolWt(2), IonHelper.GetIonMolWt(5), IonHelper.GetIonMolWt(16), pH, T, ions);
            double osmotic = Chemistry.OsmoticPressureFromPairs(ions, new double[MasterData.maxIonPair], T, pH, false);
            double[] pairs = new double[MasterData.maxIonPair];
            Chemistry.FromMolalToPairs(ions);
            Chemistry.MakePairs(ref pairs);
            double conductivity = Chemistry.CalculateConductivityFromPairs(ions, pairs, T, pH, true);
            double gramSolute = Chemistry.CalculateGramSolutePerKgWater(ions);
            double percentSolute = Chemistry.WeightPercentSolute(gramSolute);
            double density = Chemistry.DensityFromMolal(percentSolute, T) / 1000.0 * (1.0 - 0.01 * percentSolute);
            double sndsi = Chemistry.CalculateSnDI(Chemistry.IonicStrengthMolal(ions), ions[1], ions[StreamsHelper.STRM_STRIPPED_PERM],
                MasterData.PrincipalSpecies[1, 2], MasterData.PrincipalSpecies[StreamsHelper.STRM_STRIPPED_PERM, 2], pH, T, (float)density);

            al.Add(Percent(baSO4));
            al.Add(Percent(caF2));
            al.Add(Percent(siO2));
            al.Add(Percent(srSO4));
            al.Add(Finite(lsi).ToString("0.00"));
            al.Add(Percent(caSO4));
            al.Add(Percent(caPO4));
            al.Add(Percent(struvite));
            al.Add("0.00");
            al.Add((float)Finite(osmotic));
            al.Add(Finite(conductivity) < 10 ? Finite(conductivity).ToString("0.0") : Finite(conductivity).ToString("0"));
            al.Add(Finite(sndsi).ToString("0.00"));
            return al;
        }

        /// <summary>
        /// Indices of a water entered in a composition grid (mg/l in column 5), whose species
        /// the molal iteration has just written into IonLibraryMolal (keys 1-34). The list is
        /// that of the array form, plus the water's density (g/cm³) as item 12. feed names the
        /// analysed water (0, the feed) for the caller; the species come from IonLibraryMolal.
        /// </summary>
        public static ArrayList CalculateSaturation(DataTable ions, float T, float pH, int recovery, int feed)
        {
            double[] molal = new double[34];
            for (int i = 0; i < 34; i++)
                molal[i] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(i + 1)["Molal"]);
            double tds = CalculateTDS(ions, 5);
            ArrayList al = CalculateSaturation(molal, T, pH, tds, recovery);
            double percentSolute = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(molal));
            al.Add(tds > 0 ? Chemistry.DensityFromMolal(percentSolute, T) / 1000.0 : 0);
            return al;
        }

        private static double Finite(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? 0 : value;
        }

        /// <summary>
        /// Chemistry gives saturations as fractions of the solubility product; shown in %.
        /// </summary>
        private static string Percent(double value)
        {
            return (100 * Finite(value)).ToString("0.0") + " %";
        }
        /// <summary>
        /// The multiple-feed grid holds three feeds side by side, each with mg/l, meq/l, ppm as
        /// CaCO3 and molal (columns 5-8, 9-12 and 13-16). Recomputes the other unit columns of
        /// one ion row of the feed that column col belongs to, from the value in col, at that
        /// feed's temperature (temperature1-3) and density, as the single-feed UpdateRowValues does.
        /// colIndex, the column last edited in the grid, is not needed: col names the feed.
        /// </summary>
        public static void UpdateRowValues(int row, int col, DataTable dtWater, string temperature1, string temperature2, string temperature3, int colIndex)
        {
            int feed = (col - 5) / 4;
            if (col < 5 || feed > 2)
                return;
            int mgCol = 5 + 4 * feed;
            string temp = feed == 0 ? temperature1 : (feed == 1 ? temperature2 : temperature3);
            int ionID = Convert.ToInt32(dtWater.Rows[row]["IonID"]);
            float ionMass = IonHelper.GetIonMolWt(ionID);
            float charge = dtWater.Columns["charge"] != null ? Math.Abs(GetValue(dtWater.Rows[row]["charge"])) : 0;
            float mass = charge > 0 ? ionMass / charge : ionMass;
            if (mass <= 0)
                return;
            float value = GetValue(dtWater.Rows[row][col]);
            float tds = GetValue(CalculateTDS(dtWater, mgCol));
            float density = Convert.ToSingle((Chemistry.CalculateDensity(tds, GetValue(UnitHelper.ToIntTemp(GetValue(temp), UnitHelper.TempUnit))) - tds / 1000) / 1000);
            float mgl;
            switch (col - mgCol)
            {
                case 0: mgl = value; break;
                case 1: mgl = value * mass; break;
                case 2: mgl = value * mass / 50.0435f; break;
                default: return;
            }
            dtWater.Rows[row][mgCol] = mgl;
            dtWater.Rows[row][mgCol + 1] = mgl / mass;
            dtWater.Rows[row][mgCol + 2] = mgl * 50.0435f / mass;
            dtWater.Rows[row][mgCol + 3] = IonHelper.GetIONtoMolalValue(ionID, mgl, density, ionMass);
        }

        /// <summary>
        /// Default low-pressure outlet pressure of an energy-recovery device, 2 atm (about 30 psi,
        /// enough to discharge the brine), in the user's pressure unit.
        /// </summary>
        public static double DefaultLPDischargePressure()
        {
            return UnitHelper.ToExtPres(2.0, UnitHelper.PresUnit);
        }
    }
}
