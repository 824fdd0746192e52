/*
 * Computes molal concentrations for a water analysis by repeating passes until ionic strength
 * settles, and checks the installed program and its database against version numbers downloaded as
 * text files. Each solver makes a first ionic-strength guess from the table total. It then
 * recomputes density, activity coefficients and molalities through the shared
 * MasterData.IonLibraryMolal rows, copies three computed rows back into the caller's ions table,
 * and stops once ionic strength changes by at most 0.03% between passes. The solvers differ in
 * their fixed inputs: pH with alkalinity, pH alone, or no pH, in which case pH is solved too and
 * must also settle. AppUpdate and DBUpdate both read the Lastchecked setting but only DBUpdate
 * rewrites it, so an automatic DBUpdate run before AppUpdate makes AppUpdate skip its check.
 * CheckValue turns display strings into numbers, mapping blanks and non-finite text to zero.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using WinflowsCalcDLL.Data;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms.VisualStyles;
using System.Net.NetworkInformation;
using System.Configuration;
using System.IO;

namespace WinflowsCalcDLL.Utility
{
    public static partial class Utilities
    {
        #region CalculateMolalForIons

        /// <summary>
        /// Solves with pH and alkalinity fixed. col is the first of four adjacent columns that
        /// receive mg/l, meq/l, ppm as CaCO3 and molal values; the out values come from the final
        /// pass. The ions table must hold rows with IonID 20, 21 and 22, and the library must have
        /// keys 1, 32, 33 and 34, or the Select(...)[0] and Find(...)[...] lookups throw. When
        /// isBalanced is true, activity coefficients are not recomputed, so whatever the library
        /// already holds is used.
        /// </summary>
        public static void CalculateMolalForIons(DataTable ions ,float temperature , float pH, double alkalinity ,bool isBalanced,int col  , out double guessDensity, out double wtSolute, out double finalIS, out double tds)
        {
            double prevIS = 0;           
            double currentIS = 0;
            double kw = 0;
            double tempK = 0;                                                            
            double bisul = 0;
            double pHt = 0;
            
            // Reset at the start of every run, so a value set by an earlier run is not seen during
            // this one.
            Globals.isNACL = string.Empty;

            // currentIS starts as the table total from CalculateTDS and is used as a solids total:
            // it is divided by 1000 for density and the first guess. Every pass replaces it with
            // the total from UpdateIonMeqAndCaCO3Values.
            currentIS = CalculateTDS(ions, col);

            // A zero total means no composition was entered; the exception text follows
            // Globals.cmbLanguage.
            if (currentIS == 0)
            {
                if (Globals.cmbLanguage == "English")
                    throw new ApplicationException("Please enter water composition");
                if (Globals.cmbLanguage == "Chinese")
                    throw new ApplicationException("请输入水的组成");
            }

            tempK = temperature + 273.15;

            finalIS = 0;

            int iteration = 0;

            do
            {
                // Called at the top of each pass, after the previous pass wrote its computed rows
                // and new total into ions, so it works on those refreshed values.
                UpdateIonValues(ions, col);

                guessDensity = Chemistry.CalculateDensity(GetValue(currentIS), GetValue(temperature));

                // Takes the total's share out of the density and converts the result to a unit
                // density. For example, 1025 returned for a total of 35000 becomes (1025 - 35) /
                // 1000 = 0.99.
                guessDensity = guessDensity - (currentIS / 1000);

                // The unit density divides the alkalinity term computed next: alkalinity 200 gives
                // 200 / 100.087 / 1000 * 2 ≈ 0.003996, and over 0.99 that is about 0.004037.
                guessDensity = guessDensity / 1000;

                //Convert alkalinity to Molar
                bisul = (((alkalinity / 100.087) / 1000) * 2) / (guessDensity);

               
                // First-pass guess from the total: currentIS 35000 gives 19.92 * 35 / (1000 -
                // 1.0049 * 35) = 697.2 / 964.83 ≈ 0.7226. Later passes take the previous pass's
                // finalIS, which the loop test compares against.
                if (iteration == 0)
                {
                    prevIS = ((19.92 * ((currentIS / 1000)) / (1000 - 1.0049 * (currentIS / 1000))));                   
                }
                
                if (iteration > 0)
                {
                    prevIS = finalIS;                    
                }
                // Refreshes activity coefficients and constants from prevIS, once plainly and once
                // with the true flag. Both calls must come before the ActivityCoef and KSP reads
                // below.
                if (!isBalanced)
                {
                    CalculateActCoefAndKii(prevIS, temperature);
                    CalculateActCoefAndKii(prevIS, temperature, true); //poten
                }

                //calculate pH from activity coefficient.
                pHt = Math.Pow(10, -(pH + (Math.Log10(Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["ActivityCoef"])))));

                // pHt just above equals 10^-pH divided by row 1's activity coefficient, so pH 7
                // with coefficient 0.8 gives 1.25e-7. kw divides row 1's KSP by it, so a KSP of
                // 1e-14 gives kw 8e-8.
                kw = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["KSP"]) / pHt;

                // Both calls take this pass's density, with pHt in the second slot and kw in the
                // third. The other two solvers fill those slots with different values, so keep the
                // slot order when editing any of them.
                CalculateBaseMolal(guessDensity, pHt, kw);

                CalculateIonMolal(guessDensity, pHt, kw, bisul);

                // Recomputed every pass on a molal basis; only the last pass's value leaves the
                // method.
                wtSolute = CalculateWtPercentSolute("molal");

                // Runs before CalculateTotal, whose result becomes finalIS for both the
                // convergence test and the next pass's prevIS.
                CalculateISandChargeBalance();

                finalIS = CalculateTotal();

                #region Set Data to UI table
                
                // Copies library rows keyed 32, 33 and 34 into the ions rows with IonID 20, 21 and
                // 22, at col through col + 3. Rows 20 and 22 get their meq/l and ppm values
                // negated, while row 21 keeps its sign.
                ions.Select("IonID = 20")[0][col] = MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"];
                ions.Select("IonID = 20")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMeq/l"]);
                ions.Select("IonID = 20")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BasePPM as CACO3"]);
                ions.Select("IonID = 20")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(32)["Molal"];

                ions.Select("IonID = 21")[0][col] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"];
                ions.Select("IonID = 21")[0][col + 1] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMeq/l"];
                ions.Select("IonID = 21")[0][col + 2] = MasterData.IonLibraryMolal.Rows.Find(33)["BasePPM as CACO3"];
                ions.Select("IonID = 21")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(33)["Molal"];

                ions.Select("IonID = 22")[0][col] = MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"];
                ions.Select("IonID = 22")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMeq/l"]);
                ions.Select("IonID = 22")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BasePPM as CACO3"]);
                ions.Select("IonID = 22")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(34)["Molal"];

                #endregion

                //Update 
                UpdateIonMeqAndCaCO3Values(ions, guessDensity, col, out currentIS);

                // tds reports the total that UpdateIonMeqAndCaCO3Values returned through
                // currentIS; the same total drives the next pass's density.
                tds = currentIS;              
                // The loop repeats while |prevIS - finalIS| > 0.0003 * |prevIS|. With prevIS
                // 0.7226, it stops once finalIS is within about 0.000217 of it.
                iteration++;

            } while ((double)Math.Abs((double)(prevIS - finalIS)) > (Math.Abs((double)prevIS * 0.0003)));
        }
        
        #endregion

        #region CalculateMolalForIons Known CO2 and HCO3

        /// <summary>
        /// Takes no pH. It derives the hydrogen term from carbonate equilibrium each pass and
        /// returns the resulting pH through finalpH. The loop ends only when ionic strength and pH
        /// have both settled.
        /// </summary>
        public static void CalculateMolalForIons_CO2_HCO3_known(DataTable ions ,float temperature , bool isBalanced ,int col,out double guessDensity, out double wtSolute, out double finalIS, out double tds, out double finalpH)
        {
            double prevIS = 0;
            double prevpH = 0;
            double currentIS = 0;
            double hydroxyl = 0;
            double hydrogen = 0;
            double keyCation = 0;
            double kw = 0;
            double tempK = 0;           
            double acT = 0;            
            double pHt = 0;
            double Log_K = 0;
            double kSp = 0;
            double tempITP = 0;
            double bisul = 0;

            double ClActivity = 0;
            double CO3Activity = 0;
            double HCO3Activity = 0;

            Globals.isNACL = string.Empty;

            double ACT_CO3 = 0;

            // The starting total comes from CalculateTDS_withCO3_Zero; later passes use the total
            // from UpdateIonMeqAndCaCO3Values, as in CalculateMolalForIons.
            currentIS = CalculateTDS_withCO3_Zero(ions , col);

            if (currentIS == 0)
            {
                if (Globals.cmbLanguage == "English")
                    throw new ApplicationException("Please enter water composition");
                if (Globals.cmbLanguage == "Chinese")
                    throw new ApplicationException("请输入水的组成");
            }

            // Kelvin temperature feeds the two temperature fits inside the loop.
            tempK = temperature + 273.15;

            finalIS = 0;
            finalpH = 0;

            int iteration = 0;

            do
            {
                UpdateIonValues(ions, col);

                guessDensity = Chemistry.CalculateDensity(GetValue(currentIS), GetValue(temperature));

                guessDensity = guessDensity - (currentIS / 1000);

                guessDensity = guessDensity / 1000;

                if (iteration == 0)
                {
                    prevIS = ((19.92 * ((currentIS / 1000)) / (1000 - 1.0049 * (currentIS / 1000))));
                    // The first pH guess is 7.0, so the first pass continues unless its computed
                    // pH lands within 0.03 of 7.0 and ionic strength has also settled.
                    prevpH = 7.0;
                }
                
                if (iteration > 0)
                {
                    prevIS = finalIS;
                    prevpH = finalpH;
                }

                if (!isBalanced)
                {
                    CalculateActCoefAndKii(prevIS, temperature);
                    CalculateActCoefAndKii(prevIS, temperature, true); //poten
                }

                ///////////////////Chemical Equilerium of Co3 and HCO3/////////////////////////////

                ClActivity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["ActivityCoef"]);
                // These coefficients, and waterActivity from row 1, are the values just refreshed
                // by CalculateActCoefAndKii when isBalanced is false.
                CO3Activity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)["ActivityCoef"]);
                HCO3Activity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["ActivityCoef"]);
                double waterActivity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["ActivityCoef"]);

                // Reads the BaseMolal values of rows 32 and 33 before this pass's
                // CalculateBaseMolal call, so they reflect whatever the library held at that
                // point.
                hydroxyl = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMolal"]);
                keyCation = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)["BaseMolal"]);

                //compute hydrogen activity
                acT = Math.Pow(10, -(3404.71 / tempK - 14.8435 + 0.032786 * tempK));
                // At 25 °C, tempK is 298.15 and the fit just above gives an exponent of 11.4195 -
                // 14.8435 + 9.7751 = 6.3511, so acT ≈ 4.46e-7. hydrogen scales that by CO3Activity
                // over ClActivity and waterActivity.
                hydrogen = acT * CO3Activity / ClActivity / waterActivity; //420

                // Here kw is a concentration, and its negative log becomes pHt. In this method pHt
                // is therefore a pH number, unlike the other solvers where pHt is 10^-pH divided
                // by a coefficient.
                kw = keyCation * hydrogen / hydroxyl;

                //compute pH from activity coefficient
                pHt = Math.Log10(kw) * -1;
                // Adds the water activity correction: kw 1e-7 with coefficient 0.8 gives pHt 7 and
                // finalpH 7 + 0.0969 = 7.0969. bisul then divides row 1's KSP by kw, as kw is
                // formed in the first solver.
                finalpH = pHt - Math.Log10(waterActivity);
                bisul = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["KSP"]) / kw;

                // At 298.15 K the exponent is 9.7347 - 6.498 + 7.0930 = 10.3297, so Log_K ≈
                // 4.68e-11. kSp then scales it by ClActivity over HCO3Activity and waterActivity.
                Log_K = Math.Pow(10, -(2902.39 / tempK - 6.498 + 0.02379 * tempK));
                kSp = Log_K * ClActivity / HCO3Activity / waterActivity;
                // The product keyCation * hydrogen * kSp / kw² is what CalculateIonMolal receives
                // as ACT_CO3.
                tempITP = (keyCation * hydrogen * kSp / Math.Pow(kw, 2));                
                ACT_CO3 = tempITP;

                // kw fills the slot where the first solver passes pHt, and bisul the slot of kw.
                // That matches the roles these variables hold in this method.
                CalculateBaseMolal(guessDensity, kw, bisul);
                CalculateIonMolal(guessDensity, kw, bisul, ACT_CO3);

                wtSolute = CalculateWtPercentSolute("molal");

                CalculateISandChargeBalance();

                finalIS = CalculateTotal();

                #region Set Data to UI table

                ions.Select("IonID = 20")[0][col] = MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"];
                ions.Select("IonID = 20")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMeq/l"]);
                ions.Select("IonID = 20")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BasePPM as CACO3"]);
                ions.Select("IonID = 20")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(32)["Molal"];

                ions.Select("IonID = 21")[0][col] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"];
                ions.Select("IonID = 21")[0][col + 1] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMeq/l"];
                ions.Select("IonID = 21")[0][col + 2] = MasterData.IonLibraryMolal.Rows.Find(33)["BasePPM as CACO3"];
                ions.Select("IonID = 21")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(33)["Molal"];

                ions.Select("IonID = 22")[0][col] = MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"];
                ions.Select("IonID = 22")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMeq/l"]);
                ions.Select("IonID = 22")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BasePPM as CACO3"]);
                ions.Select("IonID = 22")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(34)["Molal"];

                #endregion

                //Update 
                UpdateIonMeqAndCaCO3Values(ions, guessDensity, col, out currentIS);

                tds = currentIS;

                // The loop repeats if ionic strength moved more than 0.03% or pH moved more than
                // 0.03. For example, prevpH 7.0 and finalpH 7.05 force another pass even when
                // ionic strength has settled.
                iteration++;

            } while ((double)Math.Abs((double)(prevIS - finalIS)) > (Math.Abs((double)prevIS * 0.0003)) || (double)(Math.Abs(prevpH - finalpH)) > 0.03);
        }

        #endregion

        #region CalculateMolalForIons HCO3 known and pH Known

        /// <summary>
        /// Solves with pH fixed. The carbonate split is derived from equilibrium at that pH, and
        /// only ionic strength decides when to stop.
        /// </summary>
        public static void CalculateMolalForIons_HCO3_pH_known(DataTable ions, float temperature, float pH, bool isBalanced, int col, out double guessDensity, out double wtSolute, out double finalIS, out double tds)
        {
            double prevIS = 0;
            double currentIS = 0;
            double hydroxyl = 0;
            double keyCation = 0;
            double tempK = 0;            
            double pHt = 0;
            double kSp = 0;
            double tempITP = 0;
            double bisul = 0;

            double ClActivity = 0;
            double CO3Activity = 0;
            double HCO3Activity = 0;
            double ClMolal = 0;           
            
            Globals.isNACL = string.Empty;

            double ACT_CO3 = 0;
            double ACT_OH = 0;            
            double NACLMolal = 0;

            currentIS = CalculateTDS_withCO3_Zero(ions, col);

            if (currentIS == 0)
            {
                if (Globals.cmbLanguage == "English")
                    throw new ApplicationException("Please enter water composition");
                if (Globals.cmbLanguage == "Chinese")
                    throw new ApplicationException("请输入水的组成");
            }

            tempK = temperature + 273.15;

            finalIS = 0;

            int iteration = 0;

            do
            {
                UpdateIonValues(ions, col);

                guessDensity = Chemistry.CalculateDensity(GetValue(currentIS), GetValue(temperature));

                guessDensity = guessDensity - (currentIS / 1000);

                guessDensity = guessDensity / 1000;

                if (iteration == 0)
                {
                    prevIS = ((19.92 * ((currentIS / 1000)) / (1000 - 1.0049 * (currentIS / 1000))));                    
                }                
                if (iteration > 0)
                {
                    prevIS = finalIS;                    
                }

                if (!isBalanced)
                {
                    CalculateActCoefAndKii(prevIS, temperature);
                    CalculateActCoefAndKii(prevIS, temperature, true); //poten
                }

                ///////////////////Chemical Equilerium of Co3 and HCO3/////////////////////////////
               
                pHt = Math.Pow(10, -(pH + (Math.Log10(Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["ActivityCoef"])))));
                // pHt, just above, is 10^-pH divided by row 1's coefficient, as in the first
                // solver. bisul here takes the value that solver names kw.
                bisul = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["KSP"]) / pHt;

                ClActivity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["ActivityCoef"]);
                CO3Activity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)["ActivityCoef"]);
                HCO3Activity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["ActivityCoef"]);
                double waterActivity = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(1)["ActivityCoef"]);

                // keyCation reads row 32's BaseMolal here, whereas the second solver reads row 33
                // under this name.
                keyCation = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMolal"]);

                //compute hydrogen activity
                ACT_OH = Math.Pow(10, -(3404.71 / tempK - 14.8435 + 0.032786 * tempK));
                // Uses the same temperature fit and activity scaling that the second solver names
                // hydrogen; at 25 °C the fit alone is about 4.46e-7.
                hydroxyl = ACT_OH * CO3Activity / ClActivity / waterActivity;

                // ClMolal = keyCation * pHt / hydroxyl, using the fixed-pH term in place of a
                // solved one.
                ClMolal = keyCation * pHt / hydroxyl;

                // Rows[33] selects the row at position 33, not the row whose key is 33 as Find
                // does elsewhere, and writes its molal column.
                MasterData.IonLibraryMolal.Rows[33]["molal"] = ClMolal;                

                // Same fit as Log_K in the second solver, about 4.68e-11 at 25 °C. tempITP divides
                // by pHt² where that solver divides by kw².
                NACLMolal = Math.Pow(10, -(2902.39 / tempK - 6.498 + 0.02379 * tempK));
                kSp = NACLMolal * ClActivity / HCO3Activity / waterActivity;
                tempITP = (hydroxyl * ClMolal * kSp / Math.Pow(pHt, 2));                                
                ACT_CO3 = tempITP;

                // pHt and bisul fill the slots the first solver fills with pHt and kw.
                CalculateBaseMolal(guessDensity, pHt, bisul);
                CalculateIonMolal(guessDensity, pHt, bisul, ACT_CO3);

                wtSolute = CalculateWtPercentSolute("molal");

                CalculateISandChargeBalance();

                finalIS = CalculateTotal();

                #region Set Data to UI table

                ions.Select("IonID = 20")[0][col] = MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"];
                ions.Select("IonID = 20")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMeq/l"]);
                ions.Select("IonID = 20")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BasePPM as CACO3"]);
                ions.Select("IonID = 20")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(32)["Molal"];

                ions.Select("IonID = 21")[0][col] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"];
                ions.Select("IonID = 21")[0][col + 1] = MasterData.IonLibraryMolal.Rows.Find(33)["BaseMeq/l"];
                ions.Select("IonID = 21")[0][col + 2] = MasterData.IonLibraryMolal.Rows.Find(33)["BasePPM as CACO3"];
                ions.Select("IonID = 21")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(33)["Molal"];

                ions.Select("IonID = 22")[0][col] = MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"];
                ions.Select("IonID = 22")[0][col + 1] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMeq/l"]);
                ions.Select("IonID = 22")[0][col + 2] = -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BasePPM as CACO3"]);
                ions.Select("IonID = 22")[0][col + 3] = MasterData.IonLibraryMolal.Rows.Find(34)["Molal"];

                #endregion

                //Update 
                UpdateIonMeqAndCaCO3Values(ions, guessDensity, col, out currentIS);

                tds = currentIS;

                iteration++;

            } while ((double)Math.Abs((double)(prevIS - finalIS)) > (Math.Abs((double)prevIS * 0.0003)));
        }

        #endregion

        #region CHECK VERSION OF WINFLOWS

        /// <summary>
        /// Returns the program version and sets dbVersion to the text before the first "-" of the
        /// database version. That text is parsed in the current culture and formatted to two
        /// decimals, so "3.5-x" gives "3.50". On any failure, such as a missing "-" (Substring(0,
        /// -1) throws) or an unparsable number, dbVersion becomes empty and the program version
        /// read so far is returned.
        /// </summary>
        public static string Version(out string dbVersion)
        {
            string winflowsVersion = string.Empty;
            try
            {
                DAL dal = new DAL();
                winflowsVersion = Application.ProductVersion;
                dbVersion = dal.GetDBVersion();
                dbVersion = string.Format("{0:0.00}", Convert.ToSingle(dbVersion.Substring(0, dbVersion.IndexOf("-"))));
                return winflowsVersion;
            }
            catch
            {
                dbVersion = string.Empty;
                return winflowsVersion;
            }
        }


        public static void AppUpdate()
        {
            try
            {
                // Lastchecked is stored as MM/dd/yyyy. An en-US culture with that short pattern
                // lets it parse the same way under any machine culture.
                CultureInfo enUS = new CultureInfo("en-US");
                enUS.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                DateTime lastDBUpdateCheckDate = Convert.ToDateTime(config.AppSettings.Settings["Lastchecked"].Value, enUS);

                // A download starts only after more than 30 days; exactly 30 does not qualify.
                // This method never rewrites Lastchecked.
                if (((TimeSpan)(DateTime.Today - lastDBUpdateCheckDate)).TotalDays > 30.0)
                {                 
                    WebClient appClient = new WebClient();
                    appClient.DownloadFileCompleted += new AsyncCompletedEventHandler(appClient_DownloadFileCompleted);
                    // UpdateAddress + "AppVersion.txt" is resolved against the startup folder as a
                    // file URI. An absolute address replaces that base, while a relative one
                    // points inside the folder. The file lands in the startup folder and
                    // appClient_DownloadFileCompleted handles it. A missing setting or unreadable
                    // date throws and is caught silently below.
                    appClient.DownloadFileAsync(new Uri(new Uri(Application.StartupPath + "/"), ConfigurationManager.AppSettings["UpdateAddress"] + "AppVersion.txt"), Path.Combine(Application.StartupPath, "AppVersion.txt"));   
                }
            }
            catch
            {
               
            }
        }

        private static void appClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            StreamReader sr = null;
            try
            {
                // Drops any '+' suffix so System.Version can parse the rest: "1.2.3+abc" becomes
                // "1.2.3".
                string appVersion = Application.ProductVersion.Split('+')[0];                

                // Compares only when a network is reported and the file exists; otherwise the
                // method does nothing.
                if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    if(File.Exists(Path.Combine(Application.StartupPath, "AppVersion.txt")))
                    {
                        Version currentAppVersion = new Version(appVersion);
                        sr = new StreamReader(Path.Combine(Application.StartupPath, "AppVersion.txt"));
                        string latestAppVersion = Convert.ToString(sr.ReadLine());
                        // An empty file makes ReadLine return null. The message is shown, and the
                        // fallback below then sets the latest version equal to the current one, so
                        // no new-version notice follows.
                        if (latestAppVersion == null)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show(Application.OpenForms[0], "Unable to fetch the Winflows version.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show(Application.OpenForms[0], "无法获取 Winflows 版本。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);                            
                        }
                        
                        if (latestAppVersion == null)
                            latestAppVersion = appVersion;

                        Version latestVersion = new Version(latestAppVersion);

                        // A result of 1 means the file's version is higher. Equal or lower
                        // versions show nothing. A malformed version throws FormatException, which
                        // is swallowed, as is a missing open form for the message owner.
                        if (latestVersion.CompareTo(currentAppVersion) == 1)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show(Application.OpenForms[0], "New version of Winflows is available.\nYou can visit  https://www.softwareupdates.example/resources/winflows \nto download the latest version.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);                            
                            else if (Globals.cmbLanguage == "Chinese")
                                MessageBox.Show(Application.OpenForms[0], "有新版 Winflows。\n可访问  https://www.softwareupdates.example/resources/winflows \n 以下载最新版本。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The reader is closed here whether the comparison finished or threw.
                if(sr !=null)
                    sr.Close();
            }
            
        }
        #endregion

        #region CHECK DATABASE VERSION

        /// <summary>
        /// With isAuto true, the check runs only after more than 30 days and records today in
        /// Lastchecked before downloading. With isAuto false, it always checks. The callback reads
        /// the download's UserState to decide whether to announce that the database is current.
        /// </summary>
        public static void DBUpdate(bool isAuto)
        {
            try
            {   
                if (isAuto)
                {
                    CultureInfo enUS = new CultureInfo("en-US");
                    enUS.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
                    Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                    DateTime lastDBUpdateCheckDate = Convert.ToDateTime(config.AppSettings.Settings["Lastchecked"].Value, enUS);

                    // Returning here leaves the config untouched. Past the 30 days, today's date
                    // is saved before the download, so a failed download still restarts the 30-day
                    // wait.
                    if (((TimeSpan)(DateTime.Today - lastDBUpdateCheckDate)).TotalDays <= 30.0)
                        return;
                    // The start-up checks (AppUpdate runs just before) wait 30 days from today.
                    config.AppSettings.Settings["Lastchecked"].Value = DateTime.Today.ToString("MM/dd/yyyy", enUS);
                    config.Save(ConfigurationSaveMode.Modified);
                }
                
                WebClient client = new WebClient();
                bool networkAvailable = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                // With no network, the message is shown in both automatic and manual mode, and
                // nothing is downloaded.
                if (!networkAvailable)
                {
                    if(Globals.cmbLanguage == "English")
                        MessageBox.Show("Connection Error: Winflows could not check for new database.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("网络连接错误：Winflows不能检查新数据库。", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                // UserState is null for automatic checks and "AutoUpdate" for manual ones;
                // client_DownloadFileCompleted shows the up-to-date message only when it is
                // non-null.
                client.DownloadFileAsync(new Uri(new Uri(Application.StartupPath + "/"), ConfigurationManager.AppSettings["UpdateAddress"] + "DBVersion.txt"), Path.Combine(Application.StartupPath, "DBVersion.txt"), isAuto ? null : "AutoUpdate");
            
            }
            catch (Exception)
            {                
            }
        }

        private static void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            DAL dal = new DAL();
            StreamReader sr = null;
            try
            {
                string winflowsDBVersion = dal.GetDBVersion();                
                // Same parsing as Version: text before "-" as a float, formatted to two decimals
                // in the current culture. A missing "-" throws and is caught, so nothing is shown.
                winflowsDBVersion = string.Format("{0:0.00}", Convert.ToSingle(winflowsDBVersion.Substring(0, winflowsDBVersion.IndexOf("-"))));

                if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, "DBVersion.txt")))
                    {

                        sr = new StreamReader(Path.Combine(Application.StartupPath, "DBVersion.txt"));
                        string latestDBVersion = sr.ReadLine();
                        // The file's line is parsed with en-US rules, and the local value with the
                        // current culture it was formatted in; "3.60" against "3.50" prompts. A
                        // null line converts to 0, so this test fails and the null branch below
                        // runs.
                        if (Convert.ToSingle(latestDBVersion, new CultureInfo("en-US")) > Convert.ToSingle(winflowsDBVersion))
                        {
                            if (Globals.cmbLanguage == "English")
                            {
                                if (MessageBox.Show(Application.OpenForms[0], "A new version of Winflows database is available. Do you want to download it?\n\nIf you click Yes, you will be taken to the website: https://www.softwareupdates.example/resources/winflows \nthat contains the latest database. \n\nPlease download the database and save it in your computer at this location: \n\n" + Application.StartupPath, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                                {
                                    try
                                    {
                                        // Yes launches the browser executable at this fixed path
                                        // with shell execution off. A failure to start it is
                                        // ignored, and the message was already shown.
                                        ProcessStartInfo moreInformation = new ProcessStartInfo(@"c:\Program Files\Internet Explorer\iexplore.exe", "https://www.softwareupdates.example/resources/winflows");
                                        moreInformation.UseShellExecute = false;
                                        Process.Start(moreInformation);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                            }
                            else
                            {
                                // Any language other than English gets the Chinese prompt, with
                                // the same Yes handling.
                                if (MessageBox.Show(Application.OpenForms[0], "Winflows数据库有更新。您要下载吗？如果点击Yes, 您将会连接到网站：https://www.softwareupdates.example/resources/winflows, 请下载后在您的电脑上保存，保存位置：\n\n" + Application.StartupPath, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                                {
                                    try
                                    {                                                                               
                                        ProcessStartInfo moreInformation = new ProcessStartInfo(@"c:\Program Files\Internet Explorer\iexplore.exe", "https://www.softwareupdates.example/resources/winflows");
                                        moreInformation.UseShellExecute = false;
                                        Process.Start(moreInformation);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                            }
                        }
                        else if (latestDBVersion == null)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show(Application.OpenForms[0], "Unable to fetch the Winflows Database version.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show(Application.OpenForms[0], "无法获取 Winflows 版本。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);                           
                        }
                        else
                        {
                            // An equal or older database is announced only for manual checks,
                            // where DBUpdate passed a non-null UserState.
                            if (e.UserState != null)
                            {
                                if (Globals.cmbLanguage == "English")
                                    MessageBox.Show(Application.OpenForms[0], "Winflows Database is up to date.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show(Application.OpenForms[0], "Winflows数据库是最新版。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch
            {               
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

        }
        #endregion

        /// <summary>
        /// Returns a float result widened to double, so "0.1" comes back as 0.100000001490116. A
        /// null value makes GetType throw below, and the catch returns 0.
        /// </summary>
        public static double CheckValue(string value)
        {

            float result = 0;
            // Blank text and these non-finite spellings become "0", so they parse to zero.
            if (value == "" || value == "NaN" || value == "Infinity" || value == "-Infinity")
            {
                value = "0";
            }
            try
            {
                string conver = System.Convert.ToString(value,
                  CultureInfo.CurrentCulture.NumberFormat);

                // The type test is always true for a non-null string. When the current culture's
                // decimal separator equals Globals.DecimalChar, dots become that character before
                // parsing, so with ',' the text "2.5" becomes "2,5".
                if (value.GetType() == typeof(string) && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString() == Globals.DecimalChar)
                {
                    conver = conver.Replace(".", Globals.DecimalChar);
                }

                // Parses with UnitHelper.NumberFormat first and falls back to Convert.ToSingle in
                // the current culture. If that also throws, the catch returns result, which the
                // failed TryParse left at 0.
                bool success = float.TryParse(conver, NumberStyles.Float, UnitHelper.NumberFormat, out result);
                if (!success) result = System.Convert.ToSingle(value);
                return result;
            }
            catch
            {
                return (result);
            }

        }
    }
}
