/*
 * Stores the inputs and calculated results of one calculation as plain read/write properties over
 * private fields. It contains no logic of its own. Inputs such as feed flow, concentration ratio
 * and safety factor sit beside separate calculated and original counterparts, and nothing here
 * keeps them in step, so callers must set and read each one themselves.
 */
using System.Data;

namespace WinflowsCalcDLL.Data
{
    public class FeedBleed
    {
        private bool isSafetyFator;
        private bool isFluxCalcuate;
        private double feedFlow;
        private double concRatio;
        private double retentateFlow;
        private double permeateFlow;
        private double calcFeedFlow;
        private double calcConcRatio;
        private double calcRetentateFlow;
        private double totalDiluentFlow;
        private double feedTS;
        private double retentateTS;
        private double calcAvgFlux;
        private int noLoop;
        private double totalArea;
        private double totalNoElement;
        private double calcSysRecovery;
        private double safetyFactor;
        private double passageAllow;
        private double sumSquaredDiff;
        private double originalSF;
        private double originalFeedFlow;
        private DataSet fBModule;
        private double calcPermeateFlow;

        /// <summary>
        /// Both flags start false. Every other field keeps its default, so a new instance reports
        /// zero flows, zero loops and a null FBModule until a caller assigns them.
        /// </summary>
        public FeedBleed()
        {
            IsSafetyFator = false;
            IsFluxCalcuate = false;
        }

        public double FeedFlow
        {
            get { return feedFlow; }
            set { feedFlow = value; }
        }

        public double ConcRatio
        {
            get { return concRatio; }
            set { concRatio = value; }
        }

        public double RetentateFlow
        {
            get { return retentateFlow; }
            set { retentateFlow = value; }
        }

        public double PermeateFlow
        {
            get { return permeateFlow; }
            set { permeateFlow = value; }
        }

        public double CalcFeedFlow
        {
            get { return calcFeedFlow; }
            set { calcFeedFlow = value; }
        }

        public double CalcConcRatio
        {
            get { return calcConcRatio; }
            set { calcConcRatio = value; }
        }

        public double CalcRetentateFlow
        {
            get { return calcRetentateFlow; }
            set { calcRetentateFlow = value; }
        }

        public double CalcPermeateFlow
        {
            get { return calcPermeateFlow; }
            set { calcPermeateFlow = value; }
        }

        public double TotalDiluentFlow
        {
            get { return totalDiluentFlow; }
            set { totalDiluentFlow = value; }
        }

        public double FeedTS
        {
            get { return feedTS; }
            set { feedTS = value; }
        }

        public double RetentateTS
        {
            get { return retentateTS; }
            set { retentateTS = value; }
        }

        public double CalcAvgFlux
        {
            get { return calcAvgFlux; }
            set { calcAvgFlux = value; }
        }

        /// <summary>
        /// NoLoop is an int while TotalNoElement is a double, and nothing here ties NoLoop to the
        /// row counts of the FBModule tables.
        /// </summary>
        public int NoLoop
        {
            get { return noLoop; }
            set { noLoop = value; }
        }

        public double TotalArea
        {
            get { return totalArea; }
            set { totalArea = value; }
        }

        public double TotalNoElement
        {
            get { return totalNoElement; }
            set { totalNoElement = value; }
        }

        public double CalcSysRecovery
        {
            get { return calcSysRecovery; }
            set { calcSysRecovery = value; }
        }

        public double SafetyFactor
        {
            get { return safetyFactor; }
            set { safetyFactor = value; }
        }

        public double PassageAllow
        {
            get { return passageAllow; }
            set { passageAllow = value; }
        }

        public double SumSquaredDiff
        {
            get { return sumSquaredDiff; }
            set { sumSquaredDiff = value; }
        }

        /// <summary>
        /// OriginalSF and OriginalFeedFlow are independent of SafetyFactor and FeedFlow. Setting
        /// one of a pair leaves the other unchanged, so keeping the starting values is up to the
        /// caller.
        /// </summary>
        public double OriginalSF
        {
            get { return originalSF; }
            set { originalSF = value; }
        }

        public bool IsSafetyFator
        {
            get { return isSafetyFator; }
            set { isSafetyFator = value; }
        }

        public bool IsFluxCalcuate
        {
            get { return isFluxCalcuate; }
            set { isFluxCalcuate = value; }
        }

        public double OriginalFeedFlow
        {
            get { return originalFeedFlow; }
            set { originalFeedFlow = value; }
        }

        /// <summary>
        /// Returns the stored reference itself, so changes made through it are visible to every
        /// holder of the same DataSet.
        /// </summary>
        public DataSet FBModule
        {
            get { return fBModule; }
            set { fBModule = value; }
        }
    }
}
