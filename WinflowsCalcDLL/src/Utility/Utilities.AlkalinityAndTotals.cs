/*
 * Splits a stream's per-group totals into molal amounts for each ion species at given H and OH
 * molality, then derives alkalinity, total carbon, ionic strength, charge balance, weight percent
 * solute and column totals. Apart from the per-dose species split, which fills the caller's
 * composition table, the methods read and write the static MasterData.IonLibraryMolal table keyed
 * by IonID, so each result depends on values earlier calls left there. The order matters:
 * CalculateISandChargeBalance fills per-row ISmolal and ChargeBalance, CalculateTotal sums them
 * into the IonID 35 row, and UpdateIonMeqAndCaCO3Values reads that row's ChargeBalance. That last
 * method moves the imbalance onto ion 3 or ion 12 and rolls species values back into the caller's
 * ion table.
 */
using WinflowsCalcDLL.Data;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace WinflowsCalcDLL.Utility
{
    public static partial class Utilities
    {
        // calculate Molal & Mg/L of each ion
        public static void CalculateIonMolalAfterDose(double guessDensity, DataTable dtComposition, double molalH, double molalOH)
        {
            double[] sumSpecies = new double[19];
            // Holds one total per species group; the loop below reads indices 4, 9, 11, 14, 15,
            // 16, 17 and 18 as the totals being split.
            sumSpecies = StreamsHelper.GetTotalSpecies(dtComposition);
            // Rows are handled in table order, and IDs 23, 27, 28 and 33 read sibling molal values
            // back through dtComposition.Rows.Find, so IDs 20–22, 26–27 and 32 must come earlier
            // in the table or their old molal is used; Find also needs a primary key on
            // dtComposition.
            for (int i = 0; i < dtComposition.Rows.Count; i++)
            {
                // IDs 1 and 12 take H and OH directly. Pairs 6/7, 13/14, 16/17, 24/25 and 30/31
                // split one group total T using the first ID's KSP K: the first gets T·K/(H+K),
                // the second T·H/(H+K), so the pair sums to T; e.g. T 0.01 with K = H = 1e-7 gives
                // 0.005 each. IDs not listed keep their molal but still get their unit columns
                // refreshed.
                int IonID = Convert.ToInt32(dtComposition.Rows[i]["IonID"]);
                // IDs 20–23 split sumSpecies[14] using K20, K21 and K22: ID 20 is T/(1 + H/K20 +
                // H²/(K20·K21) + H³/(K20·K21·K22)); the denominators for 21 and 22 work out to m21
                // = m20·H/K20 and m22 = m21·H/K21, and 23 takes the remainder. IDs 26–28 split
                // sumSpecies[16] with 27 = m26·H/K26 and 28 the remainder. For sumSpecies[18], 34
                // = T/(1 + H/K34 + H²/(K32·K34)), 32 = m34·H/K34 and 33 = m32·H/K32.
                if (IonID == 1)
                { dtComposition.Rows[i]["molal"] = molalH; }
                else if (IonID == 12)
                { dtComposition.Rows[i]["molal"] = molalOH; }
                else if (IonID == 6)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[4]) - (Convert.ToDouble(sumSpecies[4]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / molalH)); }
                else if (IonID == 7)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[4]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dtComposition.Rows[i]["IonID"]) - 1)["KSP"]) / molalH); }
                else if (IonID == 13)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[9]) - (Convert.ToDouble(sumSpecies[9]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / molalH)); }
                else if (IonID == 14)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[9]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dtComposition.Rows[i]["IonID"]) - 1)["KSP"]) / molalH); }
                else if (IonID == 16)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[11]) - (Convert.ToDouble(sumSpecies[11]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / molalH)); }
                else if (IonID == 17)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[11]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dtComposition.Rows[i]["IonID"]) - 1)["KSP"]) / molalH); }
                else if (IonID == 20)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[14]) / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID + 1)["KSP"]) + Math.Pow(molalH, 3) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID + 2)["KSP"])); }
                else if (IonID == 21)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[14]) / (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 1)["KSP"]) / molalH + 1 + molalH / Convert.ToDouble((MasterData.IonLibraryMolal.Rows.Find(IonID))["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble((MasterData.IonLibraryMolal.Rows.Find(IonID))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID + 1)["KSP"])); }
                else if (IonID == 22)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[14]) / (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 1)["KSP"]) * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 2)["KSP"]) / Math.Pow(molalH, 2) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 1)["KSP"]) / molalH + 1 + molalH / (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]))); }
                else if (IonID == 23)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[14]) - Convert.ToDouble(dtComposition.Rows.Find(IonID - 3)["molal"]) - Convert.ToDouble(dtComposition.Rows.Find(IonID - 2)["molal"]) - Convert.ToDouble(dtComposition.Rows.Find(IonID - 1)["molal"]); }
                else if (IonID == 24)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[15]) - (Convert.ToDouble(sumSpecies[15]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / molalH)); }
                else if (IonID == 25)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[15]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 1)["KSP"]) / molalH); }
                else if (IonID == 26)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[16]) / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID + 1)["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"])); }
                else if (IonID == 27)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(dtComposition.Rows.Find(IonID - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 1)["KSP"]); }
                else if (IonID == 28)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[16]) - Convert.ToDouble(dtComposition.Rows.Find(IonID - 2)["molal"]) - Convert.ToDouble(dtComposition.Rows.Find(IonID - 1)["molal"]); }
                else if (IonID == 30)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[17]) - (Convert.ToDouble(sumSpecies[17]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID)["KSP"]) / molalH)); }
                else if (IonID == 31)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[17]) / (1 + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(IonID - 1)["KSP"]) / molalH); }
                else if (IonID == 32)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[18]) / (1 + molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble((MasterData.IonLibraryMolal.Rows.Find(IonID))["KSP"]) / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"])) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]); }
                else if (IonID == 33)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(dtComposition.Rows.Find(IonID - 1)["molal"]) * molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["KSP"]); }
                else if (IonID == 34)
                { dtComposition.Rows[i]["molal"] = Convert.ToDouble(sumSpecies[18]) / (1 + molalH / Convert.ToDouble((MasterData.IonLibraryMolal.Rows.Find(IonID))["KSP"]) + Math.Pow(molalH, 2) / Convert.ToDouble((MasterData.IonLibraryMolal.Rows.Find(32))["KSP"]) / Convert.ToDouble((MasterData.IonLibraryMolal.Rows.Find(IonID))["KSP"])); }

                // Every row gets its unit columns recomputed from its BaseIonID, new molal and
                // guessDensity; mg/l uses the absolute library Mass of the row's own IonID.
                dtComposition.Rows[i]["mg/l"] = IonHelper.GetMolaltoIONValue(Convert.ToInt32(dtComposition.Rows[i]["BaseIonID"]), Convert.ToDouble(dtComposition.Rows[i]["molal"]), guessDensity, Math.Abs(Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dtComposition.Rows[i]["IonID"]))["Mass"])));
                // meq/l uses the absolute library Charge, with molal, density and charge converted
                // to single precision before the call.
                dtComposition.Rows[i]["meq/l"] = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(dtComposition.Rows[i]["BaseIonID"]), Convert.ToSingle(dtComposition.Rows[i]["molal"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle((MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dtComposition.Rows[i]["IonID"]))["Charge"]))));
                // ppm as CaCO3 comes from the same single-precision inputs as meq/l.
                dtComposition.Rows[i]["ppm as CaCO3"] = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(dtComposition.Rows[i]["BaseIonID"]), Convert.ToSingle(dtComposition.Rows[i]["molal"]), Convert.ToSingle(guessDensity), Math.Abs(Convert.ToSingle((MasterData.IonLibraryMolal.Rows.Find(Convert.ToInt32(dtComposition.Rows[i]["IonID"]))["Charge"]))));
            }
            
        }
        /// <summary>
        /// Reads the named column of the shared library, not a passed table, so IDs 1, 6, 12, 14,
        /// 20, 21, 23, 24, 26, 27, 30, 32 and 34 must hold current values; Find returning null for
        /// any of them throws.
        /// </summary>
        public static void CalculateAlkalinity(string column, double guessDensity, out double alkCaCO3, out double Alkalinity)
        {
            alkCaCO3 = 0;
            // IDs 20, 26 and 34 count twice, IDs 1, 14 and 23 are subtracted, the rest count once;
            // this unscaled sum is what goes out as alkCaCO3.
            alkCaCO3 = -Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)[column])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(12)[column])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)[column]) + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)[column])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(6)[column]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(30)[column])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(27)[column])
                + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(26)[column])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(24)[column])
                - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(23)[column])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(21)[column])
                + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(20)[column])
                - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(14)[column]);

            // Scales by density·1000·100.087/2, that is 50.0435 per unit, the same factor the
            // charge-balance code uses; e.g. alkCaCO3 0.002 at density 1.0 gives 100.087.
            Alkalinity = alkCaCO3 * guessDensity * 1000 * 100.087 / 2;
        }
        /// <summary>
        /// Rebuilds the carbon terms from the given molal_hco3 instead of reading them, then adds
        /// the other terms from the library's molal column, with H and OH taken from the arguments
        /// rather than rows 1 and 12.
        /// </summary>
        public static double CalculateAlkalinity_From_HC03(double molal_hco3, double molalH, double molalOH, double guessDensity)
        {//caculate alkalinity from HCO3 only
            double alkalinity = 0;
            double totalCarbonate = 0;
            double total = 0;
            // Evaluated left to right this is molal_hco3·(1 + 2·K34/H): the given value counts
            // once and molal_hco3·K34/H counts twice, the weights IDs 32 and 34 get in
            // CalculateAlkalinity; e.g. 0.001 with K34 equal to H gives 0.003.
            totalCarbonate = molal_hco3 * (molalH / Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]) + 2) / molalH * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["KSP"]);
            //Caculate alkalinity
            total = totalCarbonate
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(6)["molal"])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(30)["molal"]) + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(26)["molal"])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(27)["molal"]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(24)["molal"])
                + 2 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(20)["molal"])
                + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(21)["molal"])
                - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(23)["molal"])
                - Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(14)["molal"])
                - molalH + molalOH;
            // Same scaling as CalculateAlkalinity, so the two results share units.
            alkalinity = total * 100.087 * 1000 / 2 * guessDensity;
            return alkalinity;
        }
        /// <summary>
        /// Sums IDs 32, 33 and 34, the three species CalculateIonMolalAfterDose splits
        /// sumSpecies[18] among, read from whichever library column is named.
        /// </summary>
        public static void CalculateTotalCarbon(string column, out double totalCarbon)
        {//calculate Total Carbon

            totalCarbon = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)[column]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)[column]) + Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)[column]);

        }
        /// <summary>
        /// Needs current molal values and must run before CalculateTotal, which sums the ISmolal
        /// and ChargeBalance columns written here.
        /// </summary>
        public static void CalculateISandChargeBalance()
        {
            foreach (DataRow drIon in MasterData.IonLibraryMolal.Rows)
            {
                // Row 35 is the totals row; CalculateTotal fills it.
                if (Convert.ToInt32(drIon["IonID"]) == 35)
                    continue;
                else
                {
                    // Ionic-strength term ½·m·z²; e.g. m 0.01 and charge 2 give 0.02.
                    drIon["ISmolal"] = 0.5 * Convert.ToDouble(drIon["molal"]) * Math.Pow(Convert.ToDouble(drIon["Charge"]), 2);
                    // Signed term m·z, so opposite charges cancel in the total; e.g. m 0.01 and
                    // charge −1 give −0.01.
                    drIon["ChargeBalance"] = Convert.ToDouble(drIon["molal"]) * Convert.ToDouble(drIon["Charge"]);
                }
            }
        }
        /// <summary>
        /// Sums column value times Mass over the library rows and returns S as 100·S/(S+1000).
        /// </summary>
        public static double CalculateWtPercentSolute(string column)
        {
            double totalWtPercent = 0;
            foreach (DataRow drIon in MasterData.IonLibraryMolal.Rows)
            {
                // Skips IDs 1, 6, 12, 29, 31, 33 and the totals row 35; every other row
                // contributes.
                if (!(Convert.ToInt32(drIon["IonID"]) != 1 && Convert.ToInt32(drIon["IonID"]) != 6 && Convert.ToInt32(drIon["IonID"]) != 12 && Convert.ToInt32(drIon["IonID"]) != 29 && Convert.ToInt32(drIon["IonID"]) != 31 && Convert.ToInt32(drIon["IonID"]) != 33) || Convert.ToInt32(drIon["IonID"]) == 35)
                    continue;
                totalWtPercent += Convert.ToDouble(drIon[column]) * Convert.ToDouble(drIon["Mass"]);
            }
            // e.g. S 35 gives 100/(1 + 28.571) ≈ 3.38. With S 0 the double division yields
            // infinity and the result is 0.
            totalWtPercent = 100 / (1 + 1000 / totalWtPercent);
            return totalWtPercent;
        }
        /// <summary>
        /// Sums five columns over all non-total rows, but writes the running sums into row 35 when
        /// enumeration reaches it, so row 35 only counts rows ahead of it in table order.
        /// </summary>
        public static double CalculateTotal()
        {
            double molal = 0;
            double ISmolal = 0;
            double Chargebalance = 0;
            double meq = 0;
            double caco3 = 0;
            foreach (DataRow drIon in MasterData.IonLibraryMolal.Rows)
            {
                if (Convert.ToInt32(drIon["IonID"]) == 35)
                {
                    drIon["molal"] = molal;
                    drIon["ISmolal"] = ISmolal;
                    drIon["ChargeBalance"] = Chargebalance;
                    drIon["meq/l"] = meq;
                    drIon["ppm as CaCO3"] = caco3;
                }
                else
                {
                    // Relies on ISmolal and ChargeBalance already set by
                    // CalculateISandChargeBalance.
                    molal += Convert.ToDouble(drIon["molal"]);
                    ISmolal += Convert.ToDouble(drIon["ISmolal"]);
                    Chargebalance += Convert.ToDouble(drIon["ChargeBalance"]);
                    meq += Convert.ToDouble(drIon["meq/l"]);
                    caco3 += Convert.ToDouble(drIon["ppm as CaCO3"]);
                }
            }
            // Returns the ionic-strength sum over every non-total row; the other four sums reach
            // callers only through row 35.
            return ISmolal;
        }
        /// <summary>
        /// Removes the net charge by adjusting one ion in the caller's ions table and its library
        /// row, then copies summed meq/l, CaCO3 and molal into the three columns after ordinal col
        /// and returns TDS through tds.
        /// </summary>
        public static void UpdateIonMeqAndCaCO3Values(DataTable ions, double guessDensity, int col,
            out double tds)
        {
            // This is the value CalculateTotal stored, so it must have run first.
            double chargeBalance =
                Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(35)["ChargeBalance"]);
            tds = 0;
            // An exact zero returns with tds 0 and skips the roll-up and TDS; a nonzero balance
            // within ±1e-10 skips only the adjustment.
            if (chargeBalance == 0) return;

            if (chargeBalance < -1.0E-10)
            {
                // Globals.isNACL latches across calls: empty lets the sign choose, 'NA' always
                // adjusts ion 3 and library row 4, 'CL' always adjusts ion 12 and row 15, and any
                // other value makes no adjustment.
                if (Globals.isNACL == string.Empty || Globals.isNACL == "NA")
                {
                    // Sign flipped so the amounts below are positive; e.g. balance −0.002, density
                    // 1.0 and molwt 20 raise ion 3's col value by 20·1·1000·0.002 = 40.
                    chargeBalance = -chargeBalance;
                    double molwt = IonHelper.GetIonMolWt(
                       Convert.ToInt32(ions.Select("IonID = 3")[0]["IonID"]));
                    double charge = IonHelper.GetIonCharge(
                       Convert.ToInt32(ions.Select("IonID = 3")[0]["IonID"]));
                    // Select("IonID = 3")[0] throws IndexOutOfRangeException when the ions table
                    // lacks that row; each access runs the query again.
                    ions.Select("IonID = 3")[0][col] = Convert.ToDouble(
                       ions.Select("IonID = 3")[0][col]) +
                       molwt * guessDensity * 1000 * chargeBalance;

                    // Row 4's molal rises by 0.1·balance, meq/l by charge·density·1000·balance,
                    // CaCO3 by that meq amount times 50.0435, and ISmolal and ChargeBalance are
                    // recomputed from the new molal.
                    DataRow drChargeBalanceFill =
                       MasterData.IonLibraryMolal.Rows.Find(4);
                    //+chargeBalance is correction
                    drChargeBalanceFill["molal"] =
                       Convert.ToDouble(drChargeBalanceFill["molal"]) + chargeBalance * 0.1;

                    drChargeBalanceFill["meq/l"] =
                       Convert.ToDouble(drChargeBalanceFill["meq/l"]) + charge * guessDensity * 1000 *
                       chargeBalance;
                    drChargeBalanceFill["ppm as CaCO3"] =
                       Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]) + charge * guessDensity *
                       1000 * chargeBalance * 50.0435;
                    drChargeBalanceFill["ISmolal"] = 0.5 * Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Math.Pow(Convert.ToDouble(drChargeBalanceFill["Charge"]), 2);
                    drChargeBalanceFill["ChargeBalance"] = Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Convert.ToDouble(drChargeBalanceFill["Charge"]);

                    // Base columns snapshot the adjusted values: mg/l from the ions table, the
                    // rest from library row 4.
                    drChargeBalanceFill["BaseMg/l"] = Convert.ToDouble(ions.Select("IonID = 3")[0][col]);
                    drChargeBalanceFill["BaseMolal"] = Convert.ToDouble(drChargeBalanceFill["molal"]);
                    drChargeBalanceFill["BaseMeq/l"] = Convert.ToDouble(drChargeBalanceFill["meq/l"]);
                    drChargeBalanceFill["BasePPM as CaCO3"] = Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]);

                    // Setting 'NA' here also keeps the 'CL' check below from running in this same
                    // call.
                    Globals.isNACL = "NA";

                }

                // A separate if: reached with 'CL' only when the latch was already 'CL' on entry,
                // so the negative balance comes off ion 12 and row 15 instead of going onto ion 3.
                if (Globals.isNACL == "CL")
                {
                    chargeBalance = -chargeBalance;
                    double molwt = IonHelper.GetIonMolWt(
                       Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));
                    double charge = IonHelper.GetIonCharge(
                       Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));

                    // Subtracts where the positive-balance branch adds; e.g. balance 0.002 after
                    // the flip, density 1.0, molwt 20 lowers ion 12's col value by 40.
                    ions.Select("IonID = 12")[0][col] = Convert.ToDouble(
                       ions.Select("IonID = 12")[0][col]) -
                       molwt * guessDensity * 1000 * chargeBalance;

                    DataRow drChargeBalanceFill =
                       MasterData.IonLibraryMolal.Rows.Find(15);
                    //+chargeBalance is correction
                    drChargeBalanceFill["molal"] =
                       Convert.ToDouble(drChargeBalanceFill["molal"]) - chargeBalance * 0.1;

                    // meq/l and CaCO3 fall by the charge-scaled amounts, mirroring the additions
                    // in the first branch.
                    drChargeBalanceFill["meq/l"] =
                       Convert.ToDouble(drChargeBalanceFill["meq/l"]) - charge * guessDensity * 1000 *
                       chargeBalance;
                    drChargeBalanceFill["ppm as CaCO3"] =
                       Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]) - charge * guessDensity *
                       1000 * chargeBalance * 50.0435;
                    drChargeBalanceFill["ISmolal"] = 0.5 * Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Math.Pow(Convert.ToDouble(drChargeBalanceFill["Charge"]), 2);
                    drChargeBalanceFill["ChargeBalance"] = Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Convert.ToDouble(drChargeBalanceFill["Charge"]);

                    drChargeBalanceFill["BaseMg/l"] = Convert.ToDouble(ions.Select("IonID = 12")[0][col]);
                    drChargeBalanceFill["BaseMolal"] = Convert.ToDouble(drChargeBalanceFill["molal"]);
                    drChargeBalanceFill["BaseMeq/l"] = Convert.ToDouble(drChargeBalanceFill["meq/l"]);
                    drChargeBalanceFill["BasePPM as CaCO3"] = Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]);
                }
            }
            else if (chargeBalance > 1.0E-10)
            {
                // Positive balance with no latch or 'CL' adds to ion 12 and library row 15 with
                // the same formulas as the first branch, without a sign flip.
                if (Globals.isNACL == string.Empty || Globals.isNACL == "CL")
                {
                    double molwt = IonHelper.GetIonMolWt(
                       Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));
                    double charge = IonHelper.GetIonCharge(
                       Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));
                    ions.Select("IonID = 12")[0][col] = Convert.ToDouble(
                       ions.Select("IonID = 12")[0][col]) +
                       molwt * guessDensity * 1000 * chargeBalance;

                    DataRow drChargeBalanceFill =
                       MasterData.IonLibraryMolal.Rows.Find(15);
                    //+chargeBalance is correction
                    drChargeBalanceFill["molal"] =
                       Convert.ToDouble(drChargeBalanceFill["molal"]) + chargeBalance * 0.1;

                    drChargeBalanceFill["meq/l"] =
                       Convert.ToDouble(drChargeBalanceFill["meq/l"]) + charge * guessDensity * 1000 *
                       chargeBalance;
                    drChargeBalanceFill["ppm as CaCO3"] =
                       Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]) + charge * guessDensity *
                       1000 * chargeBalance * 50.0435;
                    drChargeBalanceFill["ISmolal"] = 0.5 * Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Math.Pow(Convert.ToDouble(drChargeBalanceFill["Charge"]), 2);
                    drChargeBalanceFill["ChargeBalance"] = Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Convert.ToDouble(drChargeBalanceFill["Charge"]);

                    drChargeBalanceFill["BaseMg/l"] = Convert.ToDouble(ions.Select("IonID = 12")[0][col]);
                    drChargeBalanceFill["BaseMolal"] = Convert.ToDouble(drChargeBalanceFill["molal"]);
                    drChargeBalanceFill["BaseMeq/l"] = Convert.ToDouble(drChargeBalanceFill["meq/l"]);
                    drChargeBalanceFill["BasePPM as CaCO3"] = Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]);

                    // Later calls keep adjusting ion 12 whatever the sign.
                    Globals.isNACL = "CL";
                }
                else if (Globals.isNACL == "NA")
                {
                    // With the 'NA' latch, a positive balance is taken off ion 3's col value and
                    // library row 4's molal.
                    double molwt = IonHelper.GetIonMolWt(
                       Convert.ToInt32(ions.Select("IonID = 3")[0]["IonID"]));
                    // Chloride's charge (-1) gives the sign that lowers sodium's meq/l below.
                    double charge = IonHelper.GetIonCharge(
                       Convert.ToInt32(ions.Select("IonID = 12")[0]["IonID"]));
                    ions.Select("IonID = 3")[0][col] = Convert.ToDouble(
                       ions.Select("IonID = 3")[0][col]) -
                       molwt * guessDensity * 1000 * chargeBalance;

                    DataRow drChargeBalanceFill =
                       MasterData.IonLibraryMolal.Rows.Find(4);
                    //+chargeBalance is correction
                    drChargeBalanceFill["molal"] =
                       Convert.ToDouble(drChargeBalanceFill["molal"]) - chargeBalance * 0.1;

                    drChargeBalanceFill["meq/l"] =
                       Convert.ToDouble(drChargeBalanceFill["meq/l"]) + charge * guessDensity * 1000 *
                       chargeBalance;
                    drChargeBalanceFill["ppm as CaCO3"] =
                       Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]) + charge * guessDensity *
                       1000 * chargeBalance * 50.0435;
                    drChargeBalanceFill["ISmolal"] = 0.5 * Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Math.Pow(Convert.ToDouble(drChargeBalanceFill["Charge"]), 2);
                    drChargeBalanceFill["ChargeBalance"] = Convert.ToDouble(drChargeBalanceFill["molal"]) *
                       Convert.ToDouble(drChargeBalanceFill["Charge"]);

                    drChargeBalanceFill["BaseMg/l"] = Convert.ToDouble(ions.Select("IonID = 3")[0][col]);
                    drChargeBalanceFill["BaseMolal"] = Convert.ToDouble(drChargeBalanceFill["molal"]);
                    drChargeBalanceFill["BaseMeq/l"] = Convert.ToDouble(drChargeBalanceFill["meq/l"]);
                    drChargeBalanceFill["BasePPM as CaCO3"] = Convert.ToDouble(drChargeBalanceFill["ppm as CaCO3"]);
                }
            }
            // Rolls library species up to their base ion: each library row whose BaseIonID equals
            // the ion's IonID contributes; IDs 10 and 23 and ions with no library rows keep their
            // values.
            foreach (DataRow drIons in ions.Rows)
            {
                if (Convert.ToInt32(drIons["IonID"]) == 10 || Convert.ToInt32(drIons["IonID"]) == 23)
                    continue;
                // The filter is built from an integer, so it is always a plain numeric comparison.
                DataRow[] drs = MasterData.IonLibraryMolal.Select("BaseIonID = " +
                      Convert.ToInt32(drIons["IonID"]));
                if (drs.Length == 0)
                    continue;
                double meq = 0;
                double caco3 = 0;
                double molMgL = 0;
                foreach (DataRow dr in drs)
                {
                    meq += Convert.ToDouble(dr["meq/l"]);
                    caco3 += Convert.ToDouble(dr["ppm as CaCO3"]);
                    // 'Molal' reaches the molal column because DataTable column lookup by name
                    // falls back to a case-insensitive match.
                    molMgL += Convert.ToDouble(dr["Molal"]);
                }

                // From IonID 10 up, meq and CaCO3 are stored with the sign flipped and molal
                // unchanged; e.g. a summed meq of −1.5 is stored as 1.5.
                if (Convert.ToInt32(drIons["IonID"]) < 10)
                {
                    drIons[col + 1] = meq;
                    drIons[col + 2] = caco3;
                    drIons[col + 3] = molMgL;
                }
                else
                {
                    drIons[col + 1] = -meq;
                    drIons[col + 2] = -caco3;
                    drIons[col + 3] = molMgL;
                }
            }
            // Runs on the ions table after both the adjustment and the roll-up, using the same
            // col.
            tds = CalculateTDS(ions, col);
        }
    }
}
