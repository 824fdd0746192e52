/*
 * Fills computed columns of the shared MasterData.IonLibraryMolal table, whose rows are looked up
 * by IonID through Rows.Find, so every method works by reading and writing that one table rather
 * than returning values. CalculateKSP turns each row's K0 into KSP using activity coefficients of
 * related rows. CalculateBaseMolal converts BaseMg/l to BaseMolal. CalculateIonMolal then splits
 * each BaseMolal across related rows using molalH and those KSP values, and fills meq/l and ppm as
 * CaCO3, so the other two must have run on the current inputs first. Inside each loop, several
 * rows read values written for other rows in the same pass, so the table's row order matters.
 */
namespace WinflowsCalcDLL.Utility
{
    using System;
    using System.Data;
    using WinflowsCalcDLL.Data;

   public static partial class Utilities
   {
      
       /// <summary>
       /// Sets KSP only for rows whose Bi0, Bi1 or Ci is non-zero, and for row 6 when all three are
       /// zero and Charge is zero; every other row keeps its previous KSP. Two locals carry values
       /// across iterations: molalH2CO3 holds row 1's ActivityCoef once row 1 has been processed,
       /// and the later branches divide by it. Row 1 must therefore be enumerated before them, or
       /// they divide by the initial 0.
       /// </summary>
       public static void CalculateKSP()
       {
           // In this method molalHCO3 and molalH2CO3 hold ActivityCoef values, not molalities.
           double molalHCO3 = 0;
           double molalH2CO3 = 0;

           foreach(DataRow row in MasterData.IonLibraryMolal.Rows)
           {
               if (Convert.ToInt32(row["IonID"]) == 35) continue; //no need to calculate pHSat KSP value.

               // The default partner coefficient is the ActivityCoef of the row keyed IonID + 1,
               // and the branches for rows 1 and 34 replace it. Rows.Find returns null when no row
               // has that key, so each processed row needs a successor key in the table.
               molalHCO3 = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["ActivityCoef"]);

               // Only when Bi0, Bi1 and Ci are all zero does control fall through to the Charge
               // test below.
               if (!(GetValue(row["Bi0"]) == 0 && GetValue(row["Bi1"]) == 0 && GetValue(row["Ci"]) == 0)) //CO3, SO4, PO4
               {
                   // Row 1 pairs with row 12 (IonID + 11) instead of its successor.
                   if (Convert.ToInt32(row["IonID"]) == 1) // molalH
                   {
                       molalHCO3 = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 11)["ActivityCoef"]); //molalOH
                       molalH2CO3 = Convert.ToDouble(row["ActivityCoef"]);  //molalH
                       // KSP = K0 / coef12 / coef1; e.g. K0 = 1e-14, coef12 = 0.8 and coef1 = 0.75
                       // give 1e-14 / 0.8 / 0.75 ≈ 1.67e-14. The coef1 stored in molalH2CO3 here
                       // is what the later rows divide by.
                       row["KSP"] = System.Convert.ToDouble(row["K0"]) / molalHCO3 / molalH2CO3;
                   }
                   else if (Convert.ToInt32(row["IonID"]) == 13 || Convert.ToInt32(row["IonID"]) == 16 || Convert.ToInt32(row["IonID"]) == 20 || Convert.ToInt32(row["IonID"]) == 21 || Convert.ToInt32(row["IonID"]) == 22 || (Convert.ToInt32(row["IonID"]) == 24) || (Convert.ToInt32(row["IonID"]) == 26) || (Convert.ToInt32(row["IonID"]) == 27) || (Convert.ToInt32(row["IonID"]) == 30) || Convert.ToInt32(row["IonID"]) == 32)
                   {
                        // KSP = K0 × coef(IonID+1) / own coef / row 1's coef; e.g. K0 = 1e-7 with
                        // coefficients 0.8, 0.9 and 0.75 gives 1e-7 × 0.8 / 0.9 / 0.75 ≈ 1.19e-7.
                        row["KSP"] = System.Convert.ToDouble(row["K0"]) * molalHCO3 / Convert.ToDouble( row["ActivityCoef"]) / molalH2CO3;
                   }
                   else if (GetValue(row["IonID"]) == 34) // carbonate
                   {
                       // Row 34 pairs with row 32 (IonID - 2) rather than its successor, then
                       // applies the same formula shape as the branch above.
                       molalHCO3 = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["ActivityCoef"]);//molalCO3
                       row["KSP"] = System.Convert.ToDouble(row["K0"]) * molalHCO3 / Convert.ToDouble(row["ActivityCoef"]) / molalH2CO3;
                   }

               }
               else if (GetValue(row["Charge"]) == 0)
               {
                   // Row 6 arrives here with its partner still being row 7's ActivityCoef, read at
                   // the top of the loop.
                   if ((Convert.ToInt32(row["IonID"]) == 6))
                       row["KSP"] = System.Convert.ToDouble(row["K0"]) * molalHCO3 / Convert.ToDouble(row["ActivityCoef"]) / molalH2CO3;
                   continue;

               }
           }

       }

       /// <summary>
       /// Writes BaseMolal from the arguments and the Base columns only, without reading any other
       /// row. Rows that match no branch keep their previous BaseMolal.
       /// </summary>
       public static void CalculateBaseMolal(double guessDensity, double molalH, double molalOH)
       {
           foreach (DataRow row in MasterData.IonLibraryMolal.Rows)
           {
               //metal ion, ionic strength ion, feed charge ion
               if (Convert.ToInt32(row["IonID"]) == 35) continue; //no need to calculate pHSat base value.

               // The BaseIonID range 1 to 19 is tested first, so it wins over the IonID 1 and 12
               // cases for any row matching both. Example: BaseMg/l = 40, guessDensity = 1.0 and
               // BaseMass = 40 give 40 / 1.0 / 1000 / 40 = 0.001.
               if (Convert.ToInt32(row["BaseIonID"]) < 20 && Convert.ToInt32(row["BaseIonID"]) > 0)
                   row["BaseMolal"] = Convert.ToDouble(row["BaseMg/l"]) / guessDensity / 1000 / Convert.ToDouble(row["BaseMass"]);
               else if (Convert.ToInt32(row["IonID"]) == 1)
                   row["BaseMolal"] = molalH;
               else if (Convert.ToInt32(row["IonID"]) == 12)
                   row["BaseMolal"] = molalOH;

           }
       }
      //Mol of ion = (mg/L * MW) /Density of solution
       //- Mol of anion * MW of anion * L = MEq/L
       public static void CalculateIonMolal(double guessDensity, double molalH, double molalOH, double alkCaCO3)
       {
            // Derives molal for every row except 35 and fills meq/l and ppm as CaCO3 from it; some
            // rows also rewrite their Base columns. KSP comes from CalculateKSP and BaseMolal from
            // CalculateBaseMolal. molalHCO3 is set by the IonID 32 branch and read by the IonID 34
            // branch, so row 32 must precede row 34 within one call.
            double molalH2CO3 = 0;
           double molalHCO3 = 0;

            // The IonHelper conversions take float arguments, so molal and density pass through
            // single precision (about 7 significant digits) before conversion.
            foreach (DataRow row in MasterData.IonLibraryMolal.Rows)
           {
               if (Convert.ToInt32(row["IonID"]) == 35) continue; //no need to calculate pHSat molal value.
               //metal ion, ionic strength ion, feed charge ion,
               if (System.Convert.ToInt16(row["isMainIon"]) == 0) //is not main IonL
               {
                   //every ion need to use this following formula.
                   //Before Scaling ion
                   if ((Convert.ToInt32(row["IonID"]) == 6) || (Convert.ToInt32(row["IonID"]) == 13) || (Convert.ToInt32(row["IonID"]) == 16) || (Convert.ToInt32(row["IonID"]) == 24) || (Convert.ToInt32(row["IonID"]) == 30))
                   {
                       // molal = BaseMolal × r / (1 + r) with r = KSP / molalH, written as
                       // BaseMolal minus the share left to the partner row IonID + 1. Example:
                       // BaseMolal 0.001, KSP 1e-7 and molalH 1e-7 give r = 1 and molal 0.0005.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) - (Convert.ToDouble(row["BaseMolal"]) / (1 + Convert.ToDouble(row["KSP"]) / molalH));
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //Bicarbonate, Sulfate, Phosphate
                   else if ((Convert.ToInt32(row["IonID"]) == 7) || (Convert.ToInt32(row["IonID"]) == 14) || (Convert.ToInt32(row["IonID"]) == 17) || (Convert.ToInt32(row["IonID"]) == 25) || (Convert.ToInt32(row["IonID"]) == 31))
                   {
                       // Takes r from the KSP of row IonID - 1 and gives 1 / (1 + r) of this row's
                       // own BaseMolal. If both rows have equal BaseMolal, this row and the one
                       // above sum to it, e.g. 0.0005 + 0.0005 = 0.001.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) / (1 + (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH));
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //Carbonate
                   else if (Convert.ToInt32(row["IonID"]) == 20)
                   {
                       // The divisor D is 1 + H/K20 + H²/(K20·K21) + H³/(K20·K21·K22), with H =
                       // molalH and Kn the KSP of row n. Example: with H = K20 and the squared and
                       // cubed terms negligible, D is near 2, so this row gets about half its
                       // base.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) / (1 + (molalH / Convert.ToDouble(row["KSP"])) + (Math.Pow(molalH, 2) / Convert.ToDouble(row["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"])) + (Math.Pow(molalH, 3) / Convert.ToDouble(row["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 2)["KSP"])));
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //HCO3
                   else if (Convert.ToInt32(row["IonID"]) == 21)
                   {
                       // This is row 20's divisor D multiplied by K20/H, so this row gets
                       // (H/K20)/D of its base.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH) + 1 + (molalH / Convert.ToDouble(row["KSP"])) + (Math.Pow(molalH, 2) / Convert.ToDouble(row["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"])));
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //H2CO3
                   else if (Convert.ToInt32(row["IonID"]) == 22)
                   {
                       // This is row 20's divisor D multiplied by K20·K21/H², so this row gets
                       // (H²/(K20·K21))/D of its base. It reads the KSP of rows 21 and 20.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) / ((Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["KSP"]) / (Math.Pow(molalH, 2))) + (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]) / molalH) + 1 + (molalH / Convert.ToDouble(row["KSP"])));
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //OH
                   else if (Convert.ToInt32(row["IonID"]) == 23)
                   {
                       // The remainder after subtracting the molal currently stored on rows 20, 21
                       // and 22. With a shared base, this equals the H³ term's share of D.
                       // Example: 0.003 - 0.001 - 0.0015 - 0.0004 leaves 0.0001. If those rows
                       // come later in the table, their previous values are used.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 3)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]);
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //SO4
                   else if (Convert.ToInt32(row["IonID"]) == 26)
                   {
                       // The divisor is 1 + H/K26 + H²/(K26·K27), reading the KSP of rows 26 and
                       // 27.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) / (1 + molalH / Convert.ToDouble(row["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) + 1)["KSP"]) / Convert.ToDouble(row["KSP"]));
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //HSO4
                    else if (Convert.ToInt32(row["IonID"]) == 27)
                   {
                       // Row 26's molal × molalH / K26 applies the second term of row 26's divisor
                       // to its result, so row 26 must be processed first.
                       row["molal"] =  Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]);
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //PO4
                   else if (Convert.ToInt32(row["IonID"]) == 28)
                   {
                       // The remainder of BaseMolal after rows 26 and 27; with a shared base, it
                       // is the H² term's share of row 26's divisor.
                       row["molal"] = Convert.ToDouble(row["BaseMolal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 2)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]);
                       row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                       row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   }

                   //FeedLoss
                   else if (Convert.ToInt32(row["IonID"]) == 32) //Feedloss
                   {
                       // Only ALKALINITY_PH derives this row from alkCaCO3, and the two
                       // bicarbonate feed types read it from BaseMg/l. Any other feed type leaves
                       // molal as it was but still refreshes the Base and ppm columns below.
                       if (Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.ALKALINITY_PH))
                       {
                           if (alkCaCO3 > 0)
                           {
                               // alkCaCO3 is used directly as a molal amount. The sum subtracts
                               // rows 6, 30, 27, 24 and 21 once and rows 26 and 20 twice, adds
                               // rows 23 and 14 and molalH, and subtracts molalOH. Each read takes
                               // the molal that row holds at this point in the loop.
                               molalHCO3 = alkCaCO3 - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(6)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(30)["molal"]) - 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(26)["molal"]) -
                                   Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(27)["molal"]) - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(24)["molal"]) - 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(20)["molal"]) -
                                   Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(21)["molal"]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(23)["molal"]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(14)["molal"]) + molalH - molalOH;
                           }
                           else
                               molalHCO3 = 0;

                           // With x = molalH / K34 and A = molalHCO3, this row gets A·x/(x+2) and
                           // row 34 later gets A/(x+2), so this row plus twice row 34 returns A.
                           // Example: A = 0.003 and x = 1 give 0.001 here and 0.001 on row 34.
                           // When alkalinity is not positive, A is 0 and both rows become 0.
                           row["molal"] = molalHCO3 / ((molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"])) + 2) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]);
                           // BaseMolal and BaseMg/l are overwritten with the derived amount, with
                           // BaseMg/l back-converted through BaseMass.
                           row["BaseMolal"] = row["molal"];
                           row["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                       }
                       else if (Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.CO2_BICARBONATE) || Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.BICARBONATE_PH))
                       {
                           // Here the direction reverses: BaseMg/l is the input, and molal is
                           // converted from it.
                           row["molal"] = IonHelper.GetIONtoMolalValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["BaseMg/l"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                           row["BaseMolal"] = row["molal"];
                           // Also stores an alkalinity computed from this molal in
                           // Globals.Alkanity_from_HCO3.
                           Globals.Alkanity_from_HCO3 = CalculateAlkalinity_From_HC03(Convert.ToDouble(row["molal"]), molalH, molalOH, guessDensity);
                       }
                       // These conversions use BaseCharge, while the branches that leave the Base
                       // columns alone use Charge.
                       row["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["meq/l"] = row["BaseMeq/l"];
                       row["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["ppm as CaCO3"] = row["BasePPM as CaCO3"];
                   }
                   else if (Convert.ToInt32(row["IonID"]) == 33)
                   {
                       if (Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.ALKALINITY_PH) || Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.BICARBONATE_PH))
                       {
                           // For both pH-based feed types, molal = row 32's molal × molalH / K32,
                           // the same pattern as row 27 from row 26, so row 32 must come first.
                           row["molal"] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(row["IonID"]) - 1)["KSP"]);
                           row["BaseMolal"] = row["molal"];
                           row["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                       }
                       else if (Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.CO2_BICARBONATE))
                       {
                           // For CO2_BICARBONATE this row is read from BaseMg/l, as row 32 is for
                           // the bicarbonate types.
                           row["molal"] = IonHelper.GetIONtoMolalValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["BaseMg/l"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                           row["BaseMolal"] = row["molal"];
                       }
                       row["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["meq/l"] = row["BaseMeq/l"];
                       row["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["ppm as CaCO3"] = row["BasePPM as CaCO3"];
                   }

                   //CO2CO3
                   else if (Convert.ToInt32(row["IonID"]) == 34)
                   {
                       if (Globals.feedInputType == Convert.ToInt32(Globals.inputFeed_type.ALKALINITY_PH))
                       {
                           // Reuses the molalHCO3 left by the row 32 branch in this call; if that
                           // branch has not run yet, the local is still 0 and so is the result.
                           row["molal"] = molalHCO3 / (((molalH / Convert.ToDouble(row["KSP"])) + 2));
                       }
                       else
                       {
                           // For the other feed types, the alkCaCO3 argument itself is stored as
                           // molal, without conversion.
                           row["molal"] = alkCaCO3;
                       }
                       row["BaseMolal"] = row["molal"];
                       row["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                       row["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["meq/l"] = row["BaseMeq/l"];
                       row["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["ppm as CaCO3"] = row["BasePPM as CaCO3"];
                   }
               }
               else       //is Main Ion
               {
                   // Rows 1 and 12 take molalH and molalOH and rebuild their Base columns from
                   // them. Every other main row copies BaseMolal to molal unchanged.
                   if (Convert.ToInt32(row["IonID"]) == 1)
                   {
                       row["molal"] = molalH;
                       row["BaseMolal"] = row["molal"];
                       row["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                       row["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                   }
                   else if (Convert.ToInt32(row["IonID"]) == 12)
                   {
                       row["molal"] = molalOH;
                       row["BaseMolal"] = row["molal"];
                       row["BaseMg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseMass"]));
                       row["BaseMeq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                       row["BasePPM as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["BaseCharge"]));
                   }
                   else
                       row["molal"] = row["BaseMolal"];

                   // Main rows, including 1 and 12, are converted with Charge rather than
                   // BaseCharge.
                   row["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));
                   row["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(row["BaseIonID"]), Convert.ToSingle(row["molal"]), Convert.ToSingle(guessDensity), Convert.ToSingle(row["Charge"]));


               }

           }
       }
   }
}
