/*
 * Solves one pass of a staged membrane array and publishes the results to the shared stream table.
 * CalcArray is the entry point. LoadArray copies the pass's stored ROData into the private working
 * copy tempROData, and AssignArrayData seeds stage 0 from the feed stream. Each CalcBank then runs
 * ElementCalculation element by element and UpdateStage hands the concentrate to the next stage.
 * When no pressure is given, CalcArray adjusts the stage 0 feed pressure until CalcCurrentFlow
 * matches the required permeate. With permeate recycle on, an outer loop repeats until
 * RecycleConvergence accepts the recycled composition. SAVEARRAY then copies tempROData back and
 * calls UpdateStreamData.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using WinflowsCalcDLL.Utility;
using System.Data;
using System.Windows.Forms;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// All state is static and shared by the methods below, so they must run in the order CalcArray
    /// uses. LoadArray has to come first because every other method reads or writes tempROData.
    /// </summary>
    public static class ArrayCalculation
    {        
        /// <summary>
        /// Length of every ion-pair array and the bound of every pair loop in ElementCalculation.
        /// Convert.ToInt16 throws an OverflowException if MasterData.maxIonPair does not fit in a
        /// short.
        /// </summary>
        public static readonly short MAX_PAIRS = Convert.ToInt16(MasterData.maxIonPair);
        /// <summary>
        /// Counts stage solves. CalcBank increments it on every call and CalcArray resets it to 0,
        /// so after a solve it holds stages times sweeps, including repeated pressure iterations.
        /// </summary>
        public static int stagecounter = 0;
        public static bool bIonPairCalc = true;
        /// <summary>
        /// Feed pressure of the previous sweep in CalcArray. Together with fpSec, the previous
        /// total flow, it forms the older point of the secant step.
        /// </summary>
        private static float OldFeedPressure = 0.0f;        
        /// <summary>
        /// Running sum of all stage back pressures, added to on each pressure-solving call of
        /// CalcArray.
        /// </summary>
        private static float TotalPermeateBackPress = 0.0f;
        /// <summary>
        /// Feed SDI, set by AssignArrayData from the feed stream and passed to
        /// CalcsHelper.AValueCompaction for every element.
        /// </summary>
        private static float feedSDI = 0.0f;
        /// <summary>
        /// Scratch buffers for RecycleConvergence. The 34-slot arrays hold full ion compositions
        /// and the 19-slot arrays hold the totals that StreamsHelper.GetTotalSpecies returns.
        /// </summary>
        private static double[] YNew = new double[34];
        private static double[] YOld = new double[34];
        private static double[] XGuess = new double[34];
        private static double[] XNew = new double[34];
        private static double[] XOld = new double[34];
        private static double[] XNewTOT = new double[19];
        private static double[] YNewTOT = new double[19];
        /// <summary>
        /// Relative tolerance for the recycle test. Each RecycleConvergence call overwrites it with
        /// Globals.RecycleTolerance, so 0.001 only applies until the first call.
        /// </summary>
        private static float floatTolerance = 0.001f;
        /// <summary>
        /// A species whose calculated total is at or below this value is left out of the recycle
        /// test, which keeps the relative error from dividing by a near-zero total.
        /// </summary>
        private static float floatIgnore = 1e-16f;
        /// <summary>
        /// Recycle iteration number. CalcArray resets it to 1, and the value 1 selects the seeded
        /// guess for stream 54 instead of the last stage's computed permeate.
        /// </summary>
        private static int nWegIters = 1;
        /// <summary>
        /// Once nWegIters exceeds 20, RecycleConvergence stops iterating and reports convergence
        /// along with a warning.
        /// </summary>
        private static int nMaxIters = 20;
        public static ROData reportROData;
        /// <summary>
        /// Working copy of the pass being solved. It is rebuilt by LoadArray and written back to
        /// RODataHelper.roData only by SAVEARRAY.
        /// </summary>
        private static ROData tempROData;
        private const double MAX_RECOVERY = 0.96;
        /// <summary>
        /// Stage and module index 0. Stage 0 module 0 is where the feed enters and where the feed
        /// pressure is set.
        /// </summary>
        public const short BANK_1 = 0;
        public const short MOD_1 = 0;
        /// <summary>
        /// Element catalogue indexed by the result of MasterData.FindElement. It must be filled
        /// before CalcArray runs, because CalcBank and the area sums read it.
        /// </summary>
        public static ElementMaster[] elementInfo;
        /// <summary>
        /// Properties of the element type of the stage currently being solved. CalcBank fills it
        /// field by field, and ElementCalculation and PressureDrop read it.
        /// </summary>
        private static ElementMaster tempElementInfo;
        public const short MAX_ANION_PAIRS = 9;
        public const short MAX_CATION_PAIRS = 9;
        public const short MAX_MEMBRANETYPES = 3;            
        /// <summary>
        /// Stage capacity of a ROData. UpdateStage returns early when a pass reports more banks
        /// than this.
        /// </summary>
        public const short MAX_BANKS = 6;
        /// <summary>
        /// Ion slot count that matches the literal 34 used for every ion array and Array.Copy in
        /// this class.
        /// </summary>
        public const short MAX_IONS = 34;

        /// <summary>
        /// Builds a fresh tempROData from RODataHelper.roData[Pass]. Scalars are assigned and ion
        /// arrays are copied element by element, so solver writes never reach the stored pass until
        /// SAVEARRAY. The loop runs over the stored stage count, so the stored pass must not have
        /// more stages or modules than the new ROData allocates.
        /// </summary>
        public static void LoadArray(int Pass)
        {
            int iFeed,k;
            double[] fIsIon = new double[34]; //IS Ion

            // A new ROData on every call discards whatever the previous solve left in the working
            // copy.
            tempROData = new ROData(MAX_BANKS);

            tempROData.concStreamID = RODataHelper.roData[Pass].concStreamID;
            tempROData.feedPress = RODataHelper.roData[Pass].feedPress;
            tempROData.feedStreamID = RODataHelper.roData[Pass].feedStreamID;
            tempROData.fluxDecline = RODataHelper.roData[Pass].fluxDecline;
            tempROData.splitSpec = RODataHelper.roData[Pass].splitSpec;
            tempROData.splitFlow = RODataHelper.roData[Pass].splitFlow;
            tempROData.splitProduct = RODataHelper.roData[Pass].splitProduct;
            tempROData.ROMachModel = RODataHelper.roData[Pass].ROMachModel;
            tempROData.Temperature = RODataHelper.roData[Pass].Temperature;
            tempROData.numBanks = RODataHelper.roData[Pass].numBanks;
            tempROData.permFlow = RODataHelper.roData[Pass].permFlow;
            tempROData.permStreamID = RODataHelper.roData[Pass].permStreamID;
            tempROData.recovery = RODataHelper.roData[Pass].recovery;

            // Stage values copied here act as warm-start data. In particular, module flux, pH and
            // pressure become the first guesses in ElementCalculation.
            for (int i = 0; i < RODataHelper.roData[Pass].stage.Length; i++)
            {
                    tempROData.stage[i].age = RODataHelper.roData[Pass].stage[i].age;
                    tempROData.stage[i].aValue = RODataHelper.roData[Pass].stage[i].aValue;
                    tempROData.stage[i].backPress = RODataHelper.roData[Pass].stage[i].backPress;
                    tempROData.stage[i].boost = RODataHelper.roData[Pass].stage[i].boost;

                    // Turbo boost applies only to pass 0 and only when TurboOnStage is above 1.
                    // TurboOnStage counts stages from 1, so TurboOnStage = 2 adds
                    // Globals.TurboBoostPressure to stage[1].boost. SAVEARRAY does not copy boost
                    // back, so the addition never builds up across calls.
                    if (FlowsheetData.isTurbo)
                    {
                        if (Pass == 0)
                        {
                            if (Globals.TurboOnStage > 1)
                            {
                                if (i == Globals.TurboOnStage - 1)
                                {
                                    tempROData.stage[i].boost = RODataHelper.roData[Pass].stage[i].boost +
                                        Convert.ToSingle(Globals.TurboBoostPressure);
                                }
                            }
                        }
                    }                    

                    tempROData.stage[i].concFlow = RODataHelper.roData[Pass].stage[i].concFlow;
                    // Array.Copy with a fixed length of 34 requires both source and destination
                    // ion arrays to hold at least 34 slots, otherwise it throws.
                    Array.Copy(RODataHelper.roData[Pass].stage[i].concIons, tempROData.stage[i].concIons, 34);
                    tempROData.stage[i].concPress = RODataHelper.roData[Pass].stage[i].concPress;
                    tempROData.stage[i].interStageDP = RODataHelper.roData[Pass].stage[i].interStageDP;
                    tempROData.stage[i].dp = RODataHelper.roData[Pass].stage[i].dp;
                    tempROData.stage[i].aValue = RODataHelper.roData[Pass].stage[i].aValue;
                    tempROData.stage[i].bValue = RODataHelper.roData[Pass].stage[i].bValue;
                    tempROData.stage[i].elementID = RODataHelper.roData[Pass].stage[i].elementID;
                    tempROData.stage[i].feedFlow = RODataHelper.roData[Pass].stage[i].feedFlow;
                    Array.Copy(RODataHelper.roData[Pass].stage[i].feedIons, tempROData.stage[i].feedIons, 34);
                    tempROData.stage[i].feedPress = RODataHelper.roData[Pass].stage[i].feedPress;
                    
                    // Per-module results are copied as well, so a rerun of the same pass starts
                    // from the previous solution's fluxes, pressures and compositions.
                    for (int y = 0; y < RODataHelper.roData[Pass].stage[i].module.Length; y++)
                    {
                        tempROData.stage[i].module[y].beta = RODataHelper.roData[Pass].stage[i].module[y].beta;
                        Array.Copy(RODataHelper.roData[Pass].stage[i].module[y].concIons, tempROData.stage[i].module[y].concIons, 34);
                        tempROData.stage[i].module[y].concPH = RODataHelper.roData[Pass].stage[i].module[y].concPH;
                        
                        tempROData.stage[i].module[y].dp = RODataHelper.roData[Pass].stage[i].module[y].dp;
                        tempROData.stage[i].module[y].feedFlow = RODataHelper.roData[Pass].stage[i].module[y].feedFlow;
                        Array.Copy(RODataHelper.roData[Pass].stage[i].module[y].feedIons, tempROData.stage[i].module[y].feedIons, 34);
                        tempROData.stage[i].module[y].feedPH = RODataHelper.roData[Pass].stage[i].module[y].feedPH;
                        tempROData.stage[i].module[y].feedPress = RODataHelper.roData[Pass].stage[i].module[y].feedPress;
                        tempROData.stage[i].module[y].flux = RODataHelper.roData[Pass].stage[i].module[y].flux;
                        tempROData.stage[i].module[y].netPress = RODataHelper.roData[Pass].stage[i].module[y].netPress;
                        tempROData.stage[i].module[y].permFlow = RODataHelper.roData[Pass].stage[i].module[y].permFlow;
                        Array.Copy(RODataHelper.roData[Pass].stage[i].module[y].permIons, tempROData.stage[i].module[y].permIons, 34);
                        tempROData.stage[i].module[y].permPH = RODataHelper.roData[Pass].stage[i].module[y].permPH;
                        tempROData.stage[i].module[y].permTDS = RODataHelper.roData[Pass].stage[i].module[y].permTDS;
                    }
                    // Element and vessel counts set the loop bounds in CalcBank and UpdateStage
                    // and the flow scaling between per-vessel and per-stage values.
                    tempROData.stage[i].numElements = RODataHelper.roData[Pass].stage[i].numElements;
                    tempROData.stage[i].numVessels = RODataHelper.roData[Pass].stage[i].numVessels;
                    tempROData.stage[i].permFlow = RODataHelper.roData[Pass].stage[i].permFlow;
                    Array.Copy(RODataHelper.roData[Pass].stage[i].permIons, tempROData.stage[i].permIons, 34);
            }

            // Provisional temperature taken from the feed stream. CalcArray overrides it right
            // after, and AssignArrayData sets it again.
            Globals.Temperature = StreamsHelper.GetStreamTemperature(RODataHelper.GetROFeedStream(tempROData));

            iFeed = RODataHelper.GetRONumBanks(tempROData);
        }

        /// <summary>
        /// Seeds stage 0 and module (0,0) from the feed stream: composition, flow, pH for feed,
        /// permeate and concentrate, alkalinity, SDI, and a starting flux. CalcArray calls it once
        /// before the recycle loop and again at the start of every recycle iteration, so each
        /// iteration restarts from the current feed stream and from a fresh average-flux guess.
        /// </summary>
        public static void AssignArrayData(int pass)
        {
            int iFeed;
            double[] fIsIon = new double[34]; //IS Ion
            float fGrams = 0;
            // The feed stream id comes from the working copy, so this depends on LoadArray having
            // run.
            iFeed = RODataHelper.GetROFeedStream(tempROData);
            Globals.Temperature = StreamsHelper.GetStreamTemperature(iFeed);

            double[] tempFeedIons = StreamsHelper.GetStreamComposition(iFeed);
            // The composition is copied into a local array so that the same 34 values go to both
            // the stage and the first module.
            for (int i = 0; i < 34; i++)
                fIsIon[i] = tempFeedIons[i];

            RODataHelper.SetROStageFeedIons(ref tempROData, 0, fIsIon);
            RODataHelper.SetROModuleFeedIons(ref tempROData, 0, 0, fIsIon);
            
            // deFeedTDS holds the feed stream flow here. The name is kept as it stands.
            float deFeedTDS = StreamsHelper.GetStreamFlow(iFeed);

            // parameters needed for correction
            float deFeedTemp = (float)Chemistry.WeightPercentSolute(
                Chemistry.CalculateGramSolutePerKgWater(tempFeedIons));  // default
            
            // Converts the flow with solution density and solute weight percent: flow × density ×
            // (1 − wt%/100). For example, 100 with density 1.02 and 3.5 wt% gives 100 × 1.02 ×
            // 0.965 = 98.43. CalcCurrentFlow and UpdateStreamData apply the inverse division.
            deFeedTDS = (float)(deFeedTDS * (float)Chemistry.DensityFromMolal(
                deFeedTemp, Globals.Temperature) * (1 - 0.01 * deFeedTemp));
            

            // Stage values cover all vessels in the stage, while module values are per vessel. The
            // first module therefore gets the stage flow divided by the vessel count, so 98.43
            // over 10 vessels is 9.843 each. A zero vessel count gives infinity.
            RODataHelper.SetROStageFeedFlow(ref tempROData, 0, deFeedTDS);
            RODataHelper.SetROModuleFeedFlow(ref tempROData, 0, 0, deFeedTDS / RODataHelper.GetROStageVessels(tempROData, 0));

            // Target permeate as recovery percent of the converted feed: 98.43 at 75% recovery
            // gives 73.82.
            RODataHelper.SetROPermFlow(ref tempROData, deFeedTDS * RODataHelper.GetRORecovery(tempROData) / 100);
            // All three pH values start at the feed pH. They are only starting points, and
            // ElementCalculation replaces them with computed permeate and concentrate pH.
            RODataHelper.SetROModuleFeedPH(ref tempROData, BANK_1, MOD_1, StreamsHelper.GetStreampH(iFeed));
            RODataHelper.SetROModulePermPH(ref tempROData, BANK_1, MOD_1, StreamsHelper.GetStreampH(iFeed));
            RODataHelper.SetROModuleConcPH(ref tempROData, BANK_1, MOD_1, StreamsHelper.GetStreampH(iFeed));
            RODataHelper.SetROModuleFeedAlkalinity(ref tempROData, BANK_1, MOD_1, StreamsHelper.GetStreamAlkalinity(iFeed));

            // Kept in the static feedSDI because ElementCalculation has no stream id at hand and
            // reads it for the compaction correction.
            feedSDI = StreamsHelper.GetStreamSDI(iFeed);

            float A_Area = 0;
            
            // Total installed area summed over stages as element area × elements per vessel ×
            // vessels. For example, 37 × 6 × 10 = 2220 for one stage.
            for (int i = 0; i < RODataHelper.GetRONumBanks(tempROData); i++)
            {
                A_Area += (float)(Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(tempROData, i), "Area")) * 
                    (float)(RODataHelper.GetROStageElements(tempROData, i) * RODataHelper.GetROStageVessels(tempROData, i)));
            }
            double G_Va = 0;
            double G_Vw = 0;
            // G_Va is the water density at the current temperature, and G_Vw is a quadratic in
            // temperature. At 25 degrees G_Vw = 0.0076 − 0.000605 + 0.00012125 = 0.00711625.
            G_Va = Chemistry.CalculateH2ODensity(Globals.Temperature);
            
            G_Vw = 0.0076 - 0.0000242 * Globals.Temperature + 0.000000194 * 
                Convert.ToSingle(Math.Pow(Globals.Temperature, 2));
            // Combines both values into a percentage that reduces the permeate flow below before
            // it is spread over the area.
            float G_architecture = (float)(((1000 - G_Va) / (G_Va * G_Vw)));
            float fluxRef = 0;

            // Average flux over the whole array: (permeate stream flow + split flow) × 1000 × (1 −
            // G_architecture/100) ÷ total area. With a factor near 1, a flow of 50 and an area of
            // 2500 give 20. Zero area gives infinity.
            fluxRef = ((float)(StreamsHelper.GetStreamFlow(tempROData.permStreamID) + tempROData.splitFlow)) *
                1000 * ((1 - 0.01f * G_architecture)) / A_Area;

            // Only module (0,0) receives this guess. Later elements get their starting flux from
            // the element before them in ElementCalculation, or from the previous stage in
            // UpdateStage.
            RODataHelper.SetROModuleFlux(ref tempROData, 0, 0, fluxRef);
        }

        /// <summary>
        /// Solves one stage. It copies the stage's element properties into tempElementInfo, runs
        /// ElementCalculation on each element in feed-to-concentrate order, then calls UpdateStage
        /// to total the stage and pass its concentrate to the next stage. CalcArray must call it
        /// for stages in increasing order, because stage s + 1 reads the feed that UpdateStage(s)
        /// writes.
        /// </summary>
        public static void CalcBank(int pass, int stage, BackgroundWorker worker)
        {
            short elementIndex = 0;
            int iElementsPerStage = 0;
            // Index of the stage's element type in elementInfo. All property copies below use it.
            int i = MasterData.FindElement(tempROData.stage[stage].elementID);

            // Fields are copied one at a time into the single shared tempElementInfo, so the
            // values of the previously solved stage are replaced for every field listed.
            tempElementInfo.elementNumber = tempROData.stage[stage].elementID;
            tempElementInfo.A_PCoef = elementInfo[i].A_PCoef;                 
            tempElementInfo.aPCoefBreak = elementInfo[i].aPCoefBreak;
            tempElementInfo.HPElement = elementInfo[i].HPElement;
            tempElementInfo.minPInAoVsP = elementInfo[i].minPInAoVsP;

            tempElementInfo.coInPexpALowPLowT = elementInfo[i].coInPexpALowPLowT;
            tempElementInfo.c1InPexpALowPLowT = elementInfo[i].c1InPexpALowPLowT;
            tempElementInfo.coInPexpAHighPLowT = elementInfo[i].coInPexpAHighPLowT;
            tempElementInfo.c1InPexpAHighPLowT = elementInfo[i].c1InPexpAHighPLowT ;
            tempElementInfo.coInPexpALowPHighT = elementInfo[i].coInPexpALowPHighT;
            tempElementInfo.c1InPexpALowPHighT = elementInfo[i].c1InPexpALowPHighT;
            tempElementInfo.coInPexpAHighPHighT = elementInfo[i].coInPexpAHighPHighT;
            tempElementInfo.c1InPexpAHighPHighT = elementInfo[i].c1InPexpAHighPHighT;
            
            tempElementInfo.maxISInAc = elementInfo[i].maxISInAc;   
            tempElementInfo.constInAcVsIS = elementInfo[i].constInAcVsIS;   
            tempElementInfo.expInAcVsIS = elementInfo[i].expInAcVsIS;
            
            tempElementInfo.constantBVsP = elementInfo[i].constantBVsP;
            tempElementInfo.expBVsP = elementInfo[i].expBVsP;
            tempElementInfo.HighPvsTElem = elementInfo[i].HighPvsTElem;
            
            tempElementInfo.coinPvsT = elementInfo[i].coinPvsT;
            tempElementInfo.c1inPvsT = elementInfo[i].c1inPvsT;
            tempElementInfo.c2inPvsT = elementInfo[i].c2inPvsT;
            tempElementInfo.c3inPvsT = elementInfo[i].c3inPvsT;
            
            tempElementInfo.Area = elementInfo[i].Area;
            tempElementInfo.AValue = elementInfo[i].AValue;
            tempElementInfo.BValue = elementInfo[i].BValue;
            
            tempElementInfo.CompactionSlope = elementInfo[i].CompactionSlope;
            tempElementInfo.CrossSectionalArea = elementInfo[i].CrossSectionalArea;
            tempElementInfo.Diameter = elementInfo[i].Diameter;
            
            tempElementInfo.DPCoefficient = elementInfo[i].DPCoefficient;
            tempElementInfo.ReDPExp = elementInfo[i].ReDPExp;
            tempElementInfo.SherwoodA = elementInfo[i].SherwoodA;
            tempElementInfo.SherwoodB = elementInfo[i].SherwoodB;
            tempElementInfo.StandardIS = elementInfo[i].StandardIS;
            tempElementInfo.Type = elementInfo[i].Type;
            tempElementInfo.NANO_0 = elementInfo[i].NANO_0;

            tempElementInfo.minPinBEq = elementInfo[i].minPinBEq;

            // Only the temperature coefficient that applies at the current temperature is copied:
            // the below-25 one at exactly 25 degrees or less, the above-25 one otherwise.
            // ElementCalculation makes the same test, so it only reads the field refreshed here.
            if (Globals.Temperature <= 25)
                tempElementInfo.TempeCoefBelow25 = elementInfo[i].TempeCoefBelow25;
            else if (Globals.Temperature > 25)
                tempElementInfo.TempeCoefAbove25 = elementInfo[i].TempeCoefAbove25;               
            
            iElementsPerStage = RODataHelper.GetROStageElements(tempROData, stage);

            // Elements are solved in sequence because ElementCalculation seeds element + 1 with
            // this element's concentrate flow, ions, pressure and flux.
            for (elementIndex = 0; elementIndex < iElementsPerStage; elementIndex++)
            {
                ElementCalculation(pass, stage, elementIndex, worker);
            }
            // UpdateStage must follow the element loop, because it totals the per-element results
            // and sets the next stage's feed.
            UpdateStage(pass, stage);
            stagecounter++;
        }

        /// <summary>
        /// Solves one pass. When pressure is 0 or less, it searches for the stage 0 feed pressure
        /// that makes the total permeate flow match recovery × feed flow. When pressure is
        /// positive, it runs one sweep at that pressure. An outer loop repeats everything while
        /// permeate recycle has not converged. On success, and also on a failed pressure search,
        /// the working results go through SAVEARRAY.
        /// </summary>
        public static void CalcArray(int pass, ref bool boolflagFirstTime, ref float pressure, BackgroundWorker worker)
        {
            int iBanks = 0, i = 0;
            int ctr = 0;
            float deTotFlow = 0, deTotFeedFlow = 0, deTotPermFlow = 0, deRequiredFlow = 0,
                fpFirst = 0, fpSec = 0, deErrorAbsVal = 0, deRecycleFeedFlow = 0, deUpdatedFeedFlow = 0;

            stagecounter = 0;
            float fpCurrent = 0, deError = 0, deWeight = 0;
            float deSum = 0, deTotBackPressure = 0;            
            double[] fIon = new double[34];            
            double[] feedIons = new double[34];
            string sArrayBadMssg = null;
            string caption = null;
                        
            // Cap on pressure iterations in the inner search. Reaching it, or a NaN pressure that
            // forces ctr to 101, ends in the no-solution branch.
            short cc = 100;

            // Cleared at the start so a bad result from an earlier call does not carry over. Only
            // the two failure branches set it again.
            Globals.boolBadCalc = false;
            bool flagRecycleConverged = true;
          
            // LoadArray must run before AssignArrayData, because AssignArrayData reads the feed
            // stream id and vessel counts from tempROData.
            LoadArray(pass);
            worker.ReportProgress(7);

            AssignArrayData(pass);
            worker.ReportProgress(9);

            ctr = 0;
            // Relative flow tolerance. Flows match when |required − calculated| / required ≤
            // deWeight. For example, required 90 and calculated 89.5 give 0.0056, which matches at
            // a tolerance of 0.01.
            deWeight = Globals.MaxVariation;
            iBanks = RODataHelper.GetRONumBanks(tempROData);

            // parameters needed to correction
            float feedis = StreamsHelper.CalculateStreamIS(tempROData.stage[0].feedIons);
            
            // permguess is the recycled permeate composition used for comparison. On pass 0 it
            // starts from the estimate below, on other passes from zeros. RecycleConvergence
            // replaces it in place after each unconverged iteration.
            double[] permguess = new double[34];
            
            double[] permIonsCalculate = new double[19];
            float feedph = 0.0f;
            float permFlowCalc = 0.0f;

            // Temperature for the permeate estimate depends on the pass: stream 6 for pass 0,
            // stream 16 or 14 for pass 1 depending on isTwoStage, and stream 24 otherwise.
            // AssignArrayData inside the loop sets it again from the feed stream.
            if (pass == 0)
            {
                Globals.Temperature = WinflowsData.streams[6].Temperature;
            }
            else if (pass == 1)
            {
                if (FlowsheetData.isTwoStage)
                    Globals.Temperature = WinflowsData.streams[16].Temperature;
                else
                    Globals.Temperature = WinflowsData.streams[14].Temperature;
            }
            else
                Globals.Temperature = WinflowsData.streams[24].Temperature;
            

            // Only pass 0 estimates a last-stage permeate before solving. The estimate fills
            // stream 54 on the first recycle iteration. On other passes permFlowCalc stays 0 and
            // permguess stays zeros.
            if (pass == 0)
            {
                float deLastStageArea = 0.0f, totalArea = 0.0f;

                // Sums installed area over all stages and, separately, for the last stage alone,
                // as element area × elements per vessel × vessels. The estimate below uses both.
                for (int s = 0; s < iBanks; s++)
                {
                    int elementID = tempROData.stage[s].elementID;
                    float elementArea = elementInfo[MasterData.FindElement(elementID)].Area;
                    int numOfElementsPerVessel = tempROData.stage[s].numElements;
                    int numOfVesel = tempROData.stage[s].numVessels;
                    totalArea = totalArea + elementArea * numOfElementsPerVessel * numOfVesel;

                    if (s == iBanks - 1)
                    {
                        deLastStageArea = deLastStageArea + elementArea * numOfElementsPerVessel * numOfVesel;
                    }
                }

                // The estimate uses the stage 0 feed ions, pH and ionic strength, the recovery,
                // the permeate stream flow, and the last stage's element data and age. It sets
                // permFlowCalc through ref.
                double[] feedions = CalcsHelper.GuessPermeateLastStage(feedis, 
                    tempROData.stage[0].feedIons, 
                    tempROData.stage[0].module[0].feedPH, tempROData.recovery, 
                    StreamsHelper.GetStreamFlow(tempROData.permStreamID),
                    deLastStageArea, totalArea, 
                    elementInfo[MasterData.FindElement(tempROData.stage[iBanks - 1].elementID)].BValue,
                    elementInfo[MasterData.FindElement(tempROData.stage[iBanks - 1].elementID)].Type,                    
                    MasterData.FindElement(tempROData.stage[iBanks - 1].elementID),
                    tempROData.stage[iBanks - 1].age, tempROData.stage[iBanks - 1].bValue,
                    ref permFlowCalc);
                // The estimated values are decoded at the current temperature and then
                // charge-balanced below. The result becomes permguess, and its pH becomes feedph.
                permIonsCalculate = Chemistry.DecodePairs(feedions, permguess, Globals.Temperature);
                double deFeedTDS = tempROData.stage[0].feedIons[0];                
                // Slot 0 of the feed ions is what every ChargeBalance call in this class receives
                // as its hydrogen value.
                permguess = StreamsHelper.ChargeBalance(permIonsCalculate, deFeedTDS, feedis, out feedph);

            }

            // Reset per call, so each pass starts the recycle loop with the seeded guess rather
            // than a previous pass's count.
            nWegIters = 1;
            
            // Recycle loop. Without permeate recycle it runs once, because the check after
            // FLAGARRAYCALC breaks out.
            do
            {
                // First iteration: stream 54 takes the pass 0 estimate, with SDI 1 and the current
                // temperature.
                if (nWegIters == 1)
                {
                    if (FlowsheetData.isPermeateRecycle)
                    {
                        WinflowsData.streams[54].Flow = permFlowCalc;
                        Array.Copy(permguess, WinflowsData.streams[54].Ions, 34);
                        WinflowsData.streams[54].PH = feedph;                        
                        WinflowsData.streams[54].SDI = 1;
                        WinflowsData.streams[54].Temperature = Globals.Temperature;
                    }
                }
                else
                {
                    // Later iterations: stream 54 takes the last stage's computed permeate from
                    // the previous sweep.
                    if (FlowsheetData.isPermeateRecycle)
                    {
                        float deFeedTemp = (float)Chemistry.WeightPercentSolute(
                            Chemistry.CalculateGramSolutePerKgWater(tempROData.stage[iBanks - 1].permIons));

                        float wDensity = (float)Chemistry.DensityFromMolal(deFeedTemp,
                            Globals.Temperature);

                        // Converts the stage flow back to stream units with the inverse of
                        // AssignArrayData: flow ÷ density ÷ (1 − wt%/100). For example, 30 with
                        // density 1.0 and 0.05 wt% gives 30.015.
                        WinflowsData.streams[54].Flow = tempROData.stage[iBanks - 1].permFlow / wDensity
                            / (1 - 0.01f * deFeedTemp);
                        Array.Copy(tempROData.stage[iBanks - 1].permIons, WinflowsData.streams[54].Ions, 34);
                        // Activity coefficients are recomputed for the permeate ionic strength
                        // before the pH is formed from MasterData.PrincipalSpecies[0, 5]. Every pH
                        // calculation in this class follows the same order.
                        Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(tempROData.stage[iBanks - 1].permIons), Globals.Temperature, true);

                        // pH = −log10(slot 0 × PrincipalSpecies[0, 5]). For example, 1e-7 with a
                        // factor of 1 gives 7.
                        WinflowsData.streams[54].PH = -(float)Math.Log10(tempROData.stage[iBanks - 1].permIons[0] * MasterData.PrincipalSpecies[0, 5]);
                        WinflowsData.streams[54].SDI = 1;
                        WinflowsData.streams[54].Temperature = Globals.Temperature;
                    }
                }

                // With recycle on, streams 54 and 6 are mixed through stream 75. With recycle off,
                // stream 54's flow is zeroed so it adds nothing.
                if (FlowsheetData.isPermeateRecycle)
                {
                    StreamsHelper.MixStream(75, 54, 6);
                }
                else
                {
                    WinflowsData.streams[54].Flow = 0.0f;
                }

                // Re-seeds stage 0 from the feed stream after the mix and resets the module (0,0)
                // flux guess. Each recycle iteration therefore starts its own pressure search.
                AssignArrayData(pass);

                // Pressure search. It runs only when the caller passes no pressure; a positive
                // pressure goes to the fixed-pressure branch instead.
                if (pressure <= 0)
                {
                    Trace.WriteLine("TDS: " + Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(6)), 2).ToString());
                    // Calculate Permeate Back pressure
                    worker.ReportProgress(11);
                    // The feed flow for the target is read from the stream whose id is one below
                    // the RO feed stream id.
                    deTotFeedFlow = StreamsHelper.GetStreamFlow(RODataHelper.GetROFeedStream(tempROData) - 1);

                    // Required permeate = feed flow × recovery / 100. For example, 120 × 75 / 100
                    // = 90.
                    deRequiredFlow = deTotFeedFlow * tempROData.recovery / 100;
                    float deFpValue, deFpPrevValue, deErrorPrevVal = 0.0f, deFpSecVal;
                    float deFpHighMinPoint = 0.0f, deErrorHighMinPoint = 0.0f, deFpLowMaxpoint = 0.0f, deErrorLowMaxPoint = 0.0f;
                    bool boolCalcPermeateFlow = false;
                    int flagFpHighMin = 0, flagFpLowMax = 0;

                    // Adds every stage's back pressure to the static total, which is not reset
                    // within this method.
                    for (int i1 = 0; i1 < iBanks; i1++)
                        TotalPermeateBackPress = TotalPermeateBackPress + RODataHelper.GetROStageBackPress(tempROData, i1);

                    worker.ReportProgress(15);

                    deTotFlow = 0;

                    Stopwatch stopWatch = Stopwatch.StartNew();

                    // First sweep at the pressure currently stored on stage 0. If that pressure is
                    // 0, ElementCalculation solves module (0,0)'s pressure from its flux guess, so
                    // this sweep also produces a starting pressure.
                    for (int i2 = 0; i2 < iBanks; i2++)
                        CalcBank(pass, i2, worker);

                    // Total product permeate in stream units, after any recycled last-stage
                    // permeate has been removed.
                    deTotFlow = CalcCurrentFlow();

                    // float.Equals, unlike ==, treats NaN as equal to NaN. A failed flow sum is
                    // therefore caught here and counted as zero flow.
                    if (deTotFlow.Equals(float.NaN))
                        deTotFlow = 0;

                    // Reads back the pressure the sweep actually used, which may have been solved
                    // inside ElementCalculation.
                    fpFirst = RODataHelper.GetROStageFeedPress(tempROData, 0);

                    // Same relative test as the tolerance above. A match skips straight to the
                    // recycle check.
                    boolCalcPermeateFlow = (Math.Abs(deRequiredFlow - deTotFlow) / deRequiredFlow <= deWeight);

                    // Flow match, Terminate program                    
                    if (boolCalcPermeateFlow) { goto FLAGARRAYCALC; }

                    // Starts the bracket. A pressure that gives too much flow becomes the high
                    // point, and one that gives too little becomes the low point; each is stored
                    // with its flow.
                    if (deTotFlow > deRequiredFlow)
                    {
                        deFpHighMinPoint = fpFirst;
                        deErrorHighMinPoint = deTotFlow;
                        flagFpHighMin = 1;
                    }
                    else if (deTotFlow < deRequiredFlow)
                    {
                        deFpLowMaxpoint = fpFirst;
                        deErrorLowMaxPoint = deTotFlow;
                        flagFpLowMax = 1;
                    }

                    // initialize 
                    int deLastGoodElementCounter = 0;
                    // The loop below forms the area-weighted mean net driving pressure over all
                    // elements. Each element is weighted by its stage's area divided by the
                    // elements per vessel, so a stage of 2220 with 6 elements weighs each element
                    // at 370.
                    int deLastGoodPassCounter = 0;
                    double deNetDPSum = 0;
                    float deTotalArea = 0;
                    float deExtFeedArea = 0;
                    float deFeedElementArea = 0;
                    for (int stage = 0; stage < iBanks; stage++)
                    {
                        deLastGoodPassCounter = RODataHelper.GetROStageVessels(tempROData, stage);                        
                        deExtFeedArea = Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(tempROData, stage), "Area"));                        
                        deLastGoodElementCounter = RODataHelper.GetROStageElements(tempROData, stage) * deLastGoodPassCounter;
                        deFeedElementArea = deExtFeedArea * deLastGoodElementCounter;
                        deTotalArea = deTotalArea + deFeedElementArea;

                        for (int j = 0; j < RODataHelper.GetROStageElements(tempROData, stage); j++)
                        {
                            deNetDPSum = deNetDPSum + RODataHelper.GetROModuleNetPress(tempROData, stage, j) * deFeedElementArea / RODataHelper.GetROStageElements(tempROData, stage);                            
                        }
                    }

                    // Dividing by the total area turns the weighted sum into the mean net pressure
                    // that scales the first correction step.
                    deNetDPSum = deNetDPSum / deTotalArea;                    

                    // Ratio of required to calculated flow. A zero calculated flow gives infinity,
                    // which is set to 0.
                    float deAveRatio = deRequiredFlow / deTotFlow;
                    if (Double.IsInfinity(deAveRatio))
                        deAveRatio = 0;

                    // First correction: new pressure = p + (ratio − 1) × mean net pressure. For
                    // example, p 15, required 90, calculated 80 (ratio 1.125) and mean net 8 give
                    // 15 + 0.125 × 8 = 16.
                    deUpdatedFeedFlow = (float)(fpFirst + (deAveRatio - 1) * deNetDPSum);

                    // A negative step falls back to a 20% change. The else belongs to the inner
                    // if: ×1.2 when a low point exists, ×0.8 otherwise.
                    if (deUpdatedFeedFlow < 0)
                        if (flagFpLowMax == 1)
                            deUpdatedFeedFlow = fpFirst * 1.2f;
                        else
                            deUpdatedFeedFlow = fpFirst * 0.8f;

                    // Stores the previous point: fpSec takes the flow and OldFeedPressure the
                    // pressure. The secant formula below needs them.
                    fpSec = deTotFlow;
                    OldFeedPressure = fpFirst;
                    fpFirst = deUpdatedFeedFlow;
                    // The pressure goes on both the stage and module (0,0). ElementCalculation
                    // reads the module value, while UpdateStage and the pressure read-back use the
                    // stage value.
                    RODataHelper.SetROStageFeedPress(ref tempROData, 0, deUpdatedFeedFlow);
                    RODataHelper.SetROModuleFeedPress(ref tempROData, 0, 0, deUpdatedFeedFlow);

                    deTotFlow = 0;

                    worker.ReportProgress(30);
                    // Calculate the new Flow
                    for (int stage = 0; stage < iBanks; stage++)
                    {
                        CalcBank(pass, stage, worker);
                    }


                    // Second sweep at the corrected pressure.
                    deTotFlow = CalcCurrentFlow();

                    if (deTotFlow.Equals(float.NaN))
                        deTotFlow = 0;

                    boolCalcPermeateFlow = (Math.Abs(deRequiredFlow - deTotFlow) / deRequiredFlow <= deWeight);
                    fpFirst = RODataHelper.GetROStageFeedPress(tempROData, 0);

                    // Flow match, Terminate program                    
                    if (boolCalcPermeateFlow) { goto FLAGARRAYCALC; }

                    // Bracket update. Among pressures with too much flow, the one with the
                    // smallest flow is kept. Among pressures with too little flow, the one with
                    // the largest flow is kept. Both are the points closest to the target from
                    // each side.
                    if (deTotFlow > deRequiredFlow)
                    {                        
                        if (flagFpHighMin == 0)
                        {
                            deFpHighMinPoint = fpFirst;
                            deErrorHighMinPoint = deTotFlow;
                            flagFpHighMin = 1;
                        }
                        else
                        {
                            if (deTotFlow < deErrorHighMinPoint)
                            {
                                deFpHighMinPoint = fpFirst;
                                deErrorHighMinPoint = deTotFlow;
                            }
                        }
                    }
                    else if (deTotFlow < deRequiredFlow)
                    {
                        if (flagFpLowMax == 0)
                        {
                            deFpLowMaxpoint = fpFirst;
                            deErrorLowMaxPoint = deTotFlow;
                            flagFpLowMax = 1;
                        }
                        else
                        {
                            if (deTotFlow > deErrorLowMaxPoint)
                            {
                                deFpLowMaxpoint = fpFirst;
                                deErrorLowMaxPoint = deTotFlow;
                            }
                        }
                    }
                    // A low point at a higher pressure than the high point means flow did not rise
                    // with pressure. The low point is dropped and the step falls back to the
                    // secant.
                    if ((deFpLowMaxpoint > deFpHighMinPoint) && (flagFpHighMin == 1))
                    {
                        deFpLowMaxpoint = 0;
                        deErrorLowMaxPoint = 0;
                        flagFpLowMax = 0;
                    }

                    // With both sides bracketed, the next pressure is interpolated linearly
                    // between them: pH + (required − fH) × (pH − pL) / (fH − fL). For example,
                    // 18→95 and 14→85 with 90 required give 18 − 5 × 4 / 10 = 16. Without a
                    // bracket, the secant uses the last two sweeps: 16→92 and 15→80 give 16 − 2 ×
                    // 1 / 12 ≈ 15.83.
                    if ((flagFpHighMin > 0) && (flagFpLowMax > 0))
                    {
                        deUpdatedFeedFlow = deFpHighMinPoint + (deRequiredFlow - deErrorHighMinPoint) *
                            (deFpHighMinPoint - deFpLowMaxpoint) / (deErrorHighMinPoint - deErrorLowMaxPoint);
                    }
                    else
                        deUpdatedFeedFlow = (float)(fpFirst + (deRequiredFlow - deTotFlow) * 
                            (fpFirst - OldFeedPressure) / (deTotFlow - fpSec));

                    // A negative or infinite step, for example when two sweeps gave equal flow, is
                    // replaced by a 20% move toward the target.
                    if ((deUpdatedFeedFlow < 0) || (float.IsInfinity(deUpdatedFeedFlow)))
                    {
                        if (deTotFlow > deRequiredFlow)
                            deUpdatedFeedFlow = fpFirst * 0.8f;
                        else
                            deUpdatedFeedFlow = fpFirst * 1.2f;
                    }

                    // Shifts history so the just-solved sweep becomes the older secant point. The
                    // deErrorPrevVal and deFpPrevValue values set here are not read afterwards.
                    deErrorPrevVal = fpSec;
                    fpSec = deTotFlow;
                    deFpPrevValue = OldFeedPressure;
                    OldFeedPressure = fpFirst;

                    fpFirst = deUpdatedFeedFlow;

                    Stopwatch sw_calcFluxSolvePressure = new Stopwatch();

                    sw_calcFluxSolvePressure.Start();
                    // ctr counts inner iterations and also drives the progress value. The NaN
                    // branch sets it past cc to force the failure report.
                    ctr = 0;

                    do
                    {
                        // Reported progress runs from 18 upward with each iteration.
                        worker.ReportProgress(ctr + 3 + 15);

                        deTotFlow = 0;
                        // Applies the proposed pressure to the stage and module (0,0) before each
                        // full sweep, as in the first correction.
                        RODataHelper.SetROStageFeedPress(ref tempROData, 0, deUpdatedFeedFlow);
                        RODataHelper.SetROModuleFeedPress(ref tempROData, 0, 0, deUpdatedFeedFlow);

                        for (int i17 = 0; i17 < iBanks; i17++)
                            CalcBank(pass, i17, worker);

                        deTotFlow = CalcCurrentFlow();

                        if (deTotFlow.Equals(float.NaN))
                            deTotFlow = 0;

                        // Reads the stage pressure back, because only the stored value reflects
                        // what the sweep used.
                        fpFirst = RODataHelper.GetROStageFeedPress(tempROData, 0); 
                        boolCalcPermeateFlow = (Math.Abs(deRequiredFlow - deTotFlow) / 
                            deRequiredFlow <= deWeight);

                        if (boolCalcPermeateFlow) break;

                        // Same bracket bookkeeping as after the second sweep, repeated on every
                        // inner iteration.
                        if (deTotFlow > deRequiredFlow)
                        {
                            if (flagFpHighMin == 0)
                            {
                                deFpHighMinPoint = fpFirst;
                                deErrorHighMinPoint = deTotFlow;
                                flagFpHighMin = 1;
                            }
                            else
                            {
                                if (deTotFlow < deErrorHighMinPoint)
                                {
                                    deFpHighMinPoint = fpFirst;
                                    deErrorHighMinPoint = deTotFlow;
                                }
                            }
                        }
                        else if (deTotFlow < deRequiredFlow)
                        {
                            if (flagFpLowMax == 0)
                            {
                                deFpLowMaxpoint = fpFirst;
                                deErrorLowMaxPoint = deTotFlow;
                                flagFpLowMax = 1;
                            }
                            else
                            {
                                if (deTotFlow > deErrorLowMaxPoint)
                                {
                                    deFpLowMaxpoint = fpFirst;
                                    deErrorLowMaxPoint = deTotFlow;
                                }
                            }
                        }
                        if ((deFpLowMaxpoint > deFpHighMinPoint) && (flagFpHighMin == 1))
                        {
                            deFpLowMaxpoint = 0;
                            deErrorLowMaxPoint = 0;
                            flagFpLowMax = 0;
                        }

                        // Same choice as before: interpolate between the bracket points, or use
                        // the secant on the last two sweeps.
                        if ((flagFpHighMin > 0) && (flagFpLowMax > 0))
                        {
                            deUpdatedFeedFlow = deFpHighMinPoint + (deRequiredFlow - 
                                deErrorHighMinPoint) * (deFpHighMinPoint - deFpLowMaxpoint) /
                                (deErrorHighMinPoint - deErrorLowMaxPoint);
                        }
                        else
                            deUpdatedFeedFlow = (float)(fpFirst + (deRequiredFlow - deTotFlow) * 
                                (fpFirst - OldFeedPressure) / (deTotFlow - fpSec));

                        // A negative proposal, or a proposal equal to the current point with
                        // unchanged flow, means the search has stalled. The bracket is cleared and
                        // a plain 20% step restarts it.
                        if (deUpdatedFeedFlow < 0 || (deUpdatedFeedFlow == fpFirst && deTotFlow == fpSec))
                        {
                            deFpLowMaxpoint = 0;
                            deErrorLowMaxPoint = 0;
                            flagFpLowMax = 0;
                            flagFpHighMin = 0;
                            deFpHighMinPoint = 0;
                            deErrorHighMinPoint = 0;

                            if (deTotFlow > deRequiredFlow)
                                deUpdatedFeedFlow = fpFirst * 0.8f;
                            else if (deTotFlow < deRequiredFlow)
                                deUpdatedFeedFlow = fpFirst * 1.2f;
                        }
                        // An infinite proposal falls back to the midpoint of the stored bracket
                        // pressures.
                        if (float.IsInfinity(deUpdatedFeedFlow))
                        {
                            deUpdatedFeedFlow = (deFpHighMinPoint + deFpLowMaxpoint) / 2;
                        }
                        // A NaN proposal cannot recover. Setting ctr to 101 exceeds cc and sends
                        // the method into the no-solution branch.
                        if (deUpdatedFeedFlow.Equals(float.NaN))
                        {
                            ctr = 101;
                            break;
                        }

                        // Advances history for the next secant step and counts the iteration. The
                        // loop exits once ctr passes cc.
                        deErrorPrevVal = fpSec;
                        fpSec = deTotFlow;
                        deFpPrevValue = OldFeedPressure;
                        OldFeedPressure = fpFirst;
                        ctr++;
                        if (ctr > cc)
                            break;
                    } while (!boolCalcPermeateFlow);

                    // No solution within the iteration cap. The user is told unless the call came
                    // through the web service, a warning is recorded, boolBadCalc is set, and the
                    // last results are still saved and published. The return skips the recycle
                    // loop.
                    if (ctr >= cc)
                    {
                        sw_calcFluxSolvePressure.Stop();
                        Console.WriteLine("2 Elapsed Time is {0} ms",
                            sw_calcFluxSolvePressure.ElapsedMilliseconds);

                        if (Globals.cmbLanguage == "English")
                        {
                            sArrayBadMssg = "WinFlows is unable to converge to a solution. Try using the Auto Design feature, or try changing the array recoveries and or flow rates. The Explorer will display the last calculation results, which are likely invalid.";
                            caption = "! - No Solution";
                        }
                        else
                        {
                            sArrayBadMssg = "WinFlows 无法得到计算结果，请尝试使用自动设计功能，或更改膜堆回收率和/或流量。浏览器将显示最新的计算结果（有可能无效）。";
                            caption = "! — 无结果";
                        }

                        // The message box is suppressed for web-service calls, so those callers
                        // see only the warning code and boolBadCalc.
                        if (!Globals.isWebServiceCall)
                            MessageBox.Show(sArrayBadMssg, caption);

                        ErrorHelper.SetError((int)Errors.Warnings.eNoSolution);
                        Globals.boolBadCalc = true;
                        SAVEARRAY(pass);
                        return;
                    }

                    deTotPermFlow = 0;
                    deSum = 0;

                    // Sums only negative stage concentrate pressures, reusing deTotPermFlow as the
                    // per-stage value. Any negative pressure means the pressure drop used up the
                    // feed pressure.
                    for (i = 0; i < iBanks; i++)
                    {
                        deTotPermFlow = RODataHelper.GetROStageConcPress(tempROData, i);
                        if (deTotPermFlow < 0)
                            deSum = deSum + deTotPermFlow;
                    }

                    // Design failure. For the English or Chinese language, outside the Argo
                    // calculator, a message is built; in any other case sArrayBadMssg stays null
                    // and no box appears. The warning, boolBadCalc, save and return happen
                    // regardless.
                    if (deSum < 0)
                    {
                        if (Globals.cmbLanguage == "English" && !FlowsheetData.isArgoCalculator)
                        {
                            sArrayBadMssg = "The Feed flow is too great for the number of vessels in Pass " +
                                (pass + 1).ToString() + ".\n The DP exceeds the Feed Pressure necessary to provide the desired permeate flow. \nPlease re-do your Array or use the Auto Design function for assistance.";
                            caption = "Bad Design or Calculation Error";
                        }
                        else if (Globals.cmbLanguage == "Chinese" && !FlowsheetData.isArgoCalculator)
                        {
                            sArrayBadMssg = "进水流量相对级中的膜壳数量过大" +
                                (pass + 1).ToString() + "。\n DP 超出了达到所需产水流量所必需的进水压力。\n如需获得帮助,请重新排列膜堆或使用自动设计功能。";
                            caption = "设计错误或计算错误";
                        }

                        if (!Globals.isWebServiceCall && sArrayBadMssg != null)
                            MessageBox.Show(sArrayBadMssg, caption);
                        ErrorHelper.SetError((int)Errors.Warnings.eNoSolution);  
                        Globals.boolBadCalc = true;                        
                        SAVEARRAY(pass);
                        return;
                    }
                }
                else
                {
                    // Fixed pressure: it is set on the RO data, the stage and module (0,0), and
                    // one sweep runs without any flow matching.
                    RODataHelper.SetROFeedPress(ref tempROData, pressure);
                    RODataHelper.SetROStageFeedPress(ref tempROData, 0, pressure);
                    RODataHelper.SetROModuleFeedPress(ref tempROData, 0, 0, pressure);

                    for (int bank = 0; bank < RODataHelper.GetRONumBanks(tempROData); bank++)
                        CalcBank(pass, bank, worker);
                }

            // Both successful matches jump here. Without recycle the loop ends; otherwise the last
            // stage's permeate is compared with permguess.
            FLAGARRAYCALC:

                if (!FlowsheetData.isPermeateRecycle)
                {
                    break;
                }

                // RecycleConvergence also overwrites permguess with the calculated permeate when
                // it returns false, so the next comparison is against this iteration's result.
                flagRecycleConverged = RecycleConvergence(permguess, tempROData.stage[iBanks - 1].permIons);
            } while (!flagRecycleConverged);
          
            // Recomputes the total flow before saving. SAVEARRAY and UpdateStreamData then publish
            // the pass.
            deTotFlow = CalcCurrentFlow();
            SAVEARRAY(pass);
        }

        /// <summary>
        /// Compares the guessed recycle composition (nGuess) with the computed one (nCalc) species
        /// by species. A species fails when |guess − calc| / calc exceeds the tolerance; for
        /// example, 0.0102 against 0.0100 gives 0.02, which fails at 0.001. When it fails, nGuess
        /// is replaced by nCalc in place, a plain substitution step, and nWegIters advances.
        /// </summary>
        public static bool RecycleConvergence(double[] nGuess, double[] nCalc)
        {
            bool bRecycleConvergence = false;

            bRecycleConvergence = true;

            // Both limits are reset on every call, so the static defaults only matter before the
            // first call.
            floatIgnore = 0.0000000000000001f;
            floatTolerance = Globals.RecycleTolerance;

            // After more than nMaxIters iterations it gives up. It records the eSilicaRefused
            // warning and returns true so CalcArray's loop ends.
            if (nWegIters > nMaxIters)
            {
                ErrorHelper.SetError((int)Errors.Warnings.eSilicaRefused);
                return bRecycleConvergence;
            }
            else
            {
                Array.Copy(nGuess, XNew, 34);
                Array.Copy(nCalc, YNew, 34);
                // Compares the 19 totals rather than the 34 ion slots.
                XNewTOT = StreamsHelper.GetTotalSpecies(XNew);
                YNewTOT = StreamsHelper.GetTotalSpecies(YNew);
                for (int i = 0; i < 19; i++)
                {
                    // Only species above the ignore threshold count. A species absent from the
                    // calculated permeate therefore cannot block convergence.
                    if (YNewTOT[i] > floatIgnore)
                    {
                        if (Math.Abs(XNewTOT[i] - YNewTOT[i]) / YNewTOT[i] > floatTolerance)
                        {
                            bRecycleConvergence = false;
                            break;
                        }
                    }

                }
                // Converged when no counted species failed. The buffers and the guess are left
                // untouched.
                if (bRecycleConvergence) return bRecycleConvergence;

                // The calculated composition becomes the new guess and is written back through
                // nGuess. The previous guess and result are kept in XOld and YOld.
                for (int i = 0; i < 34; i++) { XGuess[i] = YNew[i]; }

                for (int i = 0; i < 34; i++)
                {
                    nGuess[i] = XGuess[i];

                    XOld[i] = XNew[i];
                    YOld[i] = YNew[i];
                }

                bRecycleConvergence = false;
                nWegIters++;
                
                return bRecycleConvergence;
            }
        }

        /// <summary>
        /// Mixes the stage permeates into one product stream and returns its flow in stream units.
        /// Ionic strength, species totals and alkalinity are weighted by stage permeate flow, and
        /// pH by alkalinity × flow. The mix is charge-balanced only to get its weight percent,
        /// which converts the summed flow with the density correction.
        /// </summary>
        private static float CalcCurrentFlow()
        {
            int bankCount = tempROData.numBanks;
            float QP = 0, CC = 0, PH = 0, alc_P = 0, totalQp_Alc_ph = 0, deQp = 0, sSDI = 0;
            double alc = 0;
            double[] pIsIon = new double[34];
            double[] tempArray = new double[19];
            double[] permIonsPass = new double[19];
            double[] permIonsCalculate = new double[19];

            for (int i = 0; i < bankCount; i++)
            {
                // With permeate recycle and RecycleStagePermID equal to 2, the last stage's
                // permeate is recycled rather than produced, so it is left out of the product
                // total.
                if (i == (bankCount - 1) && FlowsheetData.isPermeateRecycle && FlowsheetData.RecycleStagePermID == 2)
                    continue;
                else
                {
                    Array.Copy(RODataHelper.GetROStagePermIons(tempROData, i), pIsIon, 34);
                    QP = RODataHelper.GetROStagePermFlow(tempROData, i); 

                    // Stages with no permeate are skipped entirely, so their zero hydrogen slot
                    // never reaches the logarithm below.
                    if (QP > 0)
                    {
                        // Stage pH from slot 0 and the factor PrincipalSpecies[0, 5], computed the
                        // same way as for stream 54.
                        float tempPH = (float)(-Math.Log10(pIsIon[0] * MasterData.PrincipalSpecies[0, 5]));
                        CC = CC + StreamsHelper.CalculateStreamIS(pIsIon) * QP;
                        StreamsHelper.GetStreamAlkalinity(pIsIon, out alc);
                        alc_P = alc_P + (float)alc * QP;
                        totalQp_Alc_ph = totalQp_Alc_ph + (float)alc * tempPH * QP;
                        deQp = deQp + QP;
                        tempArray = StreamsHelper.GetTotalSpecies(pIsIon);
                        for (int y = 0; y < 19; y++)
                            permIonsCalculate[y] = permIonsCalculate[y] + tempArray[y] * QP;
                    }
                }
            }
            //Update chemical parameters
            if (deQp > 0)
            {
                for (int x = 0; x < 19; x++)
                    permIonsCalculate[x] = permIonsCalculate[x] / deQp;
                CC = CC / deQp;
                // Mixed pH is weighted by alkalinity × flow. For example, stage A (flow 60,
                // alkalinity 2, pH 6) and stage B (flow 40, alkalinity 1, pH 5) give (720 + 200) /
                // 160 = 5.75.
                totalQp_Alc_ph = totalQp_Alc_ph / alc_P;
            }

            // Activity coefficients for the mixed ionic strength must be set before
            // PrincipalSpecies[0, 5] is used for the hydrogen target.
            Utilities.CalculateActCoefAndKii(CC, Globals.Temperature, true);

            // Hydrogen target = 10^−pH ÷ PrincipalSpecies[0, 5], the inverse of the pH formula.
            // For example, pH 6 with factor 1 gives 1e-6.
            double InH = Math.Pow(10, -(totalQp_Alc_ph + 
                Math.Log10(MasterData.PrincipalSpecies[0, 5])));
 
            // Only the balanced composition is used afterwards. The pH it returns overwrites
            // totalQp_Alc_ph and is not read again.
            permIonsPass = StreamsHelper.ChargeBalance(permIonsCalculate, InH, (float)CC, out totalQp_Alc_ph);
            double totalperm = 0;
            double tempClcReno = 0;
           
            totalperm = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(permIonsPass));
            tempClcReno = Chemistry.DensityFromMolal(totalperm, Globals.Temperature);
            // Flow ÷ density ÷ (1 − wt%/100), the inverse of AssignArrayData's conversion. For
            // example, 90 with density 1.0 and 0.05 wt% gives 90.045. With no permeate it returns
            // 0.
            deQp = deQp / (float)tempClcReno / (float)(1 - 0.01 * totalperm);

            return deQp;
        }        

        /// <summary>
        /// Totals a solved stage and prepares the next one. It computes permeate flow, concentrate
        /// flow and pressure, stage pressure drop and the flow-weighted permeate composition and
        /// pH. It then hands flow, pressure, ions, pH, alkalinity and a flux guess to the next
        /// stage's first module. It relies on CalcBank having solved every element of this stage
        /// first.
        /// </summary>
        public static void UpdateStage(int pass, int stage)
        {
            int deNextStage = 0, ctr = 0, deFlowError = 0;
            float deFlowRef = 0, deConcPress = 0, deConcPr = 0, inFlowPerVessel = 0, concFlow = 0,
                dpError = 0, feedPressPerPass;
            double[] sIsIon = new double[34];
            double[] tempPermIons = new double[34];
            double[] tempPermIonsPairs = new double[19];

            int numBanks = 0, numElements = 0, numVessels = 0, numNextStageVessel = 0;

            numBanks = RODataHelper.GetRONumBanks(tempROData);
            deNextStage = stage + 1; 

            // More than six banks would index past the stage slots, so the stage is left
            // unprocessed.
            if (numBanks > 6)
                return;

            numElements = RODataHelper.GetROStageElements(tempROData, stage);

            numVessels = RODataHelper.GetROStageVessels(tempROData, stage);

            // The next stage's vessel count is read only when a next stage exists. Otherwise it
            // stays 0 and is never used as a divisor.
            if (!(deNextStage > numBanks - 1))
                numNextStageVessel = RODataHelper.GetROStageVessels(tempROData, deNextStage);


            deFlowRef = 0;
            ctr = 0;
            // Stage permeate = sum of per-vessel element permeates × vessels. For example, 1.2 +
            // 1.0 + 0.8 with 10 vessels gives 30.
            for (; ctr < numElements; ctr++)
                deFlowRef = deFlowRef + RODataHelper.GetROModulePermFlow(tempROData, stage, ctr);

            deFlowRef = deFlowRef * numVessels;
            RODataHelper.SetROStagePermFlow(ref tempROData, stage, deFlowRef);
            
            // Stage concentrate = last element's feed minus its permeate, times vessels. For
            // example, (8 − 0.8) × 10 = 72.
            deFlowRef = RODataHelper.GetROModuleFeedFlow(tempROData, stage, numElements - 1) - 
                RODataHelper.GetROModulePermFlow(tempROData, stage, numElements - 1);

            deFlowRef *= numVessels;
                   
            double deConcFlow = (RODataHelper.GetROModuleFeedFlow(tempROData, stage, numElements - 1)
                - RODataHelper.GetROModuleDP(tempROData, stage, numElements - 1)) * numVessels;
                   
            RODataHelper.SetROStageConcFlow(ref tempROData, stage, deFlowRef);
            
            if (!(deNextStage > numBanks - 1))
            {
                // The whole concentrate feeds the next stage, split evenly over its vessels: 72
                // over 5 vessels gives 14.4 per first module.
                RODataHelper.SetROStageFeedFlow(ref tempROData, deNextStage, deFlowRef);
                inFlowPerVessel = deFlowRef / numNextStageVessel;
                RODataHelper.SetROModuleFeedFlow(ref tempROData, deNextStage, 0, inFlowPerVessel);
            }

            // concFlow holds a pressure here, the last element's feed pressure. Subtracting that
            // element's pressure drop gives the stage concentrate pressure, which CalcArray checks
            // for negative values.
            concFlow = RODataHelper.GetROModuleFeedPress(tempROData, stage, numElements - 1);
            deConcPr = RODataHelper.GetROModuleDP(tempROData, stage, numElements - 1);
            deConcPress = concFlow - deConcPr;
            RODataHelper.SetROStageConcPress(ref tempROData, stage, deConcPress);
           
            // Next-stage feed pressure = concentrate pressure + next stage's boost − this stage's
            // interstage drop; the concFlow × 0 term adds nothing. For example, 14 + 3 − 0.5 =
            // 16.5. The guard only keeps the index within the six stage slots, so after the last
            // stage it writes into the unused slot.
            if (!(deNextStage > 5))
            {
                deConcPress = deConcPress - concFlow * 0.0f + RODataHelper.GetROStageIBBoost(tempROData, deNextStage) -
                    tempROData.stage[stage].interStageDP;

                RODataHelper.SetROStageFeedPress(ref tempROData, deNextStage, deConcPress);
                RODataHelper.SetROModuleFeedPress(ref tempROData, deNextStage, MOD_1, deConcPress);
            }

            // Stage pressure drop = stage feed pressure − concentrate pressure.
            deConcPress = RODataHelper.GetROStageFeedPress(tempROData, stage) - RODataHelper.GetROStageConcPress(tempROData, stage);

            RODataHelper.SetROStageDP(ref tempROData, stage, deConcPress);
           

            for (int output = 0; output < 34; output++)
                tempPermIons[output] = 0;
           

            feedPressPerPass = 0;
            double[] permIonsPair = new double[19];
            double[] tempConcCalc = new double[19];
            double deConcCalculateCharge = 0;
            float sumPermFlow = 0, deSingleMPerm = 0, sSDI = 0;
            double feedAlkalinity = 0;

            // Flow-weighted permeate mix over the stage's elements. deSingleMPerm accumulates
            // ionic strength × flow, sSDI alkalinity × flow, sumPermFlow alkalinity × pH × flow,
            // and feedPressPerPass the flow itself.
            for (ctr = 0; ctr < numElements; ctr++)
            {
                Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, ctr), sIsIon, 34);
                deFlowRef = RODataHelper.GetROModulePermFlow(tempROData, stage, ctr);

                // Elements that produced no permeate add nothing.
                if (deFlowRef == 0) continue; 

                deSingleMPerm = deSingleMPerm + StreamsHelper.CalculateStreamIS(sIsIon) * deFlowRef;
                StreamsHelper.GetStreamAlkalinity(sIsIon, out feedAlkalinity);
                sSDI = sSDI + (float)feedAlkalinity * deFlowRef;
                sumPermFlow = sumPermFlow + (float)feedAlkalinity * RODataHelper.GetROModulePermPH(tempROData, stage, ctr) * deFlowRef;
                feedPressPerPass = feedPressPerPass + deFlowRef;
                tempPermIonsPairs = StreamsHelper.GetTotalSpecies(sIsIon);
                for (int i = 0; i < 19; i++)
                    tempConcCalc[i] = tempConcCalc[i] + tempPermIonsPairs[i] * deFlowRef;
            }

            // Without any permeate the species totals are zeroed, and the ionic strength and pH
            // sums stay 0.
            if (feedPressPerPass > 0)
            {
                for (int i = 0; i < 19; i++)
                    tempConcCalc[i] = tempConcCalc[i] / feedPressPerPass;

                deSingleMPerm = deSingleMPerm / feedPressPerPass;
                // Alkalinity-weighted mean pH, formed the same way as in CalcCurrentFlow.
                sumPermFlow = sumPermFlow / sSDI;
            }
            else
            {
                for (int i = 0; i < 19; i++)
                    tempConcCalc[i] = 0;
            }
            // Activity coefficients are set for the mixed ionic strength before
            // PrincipalSpecies[0, 5] goes into the hydrogen target.
            Utilities.CalculateActCoefAndKii(deSingleMPerm, Globals.Temperature, true);
            
            double chargeBalanceTarget = Math.Pow(10, -(sumPermFlow + Math.Log10(MasterData.PrincipalSpecies[0, 5])));

            // Charge balance yields the stage permeate ions and, through sumPermFlow, their pH.
            tempPermIons = StreamsHelper.ChargeBalance(tempConcCalc, chargeBalanceTarget, deSingleMPerm, out sumPermFlow);

            float checkNan;
            checkNan = sumPermFlow;
            
            // A NaN, infinite or negative pH becomes 0, and a 0 pH is not stored below.
            if (!(!Single.IsNaN(checkNan) && !Single.IsInfinity(checkNan)) || checkNan < 0)
                sumPermFlow = 0;

            RODataHelper.SetROStagePermIons(ref tempROData, stage, tempPermIons);

            // Stage concentrate ions are the last element's concentrate ions.
            Array.Copy(RODataHelper.GetROModuleConcIons(tempROData, stage, numElements - 1), 
                sIsIon, 34);

            RODataHelper.SetROStageConcIons(ref tempROData, stage, sIsIon);
            
            // This pH goes straight into the stored RODataHelper.roData rather than the working
            // copy, so it persists without SAVEARRAY.
            if (sumPermFlow > 0)
                RODataHelper.roData[pass].stage[stage].permPh = sumPermFlow;
            
            // Only when a next stage exists do its first module's feed ions, pH and alkalinity
            // come from this concentrate. Its permeate pH and flux are seeded from this stage's
            // last element.
            if (!(deNextStage >= numBanks))
            {
                RODataHelper.SetROStageFeedIons(ref tempROData, deNextStage, sIsIon);
                RODataHelper.SetROModuleFeedIons(ref tempROData, deNextStage, 0, sIsIon);
                deFlowRef = RODataHelper.GetROModuleConcPH(tempROData, stage, numElements - 1);
                RODataHelper.SetROModuleFeedPH(ref tempROData, deNextStage, 0, deFlowRef);
                RODataHelper.SetROModuleFeedAlkalinity(ref tempROData, deNextStage, 0, RODataHelper.GetROModuleConcAlkalinity(tempROData, stage, numElements - 1));
                RODataHelper.SetROModulePermPH(ref tempROData, deNextStage, 0, RODataHelper.GetROModulePermPH(tempROData, stage, numElements - 1));
                RODataHelper.SetROModuleFlux(ref tempROData, deNextStage, 0, RODataHelper.GetROModuleFlux(tempROData, stage, numElements - 1));
            }
        }        

        /// <summary>
        /// Publishes a saved pass to the stream table. It allocates the split flow to elements
        /// front to back, forms the product permeate from what remains and the split stream from
        /// what was drawn, and writes them to their streams with the recycle stream when that
        /// applies. It also sets stream back pressures and the concentrate stream. It reads
        /// RODataHelper.roData[pass], so SAVEARRAY must have copied the results there first.
        /// </summary>
        public static void UpdateStreamData(int pass)
        {
            //setting of the streams for an array (Arraystepper program)
            double[] sFeedIons = new double[34];
            double[] tempPermIons = new double[34];
            double[] tempConcIons = new double[34];
            int i = 0, j = 0, counterStage = 0, counterVesselDPAdjust = 0, feedStreamID = 0
                , permStreamID = 0, concStreamID = 0;
            float phSolute = 0, phWater = 0, totalPerm = 0, deFlowRef = 0, insuff1 = 0, insuff2 = 0;
            double deWeight = 0;
            double feedAlkalinity = 0;
            double deSingleMPerm = 0;

            counterStage = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]);
            feedStreamID = RODataHelper.GetROFeedStream(RODataHelper.roData[pass]);
            permStreamID = RODataHelper.GetROPermStream(RODataHelper.roData[pass]);
            concStreamID = RODataHelper.GetROConcStream(RODataHelper.roData[pass]);

            // tempSplit is the split flow still to be assigned. It counts down as elements give up
            // their permeate.
            float splitFlowRef = Utilities.GetValue(RODataHelper.roData[pass].splitFlow);
            float tempSplitFlow = 0, tempSplitSum = 0, tempSplit = splitFlowRef; 
            double[] sumPermTemp = new double[19];
            double[] splitPermTemp = new double[19];
            double[] tempPermCalc = new double[19];
            double[] splitPermCalc = new double[19];
            double deSumPermFlow = 0, deSumSplitFlow = 0;
            float totalSDI = 0, totalSDISplit = 0, pHSum = 0, pHSumSplit = 0;

            // Clears every module's split share so allocations from an earlier call do not remain.
            for (i = 0; i < counterStage; i++)
                for (j = 0; j < RODataHelper.roData[pass].stage[i].numElements; j++)
                    RODataHelper.roData[pass].stage[i].module[j].splitFlow = 0;
           
            // Each element's permeate is converted to stream units and scaled by vessels before
            // comparison. If the remaining split exceeds it, the whole element permeate goes to
            // the split. Otherwise only the remainder does, converted back per vessel and through
            // the density factor. For example, a split of 25 against elements worth 20 and 18
            // takes all of the first and 5 of the second.
            for (i = 0; i < counterStage; i++)
            {                            
                counterVesselDPAdjust = RODataHelper.roData[pass].stage[i].numElements;
                for (j = 0; j < counterVesselDPAdjust; j++)
                {
                    double alkalinityByWeight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(RODataHelper.roData[pass], i, j)));
                    deWeight = Chemistry.DensityFromMolal(alkalinityByWeight, Globals.Temperature);
                    float totalFlow = RODataHelper.GetROModulePermFlow(RODataHelper.roData[pass], i, j); 
                    float deMolarPerm = 0;
                    deMolarPerm = totalFlow / (float)deWeight / (1 - 0.01f * (float)alkalinityByWeight);
                    int vesselPerStage = RODataHelper.GetROStageVessels(RODataHelper.roData[pass], i);
                    deMolarPerm *= vesselPerStage;                    
                    
                    
                    if (tempSplit > deMolarPerm)
                    {
                        tempSplit = tempSplit - deMolarPerm;
                        RODataHelper.roData[pass].stage[i].module[j].splitFlow = totalFlow;
                        if (j == counterVesselDPAdjust - 1)
                        {
                            // On the last element of a stage, whatever split remains is added to
                            // that element even though it exceeds its permeate, and the remainder
                            // drops to 0.
                            RODataHelper.roData[pass].stage[i].module[j].splitFlow = RODataHelper.roData[pass].stage[i].module[j].splitFlow + tempSplit / vesselPerStage * (float)deWeight * (1 - 0.01f * (float)alkalinityByWeight);
                            tempSplit = 0;
                        }
                    }
                    else
                    {
                        if (tempSplit > 0)
                        {
                            RODataHelper.roData[pass].stage[i].module[j].splitFlow = tempSplit / vesselPerStage * (float)deWeight * (1 - 0.01f * (float)alkalinityByWeight);
                            tempSplit = 0;
                        }
                    }
                    if (tempSplit == 0) { break; }
                }
                if (tempSplitSum == 0) { break; }
            }
            double[] permPairsForOut = new double[34];
            totalPerm = 0;
            float tempConcFlow = 0;
            // Aggregation skips the recycled last stage under the same condition used in
            // CalcCurrentFlow.
            for (i = 0; i < counterStage; i++)
            {
                if (i == (counterStage - 1) && FlowsheetData.isPermeateRecycle &&
                    FlowsheetData.RecycleStagePermID == 2)
                    continue;

                j = RODataHelper.GetROStageElements(RODataHelper.roData[pass], i);
                float deVesselPerStage = RODataHelper.roData[pass].stage[i].numVessels;

                for (int deMod = 0; deMod < j; deMod++)
                {
                    // Product share of an element = (permeate − split share) × vessels. The split
                    // share × vessels is accumulated separately as splitFlowRef.
                    float tempPerm = (float)RODataHelper.roData[pass].stage[i].module[deMod].permFlow
                        * deVesselPerStage - (float)RODataHelper.roData[pass].stage[i].module[deMod].splitFlow * deVesselPerStage;
                    float 
                        deMolarPerm = 0;
                    totalPerm = totalPerm + tempPerm;                   

                    splitFlowRef = RODataHelper.roData[pass].stage[i].module[deMod].splitFlow * deVesselPerStage;
                    tempSplitSum = tempSplitSum + splitFlowRef;

                    Array.Copy(RODataHelper.GetROModulePermIons(RODataHelper.roData[pass], i, deMod), sFeedIons, 34);
                    splitPermCalc = StreamsHelper.GetTotalSpecies(sFeedIons);

                    // Species totals are weighted separately by product share and by split share,
                    // which gives two mixed compositions from the same element permeate.
                    for (int deLoop = 0; deLoop < 19; deLoop++)
                    {
                        splitPermTemp[deLoop] = splitPermTemp[deLoop] + splitPermCalc[deLoop] * splitFlowRef;
                        sumPermTemp[deLoop] = sumPermTemp[deLoop] + splitPermCalc[deLoop] * tempPerm;
                    }

                    deMolarPerm = StreamsHelper.CalculateStreamIS(sFeedIons);
                    totalSDI = totalSDI + deMolarPerm * tempPerm;
                    totalSDISplit = totalSDISplit + deMolarPerm * splitFlowRef;
                    StreamsHelper.GetStreamAlkalinity(sFeedIons, out feedAlkalinity);
                    deSumPermFlow = deSumPermFlow + feedAlkalinity * tempPerm;
                    deSumSplitFlow = deSumSplitFlow + feedAlkalinity * splitFlowRef;
                    // pH here is −log10 of slot 0 directly, without the PrincipalSpecies factor,
                    // weighted by alkalinity × flow as elsewhere.
                    pHSum = pHSum + -(float)Math.Log10(sFeedIons[0]) * (float)feedAlkalinity * tempPerm;
                    pHSumSplit = pHSumSplit + -(float)Math.Log10(sFeedIons[0]) * (float)feedAlkalinity * splitFlowRef;
                }
            }
            // Averages are divided by the product and split totals. A zero total gives NaN, which
            // the zeroing and the tempSplitSum test below handle.
            for (int output = 0; output < 19; output++)
            {
                sumPermTemp[output] = sumPermTemp[output] / totalPerm;
                splitPermTemp[output] = splitPermTemp[output] / tempSplitSum;
            }
            totalSDI = totalSDI / totalPerm;
            totalSDISplit = totalSDISplit / tempSplitSum;
            pHSum = pHSum / (float)deSumPermFlow;
            pHSumSplit = pHSumSplit / (float)deSumSplitFlow;

            // A negative averaged pH becomes 7 before the hydrogen target is formed.
            if (pHSum < 0) pHSum = 7;
            if (pHSumSplit < 0) pHSumSplit = 7;
            // Activity coefficients are set for the product ionic strength before its hydrogen
            // target is built.
            Utilities.CalculateActCoefAndKii(totalSDI, Globals.Temperature, true);

            double tempPermH = Math.Pow(10, -(pHSum + Math.Log10(MasterData.PrincipalSpecies[0, 5])));

            // Charge-balances the product permeate. A non-finite or negative pH result becomes 0.
            tempPermIons = StreamsHelper.ChargeBalance(sumPermTemp, tempPermH, totalSDI, out pHSum);
            if (!(!Single.IsNaN(pHSum) && !Single.IsInfinity(pHSum)) || pHSum < 0)
                pHSum = 0;

            Utilities.CalculateActCoefAndKii(totalSDISplit, Globals.Temperature, true);
            tempPermH = Math.Pow(10, -(pHSumSplit + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
            // The split composition is balanced only when some split exists. Otherwise it is all
            // zeros.
            if (tempSplitSum > 0)
                tempConcIons = StreamsHelper.ChargeBalance(splitPermTemp, tempPermH, totalSDISplit, out pHSumSplit);
            else
            {
                for (int output = 0; output < 34; output++)
                    tempConcIons[output] = 0;
            }

            if (!(!Single.IsNaN(pHSumSplit) && !Single.IsInfinity(pHSumSplit)) || pHSumSplit < 0)
                pHSumSplit = 0;

            // No product permeate means zero ions in the permeate stream.
            if (totalPerm == 0)
            {
                for (int output = 0; output < 34; output++)
                    tempPermIons[output] = 0;
            }

            i = 0;
            double dblReno = 0;
            dblReno = Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempPermIons)), Globals.Temperature);

            // Pass 0 writes the split to stream 46 and pass 1 to stream 47. Other passes write no
            // split stream. A nonzero split is converted with its own density and weight percent.
            if (pass == 0)
            {
                for (i = 0; i < 34; i++)
                    WinflowsData.streams[46].Ions[i] = tempConcIons[i];

                if (tempSplitSum != 0)
                {
                    deWeight = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempConcIons));
                    tempSplitSum = tempSplitSum / (float)Chemistry.DensityFromMolal(deWeight, Globals.Temperature) / (1 - 0.01f * (float)deWeight);
                }

                StreamsHelper.SetStreamFlow(46, tempSplitSum);

                WinflowsData.streams[46].Temperature = Globals.Temperature;
                WinflowsData.streams[46].PH = pHSumSplit;
            }
            else if (pass == 1)
            {
                for (i = 0; i < 34; i++)
                    WinflowsData.streams[47].Ions[i] = tempConcIons[i];

                if (tempSplitSum != 0)
                {
                    double yy = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempConcIons));
                    tempSplitSum = tempSplitSum / (float)Chemistry.DensityFromMolal(yy, Globals.Temperature) / (1 - 0.01f * (float)yy);
                }

                StreamsHelper.SetStreamFlow(47, tempSplitSum);
                WinflowsData.streams[47].Temperature = Globals.Temperature;
                WinflowsData.streams[47].PH = pHSumSplit;
            }

            // For recycle from the last stage, stream 54 takes pass 0's last-stage permeate
            // whichever pass is being published. Globals.dblPermeateRecycle holds the same flow in
            // the external flow unit.
            if (FlowsheetData.isPermeateRecycle && FlowsheetData.RecycleStagePermID == 2)
            {
                int recycleStage = RODataHelper.GetRONumBanks(RODataHelper.roData[0]) - 1;
                float recyclePerm = (float)Chemistry.WeightPercentSolute(
                    Chemistry.CalculateGramSolutePerKgWater(RODataHelper.roData[0].stage[recycleStage].permIons));
                dblReno = (float)Chemistry.DensityFromMolal(recyclePerm,
                    Globals.Temperature);

                WinflowsData.streams[54].Flow = RODataHelper.roData[0].stage[recycleStage].permFlow /
                    (float)dblReno / (1 - 0.01f * recyclePerm);
                Globals.dblPermeateRecycle = UnitHelper.ToExtFlow(WinflowsData.streams[54].Flow, UnitHelper.FlowUnit);

                Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(RODataHelper.roData[0].stage[recycleStage].permIons),
                    Globals.Temperature, true);

                WinflowsData.streams[54].PH = -(float)Math.Log10(RODataHelper.roData[0].stage[recycleStage].permIons[0]
                    * MasterData.PrincipalSpecies[0, 5]);
                WinflowsData.streams[54].SDI = 1.0f;
                WinflowsData.streams[54].Temperature = Globals.Temperature;
                Array.Copy(RODataHelper.roData[0].stage[recycleStage].permIons, WinflowsData.streams[54].Ions, 34);
            }
            

            int output1 = 0;
            // Product permeate ions go to the pass's permeate stream, zeroed above when there is
            // no product.
            for (output1 = 0; output1 < 34; output1++)
            {
                WinflowsData.streams[permStreamID].Ions[output1] = tempPermIons[output1];
            }

            // Converts the product flow to stream units. With no product the flow stays 0.
            if (totalPerm != 0)
            {
                double alky = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempPermIons));
                deSingleMPerm =
                    totalPerm / (float)Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempPermIons)), Globals.Temperature)
                    / (1 - 0.01 * alky);
            }
            WinflowsData.streams[permStreamID].Flow = (float)deSingleMPerm;
            WinflowsData.streams[permStreamID].PH = pHSum;
            WinflowsData.streams[permStreamID].Temperature = Globals.Temperature;
            WinflowsData.streams[permStreamID].SDI = 1.0f;
            // The permeate stream pressure is stage 0's back pressure.
            WinflowsData.streams[permStreamID].Pressure = RODataHelper.GetROStageBackPress(RODataHelper.roData[pass], 0);
            double tempPres = 0;
            int stg = 0;
            // With interstage dosing or stripping, streams 13 and 11 get the lowest back pressure
            // over pass 0's stages. It is compared in external units and converted back.
            if (FlowsheetData.isInterDose || FlowsheetData.isInterStripper)
            {
                stg = RODataHelper.GetRONumBanks(RODataHelper.roData[0]);
                tempPres = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], 0), UnitHelper.PresUnit);
                for (i = 0; i < stg; i++)
                {
                    double tempBackPres = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[0], i), UnitHelper.PresUnit);
                    if (tempBackPres < tempPres)
                    {
                        tempPres = tempBackPres;
                    }
                }
                WinflowsData.streams[13].Pressure = (float)UnitHelper.ToIntPres(Convert.ToSingle(tempPres), UnitHelper.PresUnit);
                WinflowsData.streams[11].Pressure = (float)UnitHelper.ToIntPres(Convert.ToSingle(tempPres), UnitHelper.PresUnit);
            }
            // Same minimum-back-pressure rule for pass 1, written to streams 23 and 21.
            if (FlowsheetData.isPreProductDose || FlowsheetData.isPreProductStripper)
            {
                stg = RODataHelper.GetRONumBanks(RODataHelper.roData[1]);
                tempPres = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], 0), UnitHelper.PresUnit);
                for (i = 0; i < stg; i++)
                {
                    double tempBackPres = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[1], i), UnitHelper.PresUnit);
                    if (tempBackPres < tempPres)
                    {
                        tempPres = tempBackPres;
                    }
                }
                WinflowsData.streams[23].Pressure = (float)UnitHelper.ToIntPres(Convert.ToSingle(tempPres), UnitHelper.PresUnit);
                WinflowsData.streams[21].Pressure = (float)UnitHelper.ToIntPres(Convert.ToSingle(tempPres), UnitHelper.PresUnit);
            }
            // The concentrate stream comes from the last stage: its flow converted to stream
            // units, its ions, the pH of its last module and the feed stream's SDI.
            j = RODataHelper.GetROStageElements(RODataHelper.roData[pass], counterStage - 1);
            phWater = RODataHelper.GetROStageConcFlow(RODataHelper.roData[pass], counterStage - 1) ;
            Array.Copy(RODataHelper.GetROStageConcIons(RODataHelper.roData[pass], counterStage - 1), sFeedIons, 34);
            deSingleMPerm = 0;
            double alcky = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(sFeedIons));
            dblReno = Chemistry.DensityFromMolal(alcky, Globals.Temperature);
            // Zero concentrate flow leaves the stream flow at 0 instead of dividing.
            if (phWater != 0) deSingleMPerm = phWater / dblReno / (1 - 0.01 * alcky);
            output1 = 0;
            for (i = 0; i < 34; i++)
            {
                WinflowsData.streams[concStreamID].Ions[i] = sFeedIons[i];
            }
            phSolute = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], counterStage - 1, j - 1);
            WinflowsData.streams[concStreamID].PH = phSolute;
            WinflowsData.streams[concStreamID].Temperature = Globals.Temperature;
            totalSDI = StreamsHelper.GetStreamSDI(feedStreamID);
            WinflowsData.streams[concStreamID].SDI = totalSDI;
            WinflowsData.streams[concStreamID].Flow = (float)deSingleMPerm;
            // The feed stream pressure is stage 0's solved feed pressure, and stream 16 gets the
            // same value when two stages are configured.
            WinflowsData.streams[feedStreamID].Pressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[pass], 0);

            if (FlowsheetData.isTwoStage)
                WinflowsData.streams[16].Pressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[pass], 0);

            WinflowsData.streams[concStreamID].Pressure = RODataHelper.GetROStageConcPress(RODataHelper.roData[pass], counterStage - 1);
        }

        /// <summary>
        /// Copies the working results back into RODataHelper.roData[pass], then publishes them
        /// through UpdateStreamData. Boost, interstage drop, split settings and stage bValue are
        /// not copied, so changes made to them in the working copy, such as the turbo boost, stay
        /// out of the stored pass. Module alkalinities are copied back here, although LoadArray
        /// does not load them.
        /// </summary>
        public static void SAVEARRAY(int pass)
        {
            int io;
            double[] sIsIon = new double[34]; //IS Ion
            double[] BIsIon = new double[34]; //Bulk Ion
            
            RODataHelper.roData[pass].concStreamID = tempROData.concStreamID;
            RODataHelper.roData[pass].feedPress = tempROData.feedPress;
            RODataHelper.roData[pass].feedStreamID = tempROData.feedStreamID;
            RODataHelper.roData[pass].fluxDecline = tempROData.fluxDecline;
            RODataHelper.roData[pass].numBanks = tempROData.numBanks;
            RODataHelper.roData[pass].permFlow = tempROData.permFlow;
            RODataHelper.roData[pass].permStreamID = tempROData.permStreamID;
            RODataHelper.roData[pass].recovery = tempROData.recovery;
            RODataHelper.roData[pass].Temperature = tempROData.Temperature;            

            // Loops over the stored stage count, so the working copy must have at least that many
            // stages.
            for (int i = 0; i < RODataHelper.roData[pass].stage.Length; i++)
            {
                RODataHelper.roData[pass].stage[i].age = tempROData.stage[i].age;
                RODataHelper.roData[pass].stage[i].aValue = tempROData.stage[i].aValue;
                RODataHelper.roData[pass].stage[i].backPress = tempROData.stage[i].backPress;                
                RODataHelper.roData[pass].stage[i].concFlow = tempROData.stage[i].concFlow;
                Array.Copy(tempROData.stage[i].concIons, RODataHelper.roData[pass].stage[i].concIons, 34);
                RODataHelper.roData[pass].stage[i].concPress = tempROData.stage[i].concPress;
                RODataHelper.roData[pass].stage[i].dp = tempROData.stage[i].dp;
                RODataHelper.roData[pass].stage[i].elementID = tempROData.stage[i].elementID;
                RODataHelper.roData[pass].stage[i].feedFlow = tempROData.stage[i].feedFlow;
                Array.Copy(tempROData.stage[i].feedIons, RODataHelper.roData[pass].stage[i].feedIons, 34);
                RODataHelper.roData[pass].stage[i].feedPress = tempROData.stage[i].feedPress;

                for (io = 0; io < RODataHelper.roData[pass].stage[i].module.Length; io++)
                {
                    RODataHelper.roData[pass].stage[i].module[io].beta = tempROData.stage[i].module[io].beta;
                    Array.Copy(tempROData.stage[i].module[io].concIons, RODataHelper.roData[pass].stage[i].module[io].concIons, 34);
                    RODataHelper.roData[pass].stage[i].module[io].concPH = tempROData.stage[i].module[io].concPH;                    
                    RODataHelper.roData[pass].stage[i].module[io].dp = tempROData.stage[i].module[io].dp;
                    RODataHelper.roData[pass].stage[i].module[io].feedFlow = tempROData.stage[i].module[io].feedFlow;
                    Array.Copy(tempROData.stage[i].module[io].feedIons, RODataHelper.roData[pass].stage[i].module[io].feedIons, 34);
                    RODataHelper.roData[pass].stage[i].module[io].feedPH = tempROData.stage[i].module[io].feedPH;
                    RODataHelper.roData[pass].stage[i].module[io].feedPress = tempROData.stage[i].module[io].feedPress;
                    RODataHelper.roData[pass].stage[i].module[io].flux = tempROData.stage[i].module[io].flux;
                    RODataHelper.roData[pass].stage[i].module[io].netPress = tempROData.stage[i].module[io].netPress;
                    RODataHelper.roData[pass].stage[i].module[io].permFlow = tempROData.stage[i].module[io].permFlow;
                    Array.Copy(tempROData.stage[i].module[io].permIons, RODataHelper.roData[pass].stage[i].module[io].permIons, 34);
                    RODataHelper.roData[pass].stage[i].module[io].permPH = tempROData.stage[i].module[io].permPH;
                    RODataHelper.roData[pass].stage[i].module[io].permTDS = tempROData.stage[i].module[io].permTDS;
                    RODataHelper.roData[pass].stage[i].module[io].feedAlkalinity = tempROData.stage[i].module[io].feedAlkalinity;
                    RODataHelper.roData[pass].stage[i].module[io].permAlkalinity = tempROData.stage[i].module[io].permAlkalinity;
                    RODataHelper.roData[pass].stage[i].module[io].concAlkalinity = tempROData.stage[i].module[io].concAlkalinity;                    
                }
                RODataHelper.roData[pass].stage[i].numElements = tempROData.stage[i].numElements;
                RODataHelper.roData[pass].stage[i].numVessels = tempROData.stage[i].numVessels;
                RODataHelper.roData[pass].stage[i].permFlow = tempROData.stage[i].permFlow;
                Array.Copy(tempROData.stage[i].permIons, RODataHelper.roData[pass].stage[i].permIons, 34);
            }
            
            // Publishing must follow the copy, because UpdateStreamData reads only
            // RODataHelper.roData.
            UpdateStreamData(pass); //setting of the streams for an array (Arraystepper program)
        }
       
        /// <summary>
        /// Solves one element of one vessel in two nested iterations. The inner one repeats the
        /// ion-pair mass balance, wall polarization and salt passage until the permeate pairs
        /// settle. The outer one updates the flux from corrected water permeability and net
        /// pressure until it changes by under 1%. Its inputs come from the module, its results go
        /// back to the module, and its concentrate seeds element + 1. For the first element of
        /// stage 0 with no feed pressure, it solves the pressure from the flux guess instead.
        /// </summary>
        public static void ElementCalculation(int pass, int stage, int element, BackgroundWorker worker)
        {
            Stopwatch stopWatch = new Stopwatch();

            stopWatch.Start();

            double[] feedIons = new double[34];
            double[] feedPairs = new double[(int)MAX_PAIRS];
            double[] permIons = new double[34];
            double[] permPairs = new double[(int)MAX_PAIRS];
            double[] newPermPairs = new double[(int)MAX_PAIRS];
            double[] concIons = new double[34];
            double[] concPairs = new double[(int)MAX_PAIRS];
            double[] bulkIons = new double[34];
            double[] bulkPairs = new double[(int)MAX_PAIRS];
            double[] wallIons = new double[34];
            double[] wallPairs = new double[(int)MAX_PAIRS];
            double[] decodedIons;

            double feedFlow = 0, feedDensity = 0, feedPress = 0, feedIS = 0, elementAge = 0;
            double permFlow = 0, concFlow = 0, avgFlow = 0, flux = 0, newFlux = 0;
            double pressDrop = 0, netPress = 0, permOsmotic = 0, wallOsmotic = 0;
            double viscosity = 0, density = 0, reynolds = 0, schmidt = 0, sherwood = 0, diffusivity = 0;
            double massTransfer = 0, permVelocity = 0, bulkIS = 0, bCoef = 0, pressFactor = 0;
            double hydrogen = 0, ionicStrength = 0, glycolPercent = 0;
            double aValueCorrected = 0, newFeedPress = 0;
            double permAlkalinity = 0, concAlkalinity = 0;
            double oldJ = 0, oldY = 0, olderJ = 0, olderY = 0;
            double fluxJ1HighMin = 0, fluxYHighMin = 0, fluxJ1LowMax = 0, fluxYLowMax = 0;
            double wallSum = 0, bulkSum = 0, beta = 0;
            float feedPH = 0, permPH = 0, concPH = 0, bulkPH = 0, permIS = 0, netDrive = 0;
            bool pairsConverged = false, fluxConverged = false, firstGuess = false;
            int fluxCounter = 0, pairCounter = 0;

            // Inputs are the module's feed ions, pH, flow and pressure, which AssignArrayData,
            // UpdateStage or the previous element wrote.
            Array.Copy(tempROData.stage[stage].module[element].feedIons, feedIons, 34);
            feedPH = RODataHelper.GetROModuleFeedPH(tempROData, stage, element);
            feedDensity = Chemistry.DensityFromMolal(Chemistry.WeightPercentSolute(
                Chemistry.CalculateGramSolutePerKgWater(feedIons)), Globals.Temperature);
            feedFlow = RODataHelper.GetROModuleFeedFlow(tempROData, stage, element);
            // Called to fill feedPairs from the feed ions; its return value is not needed here.
            Chemistry.OsmoticPressureFromPairs(feedIons, feedPairs, (double)Globals.Temperature, (double)feedPH, false);
            feedIS = Chemistry.IonicStrengthFromPairs(feedPairs);
            feedPress = RODataHelper.GetROModuleFeedPress(tempROData, stage, element);
            int elementID = RODataHelper.GetROStageElementID(tempROData, stage);
            elementAge = RODataHelper.GetROStageElementAge(tempROData, stage);

            double area = tempElementInfo.Area;
            double diameter = tempElementInfo.Diameter;
            double crossArea = tempElementInfo.CrossSectionalArea;
            double aValue = tempElementInfo.AValue;
            double bValue = tempElementInfo.BValue;

            // Stage-level multipliers for A and B.
            double stageAValue = RODataHelper.GetROStageAValue(tempROData, stage);
            double stageBValue = RODataHelper.GetROStageBValue(tempROData, stage);

            // In one mode A drops linearly with age: age 3 at 5 per unit gives A × 0.85, and B
            // gets an age correction. In the other mode the stage values are plain multipliers,
            // with 0 meaning 1.
            if (Globals.isDAPC)
            {
                aValue = aValue * (1 - elementAge * stageAValue / 100);
                bValue = bValue * CalcsHelper.BValueAgeCorrection(elementAge, stageBValue);
            }
            else
            {
                // A zero multiplier would null the permeability, so it is read as unchanged.
                if (stageAValue == 0) stageAValue = 1;
                if (stageBValue == 0) stageBValue = 1;

                aValue = aValue * stageAValue;
                bValue = bValue * stageBValue;
            }

            // Temperature correction uses the same coefficient that CalcBank copied under the same
            // temperature test.
            if (Globals.Temperature <= 25)
            {
                aValue = aValue * CalcsHelper.AValueTemperature(tempElementInfo.TempeCoefBelow25, Globals.Temperature);
            }
            else if (Globals.Temperature > 25)
            {
                aValue = aValue * CalcsHelper.AValueTemperature(tempElementInfo.TempeCoefAbove25, Globals.Temperature);
            }

            // first element of the array without a feed pressure: the flux guess drives the pressure
            if (stage == 0 && element == 0 && feedPress == 0)
                firstGuess = true;

            // Outer flux iteration. A continue in the pair loop below jumps to the while test,
            // which keeps looping because pairsConverged is false.
            do
            {
                // Global count of element iterations across all solves.
                Globals.TotalPasses++;
                flux = RODataHelper.GetROModuleFlux(tempROData, stage, element);
                permPH = RODataHelper.GetROModulePermPH(tempROData, stage, element);

                // Choice of permeate pairs to start from. After the first pass, the last new pairs
                // are used. Otherwise the previous element's permeate, then the previous stage's
                // last permeate, then an estimate from the feed, then this module's stored
                // permeate.
                if (fluxCounter != 0 || pairCounter != 0)
                {
                    Array.Copy(newPermPairs, permPairs, newPermPairs.Length);
                    permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs,
                        (double)Globals.Temperature, (double)feedPH, true);
                }
                else if (element != 0)
                {
                    // The previous element's permeate is a close starting point for this element's
                    // permeate.
                    Array.Copy(tempROData.stage[stage].module[element - 1].permIons, permIons, 34);
                    permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs,
                        (double)Globals.Temperature, (double)permPH, false);
                }
                else if (stage != 0)
                {
                    Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage - 1, RODataHelper.GetROStageElements(tempROData, stage - 1) - 1), permIons, 34);
                    permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs,
                        (double)Globals.Temperature, (double)permPH, false);
                }
                else if (firstGuess || Globals.isRO1PumpDischargePressure)
                {
                    // estimate the permeate pairs from the feed pairs and the salt passage
                    for (int pair = 0; pair < MAX_PAIRS; pair++)
                    {
                        // Estimate used for the first element of the array. B is corrected for
                        // temperature, ionic strength and, for high-pressure elements, net
                        // pressure; pressDrop is still 0 on the first pass.
                        double isCorrection = CalcsHelper.BValueISCorrection(bValue, feedIS, tempElementInfo.StandardIS, elementID, tempElementInfo.Type, pair);
                        netDrive = Convert.ToSingle(feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - pressDrop / 2);
                        if (tempElementInfo.HPElement)
                        {
                            pressFactor = CalcsHelper.BValueTMP(netDrive, tempElementInfo.NANO_0,
                                tempElementInfo.constantBVsP, tempElementInfo.expBVsP, tempElementInfo.minPinBEq);
                        }
                        else
                        {
                            pressFactor = 1;
                        }
                        bCoef = CalcsHelper.BValueTemperature(Globals.Temperature, tempElementInfo.Type, pair);
                        bCoef = bCoef * isCorrection * pressFactor;
                        // Salt passage: permeate = feed / (1 + flux / B). For example, 0.5 with
                        // flux 20 and B 0.1 gives 0.5 / 201 ≈ 0.00249.
                        permPairs[pair] = feedPairs[pair] / (1 + flux / bCoef);
                    }
                    // A NaN pH carried in from the module falls back to the feed pH.
                    if (float.IsNaN(permPH))
                        permPH = feedPH;

                    permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs,
                        (double)Globals.Temperature, (double)permPH, true);
                }
                else
                {
                    Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, element), permIons, 34);
                    permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, permPairs,
                        (double)Globals.Temperature, (double)permPH, false);
                }

                // A negative or NaN osmotic pressure is treated as 0 so the net pressure stays
                // finite.
                if (permOsmotic < 0 || double.IsNaN(permOsmotic)) permOsmotic = 0;

                // Mass balance per vessel. For example, flux 0.02 × area 37 gives permeate 0.74;
                // feed 10 leaves concentrate 9.26 and an average flow of 9.63.
                permFlow = flux * area;
                concFlow = feedFlow - permFlow;
                avgFlow = (feedFlow + concFlow) / 2;

                for (int pair = 0; pair < MAX_PAIRS; pair++)
                {
                    // Concentrate pairs by balance. A NaN or non-positive value, for example when
                    // the concentrate flow is 0, falls back to the feed pair.
                    concPairs[pair] = (feedPairs[pair] * feedFlow - permPairs[pair] * permFlow) / concFlow;
                    if (double.IsNaN(concPairs[pair]) || concPairs[pair] <= 0)
                        concPairs[pair] = feedPairs[pair];
                    // Bulk concentration is the mean of feed and concentrate, which sets the
                    // density, viscosity and osmotic state below.
                    bulkPairs[pair] = (feedPairs[pair] + concPairs[pair]) / 2;
                }

                // Bulk ions are decoded and charge-balanced with the feed's slot 0 as hydrogen,
                // which gives the bulk pH used for the bulk pairs.
                decodedIons = Chemistry.DecodePairs(bulkPairs, bulkIons, Globals.Temperature);
                hydrogen = feedIons[0];
                ionicStrength = Chemistry.IonicStrengthFromPairs(bulkPairs);
                bulkIons = StreamsHelper.ChargeBalance(decodedIons, hydrogen, (float)ionicStrength, out bulkPH);
                Chemistry.OsmoticPressureFromPairs(bulkIons, bulkPairs, (double)Globals.Temperature, (double)bulkPH, false);
                density = Chemistry.DensityFromPairs(bulkPairs, Globals.Temperature);
                viscosity = CalcsHelper.Viscosity((float)Chemistry.WeightPercentSolute(
                    Chemistry.CalculateGramSolutePerKgWater(bulkPairs)), Globals.Temperature);
                // Pressure drop is computed from the average flow through the element, using the
                // viscosity just found and the feed density.
                pressDrop = PressureDrop(elementID, viscosity, feedDensity, avgFlow);
                // Permeate velocity through the membrane: permeate flow ÷ density ÷ area.
                // glycolPercent is 0, so that factor is 1.
                permVelocity = permFlow / feedDensity / (1 - glycolPercent * 0.01) / area;
                reynolds = CalcsHelper.CalcReynold(diameter, avgFlow, crossArea, viscosity);
                diffusivity = CalcsHelper.DiffusivityNumber((float)viscosity, Globals.Temperature);

                // Bulk ionic strength as a weighted pair sum. drIS_Constant is indexed from 1,
                // hence pair + 1.
                bulkIS = 0;
                for (int pair = 0; pair < MAX_PAIRS; pair++)
                    bulkIS += bulkPairs[pair] * Chemistry.drIS_Constant[pair + 1];

                // Pair loop. Each pair gets its own Schmidt, Sherwood and mass transfer
                // coefficient from its diffusion factor (also indexed pair + 1), then a wall
                // concentration, then a new permeate value.
                pairsConverged = true;
                for (int pair = 0; pair < MAX_PAIRS; pair++)
                {
                    // concentration polarization at the membrane wall
                    schmidt = viscosity / (feedDensity * diffusivity * Chemistry.drDiffusion[pair + 1]);
                    sherwood = CalcsHelper.SherwoodNumber(tempElementInfo.SherwoodA, tempElementInfo.SherwoodB, (float)reynolds, (float)schmidt);
                    massTransfer = sherwood * diffusivity * Chemistry.drDiffusion[pair + 1] / diameter;
                    // Wall concentration = permeate + (bulk − permeate) × exp(velocity / mass
                    // transfer). For example, a ratio of 0.2, bulk 0.6 and permeate 0.002 give
                    // 0.002 + 0.598 × 1.2214 ≈ 0.7324.
                    wallPairs[pair] = permPairs[pair] + (bulkPairs[pair] - permPairs[pair]) * Math.Exp(permVelocity / massTransfer);
                    // These sums are not reset between iterations. The final beta is therefore the
                    // ratio of wall to bulk totals over every pass of this loop.
                    wallSum += wallPairs[pair];
                    bulkSum += bulkPairs[pair];

                    bCoef = CalcsHelper.BValueTemperature(Globals.Temperature, tempElementInfo.Type, pair);
                    bCoef *= CalcsHelper.BValueISCorrection(bValue, bulkIS, tempElementInfo.StandardIS, elementID, tempElementInfo.Type, pair);
                    netDrive = Convert.ToSingle(feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - pressDrop / 2);
                    if (tempElementInfo.HPElement)
                    {
                        pressFactor = CalcsHelper.BValueTMP(netDrive, tempElementInfo.NANO_0,
                            tempElementInfo.constantBVsP, tempElementInfo.expBVsP, tempElementInfo.minPinBEq);
                    }
                    else
                    {
                        pressFactor = 1;
                    }
                    bCoef *= pressFactor;

                    // New permeate pair from the wall concentration with the same passage formula.
                    // The concentrate and bulk values are updated right away for the next pass.
                    newPermPairs[pair] = wallPairs[pair] / (1 + flux / bCoef);
                    concPairs[pair] = (feedPairs[pair] * feedFlow - newPermPairs[pair] * permFlow) / concFlow;
                    bulkPairs[pair] = (feedPairs[pair] + concPairs[pair]) / 2;

                    // Converged only if every pair's relative change is within
                    // Globals.PermIonPairTolerance. The first failing pair settles the flag.
                    if (pairsConverged && Math.Abs(permPairs[pair] - newPermPairs[pair]) / permPairs[pair] > Globals.PermIonPairTolerance)
                        pairsConverged = false;
                }

                pairCounter++;
                // Up to Globals.MaxElementCounter pair passes run before the flux is updated.
                // Resetting the counter afterwards lets the next flux pass restart them.
                if (!pairsConverged && pairCounter < Globals.MaxElementCounter)
                    continue;
                pairCounter = 0;

                // Permeate and wall osmotic pressures from the settled pairs drive the net
                // pressure below.
                permOsmotic = Chemistry.OsmoticPressureFromPairs(permIons, newPermPairs, (double)Globals.Temperature, (double)feedPH, true);
                wallOsmotic = Chemistry.OsmoticPressureFromPairs(wallIons, wallPairs, (double)Globals.Temperature, (double)feedPH, true);
                permIS = Chemistry.IonicStrengthFromPairs(newPermPairs);
                // The corrected A restarts from the base value on every pass, so the compaction
                // and pressure factors never compound.
                aValueCorrected = aValue;
                newFeedPress = feedPress;

                // First element of stage 0 with no stored pressure: the feed pressure = flux / A +
                // half the pressure drop + back pressure + wall osmotic − permeate osmotic. For
                // example, 20 / 2 + 0.5 + 0.5 + 10 − 0.2 = 20.8. Because A depends on pressure,
                // this repeats until the pressure changes by at most 1%, and the result is stored
                // on the module and the stage.
                if (element == 0 && stage == 0 && fluxCounter == 0)
                {
                    if (RODataHelper.GetROModuleFeedPress(tempROData, stage, element) == 0)
                    {
                        // solve the feed pressure that delivers the guessed flux
                        feedPress = flux / aValue + pressDrop / 2 + RODataHelper.GetROStageBackPress(tempROData, stage) + wallOsmotic - permOsmotic;
                        newFeedPress = feedPress;
                        do
                        {
                            feedPress = newFeedPress;
                            aValueCorrected = aValue;
                            aValueCorrected *= CalcsHelper.AValueCompaction(tempElementInfo.Type, tempElementInfo.CompactionSlope, (float)elementAge, feedSDI);
                            aValueCorrected *= CalcsHelper.AValueP(tempElementInfo.A_PCoef, tempElementInfo.aPCoefBreak, tempElementInfo.NANO_0,
                                (float)(feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - pressDrop / 2), Globals.Temperature,
                                tempElementInfo.minPInAoVsP, tempElementInfo.coInPexpALowPLowT, tempElementInfo.c1InPexpALowPLowT,
                                tempElementInfo.coInPexpAHighPLowT, tempElementInfo.c1InPexpAHighPLowT, tempElementInfo.coInPexpALowPHighT,
                                tempElementInfo.c1InPexpALowPHighT, tempElementInfo.coInPexpAHighPHighT, tempElementInfo.c1InPexpAHighPHighT);
                            if (tempElementInfo.HPElement)
                            {
                                // High-pressure elements combine the two permeabilities in series:
                                // 1 / (1/A + 1/A_IS). For example, A 2 with A_IS 8 gives 1.6.
                                aValueCorrected = 1 / (1 / aValueCorrected + 1f / CalcsHelper.AValueISPermeate(Globals.Temperature,
                                    tempElementInfo.maxISInAc, tempElementInfo.constInAcVsIS, tempElementInfo.expInAcVsIS, permIS));
                            }
                            newFeedPress = flux / aValueCorrected + pressDrop / 2 + RODataHelper.GetROStageBackPress(tempROData, stage) + wallOsmotic - permOsmotic;
                        } while (Math.Abs(feedPress - newFeedPress) / feedPress > 0.01);

                        feedPress = newFeedPress;
                        RODataHelper.SetROModuleFeedPress(ref tempROData, 0, 0, (float)feedPress);
                        RODataHelper.SetROStageFeedPress(ref tempROData, 0, (float)feedPress);
                    }
                }

                // Net driving pressure = feed − back pressure − half the drop − wall osmotic +
                // permeate osmotic.
                netPress = feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - pressDrop / 2 - wallOsmotic + permOsmotic;

                // Normally the new flux is the corrected A × net pressure. When the pressure was
                // solved from the flux guess, the flux is kept and only the pressure is stored.
                if (!firstGuess)
                {
                    aValueCorrected *= CalcsHelper.AValueCompaction(tempElementInfo.Type, tempElementInfo.CompactionSlope, (float)elementAge, feedSDI);
                    aValueCorrected *= CalcsHelper.AValueP(tempElementInfo.A_PCoef, tempElementInfo.aPCoefBreak, tempElementInfo.NANO_0,
                        (float)(feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - pressDrop / 2), Globals.Temperature,
                        tempElementInfo.minPInAoVsP, tempElementInfo.coInPexpALowPLowT, tempElementInfo.c1InPexpALowPLowT,
                        tempElementInfo.coInPexpAHighPLowT, tempElementInfo.c1InPexpAHighPLowT, tempElementInfo.coInPexpALowPHighT,
                        tempElementInfo.c1InPexpALowPHighT, tempElementInfo.coInPexpAHighPHighT, tempElementInfo.c1InPexpAHighPHighT);
                    if (tempElementInfo.HPElement)
                    {
                        aValueCorrected = 1 / (1 / aValueCorrected + 1f / CalcsHelper.AValueISPermeate(Globals.Temperature,
                            tempElementInfo.maxISInAc, tempElementInfo.constInAcVsIS, tempElementInfo.expInAcVsIS, permIS));
                    }
                    newFlux = aValueCorrected * (feedPress - RODataHelper.GetROStageBackPress(tempROData, stage) - pressDrop / 2 - wallOsmotic + permOsmotic);
                }
                else
                {
                    newFlux = flux;
                    RODataHelper.SetROModuleFeedPress(ref tempROData, 0, 0, (float)feedPress);
                    RODataHelper.SetROStageFeedPress(ref tempROData, 0, (float)feedPress);
                }

                // Near-zero flux with no driving pressure means the element produces nothing, so
                // the iteration stops with zero permeate.
                if (flux < 0.0002f && netPress <= 0 && !firstGuess)
                {
                    netPress = 0;
                    newFlux = 0;
                    permFlow = 0;
                    break;
                }

                // Flux converges at under 1% relative change. For example, 20 to 20.15 is 0.75%.
                // The flux and net pressure are then stored and the loop ends.
                fluxConverged = Math.Abs(newFlux - flux) / flux < 0.01f;
                if (fluxConverged)
                {
                    RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, (float)netPress);
                    RODataHelper.SetROModuleFlux(ref tempROData, stage, element, newFlux);
                    break;
                }

                // A NaN flux cannot recover, so the element is zeroed.
                if (double.IsNaN(flux))
                {
                    netPress = 0;
                    newFlux = 0;
                    permFlow = 0;
                    break;
                }

                // FluxConvergence picks the next flux guess and writes it through ref. It is
                // stored on the module because the next pass reads the flux from there. A false
                // result means no usable guess, and the element is zeroed.
                if (FluxConvergence(fluxCounter, ref newFlux, ref flux, ref oldJ, ref oldY, ref olderJ, ref olderY,
                    ref fluxJ1HighMin, ref fluxYHighMin, ref fluxJ1LowMax, ref fluxYLowMax))
                {
                    RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, (float)netPress);
                    RODataHelper.SetROModuleFlux(ref tempROData, stage, element, newFlux);
                }
                else
                {
                    netPress = 0;
                    newFlux = 0;
                    permFlow = 0;
                    RODataHelper.SetROModulePermFlow(ref tempROData, stage, element, 0f);
                    RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, 0f);
                    RODataHelper.SetROModuleFlux(ref tempROData, stage, element, 0d);
                    break;
                }

                // Cap of 21 flux passes. The last stored values are then used even though they
                // have not converged.
                fluxCounter++;
                if (fluxCounter > 20)
                    break;
            } while (!fluxConverged || !pairsConverged);

            // permeate composition
            decodedIons = Chemistry.DecodePairs(newPermPairs, permIons, Globals.Temperature);
            // Permeate ions come from the final permeate pairs and are charge-balanced with the
            // feed's slot 0 as hydrogen, which also gives the permeate pH.
            ionicStrength = Chemistry.IonicStrengthMolal(permIons);
            hydrogen = feedIons[0];
            permIons = StreamsHelper.ChargeBalance(decodedIons, hydrogen, (float)ionicStrength, out permPH);
            // A NaN permeate pH falls back to the previous element's permeate or, for a first
            // element, to the previous stage's last permeate.
            if (float.IsNaN(permPH))
            {
                if (element != 0)
                {
                    Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage, element - 1), permIons, 34);
                    permPH = RODataHelper.GetROModulePermPH(tempROData, stage, element - 1);
                }
                else
                {
                    Array.Copy(RODataHelper.GetROModulePermIons(tempROData, stage - 1,
                        RODataHelper.GetROStageElements(tempROData, stage - 1) - 1), permIons, 34);
                    permPH = (float)Math.Log10(permIons[0]);
                }
            }

            // concentrate composition
            decodedIons = Chemistry.DecodePairs(concPairs, concIons, Globals.Temperature);
            // Concentrate ions come from the final concentrate pairs in the same way. Non-positive
            // or NaN ions and a non-finite pH fall back to the feed values.
            ionicStrength = Chemistry.IonicStrengthMolal(concIons);
            hydrogen = feedIons[0];
            concIons = StreamsHelper.ChargeBalance(decodedIons, hydrogen, (float)ionicStrength, out concPH);
            for (int ion = 0; ion < 34; ion++)
            {
                if (concIons[ion] <= 0 || double.IsNaN(concIons[ion]))
                    concIons[ion] = feedIons[ion];
            }
            if (float.IsNaN(concPH) || float.IsInfinity(concPH))
                concPH = feedPH;

            // A non-positive or NaN flux means no permeate and no driving pressure.
            if (newFlux <= 0 || double.IsNaN(newFlux))
            {
                netPress = 0;
                permFlow = 0;
            }

            // With no permeate the element passes its feed through unchanged: concentrate ions,
            // flow and pH equal the feed, and the permeate ions and pH are 0.
            if (permFlow == 0)
            {
                for (int ion = 0; ion < 34; ion++)
                {
                    permIons[ion] = 0;
                    concIons[ion] = feedIons[ion];
                }
                concFlow = feedFlow;
                concPH = feedPH;
                permPH = 0f;
            }

            StreamsHelper.GetStreamAlkalinity(permIons, out permAlkalinity);
            StreamsHelper.GetStreamAlkalinity(concIons, out concAlkalinity);

            // Guards before storing: NaN or negative values become 0, and a NaN concentrate flow
            // reverts to the module's feed flow.
            if (double.IsNaN(concFlow))
                concFlow = RODataHelper.GetROModuleFeedFlow(tempROData, stage, element);
            if (pressDrop < 0 || double.IsNaN(pressDrop))
                pressDrop = 0;
            if (netPress < 0 || double.IsNaN(netPress))
                netPress = 0;
            if (newFlux < 0 || double.IsNaN(newFlux))
                newFlux = 0;
            if (permFlow < 0 || double.IsNaN(permFlow))
                permFlow = 0;
            // No permeate if the pressure drop exceeds the feed pressure or if the net pressure or
            // flux is not positive.
            if (pressDrop > feedPress || pressDrop < 0 || netPress <= 0 || newFlux <= 0)
                permFlow = 0;
            // A non-positive concentrate flow becomes the feed flow so the next element gets a
            // usable feed.
            if (concFlow <= 0)
                concFlow = feedFlow;

            // Results are stored per module. UpdateStage sums them and SAVEARRAY copies them back.
            RODataHelper.SetROModuleDP(ref tempROData, stage, element, (float)pressDrop);
            RODataHelper.SetROModuleNetPress(ref tempROData, stage, element, (float)netPress);
            RODataHelper.SetROModuleFlux(ref tempROData, stage, element, newFlux);
            RODataHelper.SetROModulePermPH(ref tempROData, stage, element, (float)permPH);
            RODataHelper.SetROModuleConcPH(ref tempROData, stage, element, (float)concPH);
            RODataHelper.SetROModuleConcAlkalinity(ref tempROData, stage, element, (float)concAlkalinity);
            RODataHelper.SetROModulePermAlkalinity(ref tempROData, stage, element, (float)permAlkalinity);
            RODataHelper.SetROModuleConcIons(ref tempROData, stage, element, concIons);
            RODataHelper.SetROModulePermIons(ref tempROData, stage, element, permIons);
            RODataHelper.SetROModulePermFlow(ref tempROData, stage, element, (float)permFlow);
            RODataHelper.SetROModulePermTDS(ref tempROData, stage, element, (float)(Utilities.CalculateTDS
                (StreamsHelper.GetStreamCompositionForOutput(permIons), 2)));

            double feedConductivity = Chemistry.CalculateConductivityFromPairs(feedIons, feedPairs,
                Globals.Temperature, (double)feedPH, true);
            double permConductivity = Chemistry.CalculateConductivityFromPairs(permIons, permPairs,
                Globals.Temperature, (double)permPH, true);
            double concConductivity = Chemistry.CalculateConductivityFromPairs(concIons, concPairs,
                Globals.Temperature, (double)concPH, true);
            double FeedTDS = Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(feedIons), 2);
            double TDSPermeate = Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(permIons), 2);
            double TDSConc = Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(concIons), 2);
            double concOsmotic = Chemistry.OsmoticPressureFromPairs(concIons, concPairs,
                (double)Globals.Temperature, (double)concPH, true);

            // concentration polarization factor
            if (double.IsNaN(wallSum) || wallSum < 0) wallSum = 0;
            if (double.IsNaN(bulkSum) || bulkSum < 0) bulkSum = 0;
            // Polarization factor = wall total / bulk total. A zero bulk total gives NaN, which is
            // stored as 0.
            beta = wallSum / bulkSum;
            if (double.IsNaN(beta)) beta = 0;
            RODataHelper.SetROModuleBeta(ref tempROData, stage, element, (float)beta);

            // Seeds the next element: this flux as its guess, this concentrate's ions, pH,
            // alkalinity and flow as its feed, and feed pressure minus drop as its pressure. For
            // example, 15 − 0.3 = 14.7.
            if (element + 1 < RODataHelper.GetROStageElements(tempROData, stage))
            {
                RODataHelper.SetROModuleFlux(ref tempROData, stage, element + 1, newFlux);
                RODataHelper.SetROModuleFeedPH(ref tempROData, stage, element + 1, (float)concPH);
                RODataHelper.SetROModulePermPH(ref tempROData, stage, element + 1, (float)permPH);
                RODataHelper.SetROModuleFeedIons(ref tempROData, stage, element + 1, concIons);
                RODataHelper.SetROModuleFeedPress(ref tempROData, stage, element + 1, (float)(feedPress - pressDrop));
                RODataHelper.SetROModuleFeedAlkalinity(ref tempROData, stage, element + 1, (float)concAlkalinity);
                RODataHelper.SetROModuleFeedFlow(ref tempROData, stage, element + 1, (float)concFlow);
            }

            stopWatch.Stop();
        }

        /// <summary>
        /// Pressure drop = a × (viscosity / g)^b × (e / density) × flow^(2 − b), with a and b from
        /// the element data. The result is converted by UnitHelper.ToIntPres with unit code 1. For
        /// example, viscosity equal to g, density 997, b = 0.5 and flow 9 give a × 27.
        /// </summary>
        private static double PressureDrop(int elementID, double viscosity, double density, double massFlow)
        {
            double a = 0, b = 0, c = 0;
            const double e = 997; const double g = 0.000893;

            a = tempElementInfo.DPCoefficient;
            b = tempElementInfo.ReDPExp;

            c = a * Math.Pow(viscosity / g, b) * (e / density) * Math.Pow(massFlow, 2 - b);// rho (water)

            c = UnitHelper.ToIntPres(c, 1);

            return c;
        }

        /// <summary>
        /// Chooses the next flux for the fixed-point problem flux = f(flux). oldFlux is the flux
        /// just used and currentFlux the flux computed from it; the new guess is returned through
        /// currentFlux. It tracks a bracket of guesses that came out too high and too low and steps
        /// with a secant or bisection. True means continue with the new guess; false means give up.
        /// </summary>
        private static bool FluxConvergence(int counter, ref double currentFlux, ref double oldFlux,
            ref double oldJ, ref double oldY, ref double olderJ,
            ref double olderY, ref double fluxJ1HighMin, ref double fluxYHighMin,
            ref double fluxJ1LowMax, ref double fluxYLowMax)
        {
            double deVarJccorr = 0;
            // A non-positive computed flux is replaced by a smaller guess. On the first pass that
            // is half the used flux; later it is the midpoint of the used flux and the previous
            // guess.
            if (currentFlux <= 0)
            {

                if (counter == 0)
                    currentFlux = oldFlux / 2;
                else
                {
                    currentFlux = oldJ + (oldFlux - oldJ) / 2;
                }
                // The element is abandoned if the new guess equals the old one or the used flux
                // was already below 0.0002.
                if (currentFlux == oldFlux)
                {
                    return false;
                }
                if (oldFlux < 0.0002f)
                {
                    return false;
                }
                return true;
            }
            else
            {
                // First pass: records whether the used flux was too high (f below it) or too low,
                // and returns the computed flux as the next guess.
                if (counter == 0)
                {
                    if (currentFlux < oldFlux)
                    {
                        fluxJ1HighMin = oldFlux;
                        fluxYHighMin = currentFlux;
                    }
                    else
                    {
                        fluxJ1LowMax = oldFlux;
                        fluxYLowMax = currentFlux;
                    }
                    oldJ = oldFlux; oldY = currentFlux;
                }
                // Second pass: updates the bracket, then intersects the secant through the last
                // two (guess, result) points with flux = f. For example, 20→24 and 24→25 give
                // slope 0.25 and next (25 − 6) / 0.75 ≈ 25.33.
                if (counter == 1)
                {
                    if (currentFlux < oldFlux)
                    {
                        if (fluxJ1HighMin == 0 || oldFlux < fluxJ1HighMin)
                        {
                            fluxJ1HighMin = oldFlux;
                            fluxYHighMin = currentFlux;
                        }
                    }
                    else
                    {
                        if (oldFlux > fluxJ1LowMax)
                        {
                            fluxJ1LowMax = oldFlux;
                            fluxYLowMax = currentFlux;
                        }
                    }
                    // Equal successive guesses would divide by zero, so a tiny slope is used
                    // instead.
                    if (oldFlux == oldJ) deVarJccorr = 0.00001;
                    else deVarJccorr = (currentFlux - oldY) / (oldFlux - oldJ);
                    olderJ = oldJ; oldJ = oldFlux;
                    olderY = oldY; oldY = currentFlux;
                    currentFlux = Math.Abs((currentFlux - deVarJccorr * oldFlux) / (1 - deVarJccorr));
                }
                // Later passes: the history shifts first, then the bracket is updated. With both
                // bracket sides known, the secant uses the bracket points; otherwise it uses the
                // last two passes.
                if (counter > 1)
                {
                    olderY = oldY;
                    olderJ = oldJ;
                    oldY = currentFlux;
                    oldJ = oldFlux;
                    if (currentFlux < oldFlux)
                    {
                        if (fluxJ1HighMin == 0 || oldFlux < fluxJ1HighMin)
                        {
                            fluxJ1HighMin = oldFlux;
                            fluxYHighMin = currentFlux;
                        }
                    }
                    else
                    {
                        if (oldFlux > fluxJ1LowMax)
                        {
                            fluxJ1LowMax = oldFlux;
                            fluxYLowMax = currentFlux;
                        }

                    }
                    if (fluxJ1HighMin > 0 && fluxJ1LowMax > 0)
                    {
                        deVarJccorr = (fluxYHighMin - fluxYLowMax) / (fluxJ1HighMin - fluxJ1LowMax);
                        currentFlux = (fluxYHighMin - deVarJccorr * fluxJ1HighMin) / (1 - deVarJccorr);
                    }
                    else
                    {
                        deVarJccorr = (olderY - oldY) / (olderJ - oldJ);
                        currentFlux = (olderY - deVarJccorr * olderJ) / (1 - deVarJccorr);
                    }
                }
                // After more than ten passes the guess is simply the midpoint of the bracket
                // guesses.
                if (counter > 10)
                    currentFlux = (fluxJ1HighMin + fluxJ1LowMax) / 2;
                return true;
            }
            
        }
    }
}
