/*
 * Loads a feed-water analysis into the shared WinflowsData tables and feed stream, keeps an ion
 * row's concentration units consistent, and computes antiscalant, saturation, flow and recovery
 * figures for an RO flowsheet. SetFeedStreamData clears and refills WaterAnalysis, WAComposition,
 * Streams and StreamsComposition, then copies molal values from MasterData.IonLibraryMolal into
 * streams[0]. The two UpdateRowValues overloads rewrite the other unit columns of one ion row from
 * the column the user edited. SaltDraw, SaltDraw2, PercipitatedSpecies and SetSaturationGraph fill
 * (x, y) point arrays or per-species lists that callers chart. The remaining helpers build filter
 * strings and derive flux, cost and recovery from FlowsheetData flags, streams and
 * RODataHelper.roData.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using WinflowsCalcDLL.Data;
using static WinflowsCalcDLL.Data.WinflowsData;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;

namespace WinflowsCalcDLL.Utility
{
    public static partial class Utilities
    {
       /// <summary>
       /// Returns true once every table is rebuilt. Any exception clears WaterAnalysis and
       /// WAComposition and returns false, but Streams and StreamsComposition stay as they were
       /// when it failed, possibly empty or partly filled. arrWater needs at least 13 entries and
       /// molalValues at least 3.
       /// </summary>
       public static bool SetFeedStreamData(ArrayList arrWater, int FeedSource, DataTable dtWater, int inputType, double[] molalValues)
       {
            try
            {
                string TDSType = string.Empty;
                string System_Type = string.Empty;

                FlowsheetData.FeedSource = Convert.ToInt32(FeedSource);

                
                // Clearing first leaves exactly one analysis row and one stream row. Composition
                // rows are cleared before Streams because each one is added with a Streams row as
                // its parent. StreamID 1 is found by key below, so an old row with that ID would
                // otherwise clash with the new one.
                WaterAnalysis.Rows.Clear();
                WinflowsDataBase.StreamsComposition.Clear();
                WinflowsDataBase.Streams.Clear();

                // arrWater is positional, and its entries are placed in WaterAnalysis column
                // order: index 3 comes first, then 2 and 0. The same indices feed the temperature,
                // pH and alkalinity of stream 0 below. Feed source, input type and the first three
                // molal values follow.
                WaterAnalysis.Rows.Add(new object[] { arrWater[3], arrWater[2], arrWater[0], 
                            arrWater[4], arrWater[5], arrWater[6], arrWater[1], 
                            arrWater[10], arrWater[11], arrWater[12], arrWater[7],
                            arrWater[8], arrWater[9], FlowsheetData.FeedSource, inputType, molalValues[0], molalValues[1], molalValues[2]});

                // Uses the same index order as the analysis row, except that arrWater[12] is left
                // out. That gives twelve values after the StreamID of 1, which the composition
                // rows below attach to.
                WinflowsDataBase.Streams.AddStreamsRow(1, GetValue(arrWater[3]), GetValue(arrWater[2]), GetValue(arrWater[0]), 
                    GetValue(arrWater[4]), GetValue(arrWater[5]), GetValue(arrWater[6]), GetValue(arrWater[1]), GetValue(arrWater[10]), GetValue(arrWater[11]), GetValue(arrWater[7]), GetValue(arrWater[8]), GetValue(arrWater[9]));
               
                // streams[0] is the in-memory feed stream, kept in step with the Streams row that
                // has ID 1.
                WinflowsData.streams[0].Alkalinity = GetValue(arrWater[0]);
                WinflowsData.streams[0].PH = GetValue(arrWater[2]);
                WinflowsData.streams[0].Pressure = GetValue(arrWater[11]);
                WinflowsData.streams[0].SDI = GetValue(arrWater[5]);
                WinflowsData.streams[0].Temperature = GetValue(arrWater[3]);

                WinflowsData.WAComposition.Rows.Clear();

                // dtWater must have every named column, from IonID to molal. A missing column
                // throws and lands in the catch, which clears both analysis tables.
                foreach (DataRow row in dtWater.Rows)
                {
                    WinflowsData.WAComposition.Rows.Add(new object[] { row["IonID"], row["Ion"], row["Polarity"],row["Charge"], row["Mass"],row["mg/l"], row["meq/l"], 
                                row["ppm as CACO3"], row["molal"]});
                }
                CalculateISandChargeBalance();
                double total = CalculateTotal();

                // The composition rows come from the ion library, not from dtWater, so that
                // library must already hold the current values. IonID 35 is skipped, and every
                // other library ion becomes one row of stream 1.
                foreach (DataRow ionRow in MasterData.IonLibraryMolal.Rows)
                {
                    //Skipping TDS.
                    if (Convert.ToInt32(ionRow["IonID"]) == 35)
                        continue;

                    WinflowsData.WinflowsDataBase.StreamsComposition.AddStreamsCompositionRow(WinflowsData.WinflowsDataBase.Streams.FindByStreamID(1),
                        Convert.ToString(ionRow["Symbol"]), (double)GetValue(ionRow["BaseMg/l"]), (double)GetValue(ionRow["BaseMeq/l"]),
                        (double)GetValue(ionRow["BasePPM as CaCO3"]), Convert.ToDouble(ionRow["molal"]),
                        Convert.ToInt32(ionRow["IonID"]), Convert.ToInt32(ionRow["BaseIonId"]));
                }
                double[] molal = new double[34];
                // Copies the molal values of IonIDs 1 to 34 into Ions[0] to Ions[33]; for example,
                // Ions[0] comes from ID 1. Rows.Find searches by primary key, so a missing ID
                // gives null, and the indexer then throws into the catch below.
                for (int i = 0; i < 34; i++)
                      WinflowsData.streams[0].Ions[i] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(i + 1)["Molal"]);

               return true;
            }
            catch (Exception)
            {
                // Only the two analysis tables are reset here. The stream tables and streams[0]
                // keep whatever was written before the failure.
                WinflowsData.WaterAnalysis.Rows.Clear();
                WinflowsData.WAComposition.Rows.Clear();
                return false;
            }

       }
        /// <summary>
        /// Update Row Values.
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        public static void UpdateRowValues(int row, int col, DataTable dtWater, string temp)
       {

           // Recomputes the unit columns of one ion row from the value in column col, so the
           // caller must write the edited value into the table first. TDS, density and equivalent
           // mass are derived from the table and the temperature text, and any col other than 5, 6
           // or 7 changes nothing.
           float charge = 0;
           int ionID = Convert.ToInt32(dtWater.Rows[row]["IonID"]);
           float ionMass = IonHelper.GetIonMolWt(ionID);

           // The charge column is optional, and the name lookup is case-insensitive, so "Charge"
           // also matches. Without that column, charge stays 0 and meq values are based on the
           // full molar mass.
           if (dtWater.Columns["charge"] != null)
               charge = Math.Abs(GetValue(dtWater.Rows[row]["charge"]));

           float value = GetValue(dtWater.Rows[row][col]);
           // TDS is taken from the table as it stands, so it includes the edited value but not
           // this row's other, not yet updated, columns.
           float tds = GetValue(CalculateTDS(dtWater, 5));
           // Converts the temperature text from the display unit to the internal unit before
           // density is computed. The density result has tds/1000 subtracted and is then divided
           // by 1000 before it goes to the molal converters.
           float density = Convert.ToSingle((Chemistry.CalculateDensity(tds, GetValue(UnitHelper.ToIntTemp(Convert.ToDouble(temp), UnitHelper.TempUnit))) - tds / 1000) / 1000);

           float mass = 0;

           // The equivalent mass is the molar mass divided by the absolute charge. Example: 40.08
           // / 2 = 20.04, so 100 mg/l becomes 4.99 meq/l.
           if (charge > 0)
               mass = ionMass / charge;
           else
               mass = ionMass;


           System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.InvariantCulture.ToString(), false);
           cultureInfo.NumberFormat.NumberDecimalDigits = 2;

           // Column 5 is mg/l, 6 is meq/l, 7 is ppm as CaCO3 and 8 is molal, as the conversions
           // show. 50.0435 is the CaCO3 equivalent weight: 4.99 meq/l × 50.0435 ≈ 249.7 ppm as
           // CaCO3.
           switch (col)
           {
                case 5:
                // A zero mass, which happens when the ion's molar mass is 0, leaves the whole row
                // unchanged, so no division by zero reaches the table.
                if (mass > 0)
                           {
                        dtWater.Rows[row][col] = value;
                        dtWater.Rows[row][col + 1] = value / mass;
                        dtWater.Rows[row][col + 2] = value * Convert.ToSingle(50.0435) / mass;
                        dtWater.Rows[row][col + 3] = IonHelper.GetIONtoMolalValue(ionID , value, density, ionMass);
                   }
                    break;
                case 6:
                if (mass > 0)
                           {
                        // These are the inverse steps: mg/l = meq/l × equivalent mass, and ppm as
                        // CaCO3 = meq/l × 50.0435.
                        dtWater.Rows[row][col - 1] = (value * mass);
                        dtWater.Rows[row][col] = value;
                        dtWater.Rows[row][col + 1] = value * Convert.ToSingle(50.0435);
                        dtWater.Rows[row][col + 2] = IonHelper.GetMEQtoMolalValue(ionID, value, density,charge);
                   }
                    break;
                case 7:
                if (mass > 0)
                           {
                        // ppm as CaCO3 goes back to meq/l by dividing by 50.0435, and to mg/l by
                        // then multiplying by the equivalent mass.
                        dtWater.Rows[row][col - 2] = value * mass / Convert.ToSingle(50.0435);
                        dtWater.Rows[row][col - 1] = value / Convert.ToSingle(50.0435);
                        dtWater.Rows[row][col] = value;
                        dtWater.Rows[row][col + 1] = IonHelper.GetCaCO3toMolalValue(ionID, value, density,charge);
                   }
                    break;
           }
        }

        /// <summary>
        /// Adds the cation surplus to the chloride meq/l so the charges balance. Example: 10 + (12
        /// − 11) = 11. A cation deficit lowers the value instead.
        /// </summary>
        public static double AddCl(double Meql,double sumCations,double sumAnions)
        {
            return Meql + (sumCations - sumAnions);
        }

        /// <summary>
        /// Here sumAnions comes before sumCations, the reverse of AddCl, and the anion surplus is
        /// added to the sodium meq/l. Example: 5 + (12 − 11) = 6.
        /// </summary>
        public static double AddNa(double Meql, double sumAnions, double sumCations)
        {
            return Meql + (sumAnions - sumCations);
        }

        /// <summary>
        /// Scales an ion's mg/l to a new TDS in proportion. Example: 100 × 600 / 500 = 120. A
        /// tdsOld of 0 gives infinity or NaN rather than an exception, and the double result is
        /// returned boxed.
        /// </summary>
        public static object GetTDS(string mgpl,double tdsNew,double tdsOld)
        {
            return GetValue(mgpl) * tdsNew / tdsOld;
        }

        /// <summary>
        /// Scales alkalinity by the same TDS ratio as GetTDS, for example 80 × 600 / 500 = 96.
        /// </summary>
        public static double GetAlkalinity(string TotalAlkalinity, double tdsNew, double tdsOld)
        {
            return GetValue(TotalAlkalinity) * tdsNew / tdsOld;
        } 

        #region VIEW_PARTS

       /// <summary>
       /// Value include Aluminium.
       /// </summary>
       /// <param name="recovery"></param>
       /// <param name="txtAluminum"></param>
       public static  void GetAluminiumValues(ref int recovery, string txtAluminum, ref double AlConcPPM,bool isConcStream, ref  int nTypeMemb, ref int numUpDownRecovery)
        {
            double recov = 0;

            recov = Convert.ToDouble(recovery) / 100;

            //Calculate feed value for given recovery and product
            if (recov >= 0 && recov < 1)
            {
                AlConcPPM = Convert.ToDouble(txtAluminum) / (1 - recov);
            }
            else
                AlConcPPM = 0;

            nTypeMemb = 1;
            // Both branches leave the same AlConcPPM and set numUpDownRecovery to recovery, and
            // nTypeMemb is always 1 on return.
            if (isConcStream)
            {
                numUpDownRecovery = recovery;
                recov = Convert.ToDouble(recovery) / 100;

                //Calculate feed value for given recovery and product
                if (recov >= 0 && recov < 1)
                {
                    AlConcPPM = Convert.ToDouble(txtAluminum) / (1 - recov);
                }
                else
                    AlConcPPM = 0;
            }
            else
            {
                numUpDownRecovery = recovery;

            }
        }

     
        /// <summary>
        /// Values without Aluminium.
        /// </summary>
        /// <param name="recovery"></param>
        /// <param name="txtAluminum"></param>
        /// <returns></returns>
        public static double GetAluminium(int recovery, string txtAluminum)
       {
            // Applies the same formula as GetAluminiumValues but returns the result. Example: 0.2
            // at 50 % gives 0.4, and a recovery of 100 or more, or a negative one, gives 0.
            double recov = 0;

            recov = Convert.ToDouble(recovery) / 100;

            //Calculate feed value for given recovery and product
            if (recov >= 0 && recov < 1)
            {
                return Convert.ToDouble(txtAluminum) / (1 - recov);
            }
            else
                return 0;
        }

       public static int GetRecovery(double Feedflow, double Concflow)
       {
           // Recovery percent is (feed − concentrate) / feed × 100. Example: (100 − 25) / 100 ×
           // 100 = 75. Convert.ToInt32 rounds to the nearest integer, with halves going to even. A
           // zero feed yields NaN or infinity, which Convert.ToInt32 rejects with an
           // OverflowException.
           return Convert.ToInt32(((Feedflow - Concflow) / Feedflow) * 100);
       }

       public static double GetConcFlow(double Concflow, double RecircFlow)
       {
           // Returns the concentrate flow less the recirculation, for example 30 − 5 = 25.
           // Concflow is a value parameter, so only the returned value reaches the caller.
           return Concflow = Concflow - RecircFlow;
       }
       #endregion

        #region TEXTVALUE_CHANGED

       public static void AcidCalcShow(int recovery, double[] acidDose, double[] alkDose, bool chkAcid, bool chkCaustic, bool optSulph, bool optHCL, ref string strValue, ref string strDesc)
       {
           // acidDose and alkDose are indexed by the integer recovery, so recovery must be within
           // both arrays. If no branch applies, strValue and strDesc keep the caller's values.
           if (chkAcid)
           {
               if (optSulph)
               {
                   strValue = string.Format("{0:0.00}", acidDose[recovery] / 1.020);
                   strDesc = "ppm 100% H2SO4";

               }
               // When both acid options are set, the HCl text overwrites the sulphuric text.
               // Example: a dose of 13.7 gives "10.00".
               if (optHCL)
               {
                   strValue = string.Format("{0:0.00}", acidDose[recovery] / 1.370);
                   strDesc = "ppm 100% HCL";
               }
           }


           // Caustic output is written only for a negative alkaline dose, and it overwrites any
           // acid text. Example: −5 gives 5 / 1.25 = "4.00".
           if (chkCaustic)
           {
               if (alkDose[recovery] < 0.0)
               {
                   strValue = string.Format("{0:0.00}", -(alkDose[recovery] / 1.25));
                   strDesc = "ppm 100% NaOH";
               }
            }
        }
        
       public static void SaltDraw(decimal numUpDownRecovery, int recovery, int ASChoice, int saltID, int graphStop, double[,] Ratio, double[,,,] Limit, int nTypeMemb, double[,] ASDose, double[,] Solub, ref double[,] List, ref double[,] List1)
        {
            // X is declared outside the loop, so when neither coefficient in Limit is positive for
            // a point, it keeps the value from the previous recovery. Each array row index i is a
            // recovery percent, so all arrays need more rows than numUpDownRecovery.
            double X = 0.0;
            double i;
            for (i = 1.0; i <= (double)numUpDownRecovery; ++i)
            {
                if (i > 1.0)
                {
                    // Point 1 is skipped by the check above. From 2 upward, a ratio between 0 and
                    // graphStop is plotted as is, a ratio at or above graphStop is capped at
                    // graphStop, and a ratio of zero or below leaves List row i unwritten.
                    if (Ratio[(int)i, saltID] < (double)graphStop)
                    {
                        if (Ratio[(int)i, saltID] > 0.0)
                        {
                            List[(int)i, 0] = i;
                            List[(int)i, 1] = Ratio[(int)i, saltID];
                        }
                    }
                    else
                    {
                        List[(int)i, 0] = i;
                        List[(int)i, 1] = (double)graphStop;
                    }
                    // Power-law limit: X = (dose / Limit[3])^(1 / Limit[4]). Example: (4 /
                    // 2)^(1/2) ≈ 1.414.
                    if (Limit[ASChoice, nTypeMemb, saltID, 3] > 0.0)
                        X = Math.Pow(ASDose[(int)i, ASChoice] / Limit[ASChoice, nTypeMemb, saltID, 3], 1.0 / Limit[ASChoice, nTypeMemb, saltID, 4]);

                    // Linear limit, X = (dose − Limit[6]) / Limit[5]; for example, (10 − 2) / 4 =
                    // 2. When both coefficients are positive, this overwrites the power-law
                    // result.
                    if (Limit[ASChoice, nTypeMemb, saltID, 5] > 0.0)
                        X = (ASDose[(int)i, ASChoice] - Limit[ASChoice, nTypeMemb, saltID, 6]) / Limit[ASChoice, nTypeMemb, saltID, 5];

                    // X is capped at the ceiling in Limit[8] and then raised to at least the
                    // solubility at this recovery, so the floor takes precedence over the cap.
                    if (Limit[ASChoice, nTypeMemb, saltID, 8] < X)
                        X = Limit[ASChoice, nTypeMemb, saltID, 8];

                    if (Solub[(int)i, saltID] > X)
                        X = Solub[(int)i, saltID];

                    // Doses above 150 leave List1 row i unwritten. A dose from 149 to 150 plots
                    // the Limit[8] ceiling instead of X.
                    if (ASDose[(int)i, ASChoice] <= 150.0)
                    {
                        if (ASDose[(int)i, ASChoice] < 149.0)
                        {
                            List1[(int)i, 0] = i;
                            List1[(int)i, 1] = X;
                        }
                        else
                        {
                            List1[(int)i, 0] = i;
                            List1[(int)i, 1] = Limit[ASChoice, nTypeMemb, saltID, 8];
                        }
                    }
                }
            }
        }
        
       public static void SaltDraw2(ref double[,] List, ref double[,] List1, ref double[,] List2, decimal numUpDownRecovery, double[] CaSO4KSP, double[] CaSO4IP, double[] BaSO4KSP, double[] BaSO4IP, double[] SrSO4KSP, double[] SrSO4IP, double[] CaF2KSP, double[] CaF2IP, double[] SiO2KSP, double[] SiO2IP, double[] CaPO4KSP, double[] CaPO4IP, int saltID, double[,] Ratio, double[,,,] Limit, int nTypeMemb, double[,] ASDose, int ASChoice, int recovery, DataTable dtAntiscalants)
        {
            // For each recovery i up to numUpDownRecovery, List gets the KSP curve, List1 gets the
            // IP curve, and List2 gets the KSP scaled by the antiscalant factor X. Salt IDs other
            // than 2, 3, 4, 5, 9 and 11 leave List and List1 untouched.
            double X = 0.0;
            double P = 0.0;
            double i;
            for (i = 1.0; i <= (double)numUpDownRecovery; ++i)
           {
                if (saltID == 2)
                {
                    List[(int)i, 0] = i;
                    List[(int)i, 1] = CaSO4KSP[(int)i];
                    List1[(int)i, 0] = i;
                    List1[(int)i, 1] = CaSO4IP[(int)i];
                }
                else if (saltID == 3)
                {
                    List[(int)i, 0] = i;
                    List[(int)i, 1] = BaSO4KSP[(int)i];
                    List1[(int)i, 0] = i;
                    List1[(int)i, 1] = BaSO4IP[(int)i];
                }
                else if (saltID == 4)
                {
                    List[(int)i, 0] = i;
                    List[(int)i, 1] = SrSO4KSP[(int)i];
                    List1[(int)i, 0] = i;
                    List1[(int)i, 1] = SrSO4IP[(int)i];
                }
                else if (saltID == 5)
                {
                    List[(int)i, 0] = i;
                    List[(int)i, 1] = CaF2KSP[(int)i];
                    List1[(int)i, 0] = i;
                    List1[(int)i, 1] = CaF2IP[(int)i];
                }
                else if (saltID == 9)
                {
                    List[(int)i, 0] = i;
                    List[(int)i, 1] = SiO2KSP[(int)i];
                    List1[(int)i, 0] = i;
                    List1[(int)i, 1] = SiO2IP[(int)i];
                }
                else if (saltID == 11)
                {
                    List[(int)i, 0] = i;
                    List[(int)i, 1] = CaPO4KSP[(int)i];
                    List1[(int)i, 0] = i;
                    List1[(int)i, 1] = CaPO4IP[(int)i];
                }
                // The dose at the design recovery is divided by that recovery's concentration
                // factor and then multiplied by the factor at point i. The first factor uses
                // floating-point arithmetic: 100 / (100 - 70) gives 3.33, and 75 % gives exactly 4.
                P = ASDose[recovery, ASChoice]/(100.0/(100 - recovery));
                P = P * 100/(100 - i);
                // X is derived from the dose scaled to point i by the same power-law or linear
                // limit and cap as in SaltDraw. Unlike SaltDraw, X also carries over between
                // points when no coefficient is positive.
                if (Limit[ASChoice, nTypeMemb, saltID, 3] > 0.0)
                    X = Math.Pow(P / Limit[ASChoice, nTypeMemb, saltID, 3], 1.0 / Limit[ASChoice, nTypeMemb, saltID, 4]);

               if (Limit[ASChoice, nTypeMemb, saltID, 5] > 0.0)
                    X = (P - Limit[ASChoice, nTypeMemb, saltID, 6]) / Limit[ASChoice, nTypeMemb, saltID, 5];

                if (Limit[ASChoice, nTypeMemb, saltID, 8] < X)
                    X = Limit[ASChoice, nTypeMemb, saltID, 8];

                // The check uses the dose at the design recovery, not at i, so every point falls
                // on the same side of it. If dtAntiscalants has no row for ASChoice, Select
                // returns an empty array and [0] throws.
                if (ASDose[recovery, ASChoice] < Utilities.GetValue(dtAntiscalants.Select("AntiscalantID = " + ASChoice.ToString())[0]["max_brine_dose"]) - 1F)
                {
                    // Calcium phosphate adds X, floored at 0, to its KSP. The other salts multiply
                    // their KSP by X, floored at 1, so their List2 curve never falls below List.
                    // Salt IDs not listed leave List2 unwritten.
                    if (saltID == 11)
                    {
                        if (X < 0.0)
                            X = 0.0;
                        List2[(int)i, 0] = i;
                        List2[(int)i, 1] = CaPO4KSP[(int)i] + X;
                    }
                    else
                    {
                        if (X < 1.0)
                            X = 1.0;

                        if (saltID == 2)
                        {
                            List2[(int)i, 0] = i;
                            List2[(int)i, 1] = CaSO4KSP[(int)i] * X;
                        }
                        else if (saltID == 3)
                        {
                            List2[(int)i, 0] = i;
                            List2[(int)i, 1] = BaSO4KSP[(int)i] * X;
                        }
                        else if (saltID == 4)
                        {
                            List2[(int)i, 0] = i;
                            List2[(int)i, 1] = SrSO4KSP[(int)i] * X;
                        }
                        else if (saltID == 5)
                        {
                            List2[(int)i, 0] = i;
                            List2[(int)i, 1] = CaF2KSP[(int)i] * X;
                        }
                        else if (saltID == 9)
                        {
                            List2[(int)i, 0] = i;
                            List2[(int)i, 1] = SiO2KSP[(int)i] * X;
                        }
                    }
                }
                else
                {
                    // When the design dose is at or above max_brine_dose − 1, every point of List2
                    // is plotted at 0.
                    List2[(int)i, 0] = i;
                    List2[(int)i, 1] = 0.0;
                }
            }
        }
        #endregion

        #region ANTISCALANT_DOSING
       public static void PercipitatedSpecies(int recovery, int ASHyperse, ref List<double> List, ref List<double> List1, ref List<double> List2, List<int> PreventedSpeciesList, List<int> TempSpeciesList, DataTable dtHypersFamily, int ASChoice, double[,] SaltWarnLim, double[,,,] Limit, double[,] Ratio, int nTypeMemb, double CCPP_Quadratic_Limit)
        {
            //Each species is checked for precipitation trend
            double percent = 0;
            // For each antiscalant in dtHypersFamily, the three lists are rebuilt for that
            // antiscalant at the design recovery. After the loop they hold the results of the
            // first antiscalant that keeps all ten species at or below 100.1 %, or else those of
            // the last row.
            foreach (DataRow antiscalantRow in dtHypersFamily.Rows)
            {
                int id = Convert.ToInt32(antiscalantRow["AntiscalantID"]);
                // The ASChoice parameter is overwritten by each row's ID, so the caller's value is
                // never used.
                ASChoice = id;
                PreventedSpeciesList.Clear();
                List.Clear(); List1.Clear(); List2.Clear();
                List.Add(0);
                List1.Add(0);
                List2.Add(0);
                // Species 1 to 11 are checked, except 10, after a leading 0 at index 0. That puts
                // species 1 to 9 at indices 1 to 9 and species 11 at index 10, and each species
                // adds one entry to every list, so the lists stay the same length.
                for (int i = 1; i <= 11; i++)
                {
                    if (i == 10) //Ignoring Na species
                    {
                        percent = 0;
                        continue;
                    }
                    // For IDs 14 to 17 with no warning limit, the denominator is
                    // CCPP_Quadratic_Limit for every species. SetSaturationGraph uses it only for
                    // species 1.
                    if (ASChoice < 14 || ASChoice > 17)
                    {
                        if (Utilities.GetValue(SaltWarnLim[ASChoice, i]) <= 0)
                            percent = Ratio[recovery, i] * 100 / Limit[ASChoice, nTypeMemb, i, 8];
                        else
                            percent = Ratio[recovery, i] * 100 / SaltWarnLim[ASChoice, i];
                    }
                    else
                    {
                        if (Utilities.GetValue(SaltWarnLim[ASChoice, i]) <= 0)
                        {
                            percent = Ratio[recovery, i] * 100 / CCPP_Quadratic_Limit;
                        }
                        else
                        {                        
                            percent = Ratio[recovery, i] * 100 / SaltWarnLim[ASChoice, i];
                        }
                    }
                    // The percent is clamped to the range 0 to 120, so a ratio of 1.5 against a
                    // limit of 1.2 (125 %) is charted as 120. Above 100.1 goes to List1, above 80
                    // goes to List, and the rest goes to List2.
                    if (percent > 120.0)
                        percent = 120.0;
                    else if (percent < 0.0)
                        percent = 0.0;
                    // A species over the limit is added to TempSpeciesList only for the
                    // antiscalant whose ID equals ASHyperse + 1. Any antiscalant that keeps the
                    // species within the limit removes it again.
                    if (percent > 100.1)
                    {
                        if (PreventedSpeciesList.Contains(i) == false)
                        {
                            List1.Add(percent);
                            List.Add(0);
                            List2.Add(0);
                        }
                        if (ASHyperse == (ASChoice - 1))
                            TempSpeciesList.Add(i); 

                    }

                    else if (percent > 80)
                    {
                        // Only species at or below 100.1 % are added to PreventedSpeciesList, and
                        // that list is emptied for each antiscalant, so its count is the number of
                        // species kept within the limit.
                        if (!PreventedSpeciesList.Contains(i))
                        {
                            List.Add(percent);
                            List1.Add(0);
                            List2.Add(0);
                            PreventedSpeciesList.Add(i);
                        }
                        if (TempSpeciesList.Contains(i))
                            TempSpeciesList.Remove(i);

                    }
                    else if (percent <= 80)
                    {
                        if (!PreventedSpeciesList.Contains(i))
                        {
                            List2.Add(percent);
                            List.Add(0);
                            List1.Add(0);
                            PreventedSpeciesList.Add(i);
                        }
                        if (TempSpeciesList.Contains(i))
                            TempSpeciesList.Remove(i);
                    }
                }
                // Ten is every species checked, since 11 minus the skipped species 10 leaves ten.
                if (PreventedSpeciesList.Count == 10)
                {
                    break;
                }
            }
        }

        public static void SetSaturationGraph(int recovery, int ASChoice, double[,] SaltWarnLim, double[,,,] Limit, double[,] Ratio, int nTypeMemb, ref List<double> List, ref List<double> List1, ref List<double> List2, double CCPP_Quadratic_Limit)
        {
            // Uses the same percent bands and index layout as PercipitatedSpecies, for one given
            // antiscalant. The lists are only appended to, so they must start empty for index k to
            // mean species k.
            double percent = 0;
            List.Add(0);
            List1.Add(0);
            List2.Add(0);
            for (int i = 1; i <= 11; i++)
            {
                if (i == 10) //Ignoring Na species
                {
                    percent = 0;
                    continue;
                }
                if (ASChoice < 14 || ASChoice > 17)
                {
                    if (Utilities.GetValue(SaltWarnLim[ASChoice, i]) <= 0)
                        percent = Ratio[recovery, i] * 100 / Limit[ASChoice, nTypeMemb, i, 8];
                    else
                        percent = Ratio[recovery, i] * 100 / SaltWarnLim[ASChoice, i];
                }
                else
                {
                    // For IDs 14 to 17 without a warning limit, only species 1 uses
                    // CCPP_Quadratic_Limit, and the others fall back to the Limit[8] ceiling.
                    if (Utilities.GetValue(SaltWarnLim[ASChoice, i]) <= 0)
                    {
                        if (i == 1)
                        {
                            percent = Ratio[recovery, i] * 100 / CCPP_Quadratic_Limit;
                        }
                        else
                        {
                            percent = Ratio[recovery, i] * 100 / Limit[ASChoice, nTypeMemb, i, 8];
                        }
                    }
                    else
                    {

                        percent =  Ratio[recovery, i] * 100 / SaltWarnLim[ASChoice, i];
                    }
                }
                if (percent > 120.0)
                    percent = 120.0;
                else if (percent < 0.0)
                    percent = 0.0;
                // Every species appends one value to each list, with zeros in the two lists
                // outside its band, so the three series stay aligned by index.
                if (percent > 100.1)
                {
                    List1.Add(percent);
                    List.Add(0);
                    List2.Add(0);
                }
                else if (percent > 80)
                {
                    List.Add(percent);
                    List1.Add(0);
                    List2.Add(0);
                }
                else if (percent <= 80)
                {
                    List2.Add(percent);
                    List.Add(0);
                    List1.Add(0);
                }
            }
        }

       public static string GetSpecies(List<int> TempSpeciesList)
       {
           // An empty list returns an empty string. Names come from Argo.GetSpecies, and one or
           // two names are joined with no separator.
           string strSpecies = string.Empty;

           for (int i = 0; i < TempSpeciesList.Count; i++)
           {
               // With three or more species, every name but the last is followed by ", " and the
               // last is preceded by " and ".
               if (TempSpeciesList.Count == 1 || TempSpeciesList.Count == 2)
               {
                   strSpecies += WinflowsCalcDLL.Data.Argo.GetSpecies(TempSpeciesList[i]);
               }
               else 
               {
                   if (i == TempSpeciesList.Count - 1)
                       strSpecies += " and " + WinflowsCalcDLL.Data.Argo.GetSpecies(TempSpeciesList[i]);
                   else
                       strSpecies += WinflowsCalcDLL.Data.Argo.GetSpecies(TempSpeciesList[i]) + ", ";
               }
           }
           return strSpecies;
       }
        #endregion
        #region ANTISCALANT_CONDITION
       public static string GetFilterCondition()
       {
           // Builds a row filter that ORs the chemical dose point types (1 to 6) enabled by the
           // FlowsheetData flags. Example: pre-dose with two passes gives "type = 1 or type = 3 ".
           // With no flags set it returns an empty string, which as a DataTable filter selects
           // every row.
           string anticsInitialCond = string.Empty;
           
            if (FlowsheetData.isFeedPreDose)
                anticsInitialCond = "type = 1 ";
            if (FlowsheetData.isFeedAfterDose)
                anticsInitialCond += anticsInitialCond.Length > 0 ? "or type = 2 " : "type = 2 ";
            // Type 3 is enabled for any two-stage or multi-pass layout, and type 4 only for the
            // two three-pass layouts.
            if (FlowsheetData.isTwoStage || FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                anticsInitialCond += anticsInitialCond.Length > 0 ? "or type = 3 " : "type = 3 ";
            if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                anticsInitialCond += anticsInitialCond.Length > 0 ? "or type = 4 " : "type = 4 ";
            if (FlowsheetData.isProductDose)
                anticsInitialCond += anticsInitialCond.Length > 0 ? "or type = 5 " : "type = 5 ";
            if (FlowsheetData.isProduct1Dose)
                anticsInitialCond += anticsInitialCond.Length > 0 ? "or type = 6 " : "type = 6 ";

            return anticsInitialCond;
       }
        #endregion

       public static string GetTotalOperatingCost(string txtMembTotalm3, string txtTotalChemm3, string txtTotalPumpm3, string txtCostPM3)
       {
           return string.Format("{0:0.00}",(GetValue(txtMembTotalm3) + GetValue(txtTotalChemm3) + GetValue(txtTotalPumpm3) + GetValue(txtCostPM3)));
       }

       /// <summary>
       /// Fills one slot per distinct nonzero element ID, in ascending ID order: housing gets the
       /// summed vessels, elementCount gets vessels × elements, and element gets the ID. Totals are
       /// added to the caller's arrays, so they must start at zero and have a slot for each
       /// distinct ID.
       /// </summary>
       public static void GetROMembraneData(ref int[] housing, ref int[] elementCount, ref int[] element)
        {
            int i = 0;
            int curPass = 0;
            int eleID = 0;
            string sqlstring = string.Empty;

            sqlstring = "pass = 1";
            if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                sqlstring += " or pass = 2" ;

            if (FlowsheetData.isThreePassInter || FlowsheetData.isThreePass)
                sqlstring += " or pass = 3";
            
            // Pass 1 is always included, pass 2 is added for two-stage or any multi-pass layout,
            // and pass 3 only for the three-pass layouts.
            DataView tempView = WinflowsData.WinflowsDataBase.DefaultViewManager.CreateDataView(WinflowsData.ROElementData);
            tempView.RowFilter = sqlstring;
            // Sorting by elementid is required for FindRows(eleID) to search that column, and it
            // places equal IDs next to each other.
            tempView.Sort = "elementid";
            for (int k = 0; k < tempView.Count; k++)
            {
                eleID = Convert.ToInt32(tempView[k]["ElementID"]);
                // i holds the last ID handled, and since the view is sorted, each ID is processed
                // once, on its first row. Rows with ID 0 are skipped.
                if (eleID != 0 && eleID != i)
                {
                    DataRowView[] foundRows = tempView.FindRows(eleID);
                    foreach (DataRowView tempEle in foundRows)
                    {
                        // Example: rows for ID 5 with (2 vessels, 6 elements) and (1 vessel, 6
                        // elements) give housing 3 and elementCount 18 in that ID's slot.
                        housing[curPass] = housing[curPass] + Convert.ToInt32(tempEle["vessel"]);
                        elementCount[curPass] = elementCount[curPass] + Convert.ToInt32(tempEle["vessel"]) * Convert.ToInt32(tempEle["element"]);
                        element[curPass] = Convert.ToInt32(tempEle["elementid"]);
                    }
                    curPass++;
                    i = eleID;
                }
            }
        }

       /// <summary>
       /// Maps the dose point type used in GetFilterCondition to a label. Type 3 reads "InterStage"
       /// only for a two-stage layout, and an unknown id returns an empty string.
       /// </summary>
       public static string GetChemicalType(int id)
       {
           string strType = string.Empty;

           switch (id)
           {
               case 1:
                    strType = "PreFeed";
                   break;
               case 2:
                    strType = "AfterFeed";
                   break;
               case 3:
                   strType = FlowsheetData.isTwoStage? "InterStage" : "InterPass";
                   break;
               case 4:
                    strType = "PreProduct";
                   break;
               case 5:
                    strType = "Product";
                   break;
               case 6:
                    strType = "Product1";
                   break;
           }

           return strType; 
       }

       /// <summary>
       /// Performs the same conversions as the other UpdateRowValues, but on columns 2 (mg/l), 3
       /// (meq/l), 4 (ppm as CaCO3) and 5 (molal), with mass, charge and density supplied by the
       /// caller. It returns the table it modified.
       /// </summary>
       public static DataTable UpdateRowValues(float ionMass, float charge, int col, int row, float value, int ionID,float density , DataTable dgrdWaterWork)
       {
           float mass = 0;
           // Charge is used as given, so a negative charge is treated like zero and the full molar
           // mass is used.
           if (charge > 0)
               mass = ionMass / charge;
           else
               mass = ionMass;

           System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.InvariantCulture.ToString(), false);
           cultureInfo.NumberFormat.NumberDecimalDigits = 2;

           switch (col)
           {
               case 2:
                   if (mass > 0)
                   {
                       dgrdWaterWork.Rows[row][col] = value;
                       dgrdWaterWork.Rows[row][col + 1] =  value / mass;
                        dgrdWaterWork.Rows[row][col + 2] = value * Convert.ToSingle(50.0435) / mass;
                        dgrdWaterWork.Rows[row][col + 3] = IonHelper.GetIONtoMolalValue(ionID, value, density, ionMass);
                   }
                   break;
               case 3:
                   if (mass > 0)
                   {
                       dgrdWaterWork.Rows[row][col - 1] = (value * mass);
                       dgrdWaterWork.Rows[row][col] = value;
                       dgrdWaterWork.Rows[row][col + 1] = value * Convert.ToSingle(50.0435);
                       dgrdWaterWork.Rows[row][col + 2] = IonHelper.GetMEQtoMolalValue(ionID, value, density, charge);
                   }
                   break;
               case 4:
                   if (mass > 0)
                   {
                        dgrdWaterWork.Rows[row][col - 2] = value* mass / Convert.ToSingle(50.0435);
                       dgrdWaterWork.Rows[row][col - 1] = value/ Convert.ToSingle(50.0435);
                         dgrdWaterWork.Rows[row][col] = value;
                       dgrdWaterWork.Rows[row][col + 1] = IonHelper.GetCaCO3toMolalValue(ionID, value, density, charge); 
                   }
                   break;
           }
           return dgrdWaterWork;
       }

        /// <summary>
        /// Returns a fixed flow constant; nothing is derived here.
        /// </summary>
        public static float GetDefulatFlow()
        {
            float flow = 0.0f;
            flow = (float)0.006308352;
            
            return flow;
        }

        /// <summary>
        /// The feed that gives the product flow at the recovery in percent: flow * 100 / recovery.
        /// Example: 10 * 100 / 75 = 13.33.
        /// </summary>
        public static float GetFeedFlow(float flow, float recovery )
        {
            // A recovery of 0 gives infinity (or NaN for a zero flow) rather than an exception,
            // because this is float division.
            return flow * 100 / recovery;
        }

        public static float GetFlow(int flowSpec, float recovery)
        {
            // Reads row 0 of FlowSpecification, which must exist. Specification 0 returns the
            // product as stored, 1 gives feed × recovery / 100 (100 at 75 % gives 75), and any
            // other value divides the product by (1 − recovery / 100).
            float flow = 0.0f;
            switch (flowSpec)
             {
                 case 0:
                    flow = GetValue(WinflowsData.FlowSpecification.Rows[0]["Product"]);
                     break;
                 case 1:
                    flow = GetValue(WinflowsData.FlowSpecification.Rows[0]["Feed"]) * recovery / 100;
                     break;
                 default :
                    // Example: a product of 10 at 75 % recovery gives 10 / 0.25 = 40.
                    flow = GetValue(WinflowsData.FlowSpecification.Rows[0]["Product"]) / (1 - recovery / 100);
                     break;
             }
            return flow;
        }

        /// <summary>
        /// Get Flux value.
        /// </summary>
        /// <param name="totalElementArea"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static double GetFlux(float totalElementArea , int i)
        {
           // Adds the permeate flow of RO unit i, its split flow and the flow of stream 54, then
           // divides the total by the element area. A zero area gives infinity or NaN.
           return (StreamsHelper.GetStreamFlow(RODataHelper.GetROPermStream(RODataHelper.roData[i])) + RODataHelper.roData[i].splitFlow + WinflowsData.streams[54].Flow) / totalElementArea;
        }

        /// <summary>
        /// Get Element Flux.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="density"></param>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <param name="wtSolute"></param>
        /// <returns></returns>
        public static double GetElementFlux(int element, double density, int i, int j, double wtSolute)
        {
            // Divides the module flux by density and then by the water fraction. Example: wtSolute
            // 3.5 divides by 1 − 0.035 = 0.965.
            return RODataHelper.GetROModuleFlux(RODataHelper.roData[i], j, element) / density / (1 - 0.01F * wtSolute);
        }
      
        public static float SetRecovery(string lblProdFlowVal, string lblSplitFlow, string lblSplit2Flow, string lblFeedFlowVal)
        {
            // Returns a fraction, not a percent: (product + both EDI split flows + both permeate
            // bypass flows) / feed, for example (75 + 5) / 100 = 0.8. The table flows are
            // converted to the display unit and rounded to two places. A zero feed gives infinity
            // or NaN.
            float recovery = 0;
            double byPassFlowperm1 = 0;
            double ediSplitFlow = 0.0;
            double byPassFlowperm2 = 0;
            double ediSplitFlow1 = 0.0;

            DataRow rodata1 = WinflowsData.ROData.Rows.Find(1);
            DataRow rodata2 = WinflowsData.ROData.Rows.Find(2);

            if (FlowsheetData.IsByPassPerm1 && rodata1 != null)
                byPassFlowperm1 = Math.Round(UnitHelper.ToExtFlow(GetValue(rodata1["SplitProduct"]),UnitHelper.FlowUnit),2);

            if (FlowsheetData.IsByPassPerm2 && rodata2 != null)
                byPassFlowperm2 = Math.Round(UnitHelper.ToExtFlow(GetValue(rodata2["SplitProduct"]), UnitHelper.FlowUnit), 2);

            if (FlowsheetData.IsEDISplit1 && rodata1 != null)
                ediSplitFlow = Math.Round(UnitHelper.ToExtFlow(GetValue(rodata1["SplitFlow"]), UnitHelper.FlowUnit), 2);

            if (FlowsheetData.IsEDISplit2 && rodata2 != null)
                ediSplitFlow1 = Math.Round(UnitHelper.ToExtFlow(GetValue(rodata2["SplitFlow"]), UnitHelper.FlowUnit), 2);

            // With EDI data present and EDI enabled, a locator of 46 or 47 replaces the first or
            // second split flow with EDI row 17's value, which is converted but not rounded. EDI
            // must then have at least 18 rows.
            if (WinflowsData.EDI != null && WinflowsData.EDI.Rows.Count > 0)
            {
                if (WinflowsData.EDILocator != null && WinflowsData.EDILocator.Rows.Count > 0)
                {
                    if (FlowsheetData.isEDI == true)
                    {
                        if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 46)
                            ediSplitFlow = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.EDI.Rows[17]["Value"]), UnitHelper.FlowUnit);
                        else
                            ediSplitFlow = ediSplitFlow;
                        if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47)
                            ediSplitFlow1 = UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.EDI.Rows[17]["Value"]), UnitHelper.FlowUnit);
                        else
                            ediSplitFlow1 = ediSplitFlow1;
                    }
                }
            }

            recovery = (GetValue(lblProdFlowVal) + Convert.ToSingle(ediSplitFlow) + Convert.ToSingle(ediSplitFlow1) + Convert.ToSingle(byPassFlowperm1) + Convert.ToSingle(byPassFlowperm2)) 
                    / GetValue(lblFeedFlowVal);

            return recovery;
        }

        /// <summary>
        /// Returns recovery as a percent: (RO 1 permeate + stream 54 + stream 46) divided by a feed
        /// that depends on whether Recycle is positive. Any exception leaves the result at 0.
        /// </summary>
        public static float GetFlowSheetRecovery()
        {
            float roRecovery = 0;

            try
            {
                // With recycle, the denominator is the RO 1 feed stream. Without it, the
                // denominator is the stream numbered one below the RO 1 feed stream, plus stream
                // 54.
                if (Convert.ToDouble(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                    roRecovery = ((float)StreamsHelper.GetStreamFlow(RODataHelper.roData[0].permStreamID) + (float)WinflowsData.streams[54].Flow
                        + (float)StreamsHelper.GetStreamFlow(46)) / (float)StreamsHelper.GetStreamFlow(RODataHelper.roData[0].feedStreamID) * 100;
                else
                    roRecovery = ((float)StreamsHelper.GetStreamFlow(RODataHelper.roData[0].permStreamID) + (float)WinflowsData.streams[54].Flow
                        + (float)StreamsHelper.GetStreamFlow(46)) / ((float)StreamsHelper.GetStreamFlow(RODataHelper.GetROFeedStream(RODataHelper.roData[0]) - 1)
                        + (float)WinflowsData.streams[54].Flow) * 100;

                // A 0/0 ratio gives NaN and is returned as 0. An infinite value from a zero feed
                // with nonzero permeate is returned unchanged.
                if (float.IsNaN(roRecovery))
                    roRecovery = 0;
            }
            catch 
            {
               
            }

            return roRecovery;
        }
   }
}
