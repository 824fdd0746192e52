/*
 * Computes solute compositions for a staged feed-and-bleed membrane run, holding the stage data in
 * DataTables inside a shared DataSet. CreateFBModuleTables builds the MassBalance, Solute and
 * Indicator tables. The stage methods take stage 0's feed from inputs and chain each later stage's
 * feed from the previous stage's retentate. The stream and indicator methods then roll those
 * per-stage rows up into the Solute and Indicator tables. The methods read what earlier ones
 * wrote, and the loop count in the static FBOverallMB sets how many rows they process, so the call
 * order matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Every member is static, so FBOverallMB and the two error arrays are shared by all callers in
    /// the process.
    /// </summary>
    public static class FBUtility
    {
        /// <summary>
        /// Its noLoop bounds the stage loops in both stage methods and selects the last row in
        /// CalculateCompositionByStreamRetentate, so it must be assigned and set before they run.
        /// </summary>
        public static FBOverallMB FBOverallMB;
        /// <summary>
        /// Each ERROR_ constant indexes the same slot in strErrorMsg and boolError; MAX_ERRORS is
        /// one past the last index (6) and sizes both arrays.
        /// </summary>
        public const short ERROR_FeedFlow = (short)0;
        public const short ERROR_ConcRatioSafetyFator = (short)1;
        public const short ERROR_FluxValues = (short)2;
        public const short ERROR_FluxOthers = (short)3;
        public const short ERROR_FeedComposition = (short)4;
        public const short ERROR_Membrane = (short)5;
        public const short MAX_ERRORS = (short)6;
        /// <summary>
        /// Slots hold null until InitializeErrors fills them.
        /// </summary>
        public static string[] strErrorMsg = new string[(int)MAX_ERRORS];
        /// <summary>
        /// Flags start false and ClearAllErrors resets them; nothing in this file sets one true.
        /// </summary>
        public static bool[] boolError = new bool[(int)MAX_ERRORS];

        private static void FBUtiltiy()
        {
            FBOverallMB = new FBOverallMB();
        }

        /// <summary>
        /// The Solute and Indicator tables share one layout: name at index 0, then feed at 1-3,
        /// retentate at 4-6 and permeate at 7-9. Within each stream, A holds the percent of that
        /// stream's flow, B holds the mass in kg and C holds the percent of all solutes, going by
        /// how the other methods fill them. Those methods address these columns by index, so
        /// reordering them here breaks them. The tables come back with no rows.
        /// </summary>
        public static DataSet CreateFBModuleTables()
        {
            // Created up front so that if building the tables throws, the caught exception leaves
            // this empty unnamed DataSet to return instead of null.
            DataSet ds = new DataSet();

            try
            {
                // One row per loop, indexed by the loop number j in the stage methods, which read
                // feed, permeate, retentate, concLoop and diafiltrate and write retentateTS.
                DataTable dt = new DataTable("MassBalance");

                dt.Columns.Add("noLoop", typeof(int));
                dt.Columns.Add("membraneType", typeof(string));
                dt.Columns.Add("hsgLoop", typeof(double));
                dt.Columns.Add("elHSG", typeof(double));
                dt.Columns.Add("areaEL", typeof(double));
                dt.Columns.Add("areaLoop", typeof(double));

                dt.Columns.Add("feed", typeof(double));
                dt.Columns.Add("diluent", typeof(double));
                dt.Columns.Add("feedDiluent", typeof(double));
                dt.Columns.Add("permeate", typeof(double));
                dt.Columns.Add("retentate", typeof(double));
                dt.Columns.Add("retentateTS", typeof(double));

                dt.Columns.Add("flux", typeof(double));
                dt.Columns.Add("concRatio", typeof(double));
                dt.Columns.Add("recovery", typeof(double));

                dt.Columns.Add("concLoop", typeof(double));
                dt.Columns.Add("diafiltrate", typeof(double));

                dt.Columns.Add("method", typeof(string));
                dt.Columns.Add("slope", typeof(double));
                dt.Columns.Add("yIntercept", typeof(double));

                DataTable dt1 = new DataTable("Solute");
                dt1.Columns.Add("name", typeof(string));
                dt1.Columns.Add("feedA", typeof(double));
                dt1.Columns.Add("feedB", typeof(double));
                dt1.Columns.Add("feedC", typeof(double));

                dt1.Columns.Add("retentateA", typeof(double));
                dt1.Columns.Add("retentateB", typeof(double));
                dt1.Columns.Add("retentateC", typeof(double));

                dt1.Columns.Add("permeateA", typeof(double));
                dt1.Columns.Add("permeateB", typeof(double));
                dt1.Columns.Add("permeateC", typeof(double));

                DataTable dt2 = new DataTable("Indicator");
                dt2.Columns.Add("name", typeof(string));
                dt2.Columns.Add("feedA", typeof(double));
                dt2.Columns.Add("feedB", typeof(double));
                dt2.Columns.Add("feedC", typeof(double));

                dt2.Columns.Add("retentateA", typeof(double));
                dt2.Columns.Add("retentateB", typeof(double));
                dt2.Columns.Add("retentateC", typeof(double));

                dt2.Columns.Add("permeateA", typeof(double));
                dt2.Columns.Add("permeateB", typeof(double));
                dt2.Columns.Add("permeateC", typeof(double));


                // Swaps in the named set only after every column is defined, so a failure above
                // never returns a partly built FBModule.
                ds = new DataSet("FBModule");
                ds.Tables.Add(dt);
                ds.Tables.Add(dt1);
                ds.Tables.Add(dt2);
            }
            catch (Exception)
            {

            }
            return ds;
        }

        /// <summary>
        /// Must run before GetErrorMessage; calling it again just rewrites the same six labels.
        /// </summary>
        public static void InitializeErrors()
        {
            strErrorMsg[(int)ERROR_FeedFlow] = "Feed Flow Rate";
            strErrorMsg[(int)ERROR_ConcRatioSafetyFator] = "Conc Ratio/Safety factor";
            strErrorMsg[(int)ERROR_FluxValues] = "Flux Value";
            strErrorMsg[(int)ERROR_FluxOthers] = "Flux Method/Slope/Intercept";
            strErrorMsg[(int)ERROR_FeedComposition] = "Feed Composition";
            strErrorMsg[(int)ERROR_Membrane] = "Membrane Details";
        }

        /// <summary>
        /// Both comparisons are evaluated because of the non-short-circuit |; for example, 6 or -1
        /// returns an empty string. A valid index whose slot is still null makes TrimEnd throw, so
        /// this depends on InitializeErrors having run.
        /// </summary>
        public static string GetErrorMessage(short nError)
        {
            if (nError < 0 | nError >= MAX_ERRORS) return string.Empty;
            return strErrorMsg[nError].TrimEnd();
        }

        /// <summary>
        /// Resets only the flags; the message texts stay in place.
        /// </summary>
        public static void ClearAllErrors()
        {
            short i = (short)0;
            for (i = 0; i < MAX_ERRORS; i++)
            {
                boolError[i] = false;
            }
        }

        /// <summary>
        /// Fills the weight-percent tables Feedwt, Retentatewt and Permeatewt loop by loop, then
        /// fills their TS columns with totals. Each of these tables, plus SolutePassage and
        /// MassBalance, needs at least noLoop rows. Column 0 is skipped everywhere, and several
        /// values are read at the column index of a different table, so all four must list the
        /// solutes in the same column order. The grid supplies the solute name in cell 0 and the
        /// feed value in cell 1.
        /// </summary>
        public static void CalculateCompositionByStageWT(DataSet ds, DataGridView dgvSoluteInputs)
        {
            double CalcVal = 0;
            try
            {
                // Loops must run in ascending order, because stage j's feed is copied from stage
                // j-1's retentate row.
                for (int j = 0; j < FBOverallMB.noLoop; j++)
                {
                    if (j == 0)
                    { // if j==0
                        int p = 1;
                        // A feed column with no grid row of the same name keeps whatever value it
                        // already held.
                        while (p < ds.Tables["Feedwt"].Columns.Count)
                        {
                            if (ds.Tables["Feedwt"].Columns[p].ColumnName.ToString() == "TS")
                            {
                                // do not copy it
                            }
                            else
                            { // if name is not TS
                                {
                                    for (int k = 0; k < dgvSoluteInputs.Rows.Count; k++)
                                    {
                                        if (dgvSoluteInputs.Rows[k].Cells[0].Value != null)
                                        {
                                            if (dgvSoluteInputs.Rows[k].Cells[0].Value.ToString() == ds.Tables["Feedwt"].Columns[p].ColumnName.ToString())
                                            {
                                                CalcVal = Convert.ToDouble(dgvSoluteInputs.Rows[k].Cells[1].Value);
                                                ds.Tables["Feedwt"].Rows[j][p] = CalcVal.ToString();
                                                break;
                                            } // if found
                                        } // if node not null
                                    } // for loop		
                                }//  if solute name is not null
                            }
                            p++;
                        } // for all solutes		

                        // calc retentateInWT		
                        for (int q = 1; q < ds.Tables["Retentatewt"].Columns.Count; q++)
                        {// for all solute names
                            {
                                int r = 1;
                                while (r < ds.Tables["SolutePassage"].Columns.Count)
                                {
                                    if (ds.Tables["Retentatewt"].Columns[q].ColumnName.ToString() == "TS")
                                    {
                                        // do not calculate
                                    }
                                    else if (ds.Tables["SolutePassage"].Columns[r].ColumnName.ToString() == ds.Tables["Retentatewt"].Columns[q].ColumnName.ToString())
                                    {
                                        // Retentate percent = feed / ((1 - s) / CR + s * (1 + D)),
                                        // with s the solute passage, CR the loop's concLoop and D
                                        // its diafiltrate. For example, feed 10, s 0.2, CR 4, D 0
                                        // gives 0.2 + 0.2 = 0.4, so 10 / 0.4 = 25. The feed is
                                        // read at SolutePassage's index r, which relies on the
                                        // matching column order.
                                        CalcVal = Convert.ToDouble(ds.Tables["Feedwt"].Rows[j][r]) /
                                            (((1.0 - Convert.ToDouble(ds.Tables["SolutePassage"].Rows[j][r])) / Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["concLoop"])) +
                                            (Convert.ToDouble(ds.Tables["SolutePassage"].Rows[j][r]) * (1.0 + Convert.ToDouble(Utilities.GetValue(ds.Tables["MassBalance"].Rows[j]["diafiltrate"])))));
                                        ds.Tables["Retentatewt"].Rows[j][q] = CalcVal.ToString();
                                        break;
                                    } // if retentatewt column name equal to Solutepassage column name
                                    r++;
                                } // for all solutes in SolutePassage table
                            }// else if solute is not TS
                        } // for all solutes in rett table

                        //calc permeatewt
                        for (int q = 1; q < ds.Tables["Feedwt"].Columns.Count; q++)
                        {
                            int r = 1;
                            while (r < ds.Tables["Retentatewt"].Columns.Count)
                            {
                                // A TS column skips the whole inner scan, so its permeate value is
                                // left for the totals pass.
                                if (ds.Tables["Feedwt"].Columns[q].ColumnName.ToString() == "TS")
                                {
                                    // TS do not copy to retentate
                                }
                                else if (ds.Tables["Feedwt"].Columns[q].ColumnName.ToString() == ds.Tables["Permeatewt"].Columns[r].ColumnName.ToString())
                                {
                                    // Permeate percent comes from the solute mass balance: (feed
                                    // flow * feed% - retentate flow * retentate%) / permeate flow.
                                    // For example, (100 * 10 - 25 * 25) / 75 = 5. A zero permeate
                                    // flow gives Infinity or NaN rather than an exception.
                                    CalcVal =
                                        ((Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["feed"]) * Convert.ToDouble(ds.Tables["Feedwt"].Rows[j][q])) -
                                        (Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["retentate"]) * Convert.ToDouble(ds.Tables["Retentatewt"].Rows[j][r]))) /
                                        Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["permeate"]);
                                    ds.Tables["Permeatewt"].Rows[j][q] = CalcVal.ToString();
                                    break;
                                }
                                r++;
                            }
                        }
                    }// end of j==0
                    else
                    {// for other j
                        // Each later stage's feed composition is copied, name by name, from the
                        // previous stage's retentate row. TS is not copied.
                        for (int q = 1; q < ds.Tables["Feedwt"].Columns.Count; q++)
                        {
                            if (ds.Tables["Feedwt"].Columns[q].ColumnName.ToString() == "TS")
                            {
                                // do not copy feed from retentate
                            }
                            else
                            {
                                // This scan only searches by name; unlike stage 0, it never
                                // consults the grid.
                                for (int k = 1; k < ds.Tables["Retentatewt"].Columns.Count; k++)
                                {
                                    if (ds.Tables["Retentatewt"].Columns[k].ColumnName.ToString() == ds.Tables["Feedwt"].Columns[q].ColumnName.ToString())
                                    {
                                        CalcVal = Convert.ToDouble(ds.Tables["Retentatewt"].Rows[j - 1][k]);
                                        ds.Tables["Feedwt"].Rows[j][q] = CalcVal.ToString();
                                        break;
                                    } // if found
                                } // for loop
                            } // else if row does not contain Ts
                        } // for all solutes		

                        for (int q = 1; q < ds.Tables["Retentatewt"].Columns.Count; q++)
                        {// for all solute names
                            {
                                int r = 1;
                                while (r < ds.Tables["SolutePassage"].Columns.Count)
                                {
                                    if (ds.Tables["Retentatewt"].Columns[q].ColumnName.ToString() == "TS")
                                    {
                                        // do not calculate retentate ts
                                    }
                                    else if (ds.Tables["SolutePassage"].Columns[r].ColumnName.ToString() == ds.Tables["Retentatewt"].Columns[q].ColumnName.ToString())
                                    {
                                        // Uses the same retentate formula as stage 0, now with
                                        // this loop's own passage, concLoop and diafiltrate
                                        // values.
                                        CalcVal = Convert.ToDouble(ds.Tables["Feedwt"].Rows[j][r]) /
                                            (((1.0 - Convert.ToDouble(ds.Tables["SolutePassage"].Rows[j][r])) / Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["concLoop"])) +
                                            (Convert.ToDouble(ds.Tables["SolutePassage"].Rows[j][r]) * (1.0 + Convert.ToDouble(Utilities.GetValue(ds.Tables["MassBalance"].Rows[j]["diafiltrate"])))));
                                        ds.Tables["Retentatewt"].Rows[j][q] = CalcVal.ToString();
                                        break;
                                    } // if retentatewt column name equal to Solutepassage column name
                                    r++;
                                } // for all solutes in SolutePassage table
                            } // else if solute is not TS
                        } // for all solutes in rett table

                        //calc permeatewt
                        for (int q = 1; q < ds.Tables["Feedwt"].Columns.Count; q++)
                        {
                            if (ds.Tables["Feedwt"].Columns[q].ColumnName.ToString() == "TS")
                            {
                                // do not calculate permeate ts
                            }
                            else
                            {
                                for (int k = 1; k < ds.Tables["Retentatewt"].Columns.Count; k++)
                                {
                                    if (ds.Tables["Feedwt"].Columns[q].ColumnName.ToString() == ds.Tables["Permeatewt"].Columns[k].ColumnName.ToString())
                                    {
                                        // Reads the retentate at Permeatewt's index k and writes
                                        // at Feedwt's index q, so the three tables must keep
                                        // identical column positions.
                                        CalcVal =
                                            ((Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["feed"]) * Convert.ToDouble(ds.Tables["Feedwt"].Rows[j][q])) -
                                            (Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["retentate"]) * Convert.ToDouble(ds.Tables["Retentatewt"].Rows[j][k]))) /
                                            Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["permeate"]);
                                        ds.Tables["Permeatewt"].Rows[j][q] = CalcVal.ToString();
                                        break;
                                    }
                                }
                            }// if columnname is not ts
                        }
                    } // for j >0
                } // for all loops

                // Runs only after every stage is filled, because it reads all three tables for
                // each loop.
                for (int j = 0; j < FBOverallMB.noLoop; j++)
                {
                    CalcVal = 0;
                    double totConc = 0;
                    double totPermeate = 0;
                    int q = 1;
                    while (q < ds.Tables["Feedwt"].Columns.Count)
                    {
                        if (ds.Tables["Feedwt"].Columns[q].ColumnName.ToString() == "TS")
                        {
                            //do not calculate
                        }
                        else
                        {
                            // Adds the three tables by the same index q. For example, solutes at
                            // 10 and 5 give a TS of 15.
                            CalcVal += Convert.ToDouble(ds.Tables["Feedwt"].Rows[j][q]);
                            totConc += Convert.ToDouble(ds.Tables["Retentatewt"].Rows[j][q]);
                            totPermeate += Convert.ToDouble(ds.Tables["Permeatewt"].Rows[j][q]);
                        }
                        q++;
                    }
                    ds.Tables["Feedwt"].Rows[j]["TS"] = CalcVal;
                    ds.Tables["Retentatewt"].Rows[j]["TS"] = totConc;
                    ds.Tables["Permeatewt"].Rows[j]["TS"] = totPermeate;
                    // The column was created as retentateTS; the ADO.NET name lookup is
                    // case-insensitive when only one column matches, so this resolves to it.
                    ds.Tables["MassBalance"].Rows[j]["retentatets"] = totConc;
                }
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack trace intact, so callers see the
                // failure unchanged.
                throw;
            }
        }

        /// <summary>
        /// Converts the weight percents into kg for each loop as percent / 100 * stream flow,
        /// writing Feedkg, Retentatekg and Permeatekg, then their TS totals. It reads Retentatewt
        /// and Permeatewt, so CalculateCompositionByStageWT has to run first. Stage 0's feed comes
        /// from Solute column 2, which CalculateCompositionByStream writes.
        /// </summary>
        public static void CalculateCompositionByStagekghr(DataSet ds, DataGridView dgvSoluteInputs)
        {
            double CalcVal = 0;
            try
            {
                for (int j = 0; j < FBOverallMB.noLoop; j++)
                {
                    if (j == 0)
                    { // if j==0
                        // calc feedkg
                        int p = 1;
                        while (p < ds.Tables["Feedkg"].Columns.Count)
                        {
                            if (ds.Tables["Feedkg"].Columns[p].ColumnName.ToString() == "TS")
                            {
                                // do not copy it
                            }
                            else
                            {    // if name is not TS
                                // Takes the first Solute row whose name matches the column; a
                                // column with no match keeps its previous value.
                                for (int k = 0; k < ds.Tables["Solute"].Rows.Count; k++)
                                {
                                    if (ds.Tables["Solute"].Rows[k][0] != null)
                                    {
                                        if (ds.Tables["Solute"].Rows[k][0].ToString() == ds.Tables["Feedkg"].Columns[p].ColumnName.ToString())
                                        {
                                            CalcVal = Convert.ToDouble(ds.Tables["Solute"].Rows[k][2]);
                                            ds.Tables["Feedkg"].Rows[j][p] = CalcVal.ToString();
                                            break;
                                        } // if found
                                    } // if solute name not null
                                } // for loop																	
                            } // if name not TS		
                            p++;
                        } // for all solutes		

                        // calc retentateInWT		
                        for (int q = 1; q < ds.Tables["Retentatekg"].Columns.Count; q++)
                        {// for all solute names
                            int r = 1;
                            while (r < ds.Tables["Retentatewt"].Columns.Count)
                            {
                                // The TS test checks Retentatewt's column q while writing
                                // Retentatekg's column q, so both tables need the same column
                                // order.
                                if (ds.Tables["Retentatewt"].Columns[q].ColumnName.ToString() == "TS")
                                {
                                    // do not calculate
                                }
                                else if (ds.Tables["Retentatewt"].Columns[r].ColumnName.ToString() == ds.Tables["Retentatekg"].Columns[q].ColumnName.ToString())
                                {
                                    // For example, 25 percent of a retentate flow of 40 gives 25 /
                                    // 100 * 40 = 10 kg.
                                    CalcVal = (Convert.ToDouble(ds.Tables["Retentatewt"].Rows[j][r]) / 100.0) * Convert.ToDouble(Utilities.GetValue(ds.Tables["MassBalance"].Rows[j]["retentate"]));
                                    ds.Tables["Retentatekg"].Rows[j][q] = CalcVal.ToString();
                                    break;
                                } // if retentatewt column name equal to Solutepassage column name
                                r++;
                            } // for all solutes in SolutePassage table
                        } // for all solutes in rett table

                        //calc permeatewt
                        for (int q = 1; q < ds.Tables["Permeatewt"].Columns.Count; q++)
                        {
                            int r = 1;
                            while (r < ds.Tables["Permeatekg"].Columns.Count)
                            {
                                if (ds.Tables["Permeatewt"].Columns[q].ColumnName.ToString() == "TS")
                                {
                                    // TS do not copy to retentate
                                }
                                else if (ds.Tables["Permeatekg"].Columns[r].ToString() == ds.Tables["Permeatewt"].Columns[q].ColumnName.ToString())
                                {
                                    // Same conversion against the loop's permeate flow: 5 percent
                                    // of 75 gives 3.75.
                                    CalcVal = (Convert.ToDouble(ds.Tables["Permeatewt"].Rows[j][q]) / 100.0) * Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["permeate"]);
                                    ds.Tables["Permeatekg"].Rows[j][q] = CalcVal.ToString();
                                    break;
                                }
                                r++;
                            }
                        }
                    }// end of j==0
                    else
                    {// for other j
                        //calclulate feedkg
                        for (int q = 1; q < ds.Tables["Feedkg"].Columns.Count; q++)
                        {
                            if (ds.Tables["Feedkg"].Columns[q].ColumnName.ToString() == "TS")
                            {
                                // do not copy feed from retentate
                            }
                            else
                            {
                                // Later stages take feed kg from their own Feedwt row, which the
                                // weight pass copied from the previous retentate. The value is
                                // scaled by this loop's feed flow, so it equals the previous
                                // retentate's kg only when the two flows match.
                                for (int k = 1; k < ds.Tables["Feedwt"].Columns.Count; k++)
                                {
                                    if (ds.Tables["Feedwt"].Columns[k].ColumnName.ToString() == ds.Tables["Feedkg"].Columns[q].ColumnName.ToString())
                                    {
                                        CalcVal = (Convert.ToDouble(ds.Tables["Feedwt"].Rows[j][k]) / 100.0) * Convert.ToDouble(Utilities.GetValue(ds.Tables["MassBalance"].Rows[j]["feed"]));
                                        ds.Tables["Feedkg"].Rows[j][q] = CalcVal.ToString();
                                        break;
                                    } // if found
                                } // for loop
                            } // if columnname is not TS
                        } // for all solutes

                        // calculate retentatekgs
                        for (int q = 1; q < ds.Tables["Retentatekg"].Columns.Count; q++)
                        {// for all solute names
                            int r = 1;
                            while (r < ds.Tables["Retentatewt"].Columns.Count)
                            {
                                if (ds.Tables["Retentatekg"].Columns[q].ColumnName.ToString() == "TS")
                                {
                                    // do not calculate retentate ts
                                }
                                else if (ds.Tables["Retentatewt"].Columns[r].ColumnName.ToString() == ds.Tables["Retentatekg"].Columns[q].ColumnName.ToString())
                                {
                                    CalcVal = (Convert.ToDouble(ds.Tables["Retentatewt"].Rows[j][r]) / 100.0) * Convert.ToDouble(Utilities.GetValue(ds.Tables["MassBalance"].Rows[j]["retentate"]));
                                    ds.Tables["Retentatekg"].Rows[j][q] = CalcVal.ToString();
                                    break;
                                } // if retentatewt column name equal to Solutepassage column name
                                r++;
                            } // for all solutes in SolutePassage table
                        } // for all solutes in rett table

                        //calc permeatekg
                        for (int q = 1; q < ds.Tables["Permeatewt"].Columns.Count; q++)
                        {
                            int r = 1;
                            while (r < ds.Tables["Permeatekg"].Columns.Count)
                            {
                                if (ds.Tables["Permeatewt"].Columns[q].ColumnName.ToString() == "TS")
                                {
                                    // TS do not copy to retentate
                                }
                                else if (ds.Tables["Permeatekg"].Columns[r].ColumnName.ToString() == ds.Tables["Permeatewt"].Columns[q].ColumnName.ToString())
                                {
                                    CalcVal = (Convert.ToDouble(ds.Tables["Permeatewt"].Rows[j][q]) / 100.0) * Convert.ToDouble(ds.Tables["MassBalance"].Rows[j]["permeate"]);
                                    ds.Tables["Permeatekg"].Rows[j][q] = CalcVal.ToString();
                                    break;
                                }
                                r++;
                            }
                        }
                    } // for j >0
                } // for all loops

                // Unlike the weight pass, these totals are not copied into MassBalance.
                for (int j = 0; j < FBOverallMB.noLoop; j++)
                {
                    CalcVal = 0;
                    double totConc = 0;
                    double totPermeate = 0;
                    int q = 1;
                    while (q < ds.Tables["Feedkg"].Columns.Count)
                    {
                        if (ds.Tables["Feedkg"].Columns[q].ColumnName.ToString() == "TS")
                        {
                            //do not calculate
                        }
                        else
                        {
                            CalcVal += Convert.ToDouble(ds.Tables["Feedkg"].Rows[j][q]);
                            totConc += Convert.ToDouble(ds.Tables["Retentatekg"].Rows[j][q]);
                            totPermeate += Convert.ToDouble(ds.Tables["Permeatekg"].Rows[j][q]);
                        }
                        q++;
                    }
                    ds.Tables["Feedkg"].Rows[j]["TS"] = CalcVal;
                    ds.Tables["Retentatekg"].Rows[j]["TS"] = totConc;
                    ds.Tables["Permeatekg"].Rows[j]["TS"] = totPermeate;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns each solute's feed percent (Solute column 1) into kg in column 2, using stage 0's
        /// feed flow. It then writes each solute's share of the summed kg into column 3. For
        /// example, a feed of 1000 with solutes at 5% and 15% gives 50 and 150 kg, and shares of
        /// 25% and 75%.
        /// </summary>
        public static void CalculateCompositionByStream(DataSet ds)
        {
            try
            {
                // Only the first MassBalance row's feed is used, because this describes the stream
                // entering stage 0.
                double totFeed = Utilities.GetValue(ds.Tables["MassBalance"].Rows[0]["feed"]);
                double soluteToTal = 0.0;
                double totalFeedComp = 0.0;

                for (int i = 0; i < ds.Tables["Solute"].Rows.Count; i++)
                {
                    if (ds.Tables["Solute"].Rows[i][0] == null)
                    {
                        continue;
                    }
                    soluteToTal = Utilities.GetValue(ds.Tables["Solute"].Rows[i][1]) * totFeed / 100.0;
                    totalFeedComp += soluteToTal;
                    ds.Tables["Solute"].Rows[i][2] = soluteToTal;
                }

                soluteToTal = 0.0;

                // Needs the full total from the first pass before any share can be computed, hence
                // two loops.
                for (int i = 0; i < ds.Tables["Solute"].Rows.Count; i++)
                {
                    if (ds.Tables["Solute"].Rows[i][0] == null)
                    {
                        continue;
                    }
                    // If every percent is zero, 0 / 0 yields NaN, which double arithmetic stores
                    // without throwing.
                    soluteToTal = Utilities.GetValue(ds.Tables["Solute"].Rows[i][2]) / totalFeedComp;
                    ds.Tables["Solute"].Rows[i][3] = (soluteToTal * 100.0);
                }

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Sums each solute's permeate kg over every row of Permeatekg into Solute column 8. Column
        /// 7 gets that mass as a percent of the supplied permeate flow and column 9 its share of
        /// all permeate solutes. For example, 30 kg out of a flow of 300 gives 10%, and 30 out of a
        /// solute total of 60 gives 50%.
        /// </summary>
        public static void CalculateCompositionByStreamPermeate(DataSet ds, double peramflow)
        {
            try
            {
                double totFeed = 0.0;
                double soluteToTal = 0.0;
                double total = 0.0;

                // Maps column i to Solute row i-1, so the solute columns must follow column 0 in
                // the same order as the Solute rows, with TS after them.
                for (int i = 1; i < ds.Tables["Permeatekg"].Columns.Count; i++)
                {
                    total = 0.0;
                    if (ds.Tables["Permeatekg"].Columns[i].ColumnName == "TS")
                    {
                        continue;
                    }

                    // Adds every row in the table, not just the first noLoop rows.
                    for (int j = 0; j < ds.Tables["Permeatekg"].Rows.Count; j++)
                    {
                        total += Convert.ToDouble(ds.Tables["Permeatekg"].Rows[j][i]);
                    }
                    ds.Tables["Solute"].Rows[i - 1][8] = total;
                    soluteToTal += Convert.ToDouble(ds.Tables["Solute"].Rows[i - 1][8]);
                }

                total = 0.0;

                for (int i = 0; i < ds.Tables["Solute"].Rows.Count; i++)
                {
                    if (ds.Tables["Solute"].Rows[i][0] == null)
                    {
                        continue;
                    }
                    ds.Tables["Solute"].Rows[i][7] = Convert.ToDouble(ds.Tables["Solute"].Rows[i][8]) / peramflow * 100;

                    // Uses the total from the first loop, which is why the shares are computed in
                    // a second pass.
                    totFeed = Utilities.GetValue(ds.Tables["Solute"].Rows[i][8]) / soluteToTal;
                    ds.Tables["Solute"].Rows[i][9] = (totFeed * 100.0);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the retentate leaving the last loop, row noLoop - 1, as the final retentate
        /// stream. It copies its percents to Solute column 4 and its kg to column 5, then writes
        /// each kg share of the total into column 6. With noLoop at 0 the row index is -1 and the
        /// access throws.
        /// </summary>
        public static void CalculateCompositionByStreamRetentate(DataSet ds)
        {
            try
            {
                double totFeed = 0.0;
                double soluteToTal = 0.0;
                double totalFeedComp = 0.0;

                // Uses the same column-to-row mapping as the permeate method: column i feeds
                // Solute row i-1.
                for (int i = 1; i < ds.Tables["Retentatewt"].Columns.Count; i++)
                {
                    if (ds.Tables["Retentatewt"].Columns[i].ColumnName == "TS")
                    {
                        continue;
                    }
                    ds.Tables["Solute"].Rows[i - 1][4] = ds.Tables["Retentatewt"].Rows[FBOverallMB.noLoop - 1][i];
                    ds.Tables["Solute"].Rows[i - 1][5] = ds.Tables["Retentatekg"].Rows[FBOverallMB.noLoop - 1][i];
                    totalFeedComp += Convert.ToDouble(ds.Tables["Retentatekg"].Rows[FBOverallMB.noLoop - 1][i]);
                }

                totFeed = 0.0;

                for (int i = 0; i < ds.Tables["Solute"].Rows.Count; i++)
                {
                    if (ds.Tables["Solute"].Rows[i][0] == null)
                    {
                        continue;
                    }
                    // For example, 10 kg of a 40 kg total gives a 25% share.
                    totFeed = Utilities.GetValue(ds.Tables["Solute"].Rows[i][5]) / totalFeedComp;
                    ds.Tables["Solute"].Rows[i][6] = (totFeed * 100.0);
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills each Indicator row by adding up the Solute rows whose names are classified under
        /// that indicator in dtSoluteClassification. That table holds the solute name in column 0
        /// and the class in column 1. Solute columns 2-9 must already be set by the stream methods.
        /// The Mono/Di row instead holds ratios of Mono to Dia sums.
        /// </summary>
        public static void CalculateProcessYieldsIndicators(DataSet ds, DataTable dtSoluteClassification)
        {
            double totFeedComp = 0.0;
            double totRetentatewt = 0.0;
            double totRetentatekg = 0.0;
            double totRetentateComp = 0.0;
            double totPermeatewt = 0.0;
            double totPermeatekg = 0.0;
            double totPermeateComp = 0.0;

            // These sums are declared outside the row loop and never reset, so they build up over
            // the whole call.
            double totMonoFeedComp = 0.0;
            double totMonoRetentateComp = 0.0;
            double totMonoPermeateComp = 0.0;
            double totDiaFeedComp = 0.0;
            double totDiaRetentateComp = 0.0;
            double totDiaPermeateComp = 0.0;
            string indicator = string.Empty;
            string[] ClassifyIndicator = new string[] { "Mono", "Dia" };
            // Once set, this stays true for the rest of the call.
            bool bProtein = false;
            double totfeed = 0.0;
            try
            {
                // Only the per-row sums are cleared here.
                for (int i = 0; i < ds.Tables["Indicator"].Rows.Count; i++)
                {
                    totfeed = 0.0;
                    totFeedComp = 0.0;
                    totRetentatewt = 0.0;
                    totRetentatekg = 0.0;
                    totRetentateComp = 0.0;
                    totPermeatewt = 0.0;
                    totPermeatekg = 0.0;
                    totPermeateComp = 0.0;

                    // The PRO/TOT row is looked up under the class name Protein.
                    if (ds.Tables["Indicator"].Rows[i][0].ToString() == "PRO/TOT")
                    {
                        indicator = "Protein";
                        bProtein = true;
                    }
                    else if (ds.Tables["Indicator"].Rows[i][0].ToString() == "Mono/Di")
                    {
                        indicator = "Mono/Di";
                    }
                    else
                    {
                        indicator = ds.Tables["Indicator"].Rows[i][0].ToString();
                    }

                    if (indicator == "Mono/Di")
                    {
                        foreach (var cols in ClassifyIndicator)
                        {
                            // Selects every classification row of this class; the same solute
                            // listed twice is counted twice.
                            EnumerableRowCollection<DataRow> query = from myRow in dtSoluteClassification.AsEnumerable()
                                                                     where myRow.Field<string>(1) == cols
                                                                     select myRow;
                            foreach (DataRow dr in query)
                            {
                                string str = dr[0].ToString();
                                for (int j = 0; j < ds.Tables["Solute"].Rows.Count; j++)
                                {
                                    // The break counts a name only once, taking the first Solute
                                    // row that matches.
                                    if (str == ds.Tables["Solute"].Rows[j][0].ToString())
                                    {
                                        // The break keeps a Mono solute out of the Dia sums.
                                        if (cols == ClassifyIndicator[0])
                                        {
                                            totMonoFeedComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][3]);
                                            totMonoRetentateComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][6]);
                                            totMonoPermeateComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][9]);
                                            break;
                                        }
                                        totDiaFeedComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][3]);
                                        totDiaRetentateComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][6]);
                                        totDiaPermeateComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][9]);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        EnumerableRowCollection<DataRow> query = from myRow in dtSoluteClassification.AsEnumerable()
                                                                 where myRow.Field<string>(1) == indicator
                                                                 select myRow;
                        foreach (DataRow dr in query)
                        {
                            string str = dr[0].ToString();
                            for (int j = 0; j < ds.Tables["Solute"].Rows.Count; j++)
                            {
                                if (str == ds.Tables["Solute"].Rows[j][0].ToString())
                                {
                                    totfeed += Convert.ToDouble(ds.Tables["Solute"].Rows[j][2]);
                                    totFeedComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][3]);
                                    totRetentatewt += Convert.ToDouble(ds.Tables["Solute"].Rows[j][4]);
                                    totRetentatekg += Convert.ToDouble(ds.Tables["Solute"].Rows[j][5]);
                                    totRetentateComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][6]);
                                    totPermeatewt += Convert.ToDouble(ds.Tables["Solute"].Rows[j][7]);
                                    totPermeatekg += Convert.ToDouble(ds.Tables["Solute"].Rows[j][8]);
                                    totPermeateComp += Convert.ToDouble(ds.Tables["Solute"].Rows[j][9]);
                                    // Counts only the first matching Solute row for each
                                    // classification row.
                                    break;
                                }
                            }
                        }
                    }

                    // Protein writes only the share columns 3, 6 and 9; its other cells are left
                    // untouched.
                    if (indicator == "Protein" && bProtein)
                    {
                        ds.Tables["Indicator"].Rows[i][3] = totFeedComp;
                        ds.Tables["Indicator"].Rows[i][6] = totRetentateComp;
                        ds.Tables["Indicator"].Rows[i][9] = totPermeateComp;
                    }
                    else if (indicator == "Mono/Di")
                    {
                        // For example, Mono shares of 30 and Dia shares of 10 give 3. A zero Dia
                        // sum gives Infinity or NaN rather than an exception.
                        ds.Tables["Indicator"].Rows[i][3] = totMonoFeedComp / totDiaFeedComp;
                        ds.Tables["Indicator"].Rows[i][6] = totMonoRetentateComp / totDiaRetentateComp;
                        ds.Tables["Indicator"].Rows[i][9] = totMonoPermeateComp / totDiaPermeateComp;
                    }
                    else
                    {
                        // Any other class gets the full set of sums in columns 2-9.
                        ds.Tables["Indicator"].Rows[i][2] = totfeed;
                        ds.Tables["Indicator"].Rows[i][3] = totFeedComp;
                        ds.Tables["Indicator"].Rows[i][4] = totRetentatewt;
                        ds.Tables["Indicator"].Rows[i][5] = totRetentatekg;
                        ds.Tables["Indicator"].Rows[i][6] = totRetentateComp;
                        ds.Tables["Indicator"].Rows[i][7] = totPermeatewt;
                        ds.Tables["Indicator"].Rows[i][8] = totPermeatekg;
                        ds.Tables["Indicator"].Rows[i][9] = totPermeateComp;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Keeps the first row for each distinct value in colName and removes the later ones from
        /// the same table, which is also the object returned. DBNull cells all count as one value.
        /// </summary>
        public static DataTable RemoveDuplicateRows(DataTable dTable, string colName)
        {
            Hashtable hTable = new Hashtable();
            ArrayList duplicateList = new ArrayList();

            // Rows are only collected here, because removing a row while enumerating the
            // collection would make the enumeration throw.
            foreach (DataRow drow in dTable.Rows)
            {
                if (hTable.Contains(drow[colName]))
                    duplicateList.Add(drow);
                else
                    hTable.Add(drow[colName], string.Empty);
            }

            // Removes the duplicates once enumeration is finished.
            foreach (DataRow dRow in duplicateList)
                dTable.Rows.Remove(dRow);

            return dTable;
        }

    }
}
