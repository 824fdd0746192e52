/*
 * Solves the steady-state flow balance of a multi-pass membrane layout.
 * CalculateThreePassInterFlows writes one linear equation per row into a 43 by 43 matrix from the
 * first FlowSpecification row and the split values of ROData rows 1 and 2, then factors it with
 * LUDecomposition and solves it in place with LUBackSubstitute. The two solver routines must run
 * in that order with the same matrix, pivot vector and size, because the factors and the recorded
 * row swaps carry over into the substitution. InitStreams prepares activity coefficients and
 * default pump rows. FirstRecycleGuess estimates a recycle stream's ions and pH from the feed
 * composition and flows and writes them into the shared streams table.
 */
using System;
using System.Data;

using System.Windows.Forms;
using System.Linq;
using WinflowsCalcDLL.Data;
using System.IO;


using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        /// <summary>
        /// Upper bound on the size passed to LUDecomposition, because its row-scale buffer has this
        /// many slots; the size 43 used here fits.
        /// </summary>
        private const int MAXVALUES = 50;  //max size for LUDecomposition(...)
        /// <summary>
        /// Replaces a zero pivot so that the later division gives a very large but finite factor
        /// rather than infinity; it stays nonzero when converted to float.
        /// </summary>
        private const double TINY = 1.0e-20;  //another constant for LUDecomposition(...)

        public static double[] dtComposition = null;


        /// <summary>
        /// Returns the solved flow of every unknown, indexed by matrix column. Rows 0 to 33 are
        /// balance and recovery equations with a zero right-hand side. Rows 34 to 39 set the
        /// recycle and bypass flows, rows 40 and 41 fix the two split flows, and row 42 fixes feed,
        /// product or concentrate. flowRates starts as the right-hand side and is overwritten with
        /// the solution.
        /// </summary>
        public static float[] CalculateThreePassInterFlows()
        {
            //Calculate higher pass feeds, permeates, and concentrates
            float[] flowRates = new float[43];  //this is also the extimate of the flow rates - will have to be refined
            //Flowrates are as follows:-
            //  Stream number
            //  1     Product
            //  2     Pass 1 Perm 1
            //  3     Pass 1 Conc 1
            //  4     Pass 2 Feed 1
            //  5     Pass 1 Conc 2
            //  6     Pass 1 Conc 3
            //  7     Pass 1 Feed 1
            //  8     Feed Pump 1
            //  9     Feed
            //  10    Pass 2 Perm 1
            //  11    Pass 2 Conc 1
            //  12    Pass 3 Feed 1
            //  13    Pass 2 Conc 2
            //  14    Pass 3 Perm 1
            //  15    Pass 3 Conc 1
            //  16    Pass 2 Conc 3
            //  17    Concentrate
            //  18    Pass 3 Conc 2
            //  19    Pass 3 Conc 3
            //  20    Pass 3 Feed 2
            //  21    Pass 1 Conc 4
            //  22    Pass 3 Feed 3
            //  23    Pass 3 Feed 4
            //  24    Pass 2 Feed 2
            //  25    Pass 2 Feed 3
            //  26    Pass 1 Conc 5
            //  27    Pass 2 Perm 2
            //  28    Pass 2 Conc 4
            //  29    Pass 2 Conc 5
            //  30    Pass 2 Feed 4
            //  31    Pass 3 Conc 4
            //  32    Pass 3 Feed 5
            //  33    Pass 1 Perm 2
            //  34    Feed 2
            //  35    Retentate
            //  36    Feed 3
            //  37    Feed Pump 2
            //  38    Pass 2 Perm 3
            //  39    Pass 2 Perm 4
            //  40    Pass 3 Perm 4
            //  41    Pass 3 Perm 2
            //  42    Pass 3 Perm 3
            float[,] coefficientsMatrix = new float[43, 43];  //matrix of coefficients to solve flows

            //Make the Flow Specification data row if it hasn't been made
            if (WinflowsData.FlowSpecification.Rows.Count == 0) WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });

            //Set up variables.
            DataRow fSpec = WinflowsData.FlowSpecification.Rows[0];

            // Right-hand sides for rows 40 and 41, which fix columns 11 and 21; each stays zero if
            // its ROData row is missing or both split columns read as zero.
            float permSplitProduct = 0f;
            float concSplitProduct = 0f;

            DataRow rRO = WinflowsData.ROData.Rows.Find(1);

            if (rRO != null) 
                permSplitProduct = WinflowsCalcDLL.Utility.Utilities.GetValue(rRO["SplitProduct"]); 

                // Runs whether or not row 1 was found, since only the single statement after the
                // if is conditional; from here on rRO refers to row 2.
                rRO = WinflowsData.ROData.Rows.Find(2);
            if (rRO != null) 
                concSplitProduct = WinflowsCalcDLL.Utility.Utilities.GetValue(rRO["SplitProduct"]);

            // A zero SplitProduct, whether read from the row or left at its default, falls back to
            // SplitFlow of the same row; for example SplitProduct 0 and SplitFlow 12 give 12.
            if (permSplitProduct == 0)
            {                
                rRO = WinflowsData.ROData.Rows.Find(1);

                if (rRO != null) permSplitProduct = WinflowsCalcDLL.Utility.Utilities.GetValue(rRO["SplitFlow"]);
            }
            if (concSplitProduct == 0)
            {                
                rRO = WinflowsData.ROData.Rows.Find(2);

                if (rRO != null) concSplitProduct = WinflowsCalcDLL.Utility.Utilities.GetValue(rRO["SplitFlow"]);
            }

            // For each column j, receives the row that LUDecomposition swapped into position j;
            // LUBackSubstitute replays these swaps on the right-hand side.
            int[] vectorLUDecomp = new int[43];  //this vector is used for doing LU decomposition

            //zero value is feed pump 1
            //Stream 36 = Feed3
            coefficientsMatrix[0, 0] = 1F;              //Feed
                // Each row reads as the sum of coefficient times column flow equals flowRates at
                // that row, here 0, so row 0 says column 0 equals column 1 plus column 2.
                coefficientsMatrix[0, 1] = -1F;         //+ product
                coefficientsMatrix[0, 2] = -1F;         //+ retentate

            //second HPP
            coefficientsMatrix[1, 2] = 1F;
                coefficientsMatrix[1, 3] = -1F;         //Pass 2 Feed

            coefficientsMatrix[2, 3] = 1F;
                coefficientsMatrix[2, 4] = -1F;         //Pass 2 Perm 1

            coefficientsMatrix[3, 4] = 1F;
                coefficientsMatrix[3, 5] = -1F;    //Pass 1 Conc 2 - Pass 2 Feed

            //third HPP
            coefficientsMatrix[4, 5] = -1F;  // Pass 1 Conc = Pass 2 Feed + perm*recovery
                coefficientsMatrix[4, 7] = -1F;           //Pass 1 Perm 2
                coefficientsMatrix[4, 6] = 1F;            //Pass 1 Conc 3
                coefficientsMatrix[4, 35] = -1F;    //Bypass 1 4

            coefficientsMatrix[5, 8] = -1F; // Pass 1 accountability
                coefficientsMatrix[5, 9] = -1F;           //Pass 1 Feed 2
                coefficientsMatrix[5, 5] = 1F;            //Pass 1 Conc 2

            // Recovery row: with Recovery1 at 75 it reads 0.75 times column 5 minus column 9
            // equals 0, so column 9 is 75 percent of column 5.
            coefficientsMatrix[6, 5] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recovery1"]) / 100f;  //Pass 1 Recovery
                coefficientsMatrix[6, 9] = -1F;     //Pass 1 Feed 2

            coefficientsMatrix[7, 9] = 1F;                  //Pass 1 Feed 2
                coefficientsMatrix[7, 10] = -1F;               //Pass 1 Perm 2
                coefficientsMatrix[7, 11] = -1F;               //Pass 1 Conc 1

            coefficientsMatrix[8, 11] = 1F;                 //Pass 1 Conc 1
                coefficientsMatrix[8, 12] = -1F;        //Pass 2 Feed 3

            coefficientsMatrix[9, 12] = 1F;   // Pass 2 Feed 3 accountability
                coefficientsMatrix[9, 13] = -1F;                //Pass 2 Conc 2

            coefficientsMatrix[10, 10] = 1F;   //Pass 1 Perm 2 accountability
                coefficientsMatrix[10, 14] = -1F;              //Feed Pump 1

            coefficientsMatrix[11, 14] = 1F;   //Feed pump 1 always equal unless a set value
                coefficientsMatrix[11, 15] = -1F;               //Pass 3 Feed 1

            coefficientsMatrix[12, 15] = -1F;  //Pass 3 Feed1 = Pass 3 Perm1 + Pass 3 Conc 1 + Pass 3 Conc 2 + Bypass 3 = Pass 3 Feed4
                coefficientsMatrix[12, 16] = 1F;                //Pass 3 Conc 1
                coefficientsMatrix[12, 17] = -1F;               //Pass 3 Conc 2
                coefficientsMatrix[12, 39] = -1F;       //Bypass 3 5

            coefficientsMatrix[13, 15] = 1F;   //Pass 3 Feed 1 accountabilty
                coefficientsMatrix[13, 19] = -1F;               //Pass 3 Feed 4
                coefficientsMatrix[13, 18] = -1F;               //Third Pass Concentrate 
                // Same recovery form with Recovery2: column 19 becomes Recovery2/100 times column
                // 15.
                coefficientsMatrix[14, 15] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recovery2"]) / 100f;  //Pass 2 Recovery

                coefficientsMatrix[14, 19] = -1F;               //Pass 3 Feed 3

            coefficientsMatrix[15, 19] = 1F;   //Pass 3 Feed 4 accountabilty
                coefficientsMatrix[15, 20] = -1F;               //First Stage Feed
                coefficientsMatrix[15, 21] = -1F;

            coefficientsMatrix[16, 21] = 1F;   //Pass 1 Conc Split 1 non zero
                coefficientsMatrix[16, 22] = -1F;               //Conc (product in option2, or Pass 2 Concentrate)

            coefficientsMatrix[17, 22] = 1F;    //Product = Pass 2 Concentrate
                coefficientsMatrix[17, 23] = -1F;          //Pass 2 Concentrate

            coefficientsMatrix[18, 20] = 1F;    //Pass 2 Feed1 = pass 1 C1 split
                coefficientsMatrix[18, 24] = -1F;              //Pass 2 Feed 2

            coefficientsMatrix[19, 24] = 1F;        //Pass 2 Feed 2 = Pass 2 Feed3
                coefficientsMatrix[19, 25] = -1F;              //Pass 2 Feed 3

            coefficientsMatrix[20, 27] = -1F;   //Pass 2 Feed 4 =Pass 2 C2 = Pass 2 Feed + Perm 2 + Perm 1
                coefficientsMatrix[20, 25] = -1F;              //Pass 2 Feed4
                coefficientsMatrix[20, 26] = 1F;               //Pass 2 Perm 1

            coefficientsMatrix[21, 25] = 1F;        //Pass 2 Feed
                coefficientsMatrix[21, 28] = -1F;              //Pass 2 Conc 4
                coefficientsMatrix[21, 29] = -1F;              //Pass 2 Conc 5

            // Same recovery form with Recovery3: column 29 becomes Recovery3/100 times column 25.
            coefficientsMatrix[22, 25] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recovery3"]) / 100f;  //Pass 2 Recovery
                coefficientsMatrix[22, 29] = -1F;               //Pass 2 Conc 5

            coefficientsMatrix[23, 29] = 1F;   //Pass 2 Conc 5
                coefficientsMatrix[23, 30] = -1F;               //Pass 2 Feed 4

            coefficientsMatrix[24, 30] = 1F;   //Pass 2 Feed 4
                coefficientsMatrix[24, 31] = -1F;               //Pass 3 Conc 4
            coefficientsMatrix[25, 31] = 1F;
                coefficientsMatrix[25, 32] = -1F;               //Pass 3 Feed 4

            coefficientsMatrix[26, 41] = 1F;   //Pass 2 Perm 4
                coefficientsMatrix[26, 1] = -1F;                //Product
                coefficientsMatrix[26, 32] = -1F;               //Pass 1 Conc 1 must all be used by plot flow rates

            // Rows 27 to 33 are further splits in which the +1 column equals the sum of the -1
            // columns; here column 6 equals columns 9, 7 and 33 added together.
            coefficientsMatrix[27, 6] = 1F;
                coefficientsMatrix[27, 9] = -1F;
                coefficientsMatrix[27, 7] = -1F;
                coefficientsMatrix[27, 33] = -1F;

            coefficientsMatrix[28, 16] = 1F;
                coefficientsMatrix[28, 19] = -1F;
                coefficientsMatrix[28, 17] = -1F;
                coefficientsMatrix[28, 34] = -1F;

            coefficientsMatrix[29, 34] = 1F;
                coefficientsMatrix[29, 35] = -1F;
                coefficientsMatrix[29, 36] = -1F;

            coefficientsMatrix[30, 26] = 1F;
                coefficientsMatrix[30, 29] = -1F;
                coefficientsMatrix[30, 27] = -1F;
                coefficientsMatrix[30, 38] = -1F;

            coefficientsMatrix[31, 38] = 1F;
                coefficientsMatrix[31, 39] = -1F;
                coefficientsMatrix[31, 40] = -1F;

            coefficientsMatrix[32, 37] = 1F;
                coefficientsMatrix[32, 33] = -1F;
                coefficientsMatrix[32, 36] = -1F;

            coefficientsMatrix[33, 42] = 1F;
                coefficientsMatrix[33, 37] = -1F;
                coefficientsMatrix[33, 40] = -1F;

            coefficientsMatrix[34, 7] = 1F;  //1st pass recycle
            // In fixed mode the recycle flow goes on the right-hand side, so column 7 equals
            // Recycle; in percent mode the right-hand side stays 0 and column 7 is tied to column
            // 8.
            if (!System.Convert.ToBoolean(fSpec["isRecyclePercent"]))
                flowRates[34] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle"]);
            else
            {
                float dR = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle"]) / 100f;
                // With dR = 0.2 the coefficient is -0.25, so column 7 equals 0.25 times column 8.
                // A Recycle of 100 makes the denominator zero and the coefficient infinite.
                coefficientsMatrix[34, 8] = -dR / (1f - dR);
            }

            coefficientsMatrix[35, 17] = 1F;  //3rd pass recycle
            if (!System.Convert.ToBoolean(fSpec["isRecyclePercent"]))
                flowRates[35] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle2"]);
            else
            {
                float dR = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle2"]) / 100f;
                coefficientsMatrix[35, 18] = -dR / (1f - dR);
            }

            coefficientsMatrix[36, 35] = 1F;  //4th pass recycle
            if (!System.Convert.ToBoolean(fSpec["isRecyclePercent"]))
                flowRates[36] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle3"]);
            else
            {
                // The denominator takes Recycle2 while the numerator takes Recycle3, so column 35
                // equals Recycle3/100 over (1 - Recycle2/100) times column 34; values of 20 and 10
                // give 0.1/0.8 = 0.125.
                float Rc = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle2"]) / 100f;
                float Rr = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle3"]) / 100f;
                coefficientsMatrix[36, 34] = -Rr / (1f - Rc);
            }

            coefficientsMatrix[37, 27] = 1F;  //5th pass recycle
            if (!System.Convert.ToBoolean(fSpec["isRecyclePercent"]))
                flowRates[37] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle4"]);
            else
            {
                float Rc = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle4"]) / 100f;
                // Same form as the first recycle: a Recycle4 of 50 gives -0.5/0.5 = -1, which
                // makes column 27 equal to column 28.
                coefficientsMatrix[37, 28] = -Rc / (1f - Rc);
            }

            coefficientsMatrix[38, 39] = 1F;  //6th pass recycle
            if (!System.Convert.ToBoolean(fSpec["isRecyclePercent"]))
                flowRates[38] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle5"]);
            else
            {
                // Mirrors the third recycle: Recycle5 over one minus Recycle4 scales column 38
                // into column 39.
                float Rc = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle4"]) / 100f;
                float Rr = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Recycle5"]) / 100f;
                coefficientsMatrix[38, 38] = -Rr / (1f - Rc);
            }

            coefficientsMatrix[39, 1] = 1F;  //7th (Bypass) pass recycle
            // Percent bypass ties column 1 to column 0, so a ByPass of 5 makes column 1 equal to
            // 0.05 times column 0.
            if (!System.Convert.ToBoolean(fSpec["isByPassPercent"]))
                flowRates[39] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["ByPass"]);
            else
                coefficientsMatrix[39, 0] = -WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["ByPass"]) / 100f;

            coefficientsMatrix[40, 11] = 1F;
            flowRates[40] = permSplitProduct;

            coefficientsMatrix[41, 21] = 1F;
            flowRates[41] = concSplitProduct;

            // Flow Spec selects the flow that row 42 fixes: 1 fixes column 0 to Feed, 0 fixes
            // column 41 to Product, and any other value fixes column 42 to Concentrate.
            if (WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Flow Spec"]) == 1)
            {   //Feed spec
                coefficientsMatrix[42, 0] = 1F;
                flowRates[42] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Feed"]);
            }
            else if (WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Flow Spec"]) == 0)
            {   //Product spec
                coefficientsMatrix[42, 41] = 1F;
                flowRates[42] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Product"]);
            }
            else
            {   //Concentrate spec
                coefficientsMatrix[42, 42] = 1F;
                flowRates[42] = WinflowsCalcDLL.Utility.Utilities.GetValue(fSpec["Concentrate"]);
            }
            // end of flow spec

            LUDecomposition(ref coefficientsMatrix, ref vectorLUDecomp, 43);
            // Must follow LUDecomposition on the same matrix and vector. Afterwards flowRates
            // holds the solution, and the matrix holds the factors rather than the original
            // coefficients.
            LUBackSubstitute(ref coefficientsMatrix, ref vectorLUDecomp, ref flowRates, 43);

            return flowRates;
        }

        /// <summary>
        /// Factors a size-by-size matrix in place with scaled partial pivoting. The strictly lower
        /// part then holds L, with an implied unit diagonal, and the diagonal and upper part hold
        /// U. vector[j] records the row swapped into position j. size must not exceed MAXVALUES. If
        /// any row is all zeros, the method returns before changing the matrix or the vector.
        /// </summary>
        public static void LUDecomposition(ref float[,] coefficientsMatrix, ref int[] vector, int size)
        {
            int i = 0;
            int j = 0;
            int k = 1;
            int i1 = 0;
            int k1 = 0;
            int i2 = 0;
            float f = 0.0f;
            float f1 = 0.0f;
            float f2 = 0.0f;

            float[] rowScales = new float[MAXVALUES];  //this vector is used internally for scaling rows

            // The first pass stores the reciprocal of each row's largest magnitude, so that pivots
            // are compared relative to their own row; a row whose largest entry is 4 gets 0.25.
            for (i = 0; i < size; i++)
            {
                f = 0.0f;
                for (j = 0; j < size; j++)
                {
                    if (System.Math.Abs(coefficientsMatrix[i, j]) > f)
                        f = System.Math.Abs(coefficientsMatrix[i, j]);
                }
                // An all-zero row can supply no nonzero pivot, so the method exits with the matrix
                // and vector as they were passed in.
                if (f == 0.0f)
                {
                    return;
                }
                rowScales[i] = 1.0f / f;
            }
            for (j = 0; j < size; j++)
            {
                // Upper-triangle step for the entries above the diagonal: each one subtracts the
                // products of L and U entries already finished in earlier columns.
                for (i = 0; i < j; i++)
                {
                    f2 = coefficientsMatrix[i, j];
                    for (i1 = 0; i1 < i; i1++)
                    {
                        f2 -= coefficientsMatrix[i, i1] * coefficientsMatrix[i1, j];
                    }
                    coefficientsMatrix[i, j] = f2;
                }
                f = 0.0f;
                // On and below the diagonal, this computes the not-yet-divided L candidates and
                // picks the row whose scaled magnitude is largest. Because the comparison is >=
                // starting from 0, k1 is set to at least j, and on a tie the later row wins.
                for (i = j; i < size; i++)
                {
                    f2 = coefficientsMatrix[i, j];
                    for (i1 = 0; i1 < j; i1++)
                    {
                        f2 -= coefficientsMatrix[i, i1] * coefficientsMatrix[i1, j];
                    }
                    coefficientsMatrix[i, j] = f2;
                    if (rowScales[i] * System.Math.Abs(f2) >= f)
                    {
                        f = rowScales[i] * System.Math.Abs(f2);
                        k1 = i;
                    }
                }
                // Swaps whole rows, including L entries already computed, and moves row j's scale
                // into slot k1 so that it stays with the row that left position j.
                if (j != k1)
                {
                    for (i2 = 0; i2 < size; i2++)
                    {
                        f1 = coefficientsMatrix[k1, i2];
                        coefficientsMatrix[k1, i2] = coefficientsMatrix[j, i2];
                        coefficientsMatrix[j, i2] = f1;
                    }
                    k = -k;
                    rowScales[k1] = rowScales[j];
                }
                vector[j] = k1;
                // A zero pivot becomes TINY so the division below yields a huge but finite factor
                // instead of failing.
                if (coefficientsMatrix[j, j] == 0.0f) coefficientsMatrix[j, j] = System.Convert.ToSingle(TINY);
                if (j != (size - 1))
                {
                    // Divides the candidates below the diagonal by the pivot to finish column j of
                    // L; the last column has nothing below it.
                    f1 = 1.0f / coefficientsMatrix[j, j];
                    for (i = j + 1; i < size; i++) coefficientsMatrix[i, j] *= f1;
                }
            }
        }

        /// <summary>
        /// Solves the factored system for the right-hand side in flowRates and overwrites it with
        /// the solution. coefficientsMatrix and vector must come from LUDecomposition with the same
        /// size, and neither is changed here.
        /// </summary>
        public static void LUBackSubstitute(ref float[,] coefficientsMatrix, ref int[] vector, ref float[] flowRates, int size)
        {
            int i = 0;
            int j = 0;
            int k = 0;
            int m = 0;
            float f = 0.0f;

            // k marks the first index whose permuted right-hand side is nonzero. Until one is
            // found, the forward sums are skipped because every earlier value is zero.
            k = -1;
            for (i = 0; i < size; i++)
            {
                // Applies the swap recorded for row i to the right-hand side, then
                // forward-substitutes with the unit-diagonal L. For example, if vector[0] is 3,
                // b[3] and b[0] trade places before row 0 is solved.
                j = vector[i];
                f = flowRates[j];
                flowRates[j] = flowRates[i];
                if (k != -1) for (m = k; m < i; m++) f -= coefficientsMatrix[i, m] * flowRates[m];
                else if (f != 0.0) k = i;
                flowRates[i] = f;
            }

            // Backward substitution with U from the last row up: each row uses only the solutions
            // already found below it, then divides by its own diagonal.
            for (i = size - 1; i >= 0; i--)
            {
                f = flowRates[i];
                for (m = i + 1; m < size; m++)
                {
                    f = f - coefficientsMatrix[i, m] * flowRates[m];
                }
                flowRates[i] = f / coefficientsMatrix[i, i];
            }
        }

        public static string CFFlow = string.Empty;

        /// <summary>
        /// Activity coefficients and Kii are computed from stream 0's ionic strength at the global
        /// temperature. Pump rows keyed 1, 2 and 3 are added with defaults only when missing, so
        /// repeated calls do not duplicate them.
        /// </summary>
        public static void InitStreams()
        {
            //Streams[0] is the feed stream

            //Calculate feed ionic strength and activity coefficients
            float fFeedIS = StreamsHelper.CalculateStreamIS(0);
            Utilities.CalculateActCoefAndKii(System.Convert.ToDouble(fFeedIS), Globals.Temperature, true);

            if (WinflowsData.Pump.Rows.Find(1) == null) WinflowsData.Pump.Rows.Add(new object[] { 1, true, 0, 89, 96, 97, 0 });
            if (WinflowsData.Pump.Rows.Find(2) == null) WinflowsData.Pump.Rows.Add(new object[] { 2, true, 0, 89, 96, 97, 0 });
            if (WinflowsData.Pump.Rows.Find(3) == null) WinflowsData.Pump.Rows.Add(new object[] { 3, true, 0, 89, 96, 97, 0 });
        }

        public static float CalcPumpEfficiency(int type)
        {
            float pressFeed = 0;
            // Type 1, 2 or 3 reads the feed pressure of roData[type - 1]; any other type leaves
            // pressFeed at zero.
            switch (type)
            {
                case 1:
                    pressFeed = RODataHelper.GetROFeedPress(RODataHelper.roData[0]);
                    break;
                case 2:
                    pressFeed = RODataHelper.GetROFeedPress(RODataHelper.roData[1]);
                    break;
                case 3:
                    pressFeed = RODataHelper.GetROFeedPress(RODataHelper.roData[2]);
                    break;
            }
            return 0.0F;
        }

        /// <summary>
        /// Estimates the ion composition and pH of recycleStream for roData[pass] from the feed
        /// stream's composition and the current flows, then writes both into WinflowsData.streams.
        /// It returns without changes when the recycle flow is zero or negative.
        /// </summary>
        private static void FirstRecycleGuess(int pass, int feedStream, int recycleStream)
        {
            float fPermFlow = 0f;
            float fFeedFlow = 0f;
            float fConcFlow = 0f;
            float fRecycleFlow = 0f;
            float fB = 0f;
            float fISTest = 0f;
            float fAveFlux = 0f;
            float fArea = 0f;

            int stageElementId = 0;

            // rj, gj and ws_wf are per-pair terms filled by the loop below; ds_df is handed to
            // MakePairs by reference and then read as the per-pair feed values.
            double[] rj = new double[(int)ArrayCalculation.MAX_PAIRS];
            //gamma can be read from Redstream
            double[] gj = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] ws_wf = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] ds_df = new double[(int)ArrayCalculation.MAX_PAIRS];
            double[] recycleIons = new double[34];

            // The permeate flow includes the pass's splitFlow on top of the flow of its permeate
            // stream.
            fPermFlow = StreamsHelper.GetStreamFlow(RODataHelper.GetROPermStream(RODataHelper.roData[pass])) + RODataHelper.roData[pass].splitFlow;
            fFeedFlow = StreamsHelper.GetStreamFlow(feedStream);
            fConcFlow = StreamsHelper.GetStreamFlow(RODataHelper.GetROConcStream(RODataHelper.roData[pass]));
            fRecycleFlow = StreamsHelper.GetStreamFlow(recycleStream);

            if (fRecycleFlow <= 0) return;
            // FromMolalToPairs runs on the feed composition before MakePairs is called;
            // initialCMolal[0] is also passed to ChargeBalance later.
            double [] initialCMolal = StreamsHelper.GetStreamComposition(feedStream);
	        Chemistry.FromMolalToPairs(initialCMolal);
            Chemistry.MakePairs(ref ds_df);

            fISTest = StreamsHelper.CalculateStreamIS(feedStream);

            // The element of the first bank supplies the B value, the type and the test ionic
            // strength used for every pair.
            stageElementId = RODataHelper.GetROStageElementID(RODataHelper.roData[pass], 0);
            int nType = System.Convert.ToInt32(DataHelper.GetElementData(stageElementId, "nType"));

            fB = Utilities.GetValue(DataHelper.GetElementData(stageElementId, "BValue"));
            //Calculate Layout area
            for (int i = 0; i < RODataHelper.GetRONumBanks(RODataHelper.roData[pass]); i++) 
                fArea += Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[pass], i), "Area")) 
                    * RODataHelper.GetROStageElements(RODataHelper.roData[pass], i) 
                    * RODataHelper.GetROStageVessels(RODataHelper.roData[pass], i);

            // fArea sums area times elements times vessels over every bank; one bank of 6 elements
            // in 4 vessels at area 37 gives 888, and a permeate flow of 444 then yields 444 times
            // 1000 over 888 = 500. A zero area makes the flux infinite.
            fAveFlux = (fPermFlow * 1000) / fArea;

            for (int j = 0; j < ArrayCalculation.MAX_PAIRS; j++)
            {
                double aa;
                // For each pair j, B is first corrected for ionic strength against the element's
                // test value; aa then multiplies in the temperature and age factors.
                double tempB = CalcsHelper.BValueISCorrection(fB,
                                                 fISTest,
                                                 Utilities.GetValue(DataHelper.GetElementData(stageElementId, "iomicSAtTest")),
                                                 stageElementId, nType, j);
                aa = CalcsHelper.BValueTemperature(Globals.Temperature, nType, j) //APPENDIX D, Page 24
                    * CalcsHelper.BValueAgeCorrection (RODataHelper.GetROStageElementAge(RODataHelper.roData[pass], 0), RODataHelper.GetROStageBValue(RODataHelper.roData[pass], 0)) * 1.0;
                aa *= tempB;

                // rj = 1/(1 + aa/flux): aa equal to the flux gives 0.5, and aa much smaller than
                // the flux gives nearly 1.
                rj[j] = 1.0 / (1.0 + aa / fAveFlux);
                // With Y as permeate over feed plus recycle, gj = (1 - (1 - Y)^(1 - rj)) / Y; for
                // Y = 0.5, rj = 1 gives 0 and rj = 0 gives 1.
                gj[j] = (1.0 - Math.Pow((1f - fPermFlow / (fFeedFlow + fRecycleFlow)), (1.0 - rj[j]))) 
                                / (fPermFlow / (fFeedFlow + fRecycleFlow));
                // When gj is 0 the bracket equals 1 and ws_wf reduces to ds_df times feed over
                // concentrate; a feed of 100 and a concentrate of 25 scale the pair by 4.
                ws_wf[j] = ds_df[j] * fFeedFlow / fConcFlow 
                                        * (1.0 - fPermFlow * gj[j] * (1f + fRecycleFlow / fConcFlow) 
                                        / (fFeedFlow + fRecycleFlow + fRecycleFlow * fPermFlow * gj[j] / fConcFlow));
            }

            // Pairs are decoded back to molal ions before charge balancing; ChargeBalance then
            // replaces recycleIons with its result and yields the pH.
            double[] tFinalCMolal = Chemistry.DecodePairs(ws_wf, recycleIons, Globals.Temperature);

            float fpH = 0;
            recycleIons = StreamsHelper.ChargeBalance(tFinalCMolal, initialCMolal[0], fISTest, out fpH);

            int k = 0;
            WinflowsData.streams[recycleStream].PH = fpH;
            // Only the first 34 ion slots are copied, which matches the length of recycleIons.
            for (k = 0; k < 34; k++)
            	WinflowsData.streams[recycleStream].Ions[k] = recycleIons[k];
        }

        //These can be passed back to TFP by frmCalc_PrintDetail ----
        public static double[] DosingMassFlowRate = new double[6];
        /// <summary>
        /// These fields are static, so every caller shares one copy, and values persist between
        /// runs until they are overwritten.
        /// </summary>
        public static double nPermByPassFlow = 0;
        public static string CFNumFilter = string.Empty;
        public static string CFDP = string.Empty;
        public static string CFFPT = string.Empty;
        public static string CFFPT_GPM = string.Empty;
        public static string CFActualFlow = string.Empty;
        public static string CFOutput = string.Empty;
        public static string filterDetail = string.Empty;
        public static string dpDetail = string.Empty;

    }//End public class Calculation
}
