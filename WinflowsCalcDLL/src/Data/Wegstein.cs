/*
 * Drives a recycle loop towards convergence by comparing a guessed stream (nGuess) with the stream
 * calculated from it (nCalc) in the shared WinflowsData.streams array. Each call either reports
 * convergence or overwrites the guess stream with new values for the next flowsheet pass.
 * WegsteinM applies plain substitution on the first pass and Wegstein acceleration after that.
 * RecycleConvergence always applies plain substitution, but also tests totals, flow and pressure.
 * Both methods share XOld, YOld and the nWegIters counter, so one instance must be kept for a
 * whole loop and called once per pass until it returns true.
 */
using System;

namespace WinflowsCalcDLL.Data
{
    public class Wegstein
    {
        double[] static_Wegstein_Ynew = new double[34];
        /*C+C  The next parameters need to be retained */
        double[] YNew = new double[34];
        double[] YOld = new double[34];
        double[] XGuess = new double[34];
        double[] XNew = new double[34];
        double[] XOld = new double[34];
        double[] XNewTOT = new double[19];
        double[] YNewTOT = new double[19];

        int nWegIters;
        int nDirect = 2;
        /// <summary>
        /// This initializer value of 25 is replaced by 50 in the constructor, so each instance
        /// allows 50 passes.
        /// </summary>
        int nMaxIters = 25;
        double floatDamp = 1;
        double floatUBound = 0;
        double floatLBound = -1;
        double floatTolerance = 0.001;
        double floatIgnore = 0.01;

        double[] static_Wegstein_Yold = new double[34];
        double[] static_Wegstein_Xguess = new double[34];
        double[] static_Wegstein_Xnew = new double[34];
        double[] static_Wegstein_Xold = new double[34];

        public Wegstein()
        {
            // The counter starts at 1 so the first WegsteinM call takes the undamped substitution
            // branch, which needs no previous pass.
            nWegIters = 1;
            nDirect = 2;
            nMaxIters = 50;
            floatDamp = 1;
            floatUBound = 0;
            floatLBound = -1;
            floatTolerance = 0.001;
            floatIgnore = 0.01;

        }

        /// <summary>
        /// Setting this back to 1 restarts the loop with a substitution pass and resets the pass
        /// limit.
        /// </summary>
        public int WegIterations
        {
            get
            {
                return nWegIters;
            }
            set
            {
                nWegIters = value;
            }
        }

        public bool WegsteinM(int nGuess, int nCalc)
        {
            bool blnConvergence = false;
            double floatSlope = 0;
            double floatY = 0;
            double floatX = 0;
            double floatDampFactor = 0;
            int i;

            blnConvergence = true;
            // Both limits are reset on every call, so values set in the constructor are not what
            // the test uses.
            floatIgnore = 1.0E-16;
            floatTolerance = 1.0E-3;

            // Past the pass limit, error 2 is recorded and true is returned, which ends the
            // caller's loop even though the streams did not meet the tolerance.
            if (nWegIters > nMaxIters)
            {
                ErrorHelper.SetError(2);
                return blnConvergence;
            }

            XNew = StreamsHelper.GetStreamComposition(nGuess);
            YNew = StreamsHelper.GetStreamComposition(nCalc);

            for (i = 0; i < 34; i++)
            {
                // Components at or below floatIgnore are skipped. Otherwise the relative gap must
                // stay within 0.001: for X = 1.0005 and Y = 1.0, 0.0005 passes, while X = 1.002
                // fails and stops the scan.
                if (YNew[i] > floatIgnore)
                    if (Math.Abs((XNew[i] - YNew[i]) / YNew[i]) > floatTolerance)
                    {
                        blnConvergence = false;
                        break;
                    }
            }

            if (blnConvergence) return blnConvergence;

            // The bulk values are copied straight from the calculated stream; only the ion
            // composition gets accelerated.
            WinflowsData.streams[nGuess].Flow = (float)StreamsHelper.GetStreamFlow(nCalc);
            WinflowsData.streams[nGuess].Temperature = (float)StreamsHelper.GetStreamTemperature(nCalc);
            WinflowsData.streams[nGuess].Pressure = (float)StreamsHelper.GetStreamPressure(nCalc);
            WinflowsData.streams[nGuess].PH = (float)StreamsHelper.GetStreampH(nCalc);
            WinflowsData.streams[nGuess].SDI = (float)StreamsHelper.GetStreamSDI(nCalc);


            // With nDirect = 2, only pass 1 takes this branch. A factor of 1 makes each guess
            // equal to the calculated value YNew.
            if (nWegIters < nDirect)
            {
                if (nWegIters == 1)
                    floatDampFactor = 1.0;
                else
                    floatDampFactor = floatDamp;

                for (i = 0; i < 34; i++)
                    XGuess[i] = YNew[i] * floatDampFactor + XNew[i] * (1 - floatDampFactor);
            }
            else
            {
                for (i = 0; i < 34; i++)
                {
                    floatY = YNew[i] - YOld[i];
                    floatX = XNew[i] - XOld[i];

                    // A zero change in X would divide by zero, so a small step stands in for it.
                    if (floatX == 0)
                        floatX = 0.0001;

                    floatSlope = floatY / floatX;

                    // A slope of exactly 1 would make the denominator below zero.
                    if (floatSlope == 1)
                        floatSlope = 1.0001;

                    // q = s/(s-1) is clamped to [-1, 0], and the new guess is q·X + (1-q)·Y. For s
                    // = 0.2, q = -0.25, giving -0.25X + 1.25Y. For s = 2, q = 2 is clamped to 0,
                    // giving plain substitution, Y.
                    floatDampFactor = floatSlope / (floatSlope - 1);
                    /*C+C Apply checks for high and low bounds */
                    if (floatDampFactor > floatUBound) floatDampFactor = floatUBound;
                    if (floatDampFactor < floatLBound) floatDampFactor = floatLBound;
                    XGuess[i] = XNew[i] * floatDampFactor + YNew[i] * (1 - floatDampFactor);
                }
            }

            /*C+C         Allow for self-start */
            for (i = 0; i < 34; i++)
            {
                // The guesses are written into the guess stream, and this pass's X and Y are
                // stored, so the next call can form slopes from them.
                WinflowsData.streams[nGuess].Ions[i] = XGuess[i];
                XOld[i] = XNew[i];
                YOld[i] = YNew[i];
            }

            blnConvergence = false;
            nWegIters++;
            return blnConvergence;
        }

        public bool RecycleConvergence(int nGuess, int nCalc)
        {
            bool blnConvergence = false;
            double floatSlope = 0;
            double floatY = 0;
            double floatX = 0;
            double floatDampFactor = 0;

            int i;

            blnConvergence = true;
            floatIgnore = 1.0E-16;
            floatTolerance = 1.0E-3;

            if (nWegIters > nMaxIters)
            {
                ErrorHelper.SetError(2);
                return blnConvergence;
            }

            XNew = StreamsHelper.GetStreamComposition(nGuess);
            YNew = StreamsHelper.GetStreamComposition(nCalc);

            XNewTOT = StreamsHelper.GetTotalSpecies(XNew);
            YNewTOT = StreamsHelper.GetTotalSpecies(YNew);

            // Convergence is judged on the 19 species totals rather than on the 34 ion values.
            for (i = 0; i < 19; i++)
                if (YNewTOT[i] > floatIgnore)
                    if (Math.Abs(XNewTOT[i] - YNewTOT[i]) / YNewTOT[i] > floatTolerance)
                    {
                        blnConvergence = false;
                        break;
                    }

            double floatOldFlow;
            double floatNewFlow;
            floatOldFlow = StreamsHelper.GetStreamFlow(nGuess);
            floatNewFlow = StreamsHelper.GetStreamFlow(nCalc);
            
            // Flow is tested relative to the calculated flow. A zero calculated flow gives
            // infinity, which counts as not converged, unless the guess flow is also zero; then
            // the result is NaN, and the comparison is false.
            if (Math.Abs(floatOldFlow - floatNewFlow) /floatNewFlow > floatTolerance)
            {
                blnConvergence = false;
                System.Diagnostics.Debug.Print(floatNewFlow.ToString());
            }
            

            double floatOldPres;
            double floatNewPres;

            floatOldPres = StreamsHelper.GetStreamPressure(nGuess);
            floatNewPres = StreamsHelper.GetStreamPressure(nCalc);

            if (Math.Abs(floatOldPres - floatNewPres) / floatNewPres > floatTolerance)
            {
               
                blnConvergence = false;
            }

            if (blnConvergence) return blnConvergence;

            WinflowsData.streams[nGuess].Flow = (float)StreamsHelper.GetStreamFlow(nCalc);
            WinflowsData.streams[nGuess].Temperature = (float)StreamsHelper.GetStreamTemperature(nCalc);
            WinflowsData.streams[nGuess].Pressure = (float)StreamsHelper.GetStreamPressure(nCalc);
            WinflowsData.streams[nGuess].PH = (float)StreamsHelper.GetStreampH(nCalc);
            WinflowsData.streams[nGuess].SDI = (float)StreamsHelper.GetStreamSDI(nCalc);
            

            // This is plain substitution: the next guess is the calculated composition.
            for (i = 0; i < 34; i++)
            {
                XGuess[i] = YNew[i];
            }

            for (i = 0; i < 34; i++)
            {
                WinflowsData.streams[nGuess].Ions[i] = XGuess[i];
                // Keeping XOld and YOld current means a later WegsteinM call on the same instance
                // computes its slopes from this pass.
                XOld[i] = XNew[i];
                YOld[i] = YNew[i];
            }
            blnConvergence = false;
            nWegIters++;
            return blnConvergence;


        }





    }
}
