/*
 * Converts ion concentrations between mg/L, meq/L, mg/L as CaCO3 and molal units, using each ion's
 * mass and charge looked up by ion id in the ion library, or its mass from the master table.
 * Equivalent weight (mass over absolute charge) is the pivot for the meq and CaCO3 conversions.
 * The molal conversions take density and molecular weight or charge as arguments. Each
 * molal-to-unit method multiplies back by the factors its unit-to-molal counterpart divides by.
 */
using System;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public static class IonHelper
    {
        /// <summary>
        /// Integer ion ids passed as ionId to the lookups; cations take 0 through 8, matching
        /// FIRST_CATION and NUM_CATIONS.
        /// </summary>
        public const short ION_CA = 0; public const short ION_MG = 1; public const short ION_NA = 2;
        public const short ION_K = 3; public const short ION_NH4 = 4; public const short ION_BA = 5;
        public const short ION_SR = 6; public const short ION_FE = 7; public const short ION_MN = 8;

        public const short ION_HCO3 = 19; public const short ION_SO4 = 10; public const short ION_CL = 11;
        public const short ION_F = 12; public const short ION_NO3 = 13; public const short ION_B = 16;
        public const short ION_SIO2 = 17; public const short ION_BR = 14; public const short ION_PO4 = 15;
        public const short ION_H2S = 18; public const short ION_CO3 = 21; public const short ION_CO2 = 20;

        public const short FIRST_CATION = 0; public const short FIRST_ANION = 10;
        public const short NUM_CATIONS = 9; public const short NUM_ANIONS = 11;

        #region"Convert values"

        public static float GetIonEquivWt(int ionId)
        {
            float Mass = 0;
            float Charge = 1;
            float EquivWt = 0;

            Mass = Utilities.GetValue(DataHelper.GetIonLibraryData(ionId, "Mass"));
            // Absolute charge keeps anion equivalent weights positive, and a zero charge counts as
            // 1 so a neutral species uses its mass; e.g. mass 40 and charge -2 give 20.
            Charge = Math.Abs(Utilities.GetValue(DataHelper.GetIonLibraryData(ionId, "Charge")));
            if (Charge == 0) Charge = 1;
            EquivWt = Mass / Charge;

            return EquivWt;
        }

        public static float GetIonCharge(int ionId)
        {
            float Charge = 0;

            //using it from the ion library, but could use it from the master data (the first 10 or 11 items)
            Charge = Utilities.GetValue(DataHelper.GetIonLibraryData(ionId, "Charge"));

            return Charge;
        }

        public static float GetIonMolWt(int ionId)
        {
            float MolWt = 0;
            // The table is indexed one below the ion id, so id 1 reads element 0; ids outside the
            // table give 0.
            if (((ionId - 1) >= 0) && ((ionId - 1) < MasterData.OutputIonsMass.Length))
            {
                MolWt = MasterData.OutputIonsMass[ionId - 1];
            }
            return MolWt;
        }

        public static float GetIONtoCaCO3Value(int ionId, float inValue)
        {
            float retVal = 0;
            float equivalentWt = 0;

            equivalentWt = GetIonEquivWt(ionId);

            // Scales by the CaCO3 equivalent weight over the ion's: 100 mg/L of an ion with
            // equivalent weight 20 gives 100 * 50.0435 / 20 ≈ 250.2.
            retVal = inValue * 50.0435f / equivalentWt;

            return retVal;
        }

        /// <summary>
        ///Equiv/10^6 Kg (Same as mg/L to meq/L -> Equivalents per million kilograms same as equivalents per liter)
        /// </summary>
        public static float GetIONtoMeqValue(int ionId, float inValue)
        {
            float retVal = 0;
            float equivalentWt = 0;

            equivalentWt = GetIonEquivWt(ionId);
            // A zero or negative equivalent weight returns 0 instead of dividing by it.
            if (equivalentWt <= 0) return 0;

            retVal = inValue / equivalentWt;

            return retVal;
        }

        public static float GetCaCO3toMolalValue(int ionId, float inValue, float density, float ionCharge)
        {
            float retVal = 0;

            //Molal (moles solute per kg solvent) = Mass/Density/1000 (L -> kg solvent)/Charge/CaCO3EquivWt

            retVal = inValue / density / 1000 / ionCharge / 50.0435f;

            // Zero density or charge yields NaN or infinity, which is returned as 0.
            return (float.IsNaN(retVal) || float.IsInfinity(retVal)) ? 0 : retVal;
        }

        public static float GetIONtoMolalValue(int ionId, float inValue, float density, float ionMW)
        {
            float retVal = 0;

            // E.g. 100 mg/L at density 1 with molecular weight 40 gives 100 / 1 / 1000 / 40 =
            // 0.0025 mol/kg.
            retVal = inValue / density / 1000 / ionMW;

            return (float.IsNaN(retVal) || float.IsInfinity(retVal)) ? 0 : retVal;
        }


        public static float GetMEQtoMolalValue(int ionId, float inValue, float density, float ionCharge)
        {
            float retVal = 0;
            // The charge used is the absolute library charge for the ion, replacing the value the
            // caller passed.
            ionCharge = Math.Abs(GetIonCharge(ionId));

            retVal = inValue / density / 1000 / Math.Abs(ionCharge);

            return (float.IsNaN(retVal) || float.IsInfinity(retVal)) ? 0 : retVal;
        }


        /// <summary>
        /// The inverse of GetIONtoMolalValue
        /// </summary>
        public static double GetMolaltoIONValue(int ionId, double inValue, double density, double ionMW)
        {
            double retVal = 0;
            // Reverses GetIONtoMolalValue: 0.0025 * 1 * 1000 * 40 gives back 100.
            retVal = inValue * density * 1000 * ionMW;

            return retVal;
        }

        public static float GetMolaltoMEQValue(int ionId, float inValue, float density, float ionCharge)
        {
            float retVal = 0;
            // The charge is used as given, so a negative charge gives a negative result.
            retVal = inValue * density * 1000 * ionCharge;
            return retVal;
        }

        public static float GetMolaltoCaCO3Value(int ionId, float inValue, float density, float ionCharge)
        {
            float retVal = 0;
            // Reverses GetCaCO3toMolalValue: molal 0.001 at density 1 and charge 2 gives 0.001 *
            // 1000 * 2 * 50.0435 ≈ 100.1.
            retVal = inValue * density * 1000 * ionCharge * 50.0435f;
            return retVal;
        }
        #endregion
    }
}
