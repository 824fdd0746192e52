/*
 * Prepares the feed streams ahead of the reverse osmosis section and solves the steady-state mass
 * balance for four flowsheet layouts. ProcessStreamsTillROFeed runs the pretreatment chain in a
 * fixed order, and each step reads the stream the previous step wrote: split 0 into 1 and 2, dose
 * 2 into 3, strip 3 into 4, dose 4 into 5. Each Calculate*Flows method reads the first
 * FlowSpecification row and ROData rows, builds a square linear system with one unknown per
 * stream, and solves it in place with LUDecomposition followed by LUBackSubstitute. All of them
 * work on the shared static WinflowsData tables, and the flow solvers add a default
 * FlowSpecification row when that table is empty.
 */
using System;
using System.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public partial class Calculation
    {
        /// <summary>
        /// Changes shared stream state through StreamsHelper and ChemicalTreatment and writes
        /// dosing results back into the Dosing rows keyed 1 and 2. When a dosing flag is set, the
        /// matching Dosing row must exist, because Rows.Find returns null for a missing key and the
        /// indexer is then used on it.
        /// </summary>
        private static void ProcessStreamsTillROFeed()
        {
            // Receives the dose mass flow from each DoseStream call through its out parameter.
            // Both dosing points reuse it, so each result is copied out before the next call
            // overwrites it.
            double addedChemDose = 0;

            // "Zero" all fields of virgin streams
            StreamsHelper.ZeroStream(39);
            StreamsHelper.ZeroStream(40);
            StreamsHelper.ZeroStream(41);
            StreamsHelper.ZeroStream(42);
            StreamsHelper.ZeroStream(43);

            // The else branch passes percent mode true with a bypass of 0, in the same shape as
            // the enabled call, so the split of stream 0 into streams 1 and 2 is still carried
            // out.
            if (FlowsheetData.isFeedByPass)
                StreamsHelper.SplitStream(0, 1, 2,
                    Convert.ToBoolean(WinflowsData.FlowSpecification.Rows[0]["isByPassPercent"]), 
                    Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Bypass"]));
            else
                StreamsHelper.SplitStream(0, 1, 2, true, 0);

            // Dosing row 1 belongs to the first dosing point (stream 2 to 3) and row 2 to the
            // second (stream 4 to 5). The last DoseStream argument matches the row key.
            if (FlowsheetData.isFeedPreDose)
            {
                // DoseStream's return value is stored as AddedKGPCM, and its out value is the mass
                // flow. Find(1) is repeated for every column, and each value passes through
                // Utilities.GetValue before the int or float cast.
                WinflowsData.Dosing.Rows.Find(1)["AddedKGPCM"] = ChemicalTreatment.DoseStream(2, 3, 
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["chemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["DosingOption"]), 
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["targetpH"]), 
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["TotalHardness"]),
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["targetAlkalinity"]),
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["targetLSI"]), 
                        out addedChemDose, 1);

                // The same out value goes into both the table and slot 0 of DosingMassFlowRate, so
                // the two stay in step.
                WinflowsData.Dosing.Rows.Find(1)["FlowRateKGPS"] = addedChemDose;
                DosingMassFlowRate[0] = addedChemDose;
            }
            else
                ChemicalTreatment.DoseStream(2, 3, 0, 0, 0, 0, 0, 0, out addedChemDose, 1);

            if (FlowsheetData.isFeedStripper)
                ChemicalTreatment.StripStream(3, 4, 1, 
                    Convert.ToDouble(WinflowsData.Stripping.Rows.Find(1)["CO2Concentration"]),
                    Convert.ToDouble(WinflowsData.Stripping.Rows.Find(1)["H2SConcentration"]), 
                    Convert.ToDouble(WinflowsData.Stripping.Rows.Find(1)["NH3Concentration"]));
            else
                ChemicalTreatment.StripStream(3, 4, 1, 0, 0, 0);

            // Second dosing point, with the same pattern as the first but on row 2 and slot 1 of
            // DosingMassFlowRate. It reads the column ChemicalID where the first point reads
            // chemicalID; DataRow lookup by name falls back to a case-insensitive match.
            if (FlowsheetData.isFeedAfterDose)
            {
                WinflowsData.Dosing.Rows.Find(2)["AddedKGPCM"] = ChemicalTreatment.DoseStream(4, 5, 
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["ChemicalID"]),
                        (int)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["DosingOption"]), 
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["targetpH"]), 
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["TotalHardness"]),
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["targetAlkalinity"]),
                        (float)Utilities.GetValue(WinflowsData.Dosing.Rows.Find(2)["targetLSI"]), 
                        out addedChemDose, 2);

                WinflowsData.Dosing.Rows.Find(2)["FlowRateKGPS"] = addedChemDose;
                DosingMassFlowRate[1] = addedChemDose;
            }
            else
                ChemicalTreatment.DoseStream(4, 5, 0, 0, 0, 0, 0, 0, out addedChemDose, 2);
        }

        /// <summary>
        /// finds solution of single stage R0 system via LU decomposition
        /// </summary>
        /// <returns>array of streams (in kg/s) where element index (starting with 0) corresponds vertex index</returns>
        public static float[] CalculateSingleStageFlows()
        {
            // After back substitution, b holds the solved flow of each of the 19 streams; before
            // that it is the right-hand side. A has one equation per row and one stream per
            // column, so each row sets a linear relation among stream flows.
            float[] b = new float[19];
            float[,] A = new float[19, 19];

            //flows specified only by feed parameter - feed via concentrate, product or feed flowrate
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                // Adds a default specification row when none exists, so that Rows[0] below is
                // valid. This writes into the shared table, so later readers of FlowSpecification
                // see that row too.
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0,0, 0, 0, false, 0, true, 75, 75, 75,0,100,0,100 });
            }
            DataRow flowspec = WinflowsData.FlowSpecification.Rows[0];
            
            float splitF = 0, splitP = 0;
            // The ROData row with key 1 gives the value that fixes stream 11. SplitFlow is tried
            // first, and SplitProduct only when SplitFlow is zero. If there is no row, the value
            // stays 0 and b[17] forces stream 11 to zero.
            DataRow sp = WinflowsData.ROData.Rows.Find(1);
            if (sp != null)
                splitF = (float)Utilities.GetValue(sp["SplitFlow"]);
            
            if (splitF == 0)
                if (sp != null)
                    splitF = (float)Utilities.GetValue(sp["SplitProduct"]);

            // Row permutation record. LUDecomposition fills it and LUBackSubstitute reads it, so
            // both calls must get the same array.
            int[] indx = new int[19];

            /*** This section is a big boolean tree denoting which nodes are linked to each other.
             *** The boolean tree is arbitrary, and can be changed by the developer if the exact
             *** topology of the flowsheet is reconceptualized. If topology additions are desired,
             *** the matrix should be expanded to have more streams (i.e., A becomes a [][] array which
             *** contains all nodes).
             ***/
            A[0, 0] = 1;
            // Rows 0 to 14 are balances: each +1 or -1 marks a stream entering or leaving a node,
            // and the row sums to zero. For example, row 0 gives x0 - x1 - x2 = 0, so the feed
            // divides into streams 1 and 2, and row 1 gives x2 = x3.
            A[0, 1] = -1;
            A[0, 2] = -1;
            A[1, 2] = 1;
            A[1, 3] = -1;
            A[2, 3] = 1;
            A[2, 4] = -1;
            A[3, 4] = 1;
            A[3, 5] = -1;
            A[4, 5] = 1;
            A[4, 7] = 1;
            A[4, 6] = -1;
            // Row 5 splits stream 5 into 8 and 9: x8 + x9 - x5 = 0.
            A[5, 8] = 1;
            A[5, 9] = 1;
            A[5, 5] = -1;
            // Row 6 is the recovery equation. A Recovery1 of 75 gives 0.75·x5 - x9 = 0, so stream
            // 9 carries 75 percent of stream 5; through row 5, stream 8 carries the remaining 25
            // percent.
            A[6, 5] = (float)Utilities.GetValue(flowspec["Recovery1"]) / 100;
            A[6, 9] = -1;
            A[7, 9] = 1;
            A[7, 10] = -1;
            A[7, 11] = -1;
            A[8, 14] = 1;
            A[8, 10] = -1;
            A[9, 14] = 1;
            A[9, 15] = -1;
            A[10, 15] = 1;
            A[10, 16] = -1;
            A[11, 16] = 1;
            A[11, 1] = 1;
            A[11, 17] = -1;
            A[12, 11] = 1;
            A[12, 12] = -1;
            A[13, 12] = 1;
            A[13, 13] = -1;
            // Row 14 ties four streams together: x7 + x18 + x9 = x6.
            A[14, 7] = 1;
            A[14, 18] = 1;
            A[14, 6] = -1;
            A[14, 9] = 1;
            // Row 15 fixes recycle stream 7, either to an absolute Recycle value placed in b or,
            // in percent mode, relative to stream 8.
            A[15, 7] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[15] = (float)Utilities.GetValue(flowspec["Recycle"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle"])/100;
                // Percent mode gives x7 - r/(1 - r)·x8 = 0, so stream 7 is fraction r of x7 + x8.
                // With Recycle 20, r = 0.2, the coefficient is -0.25 and x7 = 0.25·x8, which is 20
                // percent of 1.25·x8.
                A[15, 8] = -recPerc / (1 - recPerc);
            }

            // Row 16 fixes bypass stream 1, either to an absolute ByPass value or, in percent
            // mode, to x1 = p/100·x0. A ByPass of 10 with a feed of 100 gives x1 = 10.
            A[16, 1] = 1;


            if (!Convert.ToBoolean(flowspec["isByPassPercent"]))
                b[16] = (float)Utilities.GetValue(flowspec["ByPass"]);
            else
                A[16, 0] = -(float)Utilities.GetValue(flowspec["ByPass"])/100;

            // Row 17 pins stream 11 to the split value read from ROData.
            A[17, 11] = 1;

            b[17] = splitF;

            // The final row is the one that sets the scale of the whole system. Flow Spec 1 fixes
            // feed stream 0, 0 fixes stream 17 to Product, and any other value fixes stream 18 to
            // Concentrate. The test is an exact float equality on the stored value.
            if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 1)
            {
                A[18, 0] = 1;
                b[18] = (float)Utilities.GetValue(flowspec["Feed"]);
            }
            else if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 0)
            {
                A[18, 17] = 1;
                b[18] = (float)Utilities.GetValue(flowspec["Product"]);
            }
            else
            {
                A[18, 18] = 1;
                b[18] = (float)Utilities.GetValue(flowspec["Concentrate"]);
            }

            // Both calls work in place: A is overwritten by its factors and b by the solution, so
            // b is returned as the stream flows.
            LUDecomposition(ref A, ref indx, 19);
            LUBackSubstitute(ref A, ref indx, ref b, 19);

            return b;
        }

        /// <summary>
        /// finds solution of two-stage R0/RC system via LU decomposition. Yields a valid flow map without topology-violating streams.
        /// </summary>
        /// <returns>array of streams (in kg/s) where element index (starting with 0) corresponds vertex index</returns>
        public static float[] CalculateTwoStageFlows()
        {
            // Same scheme as the single-stage solver, with 24 streams. Rows 0 to 6 match it.
            // Several later balances are written with the opposite signs, for example row 7: -x9 +
            // x10 + x11 = 0; only the zero sum matters, so this does not change the relation.
            float[] b = new float[24];
            float[,] A = new float[24, 24];

            //flows specified only by feed parameter - feed via concentrate, product or feed flowrate
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                // Adds a default row to the shared table when it is empty, so Rows[0] exists.
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75,0,100,0,100 });
            }
            DataRow flowspec = WinflowsData.FlowSpecification.Rows[0];

            float splitF = 0;
            // Same lookup as the single-stage solver: SplitFlow first, SplitProduct if that is
            // zero, and 0 if ROData has no row with key 1.
            DataRow sp = WinflowsData.ROData.Rows.Find(1);
            if (sp != null)
                splitF = (float)Utilities.GetValue(sp["SplitFlow"]);
                        
            if (splitF == 0)
                if (sp != null)
                    splitF = (float)Utilities.GetValue(sp["SplitProduct"]);

            // Permutation array shared by the two LU calls below.
            int[] indx = new int[24];

            /*** This section is a big boolean tree denoting which nodes are linked to each other.
             *** The boolean tree is arbitrary, and can be changed by the developer if the exact
             *** topology of the flowsheet is reconceptualized. If topology additions are desired,
             *** the matrix should be expanded to have more streams (i.e., A becomes a [][] array which
             *** contains all nodes).
             ***/

            A[0, 0] = 1;
            A[0, 1] = -1;
            A[0, 2] = -1;
            A[1, 2] = 1;
            A[1, 3] = -1;
            A[2, 3] = 1;
            A[2, 4] = -1;
            A[3, 4] = 1;
            A[3, 5] = -1;
            A[4, 5] = 1;
            A[4, 7] = 1;
            A[4, 6] = -1;
            A[5, 8] = 1;
            A[5, 9] = 1;
            A[5, 5] = -1;
            A[6, 5] = (float)Utilities.GetValue(flowspec["Recovery1"]) / 100;
            A[6, 9] = -1;
            A[7, 9] = -1;
            A[7, 10] = 1;
            A[7, 11] = 1;
            A[8, 14] = -1;
            A[8, 15] = 1;
            A[9, 15] = -1;
            A[9, 16] = 1;
            // Second recovery row. A Recovery2 of 75 gives x17 = 0.75·x16, and row 16 splits
            // stream 16 into 17 and 23.
            A[10, 16] = (float)Utilities.GetValue(flowspec["Recovery2"]) / 100;
            A[10, 17] = -1;
            A[11, 18] = 1;
            A[11, 10] = -1;
            A[11, 17] = -1;
            A[12, 18] = -1;
            A[12, 19] = 1;
            A[13, 19] = -1;
            A[13, 20] = 1;
            A[14, 20] = -1;
            A[14, 21] = 1;
            // Row 15 sums two streams: x22 = x1 + x21. Stream 22 is the one the Product
            // specification fixes.
            A[15, 1] = -1;
            A[15, 21] = -1;
            A[15, 22] = 1;
            A[16, 16] = -1;
            A[16, 17] = 1;
            A[16, 23] = 1;
            A[17, 14] = 1;
            A[17, 7] = 1;
            A[17, 6] = -1;
            A[17, 9] = 1;
            A[18, 11] = 1;
            A[18, 12] = -1;
            A[19, 12] = -1;
            A[19, 13] = 1;
            // Row 20 fixes stream 7 from Recycle, either absolute or as fraction r of x7 + x8, as
            // in the single-stage solver.
            A[20, 7] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[20] = (float)Utilities.GetValue(flowspec["Recycle"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle"])/100;
                A[20, 8] = -recPerc / (1 - recPerc);
            }

            // Row 21 fixes bypass stream 1, either absolute or as ByPass percent of stream 0.
            A[21, 1] = 1;
            if (!Convert.ToBoolean(flowspec["isByPassPercent"]))
                b[21] = (float)Utilities.GetValue(flowspec["ByPass"]);
            else
                A[21, 0] = -(float)Utilities.GetValue(flowspec["ByPass"])/100;

            // Row 22 pins stream 11 to the ROData split value.
            A[22, 11] = 1;

            b[22] = splitF;
            // Flow Spec selects feed stream 0, product stream 22 or concentrate stream 23 as the
            // fixed flow.
            if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 1)
            {
                A[23, 0] = 1;
                b[23] = (float)Utilities.GetValue(flowspec["Feed"]);
            }
            else if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 0)
            {
                A[23, 22] = 1;
                b[23] = (float)Utilities.GetValue(flowspec["Product"]);
            }
            else
            {
                A[23, 23] = 1;
                b[23] = (float)Utilities.GetValue(flowspec["Concentrate"]);
            }

            // In-place factorisation and solve; b then holds the 24 stream flows.
            LUDecomposition(ref A, ref indx, 24);
            LUBackSubstitute(ref A, ref indx, ref b, 24);

            return b;
        }

        /// <summary>
        /// finds solution of two-pass RO system via LU decomposition
        /// </summary>
        /// <returns>array of streams (in kg/s) where element index (starting with 0) corresponds vertex index</returns>
        public static float[] CalculateTwoPassFlows()
        {
            // 33 streams. ROData rows 1 and 2 are both read, and each tries SplitProduct first and
            // falls back to SplitFlow when that is zero. This is the reverse of the order in the
            // single- and two-stage solvers.
            float[] b = new float[33];
            float[,] A = new float[33, 33];

            //flows specified only by feed parameter - feed via concentrate, product or feed flowrate
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0, 0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            }
            DataRow flowspec = WinflowsData.FlowSpecification.Rows[0];

            float splitS1 = 0, splitS2 = 0;
            DataRow sp = WinflowsData.ROData.Rows.Find(1);
            if (sp != null)
                splitS1 = (float)Utilities.GetValue(sp["SplitProduct"]);
            
            // sp is reused for the row with key 2; a missing row leaves splitS2 at 0.
            sp = WinflowsData.ROData.Rows.Find(2);
            if (sp != null)
                splitS2 = (float)Utilities.GetValue(sp["SplitProduct"]);

            if (splitS1 == 0)
            {
                // Find is repeated here instead of reusing sp, because sp now refers to row 2.
                sp = WinflowsData.ROData.Rows.Find(1);
                if (sp != null)
                    splitS1 = (float)Utilities.GetValue(sp["SplitFlow"]);
            }

            if (splitS2 == 0)
            {
                sp = WinflowsData.ROData.Rows.Find(2);
                if (sp != null)
                    splitS2 = (float)Utilities.GetValue(sp["SplitFlow"]);
            }

            int[] indx = new int[33];

            /*** This section is a big boolean tree denoting which nodes are linked to each other.
             *** The boolean tree is arbitrary, and can be changed by the developer if the exact
             *** topology of the flowsheet is reconceptualized. If topology additions are desired,
             *** the matrix should be expanded to have more streams (i.e., A becomes a [][] array which
             *** contains all nodes).
             ***/
            // 1 = positive
            // -1 = negative
            // 0 = none
            A[0, 0] = 1;
            A[0, 1] = -1;
            A[0, 2] = -1;
            A[1, 2] = 1;
            A[1, 3] = -1;
            A[2, 3] = 1;
            A[2, 4] = -1;
            A[3, 4] = 1;
            A[3, 5] = -1;
            // Row 4 also includes stream 20: x6 = x5 + x7 + x20.
            A[4, 5] = -1;
            A[4, 7] = -1;
            A[4, 6] = 1;
            A[4, 20] = -1;
            A[5, 8] = -1;
            A[5, 9] = -1;
            A[5, 5] = 1;
            // First recovery: x9 = Recovery1/100·x5, and row 5 splits stream 5 into 8 and 9.
            A[6, 5] = (float)Utilities.GetValue(flowspec["Recovery1"]) / 100;
            A[6, 9] = -1;
            A[7, 9] = 1;
            A[7, 10] = -1;
            A[7, 11] = -1;
            A[8, 11] = 1;
            A[8, 12] = -1;
            A[9, 12] = 1;
            A[9, 13] = -1;
            A[10, 10] = 1;
            A[10, 14] = -1;
            A[11, 14] = 1;
            A[11, 15] = -1;
            A[12, 16] = 1;
            A[12, 17] = -1;
            A[12, 15] = -1;
            A[13, 15] = 1;
            A[13, 18] = -1;
            A[13, 23] = -1;
            // Second recovery: x23 = Recovery2/100·x15, and row 13 splits stream 15 into 18 and
            // 23.
            A[14, 15] = (float)Utilities.GetValue(flowspec["Recovery2"]) / 100;
            A[14, 23] = -1;
            A[15, 23] = 1;
            A[15, 24] = -1;
            A[15, 25] = -1;
            A[16, 25] = 1;
            A[16, 26] = -1;
            A[17, 26] = 1;
            A[17, 27] = -1;
            A[18, 24] = 1;
            A[18, 28] = -1;
            A[19, 28] = 1;
            A[19, 29] = -1;
            A[20, 29] = 1;
            A[20, 30] = -1;
            // Row 21 gives x31 = x1 + x30. Stream 31 is the one the Product specification fixes.
            A[21, 1] = -1;
            A[21, 30] = -1;
            A[21, 31] = 1;
            // Rows 22 to 24 balance the recycle junctions: x6 = x9 + x7 + x21, x16 = x23 + x17 +
            // x19, and x19 = x22 + x20.
            A[22, 6] = 1;
            A[22, 9] = -1;
            A[22, 7] = -1;
            A[22, 21] = -1;
            A[23, 16] = 1;
            A[23, 23] = -1;
            A[23, 17] = -1;
            A[23, 19] = -1;
            A[24, 19] = 1;
            A[24, 22] = -1;
            A[24, 20] = -1;
            // Row 25 gives concentrate stream 32 as x21 + x22.
            A[25, 21] = -1;
            A[25, 22] = -1;
            A[25, 32] = 1;
            // Rows 26 to 28 fix the three recycle streams 7, 17 and 20. A single isRecyclePercent
            // flag switches all three between absolute values in b and percent coefficients.
            A[26, 7] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[26] = (float)Utilities.GetValue(flowspec["Recycle"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle"])/100;
                A[26, 8] = -recPerc / (1 - recPerc);
            }

            // In percent mode the second recycle gives x17 = r/(1 - r)·x18, so stream 17 is
            // fraction r of x17 + x18.
            A[27, 17] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[27] = (float)Utilities.GetValue(flowspec["Recycle2"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle2"])/100;
                A[27, 18] = -recPerc / (1 - recPerc);
            }

            // The third recycle fixes stream 20, either absolute from Recycle3 or, in percent
            // mode, through a coefficient on stream 19.
            A[28, 20] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[28] = (float)Utilities.GetValue(flowspec["Recycle3"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle2"])/100;
                float recPerc2 = (float)Utilities.GetValue(flowspec["Recycle3"])/100;
                A[28, 19] = -recPerc2 / (1 - recPerc);
            }

            // Row 29 fixes bypass stream 1, either absolute or as ByPass percent of stream 0.
            A[29, 1] = 1;
            if (!Convert.ToBoolean(flowspec["isByPassPercent"]))
                b[29] = (float)Utilities.GetValue(flowspec["ByPass"]);
            else
                A[29, 0] = -(float)Utilities.GetValue(flowspec["ByPass"])/100;

            // Rows 30 and 31 pin stream 11 to the first split value and stream 25 to the second.
            A[30, 11] = 1;
            b[30] = splitS1;

            A[31, 25] = 1;
            b[31] = splitS2;

            // Flow Spec selects stream 0, 31 or 32 as the fixed flow.
            if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 1)
            {
                A[32, 0] = 1;
                b[32] = (float)Utilities.GetValue(flowspec["Feed"]);
            }
            else if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 0)
            {
                A[32, 31] = 1;
                b[32] = (float)Utilities.GetValue(flowspec["Product"]);
            }
            else
            {
                A[32, 32] = 1;
                b[32] = (float)Utilities.GetValue(flowspec["Concentrate"]);
            }

            // In-place solve; b is returned as the 33 stream flows.
            LUDecomposition(ref A, ref indx, 33);
            LUBackSubstitute(ref A, ref indx, ref b, 33);

            return b;
        }

        /// <summary>
        /// finds solution of three-pass RO system with feed recycling via LU decomposition
        /// </summary>
        /// <returns>array of streams (in kg/s) where element index (starting with 0) corresponds vertex index</returns>
        public static float[] CalculateThreePassFeedFlows()
        {
            // 43 streams and three recovery equations. The split lookup and the default-row
            // handling mirror the two-pass solver.
            float[] b = new float[43];
            float[,] A = new float[43, 43];

            //flows specified only by feed parameter - feed via concentrate, product or feed flowrate
            if (WinflowsData.FlowSpecification.Rows.Count == 0)
            {
                WinflowsData.FlowSpecification.Rows.Add(new object[] { 0,0, 0, 0, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100 });
            }
            // Rows[0] is valid here because of the default row added just above.
            DataRow flowspec = WinflowsData.FlowSpecification.Rows[0];

            float splitS1 = 0, splitS2 = 0;
            DataRow sp = WinflowsData.ROData.Rows.Find(1);
            if (sp != null)
                splitS1 = (float)Utilities.GetValue(sp["SplitProduct"]);
            sp = WinflowsData.ROData.Rows.Find(2);
            if (sp != null)
                splitS2 = (float)Utilities.GetValue(sp["SplitProduct"]);

            if (splitS1 == 0)
            {
                sp = WinflowsData.ROData.Rows.Find(1);
                if (sp != null)
                   splitS1 = (float)Utilities.GetValue(sp["SplitFlow"]);
            }

            if (splitS2 == 0)
            {
                sp = WinflowsData.ROData.Rows.Find(2);
                if (sp != null)
                    splitS2 = (float)Utilities.GetValue(sp["SplitFlow"]);
            }

            // Permutation array passed to both LU calls.
            int[] indx = new int[43];

            
            /*** This section is a big boolean tree denoting which nodes are linked to each other.
             *** The boolean tree is arbitrary, and can be changed by the developer if the exact
             *** topology of the flowsheet is reconceptualized. If topology additions are desired,
             *** the matrix should be expanded to have more streams (i.e., A becomes a [][] array which
             *** contains all nodes).
             ***/
            A[0, 0] = 1;
            A[0, 1] = -1;
            A[0, 2] = -1;
            A[1, 2] = 1;
            A[1, 3] = -1;
            A[2, 3] = 1;
            A[2, 4] = -1;
            A[3, 4] = 1;
            A[3, 5] = -1;
            // Row 4 gathers four streams: x6 = x5 + x7 + x35 + x39.
            A[4, 5] = -1;
            A[4, 7] = -1;
            A[4, 6] = 1;
            A[4, 35] = -1;
            A[4, 39] = -1;
            A[5, 8] = -1;
            A[5, 9] = -1;
            A[5, 5] = 1;
            A[6, 5] = (float)Utilities.GetValue(flowspec["Recovery1"]) / 100;
            A[6, 9] = -1;
            A[7, 9] = 1;
            A[7, 10] = -1;
            A[7, 11] = -1;
            A[8, 11] = 1;
            A[8, 12] = -1;
            A[9, 12] = 1;
            A[9, 13] = -1;
            A[10, 10] = 1;
            A[10, 14] = -1;
            A[11, 14] = 1;
            A[11, 15] = -1;
            A[12, 15] = -1;
            A[12, 16] = 1;
            A[12, 17] = -1;
            A[13, 15] = 1;
            A[13, 19] = -1;
            A[13, 18] = -1;
            // Second recovery: x19 = Recovery2/100·x15, and row 13 splits stream 15 into 18 and
            // 19.
            A[14, 15] = (float)Utilities.GetValue(flowspec["Recovery2"]) / 100;
            A[14, 19] = -1;
            A[15, 19] = 1;
            A[15, 20] = -1;
            A[15, 21] = -1;
            A[16, 21] = 1;
            A[16, 22] = -1;
            A[17, 22] = 1;
            A[17, 23] = -1;
            A[18, 20] = 1;
            A[18, 24] = -1;
            A[19, 24] = 1;
            A[19, 25] = -1;
            A[20, 27] = -1;
            A[20, 25] = -1;
            A[20, 26] = 1;
            A[21, 25] = 1;
            A[21, 28] = -1;
            A[21, 29] = -1;
            // Third recovery: x29 = Recovery3/100·x25, and row 21 splits stream 25 into 28 and 29.
            A[22, 25] = (float)Utilities.GetValue(flowspec["Recovery3"]) / 100;
            A[22, 29] = -1;
            A[23, 29] = 1;
            A[23, 30] = -1;
            A[24, 30] = 1;
            A[24, 31] = -1;
            A[25, 31] = 1;
            A[25, 32] = -1;
            // Row 26 gives x41 = x1 + x32. Stream 41 is the one the Product specification fixes.
            A[26, 41] = 1;
            A[26, 1] = -1;
            A[26, 32] = -1;
            // Rows 27 to 33 balance junctions and splitters. For example, row 29 splits stream 34
            // into 35 and 36, and row 33 gives x42 = x37 + x40.
            A[27, 6] = 1;
            A[27, 9] = -1;
            A[27, 7] = -1;
            A[27, 33] = -1;
            A[28, 16] = 1;
            A[28, 19] = -1;
            A[28, 17] = -1;
            A[28, 34] = -1;
            A[29, 34] = 1;
            A[29, 35] = -1;
            A[29, 36] = -1;
            A[30, 26] = 1;
            A[30, 29] = -1;
            A[30, 27] = -1;
            A[30, 38] = -1;
            A[31, 38] = 1;
            A[31, 39] = -1;
            A[31, 40] = -1;
            A[32, 37] = 1;
            A[32, 33] = -1;
            A[32, 36] = -1;
            A[33, 42] = 1;
            A[33, 37] = -1;
            A[33, 40] = -1;
            // Rows 34 to 38 fix five recycle streams, 7, 17, 35, 27 and 39, all switched by the
            // single isRecyclePercent flag.
            A[34, 7] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[34] = (float)Utilities.GetValue(flowspec["Recycle"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle"])/100;
                A[34, 8] = -recPerc / (1 - recPerc);
            }

            A[35, 17] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[35] = (float)Utilities.GetValue(flowspec["Recycle2"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle2"])/100;
                A[35, 18] = -recPerc / (1 - recPerc);
            }

            A[36, 35] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[36] = (float)Utilities.GetValue(flowspec["Recycle3"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle2"])/100;
                float recPerc2 = (float)Utilities.GetValue(flowspec["Recycle3"])/100;
                A[36, 34] = -recPerc2 / (1 - recPerc);
            }

            A[37, 27] = 1;

            // In percent mode the fourth recycle gives x27 = r/(1 - r)·x28, so stream 27 is
            // fraction r of x27 + x28. A Recycle4 of 50 gives a coefficient of -1, so x27 = x28.
            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[37] = (float)Utilities.GetValue(flowspec["Recycle4"]);
            else
            {
                float recPerc2 = (float)Utilities.GetValue(flowspec["Recycle4"])/100;
                A[37, 28] = -recPerc2 / (1 - recPerc2);
            }

            A[38, 39] = 1;

            if (!Convert.ToBoolean(flowspec["isRecyclePercent"]))
                b[38] = (float)Utilities.GetValue(flowspec["Recycle5"]);
            else
            {
                float recPerc = (float)Utilities.GetValue(flowspec["Recycle4"])/100;
                float recPerc2 = (float)Utilities.GetValue(flowspec["Recycle5"])/100;
                A[38, 38] = -recPerc2 / (1 - recPerc);
            }

            // Row 39 fixes bypass stream 1, either absolute or as ByPass percent of stream 0.
            A[39, 1] = 1;
            if (!Convert.ToBoolean(flowspec["isByPassPercent"]))
                b[39] = (float)Utilities.GetValue(flowspec["ByPass"]);
            else
                A[39, 0] = -(float)Utilities.GetValue(flowspec["ByPass"])/100;

            // Rows 40 and 41 pin stream 11 to splitS1 and stream 21 to splitS2.
            A[40, 11] = 1;
            b[40] = splitS1;

            A[41, 21] = 1;
            b[41] = splitS2;

            // Flow Spec selects stream 0, 41 or 42 as the fixed flow.
            if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 1)
            {
                A[42, 0] = 1;
                b[42] = (float)Utilities.GetValue(flowspec["Feed"]);
            }
            else if ((float)Utilities.GetValue(flowspec["Flow Spec"]) == 0)
            {
                A[42, 41] = 1;
                b[42] = (float)Utilities.GetValue(flowspec["Product"]);
            }
            else
            {
                A[42, 42] = 1;
                b[42] = (float)Utilities.GetValue(flowspec["Concentrate"]);
            }

            // In-place factorisation and solve; b then holds the 43 stream flows.
            LUDecomposition(ref A, ref indx, 43);
            LUBackSubstitute(ref A, ref indx, ref b, 43);

            return b;
        }

    }
}
