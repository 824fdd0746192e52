/*
 * Recomputes how each total molality splits into its related species for given molalH and molalOH,
 * using equilibrium constants so that each group of species sums back to its total. One overload
 * works row by row on the shared MasterData.IonLibraryMolal table. It writes molalAfterDose and
 * converts it through IonHelper into meq/l and ppm-as-CaCO3 columns. The other overload overwrites
 * a plain composition array in place, using MasterData.PrincipalSpecies constants and totals from
 * StreamsHelper.GetTotalSpecies. Both derive some species from others computed earlier in the same
 * pass, so visiting order matters, and array index i corresponds to IonID i + 1 in the table
 * formulas.
 */
using System;
using System.Data;
using WinflowsCalcDLL.Data;

namespace WinflowsCalcDLL.Utility
{
    public static partial class Utilities
    {
        /// <summary>
        /// Updates every row of MasterData.IonLibraryMolal except IonID 35 in a single pass, so row
        /// order in the table decides whether dependent rows see fresh values. Rows.Find needs
        /// IonID as the primary key and throws MissingPrimaryKeyException without one. Find returns
        /// null for an absent IonID, which makes the following indexer throw
        /// NullReferenceException. For IonIDs 32 to 34 the total comes from totalCarbon; for the
        /// other groups it comes from each row's BaseMolal.
        /// </summary>
        public static void CalculateIonMolalAfterDose(double guessDensity, double molalH, double molalOH, double totalCarbon)
        {


            //  calculate molal concentrations again
            foreach (DataRow r in MasterData.IonLibraryMolal.Rows)
            {
                // IonID 35 is deliberately left untouched, so its molalAfterDose and converted
                // columns keep whatever values they held before this call.
                if (Convert.ToInt32(r["IonID"]) == 35)
                {
                }
                else if (Convert.ToInt16(r["isMainIon"]) == 0)
                {
                    // The first member of a two-species pair gets Base·K/(H+K), written as Base −
                    // Base/(1+K/H), where K is this row's KSP and H is molalH.
                    if (Convert.ToInt32(r["IonID"]) == 6
                            || Convert.ToInt32(r["IonID"]) == 13
                            || Convert.ToInt32(r["IonID"]) == 16
                            || Convert.ToInt32(r["IonID"]) == 24
                            || Convert.ToInt32(r["IonID"]) == 30)
                    {
                        // Example: BaseMolal = 1e-3, KSP = 1e-7, molalH = 1e-7 gives 1e-3 − 1e-3/2
                        // = 5e-4. A smaller molalH moves more of the total into this species.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) - Convert.ToDouble(r["BaseMolal"]) / (1 + Convert.ToDouble(r["KSP"]) / molalH);
                        // The conversions receive single-precision copies of molality, density and
                        // charge, so the meq/l and CaCO3 columns carry float precision even though
                        // molalAfterDose is a double.
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 7
                            || Convert.ToInt32(r["IonID"]) == 14
                            || Convert.ToInt32(r["IonID"]) == 17
                            || Convert.ToInt32(r["IonID"]) == 25
                            || Convert.ToInt32(r["IonID"]) == 31)
                    {
                        // Uses only the KSP of the row IonID − 1, not its molalAfterDose, so this
                        // is Base·H/(H+K) and the pair sums exactly to BaseMolal. With the numbers
                        // above, the result is again 5e-4.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["KSP"]) / molalH);  //  note that the previous ion needs to be calculated already
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 20)
                    {
                        // First of four species sharing one BaseMolal and the constants of rows
                        // 20, 21 and 22: Base / (1 + H/K20 + H²/(K20·K21) + H³/(K20·K21·K22)).
                        // Example: if all three constants equal molalH, each term is 1, and the
                        // result is Base/4.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) / (1 + (molalH / Convert.ToDouble(r["KSP"])) + (Math.Pow(molalH, 2) / Convert.ToDouble(r["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) + 1))["KSP"])) + (Math.Pow(molalH, 3) / Convert.ToDouble(r["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) + 1))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) + 2))["KSP"])));
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 21)
                    {
                        // Second of the four: Base / (K20/H + 1 + H/K21 + H²/(K21·K22)). It reads
                        // only constants from rows 20 and 22, so it does not depend on row 20
                        // being processed first. With all constants equal to molalH it also gives
                        // Base/4.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["KSP"]) / molalH) + 1 + (molalH / Convert.ToDouble(r["KSP"])) + (Math.Pow(molalH, 2) / Convert.ToDouble(r["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) + 1))["KSP"])));
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 22)
                    {
                        // Third of the four: Base / (K21·K20/H² + K21/H + 1 + H/K22). This shares
                        // the same denominator pattern as rows 20 and 21, so the three fractions
                        // plus the remainder for row 23 sum to BaseMolal.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["KSP"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 2))["KSP"]) / Math.Pow(molalH, 2)) + (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["KSP"]) / molalH) + 1 + (molalH / Convert.ToDouble(r["KSP"])));
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 23)
                    {
                        // Row 23 is found by mass balance, BaseMolal minus the three species
                        // above. It reads their molalAfterDose, so rows 20 to 22 must come earlier
                        // in the table. Otherwise it subtracts values left from a previous call,
                        // and the result can even go negative.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 3))["molalAfterDose"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 2))["molalAfterDose"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["molalAfterDose"]);  // note again that the previous ions need to be calculated already
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 26)
                    {
                        // First of three species sharing BaseMolal: Base / (1 + H/K26 +
                        // H²/(K27·K26)). Example: with K26 = K27 = molalH, the result is Base/3.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) / (1 + (molalH / Convert.ToDouble(r["KSP"])) + (Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) + 1))["KSP"]) / Convert.ToDouble(r["KSP"])));
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 27)
                    {
                        // Derived from row 26's fresh molalAfterDose multiplied by H/K26, so row
                        // 26 must already have been processed in this pass. With the example above
                        // this gives Base/3 again.
                        r["molalAfterDose"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["molalAfterDose"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["KSP"]);  //  note that the previous ion needs to be calculated already
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 28)
                    {
                        // The remainder Base − m26 − m27 closes the mass balance for this group
                        // and depends on rows 26 and 27 being processed first. In the example it
                        // is Base/3.
                        r["molalAfterDose"] = Convert.ToDouble(r["BaseMolal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 2))["molalAfterDose"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find((Convert.ToInt32(r["IonID"]) - 1))["molalAfterDose"]);  // note again that the previous ions need to be calculated already
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 32)
                    {
                        // The carbon group uses totalCarbon rather than BaseMolal. This computes
                        // m34·H/K34 directly from constants instead of reading row 34's
                        // molalAfterDose, so it is correct even though row 34 comes later in the
                        // table.
                        r["molalAfterDose"] = totalCarbon / (1.0 + (molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"])) + (Math.Pow(molalH, 2.0) / Convert.ToDouble(r["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]))) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]);
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 33)
                    {
                        // Multiplies row 32's molalAfterDose by H/K32, so row 32 must precede row
                        // 33. The three carbon species then sum to totalCarbon, because m34·(1 +
                        // H/K34 + H²/(K32·K34)) equals totalCarbon.
                        r["molalAfterDose"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["molalAfterDose"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]);
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                    else if (Convert.ToInt32(r["IonID"]) == 34)
                    {
                        // Example: totalCarbon = 1e-3 with K32 = K34 = molalH gives 1e-3/3 for
                        // each of rows 34, 32 and 33.
                        r["molalAfterDose"] = totalCarbon / (1.0 + (molalH / Convert.ToDouble(r["KSP"])) + (Math.Pow(molalH, 2.0) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]) / Convert.ToDouble(r["KSP"])));
                        r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                        r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    }
                }
                else
                {
                    // For main ions, IonID 1 takes molalH and IonID 12 takes molalOH. Every other
                    // main ion keeps its BaseMolal unchanged.
                    if (Convert.ToInt32(r["IonID"]) == 1) r["molalAfterDose"] = molalH;
                    else if (Convert.ToInt32(r["IonID"]) == 12) r["molalAfterDose"] = molalOH;
                    else r["molalAfterDose"] = r["BaseMolal"];
                    r["AfterDoseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                    r["AfterDosePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(r["BaseIonID"]), Convert.ToSingle(r["molalAfterDose"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle(r["Charge"])));
                }
            }
        }


        /// <summary>
        /// Same speciation as the table overload, applied in place to dtComposition with zero-based
        /// indices (index i matches IonID i + 1). It uses column 3 of MasterData.PrincipalSpecies
        /// as the equilibrium constants and returns no value, so callers see the change through the
        /// array they passed. Indices not listed in the loop keep their incoming values.
        /// </summary>
        public static void CalculateIonMolalAfterDose(double guessDensity, double[] dtComposition, double molalH, double molalOH)
        {
            // dtComposition is a reference array whose composition must be satisfied 
            // !!! molal concentrations in the massive stream must be recalculated !!!                     

            double[] MassiveStreamTotalMolal = new double[19];

            // Totals are taken from the incoming composition before the loop overwrites any entry,
            // so each mass balance uses the pre-call species. The array allocated just above is
            // replaced by this result, and the loop reads up to index 18 of it.
            MassiveStreamTotalMolal = StreamsHelper.GetTotalSpecies(dtComposition);

            // The ascending loop ensures that indices 22, 26, 27 and 32, which read entries
            // written earlier in the loop, see the fresh values. If dtComposition is shorter than
            // 34 elements, the higher groups are simply not recalculated.
            for (int i = 0; i < dtComposition.Length; i++)
            {
                // Each branch mirrors the table formula for IonID i + 1, with totals paired as
                // follows: [4] for 5–6, [9] for 12–13, [11] for 15–16, [14] for 19–22, [15] for
                // 23–24, [16] for 25–27, [17] for 29–30 and [18] for 31–33. Example: total[4] =
                // 1e-3 with constant equal to molalH gives 5e-4 at both 5 and 6.
                if (i == 0)
                    dtComposition[i] = molalH;
                else if (i == 11)
                    dtComposition[i] = molalOH;

                else if (i == 5)
                    dtComposition[i] = MassiveStreamTotalMolal[4] - MassiveStreamTotalMolal[4] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH);
                else if (i == 6)
                    dtComposition[i] = MassiveStreamTotalMolal[4] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);

                else if (i == 12)
                    dtComposition[i] = MassiveStreamTotalMolal[9] - MassiveStreamTotalMolal[9] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH);
                else if (i == 13)
                    dtComposition[i] = MassiveStreamTotalMolal[9] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);

                else if (i == 15)
                    dtComposition[i] = MassiveStreamTotalMolal[11] - MassiveStreamTotalMolal[11] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH);
                else if (i == 16)
                    dtComposition[i] = MassiveStreamTotalMolal[11] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);

                else if (i == 19)
                    dtComposition[i] = MassiveStreamTotalMolal[14] / (1 + (molalH / MasterData.PrincipalSpecies[i, 3]) + (Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[i + 1, 3]) + (Math.Pow(molalH, 3) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[i + 1, 3] / MasterData.PrincipalSpecies[i + 2, 3]));
                else if (i == 20)
                    dtComposition[i] = MassiveStreamTotalMolal[14] / ((MasterData.PrincipalSpecies[i - 1, 3] / molalH) + 1 + (molalH / MasterData.PrincipalSpecies[i, 3]) + (Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[i + 1, 3]));
                else if (i == 21)
                    dtComposition[i] = (MassiveStreamTotalMolal[14] / (MasterData.PrincipalSpecies[i - 1, 3] * MasterData.PrincipalSpecies[i - 2, 3] / Math.Pow(molalH, 2) + (MasterData.PrincipalSpecies[i - 1, 3] / molalH) + 1 + (molalH / MasterData.PrincipalSpecies[i, 3])));
                else if (i == 22)
                    dtComposition[i] = MassiveStreamTotalMolal[14] - dtComposition[i - 3] - dtComposition[i - 2] - dtComposition[i - 1];

                else if (i == 23)
                    dtComposition[i] = MassiveStreamTotalMolal[15] - MassiveStreamTotalMolal[15] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH);
                else if (i == 24)
                    dtComposition[i] = MassiveStreamTotalMolal[15] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);

                else if (i == 25)
                    dtComposition[i] = MassiveStreamTotalMolal[16] / (1 + (molalH / MasterData.PrincipalSpecies[i, 3]) + (Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i + 1, 3] / MasterData.PrincipalSpecies[i, 3]));
                else if (i == 26)
                    dtComposition[i] = dtComposition[i - 1] * molalH / MasterData.PrincipalSpecies[i - 1, 3];
                else if (i == 27)
                    dtComposition[i] = MassiveStreamTotalMolal[16] - dtComposition[i - 2] - dtComposition[i - 1];


                else if (i == 29)
                    dtComposition[i] = MassiveStreamTotalMolal[17] - MassiveStreamTotalMolal[17] / (1 + MasterData.PrincipalSpecies[i, 3] / molalH);
                else if (i == 30)
                    dtComposition[i] = MassiveStreamTotalMolal[17] / (1 + MasterData.PrincipalSpecies[i - 1, 3] / molalH);
                else if (i == 31)
                    dtComposition[i] = MassiveStreamTotalMolal[18] / (1 + (molalH / MasterData.PrincipalSpecies[33, 3]) + (Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[i, 3] / MasterData.PrincipalSpecies[33, 3])) * molalH / MasterData.PrincipalSpecies[33, 3];
                else if (i == 32)
                    dtComposition[i] = dtComposition[i - 1] * molalH / MasterData.PrincipalSpecies[31, 3];
                else if (i == 33)
                    dtComposition[i] = MassiveStreamTotalMolal[18] / (1 + (molalH / MasterData.PrincipalSpecies[i, 3]) + (Math.Pow(molalH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[i, 3]));
            }


        }



    }
}
