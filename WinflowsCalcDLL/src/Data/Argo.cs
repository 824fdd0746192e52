/*
 * Concentrates a feed ion analysis over recoveries 0 to 99 and derives the Langelier, Stiff-Davis
 * and CCPP indices and the saturation ratio of each scaling salt. From these it turns each
 * antiscalant row's coefficients into a brine dose per recovery, and CalculateASDoseFeed then
 * converts one dose into feed ppm and kg/day. CalculateArgo or CalculateWinflows_CCPP builds the
 * Limit coefficient table through InitializeSalt, InitializeLimitData and the column getters. They
 * call CalculateCCPP at each recovery and, for antiscalants 14..17, CCPP_Quadratic_Limit for the
 * salt-1 limit, while CheckForRatios scales single salt doses. Results reach CalculateASDoseFeed
 * through the static MaxSaturatioRatio and the ASDose array the caller passes on. Both steps read
 * FlowsheetData flags, stream helpers and the WinflowsData.Argo row, whose aluminium columns they
 * may write back.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinflowsCalcDLL.Utility;
using static WinflowsCalcDLL.Utility.Utilities;
namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Scaling and antiscalant-dose engine. For each recovery from 0 to 99 % it concentrates the
    /// feed analysis, computes the saturation ratio of every salt and the brine dose each
    /// antiscalant row needs. The static fields carry results between CalculateArgo or
    /// CalculateWinflows_CCPP and CalculateASDoseFeed, so the dose step must run after one of
    /// those.
    /// </summary>
    public class Argo
    {
        // Constants [15-03-2017]
        private const int MIN_SALT_ID = 1;
        /// <summary>
        /// Lower bound of the membrane-type loop in InitializeLimitData. Slot 0 of Limit's second
        /// dimension is therefore never filled and reads as 0 wherever nTypeMemb is 0.
        /// </summary>
        private const int MIN_MEMBRANE_TYPE_ID = 1;
        /// <summary>
        /// Salt IDs run 1..MAX_SALT_ID-1. Index 0 is never used, and salt 12 holds the low-CCPP
        /// curve for salt 1.
        /// </summary>
        public static int MAX_SALT_ID = 19;
        /// <summary>
        /// InitializeLimitData fills membrane types from MIN_MEMBRANE_TYPE_ID up to, not including,
        /// this value. With 3, only types 1 and 2 get coefficients.
        /// </summary>
        public static int MAX_MEMBRANE_TYPE_ID = 3;
        /// <summary>
        /// First dimension of Limit. Antiscalant rows are numbered from 1, so the antiscalant table
        /// can hold at most 18 rows.
        /// </summary>
        public static int MAX_ANTISCALANT = 19;
        /// <summary>
        /// Slot numbers 1..8 in the last dimension of Limit, which has size 9 so slot 0 stays
        /// unused. The dose loops combine slots 1..6 into the curve, take slot 7 as a floor and use
        /// slot 8 as the treatable maximum.
        /// </summary>
        private const int A1_DOSE_PARAMID = 1;
        /// <summary>
        /// InitializeSalt writes this fixed value into slot 1 of every salt and membrane type; no
        /// table column feeds it.
        /// </summary>
        private const double A1_DOSE_PARAM_FIXED_VALUE = 0;
        private const int A2_DOSE_PARAMID = 2;
        /// <summary>
        /// Exponent base used together with A1 = 0. For any positive ratio, 0^(0.1*ratio) is 0, so
        /// the exponential term of the dose curve vanishes. It is also the margin subtracted from
        /// the brine target in the caustic loop.
        /// </summary>
        private const double A2_DOSE_PARAM_FIXED_VALUE = 0.1;
        /// <summary>
        /// Slots 3..6 come from the row's Multiplier, Exponent, Slope and Intercept columns through
        /// the getters of matching names. A salt ID with no mapped column gets 0 in all four.
        /// </summary>
        private const int MULTIPLIER_DOSE_PARAMID = 3;
        private const int EXPONENT_DOSE_PARAMID = 4;
        private const int SLOPE_DOSE_PARAMID = 5;
        private const int INTERCEPT_DOSE_PARAMID = 6;
        /// <summary>
        /// Slot 7 is read from the Min_Brine_Dose columns and raises any lower curve value for a
        /// salt that is already above its Solub threshold.
        /// </summary>
        private const int MIN_ANTISCALANT_BRINE_DOSE_PARAM_ID = 7;
        /// <summary>
        /// Slot 8 is read from the Max_Solubility_W_Treatment columns, or the severe warning limits
        /// for salts 6..8. It divides the ratio when MaxSaturatioRatio is built, so a 0 there gives
        /// an infinite or NaN percentage.
        /// </summary>
        private const int MAX_TREATABLE_IP_OVER_KSP_PARAM_ID = 8;
        /// <summary>
        /// A negative warning limit means none was set. The dose loop tests SaltWarnLim &lt; 0 to
        /// flag a salt over its treatable limit.
        /// </summary>
        private const double ARGO_SALTWARNLIM_DEFAULT = -1;

        private DAL objWaterAn = new DAL();

        private float flow;
        private float temperature;
        private float pH;
        private float sdi;
        private float tds;
        private float alkalinity;
        private float fouling;

        /// <summary>
        /// Recomputed for each antiscalant row inside the dose loops and kept in a static field, so
        /// after a call it reflects the last row processed.
        /// </summary>
        private static bool IsCCPPEnabled = false;

        /// <summary>
        /// Both calculation methods have parameters named TDS, LSI and SDI that hide these static
        /// arrays. Assignments inside those methods therefore go to the parameters and leave these
        /// fields as they were.
        /// </summary>
        private static double[] TDS;
        private static double[] LSI;
        private static double[] SDI;
        private static double maxLSI = 0;

        private int recovery = 0;
        private int ASChoice = 0;
        public int nTypeMemb = 1;

        private bool isLoad = false;
        private bool isCalculated = false;

        /// <summary>
        /// Static result shared with callers. Each sweep first sets it to the target pH when
        /// dosing, or to the feed pH, and then overwrites it at the end from tCO_3[0] and
        /// tCaCO3[recovery].
        /// </summary>
        private static double dosedpH = 0;
        private int streamID = 0;
        private bool isConcStream = false;
        private double AlConcPPM = 0;

        private Hashtable HypersHash = new Hashtable();

        /// <summary>
        /// Same-named parameters of both calculation methods hide these static IP arrays, so the
        /// ion products computed there reach the caller through the parameters and not through
        /// these fields.
        /// </summary>
        private static double[] CaSO4IP;
        private static double[] BaSO4IP;
        private static double[] SrSO4IP;
        private static double[] CaF2IP;
        private static double[] SiO2IP;
        private static double[] CaPO4IP;

        /// <summary>
        /// No parameter hides the KSP arrays, so every sweep reallocates these statics with 100
        /// entries and they keep the values of the last call for any other code in the class.
        /// </summary>
        private static double[] CaSO4KSP;
        private static double[] BaSO4KSP;
        private static double[] SrSO4KSP;
        private static double[] CaF2KSP;
        private static double[] SiO2KSP;
        private static double[] CaPO4KSP;
        /// <summary>
        /// Percent of the treatable limit per recovery and salt. Rows 0..98 are filled by the
        /// calculation. Only salts 1-5 and 11 are written; the others stay 0.
        /// </summary>
        private static double[,] MaxSaturatioRatio = new double[100, MAX_SALT_ID]; // % Max saturation ratio
        /// <summary>
        /// Scratch value for the largest percentage at one recovery. CalculateASDoseFeed reseeds it
        /// on every call, so a value left from an earlier call never affects the result.
        /// </summary>
        private static double MaxRatio = 0;

        /// <summary>
        /// Clamps negatives to 0. Used so that an undersaturated calcium phosphate excess (IP below
        /// KSP) counts as 0 % of its limit.
        /// </summary>
        public static double Zero_Negative(double x)
        {
            double result = 0;
            // Zero and NaN both take the else branch, since NaN < 0 is false, so NaN passes
            // through unchanged and only real negatives become 0.
            if (x < 0)
            {
                result = 0;
            }
            else
            {
                result = x;
            }
            return result;
        }

        /// <summary>
        /// Turns the brine dose of the chosen antiscalant at the chosen recovery into a feed-based
        /// dose in ppm and kg/day. It also stores both values on the Argo row. Requires one of the
        /// calculation methods to have filled MaxSaturatioRatio first.
        /// </summary>
        public static void CalculateASDoseFeed(int recovery, int ASChoice,
            bool isConcStream, string AsName, bool IsMainCalc, double[,] ASDose,
            DataTable dtAntiscalants,
            ref string strASDose_KgPerDay, ref string strASDose_PPM_Feed, ref double AlConcPPM, ref string Aluminum, ref int streamID,
            int m_argoID)
        {
            // Takes the worst salt at this recovery. Salt 1 seeds the maximum and the loop covers
            // salts 1..18.
            MaxRatio = MaxSaturatioRatio[recovery, 1];
            for (int i = 1; i < MAX_SALT_ID; i++)
            {
                // A NaN percentage, such as 0 × 100 / 0 from an unfilled limit, never compares
                // greater and so never becomes the maximum. If salt 1 itself is NaN, MaxRatio
                // stays NaN, the < 150 test below fails and both outputs become N.A.
                if (MaxRatio < MaxSaturatioRatio[recovery, i])
                {
                    MaxRatio = MaxSaturatioRatio[recovery, i];
                }
            }

            // A dose is reported only when it stays under the product's max_brine_dose and no salt
            // exceeds 150 % of its treatable limit. Otherwise both outputs become "N.A.".
            // Select()[0] throws if ASChoice has no row in the table.
            if (ASDose[recovery, ASChoice] < GetValue(dtAntiscalants.Select(
                "AntiscalantID = " + ASChoice.ToString())[0]["max_brine_dose"]) && MaxRatio < 150)
            {
                double ASDose_PPM_Feed = 0;
                double ASDose_KgPerDay = 0;

                // These two flows only decide whether the call returns early; the dose itself is
                // computed from FeedFlow on this path or from GetStreamFlow on the other.
                double EnergyByPassFlow = 0;
                double selectedStreamFlow = 0;

                // Concentrate-stream path. FeedFlow is converted with the fixed unit argument 14
                // instead of UnitHelper.FlowUnit, which the two gating flows use. The other path
                // takes a daily flow from GetStreamFlow for this Argo row instead.
                if (isConcStream)
                {
                    // The stream that carries the dosed feed depends on where dosing sits on the
                    // flowsheet.
                    if (FlowsheetData.isFeedAfterDose)
                        streamID = 5; //after dosing
                    else if (FlowsheetData.isFeedPreDose)
                        streamID = 3; //pre dosing
                    else
                        streamID = 0; //Feed

                    // With a feed bypass, the flow of stream 1 is taken out of the feed flow.
                    if (FlowsheetData.isFeedByPass)
                        EnergyByPassFlow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(streamID) -
                                                                StreamsHelper.GetStreamFlow(1), UnitHelper.FlowUnit);
                    else
                        EnergyByPassFlow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(streamID), UnitHelper.FlowUnit);
                    // Streams 3 and 5 lie after the bypass split, so only the raw feed loses stream 1.
                    double FeedFlow = FlowsheetData.isFeedByPass && streamID == 0
                        ? UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(streamID) - StreamsHelper.GetStreamFlow(1), 14)
                        : UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(streamID), 14);

                    // Picks the concentrate stream of the configuration. This is only used to
                    // decide whether there is any flow at all.
                    if (FlowsheetData.isTwoStage) //here Two Stage streamID from 8 to 34 since flow of 10 is less than the actual one
                        streamID = 34; //RO Feed can be considered as Final Product Flow
                    else
                        streamID = 8; //DSP2 always after stage1

                    // Later tests override earlier ones. A single-stage design with recycle moves
                    // to stream 34, and two- or three-pass designs, or a three-pass-inter design
                    // with recycle, end at stream 10. streamID is a ref parameter, so the caller
                    // receives this final concentrate stream and not the dosing stream chosen
                    // above.
                    if (FlowsheetData.isSingleStage)
                        if (GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0)
                            streamID = 34;

                    if ((FlowsheetData.isTwoPass || FlowsheetData.isThreePass) || (FlowsheetData.isThreePassInter &&
                        GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0))
                    {
                        streamID = 10; //Stage 1 after stream so that we get the concentrate of the first stage
                    }

                    selectedStreamFlow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(streamID), UnitHelper.FlowUnit);

                    // No flow on either stream leaves the output strings unchanged and skips the
                    // row update.
                    if (EnergyByPassFlow == 0 && selectedStreamFlow == 0)
                        return;

                    // Feed ppm = brine ppm × (100 − recovery)/100. Example: a brine dose of 12 ppm
                    // at 75 % recovery gives 12 × 0.25 = 3 ppm in the feed.
                    ASDose_PPM_Feed = ASDose[recovery, ASChoice] * ((100 - recovery) / 100.0);

                    // Both branches use the same formula, because the bypass adjustment is already
                    // inside FeedFlow.
                    if (!FlowsheetData.isFeedByPass)
                    {
                    // ppm × flow × 24 × 1000 / 10^6. Example: 3 ppm at a flow of 100 gives 3 × 100
                    // × 24000 / 10^6 = 7.2 kg/day.
                    ASDose_KgPerDay = ASDose_PPM_Feed * FeedFlow * 24 * 1000 / 1000000.0;
                    }
                    else
                        ASDose_KgPerDay = ASDose_PPM_Feed * FeedFlow * 24 * 1000 / 1000000.0;
                }
                else
                {
                    // GetStreamFlow already returns a per-day flow, so there is no ×24 here.
                    ASDose_KgPerDay = ((100 - recovery) / 100.0) *
                        ASDose[recovery, ASChoice] * GetStreamFlow(m_argoID) / 1000000.00;
                    // Example: a daily flow of 2400 from GetStreamFlow, a brine dose of 12 and 75
                    // % recovery give 0.25 × 12 × 2400 / 10^6 = 0.0072 kg/day and 0.25 × 12 = 3
                    // ppm in the feed.
                    ASDose_PPM_Feed = ((100 - recovery) / 100.0) * ASDose[recovery, ASChoice];
                }

                // The format rounds to two places, so a dose under 0.005 kg/day is shown as 0.00
                // even though the unrounded value is written to the Argo row below.
                strASDose_KgPerDay = ASDose_KgPerDay.ToString("0.00");
                strASDose_PPM_Feed = ASDose_PPM_Feed.ToString("0.00");

                //Brine ppm for antiscalenet dose
                if (WinflowsData.Argo.Rows.Count > 0)
                {
                    // Rows.Find needs the Argo table's primary key and throws without one. An ID
                    // with no row returns null, and the two dose columns are then not written.
                    DataRow DataRow = WinflowsData.Argo.Rows.Find(m_argoID);

                    if (DataRow != null)
                    {
                        // BrinePPM receives the kg/day figure, not a ppm.
                        DataRow["BrinePPM"] = ASDose_KgPerDay;
                        DataRow["DosedPPM"] = ASDose_PPM_Feed;
                    }
                }
            }
            else
            {
                // Only the output strings change here; the Argo row keeps whatever BrinePPM and
                // DosedPPM an earlier call stored.
                strASDose_KgPerDay = "N.A.";
                strASDose_PPM_Feed = "N.A.";
            }

            // Runs after either dose branch but not after the early return above. It copies the
            // aluminium feed text and concentrate value from the Argo row into the ref outputs and
            // writes them back, so an empty feed entry ends as "0.00" and 0 in both places.
            if (IsMainCalc)
            {
                if (WinflowsData.Argo.Rows.Count > 0)
                {
                    DataRow drArg = WinflowsData.Argo.Rows.Find(m_argoID);

                    if (drArg != null)
                    {
                        string AluminiumPPM = drArg["AluminiumFeedPPM"].ToString();
                        if (AluminiumPPM != "")
                        {
                            Aluminum = drArg["AluminiumFeedPPM"].ToString();
                            AlConcPPM = Convert.ToDouble(drArg["AluminiumConcPPM"]);
                        }
                        else
                        {
                            Aluminum = "0.00";
                            AlConcPPM = 0;
                        }

                        drArg["AluminiumFeedPPM"] = Aluminum;
                        drArg["AluminiumConcPPM"] = AlConcPPM;
                    }
                }
            }
        }

        // Methods [15-03-2017]
        public static double[] CCPP_Quadratic_Limit(
            double[] LSI,
            double[] CCPP, 
            double[] SDI, 
            double[] tdsBrine)
        {
            // Least-squares fit of CCPP = a·x² + b·x + C, where x is SDI for points above 10000
            // mg/l brine TDS and LSI otherwise, over points whose LSI or SDI is under 3. result[0]
            // is the fitted CCPP that the sweeps use as the salt-1 divisor. result[1] gives the
            // fitted value at x = 2.55 as a percentage of result[0].
            double[] result = new double[2];
            // Sized 100 to match the sweep. Indices that do not qualify keep 0 and so add nothing
            // to the Sum() totals below, while a CCPP array longer than 100 would throw here.
            double[] LSI_sqr = new double[100];
            double[] LSI_cub = new double[100];
            double[] LSI_Quad = new double[100];
            double[] LSI_CCPP = new double[100];
            double[] LSI_sqr_ccpp = new double[100];
            double Sum_Y, Sum_X, Sum_X3, Sum_X2Y, Sum_XY, Error, Aerror;
            double Sum_X_Sum_Y = 0;
            double Sum_X_Sum_Ys = 0;

            int instrength = 1;

            for (int i = 0; i <= CCPP.GetUpperBound(0); i++)
            {
                // The first pass builds the power sums over all qualifying points. instrength ends
                // as their count.
                if ((LSI[i] < 3.0) || (SDI[i] < 3.0))
                {
                    // A point qualifies when either index is under 3, even if the index chosen as
                    // x here is 3 or more. At exactly 10000 mg/l this picks LSI, while the sweep's
                    // Ratio[i, 1] test picks SDI.
                    if (tdsBrine[i] > 10000)
                    {
                        LSI_sqr[i] = Math.Pow(SDI[i], 2);
                        LSI_cub[i] = Math.Pow(SDI[i], 3);
                        LSI_Quad[i] = Math.Pow(SDI[i], 4);
                        LSI_CCPP[i] = SDI[i] * CCPP[i];
                        LSI_sqr_ccpp[i] = Math.Pow(SDI[i], 2) * CCPP[i];
                    }
                    else
                    {
                        LSI_sqr[i] = Math.Pow(LSI[i], 2);
                        LSI_cub[i] = Math.Pow(LSI[i], 3);
                        LSI_Quad[i] = Math.Pow(LSI[i], 4);
                        LSI_CCPP[i] = LSI[i] * CCPP[i];
                        LSI_sqr_ccpp[i] = Math.Pow(LSI[i], 2) * CCPP[i];
                    }//end of else of if (tdsBrine < 10000)

                    instrength += 1;
                }//end of if ((LSI[i] < 3.0) || (SDI[i] < 3.0))
            }//end of for (int i = 0; i <= CCPP.GetUpperBound(0); i++)
            // Removes the starting 1. Example: 40 qualifying points leave the counter at 41 before
            // this line and at 40 after it.
            instrength -= 1;
            Sum_X = 0;
            Sum_Y = 0;
            // counter is n in every centred sum below. With no qualifying point among the scanned
            // indices it stays 0, and the coefficients come out NaN or infinite.
            int counter = 0;

            // The second pass scans only the first `instrength` indices. It matches the first pass
            // only when the qualifying points come first in the arrays.
            for (int i = 0; i < instrength; i++)
            {
                if ((LSI[i] < 3.0) || (SDI[i] < 3.0))
                {
                    if (tdsBrine[i] > 10000)
                        Sum_X = Sum_X + SDI[i];
                    else
                        Sum_X = Sum_X + LSI[i];
                    Sum_Y = Sum_Y + CCPP[i];
                    counter += 1;
                }////end of if ((LSI[i] < 3.0) || (SDI[i] < 3.0))
            }

            Sum_X3 = LSI_cub.Sum();
            Sum_X2Y = LSI_sqr_ccpp.Sum();
            Sum_XY = LSI_CCPP.Sum();
            double Sum_Xs = LSI_sqr.Sum();
            double Sum_QuadLSI = LSI_Quad.Sum();

            //Calculation of terms used for finding out coefficients
            double x = Sum_Xs - Math.Pow(Sum_X, 2.0) / counter;
            double x1 = Sum_XY - Sum_X * Sum_Y / counter;
            double x2 = Sum_X3 - Sum_X * Sum_Xs / counter;
            double x3 = Sum_X2Y - Sum_Xs * Sum_Y / counter;
            double x4 = Sum_QuadLSI - Math.Pow(Sum_Xs, 2.0) / counter;
            double a = (x3 * x - x1 * x2) / (x * x4 - Math.Pow(x2, 2.0));
            double b = (x1 * x4 - x3 * x2) / (x * x4 - Math.Pow(x2, 2.0));

            // C makes the curve pass through the mean point: mean(y) − b·mean(x) − a·mean(x²),
            // each mean taken over counter points.
            double C = Sum_Y / counter - b * Sum_X / counter - a * Sum_Xs / counter;
            // a·3² + b·3 + C, the curve evaluated at x = 3.
            result[0] = a * 9 + b * 3 + C;
            double CCPP_theortical = a * 2.55 * 2.55 + b * 2.55 + C;

            // Example: a = 1, b = 2 and C = 0 give result[0] = 15 and a value at 2.55 of 11.6025,
            // so result[1] = 77.35. A result[0] of 0 gives infinity here and in every percentage
            // that divides by it.
            result[1] = CCPP_theortical / result[0] * 100;
            return result;
        }//end of Quadratic_Limit
        /// <summary>
        /// Full sweep over recoveries 0..99. Arrays passed in by value are replaced locally, so
        /// only CCPPQuadLimit and the static fields reach the caller. Otherwise this follows the
        /// same steps as the full-sweep branch of CalculateArgo.
        /// </summary>
        public static void CalculateWinflows_CCPP(DataTable ionComposition,
            DataTable dtAntiscalants,
            float pH,
            int recovery, float temperature,
            int ASChoice, int nTypeMemb,
            bool blnAcid, bool blnCaustic, bool blnDosepH, bool blnBrine,
            bool blnSulph, bool blnHCL, double dblDosepH, double dblBrineLSI,
            int m_argoID, string txtAluminum,
            double[] acidDose, double[] alkDose,
            double[] TDS, double[] LSI, double[] SDI,
            double[] CaSO4IP, double[] BaSO4IP, double[] SrSO4IP, double[] CaF2IP, double[] SiO2IP, double[] CaPO4IP,
            double[,] ASDose, double[,] Ratio, double[,] Solub, double[,] SaltWarnLim,
            double[, , ,] Limit, out double[] CCPPQuadLimit)
        {
            //pH is calculated using Langelier means Ca as CaCO3 and Alkalinity as HCO3
            string strPhscalc = "";
            double CO2 = 0, CO3 = 0, Alky = 0, CAlky = 0, DosedAlky = 0;
            double Ho, PCO2F, pCO2Fi, F, FF, pCO2W;
            double a, aa, b, bb, c = 0, c3, d, dd, ee, e, eee, ff;
            double HCO3, Carb, Hyd, pHs;
            double stp = 0.001;
            double summa = 0;
            int AlMaxPos = 0;
            int MgMaxPos = 0;
            int FeMaxPos = 0;
            int PO4MaxPos = 0;
            int SiO2MaxPos = 0;
            bool Caflag = false;

            // An out parameter must be assigned before the method returns. It stays as two zeros
            // unless ASChoice is 14..17 and the fit runs.
            CCPPQuadLimit = new double[2];

            // tCO_3 holds the IonID 20 concentration per recovery. Index 0 first holds the feed
            // value used for DosedAlky. The i = 0 pass of the sweep later overwrites it, and the
            // closing dosedpH reads that value.
            double[] tCO_3 = new double[100];
            double[] tHCO_3 = new double[100];
            // tCaCO3 is the per-recovery alkalinity term that becomes Alky. Set-pH dosing and
            // brine control may replace an entry with the dosed value.
            double[] tCaCO3 = new double[100];
            double[] Langelier_IS_ppm = new double[100];
            TDS = new double[100];
            double[] CaconcTemp = new double[100];
            double[] MgconcTemp = new double[100];
            double[] NaconcTemp = new double[100];
            double[] SrconcTemp = new double[100];
            double[] BaconcTemp = new double[100];
            double[] FeconcTemp = new double[100];
            double[] MnconcTemp = new double[100];
            double[] AlconcTemp = new double[100];
            double[] SiO2concTemp = new double[100];
            double[] SO4concTemp = new double[100];
            double[] Clconcrtemp = new double[100];
            double[] HCO3concTemp = new double[100];
            double[] FconcTemp = new double[100];
            double[] PO4concTemp = new double[100];
            double[] CaCO3concTemp = new double[100];
            double[] CO3concTemp = new double[100];
            double[] MWCa = new double[100];
            double[] MWMg = new double[100];
            double[] MWNa = new double[100];
            double[] MWSr = new double[100];
            double[] MWBa = new double[100];
            double[] MWFe = new double[100];
            double[] MWMn = new double[100];
            double[] MWAl = new double[100];
            double[] MWSi = new double[100];
            double[] MWSO4 = new double[100];
            double[] MWCl = new double[100];
            double[] MWHCO3 = new double[100];
            double[] MWF = new double[100];
            double[] MWPO4 = new double[100];
            double[] MWCaCO3 = new double[100];
            double[] MWCo3 = new double[100];
            double[] Charge_MWCa = new double[100];
            double[] Charge_MWMg = new double[100];
            double[] Charge_MWNa = new double[100];
            double[] Charge_MWSr = new double[100];
            double[] Charge_MWBa = new double[100];
            double[] Charge_MWFe = new double[100];
            double[] Charge_MWMn = new double[100];
            double[] Charge_MWAl = new double[100];
            double[] Charge_MWSi = new double[100];
            double[] Charge_MWSO4 = new double[100];
            double[] Charge_MWCl = new double[100];
            double[] Charge_MWHCO3 = new double[100];
            double[] Charge_MWF = new double[100];
            double[] Charge_MWPO4 = new double[100];
            double[] Charge_MWCaCO3 = new double[100];
            double[] Charge_MWCo3 = new double[100];
            LSI = new double[100];
            SDI = new double[100];
            double[] pHs_Langelier = new double[100];
            double[] CCPP = new double[100];

            // Ratio and Solub share the layout [recovery 0..99, salt 1..18]; column 0 is never
            // used.
            Ratio = new double[100, MAX_SALT_ID];
            Langelier_IS_ppm = new double[100];
            Solub = new double[100, MAX_SALT_ID];

            // Column ISS, from 1 up to 100, belongs to the antiscalant row at that position in
            // table order; column 0 stays 0.
            ASDose = new double[100, 100 + 1];

            // The warning loop fills rows 1..100 with −1. InitializeModerateSalt and the dose loop
            // treat the first index as the antiscalant number, so row ISS holds that product's
            // limits.
            SaltWarnLim = new double[100 + 1, MAX_SALT_ID];
            int[] bArr = new int[100 + 1];
            double[] H = new double[100 + 1];
            double[] iArr = new double[100 + 1];
            double[] MaxLSIexcursion = new double[100 + 1];
            // FMult, DFactor, WL and WH cache each antiscalant row's fudge factor, dilution factor
            // and two minimum feed doses. They are filled once before the dose loop, and H and
            // iArr are per-row markers written during it.
            double[] FMult = new double[100 + 1];
            double[] DFactor = new double[100 + 1];
            double[] WL = new double[100 + 1];
            double[] WH = new double[100 + 1];

            // Laid out as [antiscalant 1..18, membrane type 1..2, salt 1..18, slot 1..8]. An
            // nTypeMemb of 0 reads unfilled zeros, and 3 or more throws when the loops index it.
            Limit = new double[MAX_ANTISCALANT, MAX_MEMBRANE_TYPE_ID, MAX_SALT_ID, 9];
            acidDose = new double[100];
            alkDose = new double[100];

            CaSO4IP = new double[100];
            BaSO4IP = new double[100];
            SrSO4IP = new double[100];
            CaF2IP = new double[100];
            SiO2IP = new double[100];
            CaPO4IP = new double[100];

            // These static KSP arrays are replaced on every call, since no parameter hides them.
            CaSO4KSP = new double[100];
            BaSO4KSP = new double[100];
            SrSO4KSP = new double[100];
            CaF2KSP = new double[100];
            SiO2KSP = new double[100];
            CaPO4KSP = new double[100];
            double[] AlSlope = new double[100];
            double[] AlIntercept = new double[100];
            double[] AlMult = new double[100];
            double[] Y7 = new double[100];

            // Stream whose TDS decides the high-salinity dose cut (summa > 30000). It is the same
            // for every recovery.
            int dPosition = 0;
            if (FlowsheetData.isFeedAfterDose)
                dPosition = 5;
            else if (FlowsheetData.isFeedPreDose)
                dPosition = 3;
            else
                dPosition = 6;

            //Defalut TDS from greatest selected stream
            double dStrTDS = StreamsHelper.GetStreamTDS(dPosition);

            // With acid or caustic dosing, the target pH replaces the feed pH, and dosedpH is
            // recomputed at the end.
            if (blnAcid || blnCaustic)
            {
                // The target pH is stored as soon as either dosing flag is set, even when
                // blnDosepH is false. The later tests then compare it with the feed pH to decide
                // whether set-pH dosing applies.
                dosedpH = dblDosepH;
            }
            else
                dosedpH = pH;

            // Only index 0 of tCO_3 is read here. The loop leaves every tCaCO3[i] equal to the
            // feed value, 50·CO3/MW/charge/10^(pH−6.3). Negative carbonate is raised to 0.001 so
            // the later logarithms stay finite.
            for (int i = 0; i <= 99; i++)
            {
                // FOR LANGULIER
                foreach (DataRow dr in ionComposition.Rows)
                {
                    // A missing IonID 20 row leaves tCO_3[0], MWCo3[0] and Charge_MWCo3[0] at 0,
                    // so DosedAlky and every later pHs come out NaN.
                    if (Convert.ToInt32(dr["IonID"]) == 20)
                    {
                        // This floor writes into the caller's ionComposition table, not a copy, so
                        // the caller sees 0.001 in that row afterwards.
                        if (GetValue(dr["mg/l"].ToString()) < 0)
                            dr["mg/l"] = 0.001f;

                        tCO_3[0] = GetValue(dr["mg/l"].ToString());
                        MWCo3[0] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));

                        Charge_MWCo3[0] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                        // Example: 100 mg/l, a molar weight of 60, a charge of 2 and pH 7.3 give
                        // 50 × 100 / 60 / 2 / 10 = 4.17.
                        tCaCO3[i] = 50 * tCO_3[0] / MWCo3[0] / Charge_MWCo3[0] / Math.Pow(10, (pH - 6.3));
                    }
                }
            }

            //if conducting HCl or H2SO4 Dosing
            if ((blnAcid && blnDosepH && (dosedpH < pH)) || ((blnCaustic && blnDosepH != false) && (dosedpH > pH)))
            {
                CO2 = Math.Pow(10, (dosedpH - 6.3)) / 1.14;
                // DosedAlky redistributes the carbonate term and tCaCO3[0] by the factor CO2 + 1.
                // CAlky is the carbonate left once (DosedAlky − tCaCO3[0]) × 1.14 is taken from
                // it, and the caustic loop later writes CAlky/0.82 into the carbonate row.
                DosedAlky = (50 * tCO_3[0] / (MWCo3[0] / Charge_MWCo3[0]) + tCaCO3[0] * 1.14) / (CO2 + 1) / 1.14;
                CAlky = 50 * tCO_3[0] / (MWCo3[0] / Charge_MWCo3[0]) - (DosedAlky - tCaCO3[0]) * 1.14;
            }

            // Snapshot taken after the carbonate floor. The acid loop copies it on every pass,
            // while the caustic path works from ionComposition instead.
            DataTable feedComposition = ionComposition.Copy();
            // 99 means no recovery has reached 200000 mg/l. Because i never exceeds 99, the fixed
            // dose of 900 then never applies.
            int instrength = 99;
            DataRow ArgoDr;
            // Find returns null for an unknown ID. With IsCallFromCalc set, aluminium is then left
            // at 0 for every recovery.
            ArgoDr = WinflowsData.Argo.Rows.Find(m_argoID);
            string AluminiumPPM;
            if (ArgoDr != null)
            {
                AluminiumPPM = ArgoDr["AluminiumFeedPPM"].ToString();
                if (AluminiumPPM == "")
                {
                    ArgoDr["AluminiumFeedPPM"] = 0;
                    ArgoDr["AluminiumConcPPM"] = 0;
                }
            }

            //perform this loop for all the recoveries from 0 to 99.
            for (int i = 0; i <= 99; i++)
            {
                // FOR LANGULIER
                if (blnAcid || blnCaustic)
                {
                    // Aluminium comes from the Argo row when called from the calculation,
                    // otherwise from txtAluminum. AlconcTemp then feeds Ratio[i, 8] and is added
                    // to the brine dose as ppm.
                    if (Globals.IsCallFromCalc)
                    {
                        if (ArgoDr != null)
                        {
                            // The concentration factor is 1/(1 − recovery). Example: 2 ppm in the
                            // feed at 60 % recovery gives 2 / 0.4 = 5 ppm in the brine.
                            AlconcTemp[i] = Convert.ToDouble(ArgoDr["AluminiumFeedPPM"]) / (1 - (i * 0.01));
                            AlMult[i] = 26.98;
                            AlSlope[i] = 3;
                        }
                    }
                    else
                    {
                        if (txtAluminum != "")
                        {
                            AlconcTemp[i] = Convert.ToDouble(txtAluminum) / (1 - (i * 0.01));
                            AlMult[i] = 26.98;
                            AlSlope[i] = 3;
                        }
                    }

                    if (blnAcid)
                    {
                        if (blnDosepH && (dosedpH < pH))
                        {
                            // Every recovery recomputes the set-pH dose from the same DosedAlky,
                            // and tCaCO3[i] takes DosedAlky, so Alky reflects the dosed water.
                            acidDose[i] = (DosedAlky - tCaCO3[i]) * 1.14;
                            tCaCO3[i] = DosedAlky;
                        }
                    }

                    if (blnCaustic)
                    {
                        if (blnDosepH && (dosedpH > pH))
                        {
                            alkDose[i] = (DosedAlky - tCaCO3[i]) * 1.14;
                            tCaCO3[i] = DosedAlky;
                        }
                    }

                    // Every recovery after 0 reuses the acid dose of the previous one. The brine
                    // loop below then raises it step by step, so the dose never drops as recovery
                    // rises.
                    if (i > 0)
                        acidDose[i] = acidDose[i - 1];

                    // Alky is the alkalinity that enters pHs. The acid and caustic branches below
                    // may add a dose divided by 1.14 to it.
                    Alky = tCaCO3[i];
                    if (blnCaustic)
                    {
                        // Brine-controlled caustic. At i = 0 the starting dose comes from
                        // DosedAlky, while later recoveries keep the alkDose[i] the set-pH block
                        // left, which is 0 without set-pH dosing.
                        if ((blnBrine && (dosedpH > pH)) && (dblBrineLSI > 0))
                        {
                            if (i == 0)
                            {
                                CO2 = Math.Pow(10, (dosedpH - 6.3)) / 1.14;
                                DosedAlky = (50 * tCO_3[0] / (MWCo3[0] / Charge_MWCo3[0]) + tCaCO3[0] * 1.14) / (CO2 + 1) / 1.14;
                                alkDose[i] = (DosedAlky - tCaCO3[0]) * 1.14;
                            }
                            Alky = tCaCO3[i] + alkDose[i] / 1.14;
                        }
                    }

                    // Each pass works on a fresh copy, so the acid dose shifts are applied to the
                    // undosed feed analysis and not stacked on earlier ones.
                    DataTable dt = ionComposition.Copy();
                    if (blnAcid)
                    {
                        double en;
                        // Raises the acid dose by 0.2 per pass until the brine index (SDI above
                        // 10000 TDS, LSI otherwise) reaches the target or pHs falls to 5. Without
                        // brine control it runs once.
                        do
                        {
                            // Replaces the copy made just above, so in the acid path dt never
                            // starts from ionComposition. After this loop ionComposition holds the
                            // shifted analysis of the previous pass.
                            dt = feedComposition.Copy();
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (Convert.ToInt32(dr["IonID"]) == 20)
                                {
                                    // The acid dose is taken off the carbonate row (÷0.82). It is
                                    // added to sulphate (÷1.04) for sulphuric acid or to chloride
                                    // (÷1.41) for hydrochloric acid.
                                    if (blnAcid)
                                        dr["mg/l"] = GetValue(dr["mg/l"]) -
                                            GetValue(acidDose[i] / 0.82);
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 11)
                                {
                                    // Example: an acid dose of 4.1 takes 4.1/0.82 = 5 mg/l off
                                    // carbonate and adds 4.1/1.04 ≈ 3.94 mg/l to IonID 11 for
                                    // sulphuric acid. With hydrochloric acid it adds 4.1/1.41 ≈
                                    // 2.91 mg/l to IonID 12 instead.
                                    if (blnAcid && blnSulph)
                                        dr["mg/l"] = GetValue(dr["mg/l"].ToString()) + acidDose[i] / 1.04;
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 12)
                                {
                                    if (blnAcid && blnHCL)
                                        dr["mg/l"] = GetValue(dr["mg/l"].ToString()) + acidDose[i] / 1.41;
                                }
                            }

                            // With blnDosepH the acid term is dropped and tCaCO3[i] is used alone;
                            // it may already hold DosedAlky from the set-pH step.
                            Alky = tCaCO3[i] + acidDose[i] / 1.14; ;
                            if (blnDosepH)
                                Alky = tCaCO3[i];

                            TDS[i] = 0;
                            // ionComposition is replaced by the shifted copy for this pass.
                            ionComposition = dt.Copy();
                            // Only the local reference changed, so from here on the caller's table
                            // is no longer written, and the carbonate floor below edits this copy.
                            foreach (DataRow dr in ionComposition.Rows)
                            {
                                // Rows whose name contains "Total" are skipped, so totals are
                                // neither concentrated nor added into TDS.
                                if (dr["Ion"].ToString().Contains("Total"))
                                {
                                    continue;
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                                {
                                    // Each ion is divided by (1 − i/100). Example: 120 mg/l
                                    // calcium at i = 75 gives 120/0.25 = 480 mg/l, and at i = 99
                                    // the factor reaches 100.
                                    CaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                                {
                                    SO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                                {
                                    BaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                                {
                                    SrconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                                {
                                    FconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                                {
                                    FeconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                                {
                                    MnconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                                {
                                    SiO2concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                                {
                                    if (GetValue(dr["mg/l"].ToString()) < 0)
                                        dr["mg/l"] = 0.001f;
                                    // Example: 3 mg/l carbonate and a 5 mg/l acid shift give −2,
                                    // which is stored as 0.001 and then concentrated like every
                                    // other ion.
                                    tCO_3[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                                {
                                    HCO3concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                                {
                                    PO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 21)
                                {
                                    NaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                                {
                                    MgconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }

                                // TDS leaves out IonIDs 21 and 22.
                                if ((Convert.ToInt32(dr["IonID"]) != 21) &&
                                    (Convert.ToInt32(dr["IonID"]) != 22))
                                    TDS[i] = TDS[i] + GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            }

                            Langelier_IS_ppm[i] = 0;
                            // Ionic strength is computed on a copy already scaled to this
                            // recovery.
                            DataTable dt1 = ionComposition.Copy();
                            // Rows named Total stay unscaled in dt1, and every other row is
                            // concentrated in place before the ionic strength call.
                            foreach (DataRow dr in dt1.Rows)
                            {
                                if (dr["Ion"].ToString().Contains("Total"))
                                {
                                    continue;
                                }
                                else
                                    dr["mg/l"] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            }

                            //it is TDS of stream and not at particular recovery
                            summa = dStrTDS;

                            // At 200000 mg/l or more the previous ionic strength is kept. The
                            // first such recovery is stored in instrength, and every recovery
                            // above it gets the fixed dose of 900.
                            if (TDS[i] < 200000)
                                Langelier_IS_ppm[i] = Chemistry.IonicStrength(dt1, temperature);

                            else
                            {
                                Langelier_IS_ppm[i] = Langelier_IS_ppm[i - 1];
                                if (instrength == 99)
                                    instrength = i;
                            }

                            // pHs = 6.3 + log10(0.81 · CO3 / alkalinity).
                            pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] *
                                0.81 / Alky) / Math.Log(10);

                            // LSI and SDI take the same ionic strength, calcium, carbonate and
                            // pHs. A missing ion row leaves its concentration and molar weight at
                            // 0 in these calls.
                            LSI[i] = Chemistry.CalculateLangIndex(
                                GetValue(Langelier_IS_ppm[i]),
                                GetValue(CaconcTemp[i]),
                                GetValue(tCO_3[i]),
                                GetValue(HCO3concTemp[i]),
                                GetValue(MWCa[i]),
                                GetValue(MWCo3[i]),
                                GetValue(MWHCO3[i]),
                                GetValue(pHs_Langelier[i]),
                                GetValue(temperature));

                            SDI[i] = Chemistry.CalculateStiffDavisIndex(
                                GetValue(Langelier_IS_ppm[i]),
                                GetValue(CaconcTemp[i]),
                                GetValue(tCO_3[i]),
                                GetValue(pHs_Langelier[i]),
                                GetValue(temperature));
                            // en picks the index compared with the brine target. At exactly 10000
                            // mg/l it is LSI here, while Ratio[i, 1] uses SDI.
                            if (TDS[i] > 10000)
                                en = SDI[i];
                            else
                                en = LSI[i];

                            // When a pass meets the target, tCaCO3[i] keeps that pass's Alky,
                            // which the closing dosedpH reads for the selected recovery. Only pHs
                            // falling to 5 or the index reaching the target ends the loop.
                            if ((blnAcid) && blnBrine && (pHs_Langelier[i] > 5) && (en > dblBrineLSI))
                            {
                                acidDose[i] = acidDose[i] + 0.2;
                            }
                            else
                            {
                                if (blnBrine)
                                    tCaCO3[i] = Alky;
                            }

                        } while (((blnAcid && blnBrine) != false) && (pHs_Langelier[i] > 5) && (en > dblBrineLSI));

                    }//end of if ((blnAcid))
                    else if (blnCaustic)
                    {
                        double Te;
                        // Caustic mirror of the acid loop. It lowers alkDose by 0.2 per pass while
                        // the brine index is below the target minus 0.1 and pHs is under 10.
                        do
                        {
                            // dt is not re-copied inside this loop, so each pass subtracts alkDose
                            // again from the values the previous pass left. Only set-pH dosing
                            // resets the carbonate row to CAlky/0.82 first.
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (Convert.ToInt32(dr["IonID"]) == 20)
                                {
                                    // With a set-pH dose, carbonate is first set to the post-dose
                                    // CAlky and then reduced by the brine caustic dose. IonID 3 is
                                    // reduced by alkDose/2.17.
                                    if (blnCaustic && blnDosepH)
                                        dr["mg/l"] = GetValue(CAlky / 0.82);
                                    if (blnCaustic && blnBrine)
                                        dr["mg/l"] = GetValue(dr["mg/l"].ToString()) - (alkDose[i] / 0.82);
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 3)
                                {

                                    if ((blnCaustic && blnBrine) || (blnCaustic && blnDosepH))
                                        dr["mg/l"] = GetValue(dr["mg/l"].ToString()) - (alkDose[i] / 2.17);
                                }
                            }

                            // acidDose stays 0 when only caustic is selected, so this is tCaCO3[i]
                            // unless brine control adds alkDose/1.14.
                            Alky = tCaCO3[i] + acidDose[i] / 1.14;
                            if (blnCaustic && blnBrine)
                                Alky = tCaCO3[i] + alkDose[i] / 1.14;
                            // At the next recovery dt is copied from ionComposition, which then
                            // holds this loop's adjusted values, so caustic shifts carry over from
                            // one recovery to the next.
                            ionComposition = dt.Copy();

                            TDS[i] = 0;
                            foreach (DataRow dr in ionComposition.Rows)
                            {
                                if (dr["Ion"].ToString().Contains("Total"))
                                {
                                    continue;
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                                {
                                    CaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                                {
                                    SO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                                {
                                    BaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                                {
                                    SrconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                                {
                                    FconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                                {
                                    FeconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                                {
                                    MnconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                                {
                                    SiO2concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                                {
                                    if (GetValue(dr["mg/l"].ToString()) < 0)
                                        dr["mg/l"] = 0.001f;
                                    tCO_3[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                                {
                                    HCO3concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                                {
                                    PO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 21)
                                {
                                    NaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                                {
                                    MgconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                    MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                    Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                }
                                if ((Convert.ToInt32(dr["IonID"]) != 21)
                                    && (Convert.ToInt32(dr["IonID"]) != 22))
                                    TDS[i] += GetValue(dr["mg/l"].ToString()) / (1 - (i * 0.01));
                            }
                            Langelier_IS_ppm[i] = 0;
                            DataTable dt1 = ionComposition.Copy();
                            foreach (DataRow dr in dt1.Rows)
                            {
                                if (dr["Ion"].ToString().Contains("Total"))
                                {
                                    continue;
                                }
                                else
                                    dr["mg/l"] = GetValue(dr["mg/l"].ToString()) / (1 - (i * 0.01));
                            }
                            //it is TDS of stream and not at particular recovery
                            summa = dStrTDS;
                            if (TDS[i] < 200000)
                                Langelier_IS_ppm[i] = Chemistry.IonicStrength(dt1, temperature);
                            else
                            {
                                Langelier_IS_ppm[i] = Langelier_IS_ppm[i - 1];
                                if (instrength == 99)
                                    instrength = i;
                            }
                            pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] * 0.81 / Alky) / Math.Log(10);
                            LSI[i] = Chemistry.CalculateLangIndex(
                                GetValue(Langelier_IS_ppm[i]),
                                GetValue(CaconcTemp[i]),
                                GetValue(tCO_3[i]),
                                GetValue(HCO3concTemp[i]),
                                GetValue(MWCa[i]),
                                GetValue(MWCo3[i]),
                                GetValue(MWHCO3[i]),
                                GetValue(pHs_Langelier[i]),
                                GetValue(temperature));

                            SDI[i] = Chemistry.CalculateStiffDavisIndex(
                                GetValue(Langelier_IS_ppm[i]),
                                GetValue(CaconcTemp[i]),
                                GetValue(tCO_3[i]),
                                GetValue(pHs_Langelier[i]),
                                GetValue(temperature));
                            if (TDS[i] > 10000)
                                Te = SDI[i];
                            else
                                Te = LSI[i];

                            // Example: a target of 0.5 keeps the loop going while the index is
                            // under 0.4, and each pass lowers alkDose by 0.2.
                            if (blnCaustic && blnBrine && (pHs_Langelier[i] < 10) && (Te < dblBrineLSI - A2_DOSE_PARAM_FIXED_VALUE))
                                alkDose[i] = alkDose[i] - 0.2;
                            else
                            {
                                if (blnBrine)
                                    tCaCO3[i] = Alky;
                            }
                        } while ((blnCaustic && blnBrine) && (pHs_Langelier[i] < 10) && (Te < dblBrineLSI - A2_DOSE_PARAM_FIXED_VALUE));
                    }

                }//end of if ((blnAcid || blnCaustic))
                else
                {
                    // Undosed path: the caller's ionComposition is read directly, and its negative
                    // carbonate rows are overwritten in place.
                    Alky = tCaCO3[i];
                    TDS[i] = 0;
                    if (Globals.IsCallFromCalc)
                    {
                        if (ArgoDr != null)
                        {
                            AlconcTemp[i] = Convert.ToDouble(ArgoDr["AluminiumFeedPPM"]) / (1 - (i * 0.01));
                            AlMult[i] = 26.98;
                            AlSlope[i] = 3;
                        }
                    }
                    else
                    {
                        // Here a "0.00" entry is skipped and leaves AlconcTemp[i] at 0, the same
                        // result as parsing it.
                        if ((txtAluminum != "") && (txtAluminum != "0.00"))
                        {
                            AlconcTemp[i] = Convert.ToDouble(txtAluminum) / (1 - (i * 0.01));
                            AlMult[i] = 26.98;
                            AlSlope[i] = 3;
                        }
                    }
                    foreach (DataRow dr in ionComposition.Rows)
                    {
                        if (dr["Ion"].ToString().Contains("Total"))
                        {
                            continue;
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                        {
                            CaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                        {
                            SO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                        {
                            BaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                        {
                            SrconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                        {
                            FconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));/*charge*/
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                        {
                            FeconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                        {
                            MnconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                        {
                            SiO2concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                        {
                            if (GetValue(dr["mg/l"].ToString()) < 0)
                                dr["mg/l"] = 0.001f;
                            tCO_3[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                        {
                            HCO3concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                        {
                            PO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 21)
                        {
                            NaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                        }
                        else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                        {
                            MgconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                            MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                            Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                        }

                        // Example: calcium 120 and sulphate 200 at i = 50 add 240 + 400 = 640 mg/l
                        // to TDS[i].
                        if ((Convert.ToInt32(dr["IonID"]) != 21) &&
                            (Convert.ToInt32(dr["IonID"]) != 22))
                            TDS[i] = TDS[i] + GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);

                    }
                    Langelier_IS_ppm[i] = 0;

                    DataTable dt1 = ionComposition.Copy();
                    foreach (DataRow dr in dt1.Rows)
                    {
                        if (dr["Ion"].ToString().Contains("Total"))
                        {
                            continue;
                        }
                        else
                            dr["mg/l"] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                    }
                    //it is TDS of stream and not at particular recovery
                    summa = dStrTDS;
                    if (TDS[i] < 200000)
                        Langelier_IS_ppm[i] = Chemistry.IonicStrength(dt1, temperature);
                    else
                    {
                        // At i = 0 there is no previous value, so 200000 is used instead.
                        Langelier_IS_ppm[i] = i == 0 ? 200000 : Langelier_IS_ppm[i - 1];
                        if (instrength == 99)
                            instrength = i;
                    }

                    // Example: carbonate 40 and Alky 3.24 give 6.3 + log10(40 × 0.81 / 3.24) = 6.3
                    // + log10(10) = 7.3.
                    pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] * 0.81 / Alky) / Math.Log(10);

                    LSI[i] = Chemistry.CalculateLangIndex(
                        GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                        GetValue(tCO_3[i]), GetValue(HCO3concTemp[i]),
                        GetValue(MWCa[i]), GetValue(MWCo3[i]), GetValue(MWHCO3[i]),
                        GetValue(pHs_Langelier[i]), GetValue(temperature));

                    SDI[i] = Chemistry.CalculateStiffDavisIndex(
                        GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                        GetValue(tCO_3[i]), GetValue(pHs_Langelier[i])
                        , GetValue(temperature));

                }//end of else if (blnAcid || blnCaustic)

                // CCPP is always computed. It replaces LSI/SDI as the salt-1 ratio only for
                // antiscalant choices 14..17.
                CCPP[i] = CalculateCCPP(pHs_Langelier[i], CaconcTemp[i], tCO_3[i], temperature,
                    TDS[i], i);

                if (ASChoice < 14 || ASChoice > 17)
                {
                    // Example: 8000 mg/l feed TDS at 30 % recovery gives about 11430 mg/l in the
                    // brine, so SDI becomes the salt-1 ratio.
                    if (TDS[i] < 10000)
                        Ratio[i, 1] = LSI[i];
                    else
                        Ratio[i, 1] = SDI[i];
                }
                else
                {
                    Ratio[i, 1] = CCPP[i];
                }

                CaSO4IP[i] = Chemistry.CalculateCaSO4IP(
                    GetValue(CaconcTemp[i]), GetValue(SO4concTemp[i]),
                    GetValue(MWCa[i]), GetValue(MWSO4[i]));

                // Each sulphate and fluoride KSP takes only the ionic strength. Above 200000 mg/l,
                // where the ionic strength is held, these KSPs stop changing while the IPs keep
                // rising.
                CaSO4KSP[i] = Chemistry.CalculateCaSO4KSP(GetValue(Langelier_IS_ppm[i]));

                // Ratios 2..5 and 9 are IP/KSP, so 1 means saturated. Ratios 6..8 are raw Fe, Mn
                // and Al concentrations, and ratio 11 is the IP − KSP excess.
                Ratio[i, 2] = CaSO4IP[i] / CaSO4KSP[i];

                BaSO4IP[i] = Chemistry.CalculateBaSO4IP(
                    GetValue(BaconcTemp[i]), GetValue(SO4concTemp[i]),
                    GetValue(MWBa[i]), GetValue(MWSO4[i]));

                BaSO4KSP[i] = Chemistry.CalculateBaSO4KSP(GetValue(Langelier_IS_ppm[i]));

                Ratio[i, 3] = BaSO4IP[i] / BaSO4KSP[i];

                SrSO4IP[i] = Chemistry.CalculateSrSO4IP(
                    GetValue(SrconcTemp[i]), GetValue(SO4concTemp[i]),
                    GetValue(MWSr[i]), GetValue(MWSO4[i]));

                SrSO4KSP[i] = Chemistry.CalculateSrSO4KSP(GetValue(Langelier_IS_ppm[i]));

                Ratio[i, 4] = (SrSO4IP[i] / SrSO4KSP[i]);

                CaF2IP[i] = Chemistry.CalculateCaF2IP(
                    GetValue(CaconcTemp[i]), GetValue(FconcTemp[i]),
                    GetValue(MWCa[i]), GetValue(MWF[i]));

                CaF2KSP[i] = Chemistry.CalculateCaF2KSP(GetValue(Langelier_IS_ppm[i]));

                Ratio[i, 5] = CaF2IP[i] / CaF2KSP[i];

                Ratio[i, 6] = FeconcTemp[i];
                Ratio[i, 7] = MnconcTemp[i];

                // AlconcTemp stays 0 when no aluminium was given, so Ratio[i, 8] is 0, below its
                // 0.1 threshold, and adds nothing to the dose.
                Ratio[i, 8] = AlconcTemp[i];
                SiO2IP[i] = Chemistry.CalculateSiO2IP(GetValue(SiO2concTemp[i]));

                SiO2KSP[i] = Chemistry.CalculateSiO2KSP(
                    GetValue(SiO2concTemp[i]), GetValue(CaconcTemp[i]),
                    GetValue(MgconcTemp[i]), GetValue(MWCa[i]),
                    GetValue(MWMg[i]), GetValue(pHs_Langelier[i]),
                    GetValue(temperature));

                Ratio[i, 9] = SiO2IP[i] / SiO2KSP[i];
                // Salt 10 is fixed at 0, which is below its threshold of 20, so it never gets a
                // dose.
                Ratio[i, 10] = 0;

                CaPO4IP[i] = Chemistry.CalculateCaPO4IP(
                    GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                    GetValue(PO4concTemp[i]), GetValue(MWCa[i])
                    , GetValue(MWPO4[i]), GetValue(pHs_Langelier[i]),
                    GetValue(temperature));

                CaPO4KSP[i] = Chemistry.CalculateCaPO4KSP(
                    GetValue(pHs_Langelier[i]), GetValue(temperature));

                // An IP of exactly 0 gives 0. Otherwise the excess may be negative and is clamped
                // only when it becomes a percentage.
                if (CaPO4IP[i] == 0)
                    Ratio[i, 11] = 0;
                else
                    Ratio[i, 11] = CaPO4IP[i] - CaPO4KSP[i];

                // Solub is the threshold above which a salt needs a dose: 0 for CaCO3, 1 for the
                // IP/KSP salts, 0.1 mg/l for the metals, 20 for salt 10, 7 for salt 11. Salts
                // 12..18 stay 0.
                for (int j = 1; j <= 11; j++)
                {
                    if (j == 1)
                        Solub[i, j] = 0;

                    if ((j == 2) || (j == 3) || (j == 4) || (j == 5) || (j == 9))
                        Solub[i, j] = 1;

                    if ((j == 6) || (j == 7) || (j == 8))
                        Solub[i, j] = 0.1;

                    if (j == 10)
                        Solub[i, j] = 20;

                    if (j == 11)
                        Solub[i, j] = 7;
                }// for j j = 1 to 11' end of j

            }//end of for ( int i = 0; i <= 99; i++ ) //perform this loop for all the recoveries from 0 to 99.

            // Warning limits default to "none" (−1). Antiscalant rows then overwrite salts 6..8
            // with their moderate limits.
            for (int i = 1; i <= (100); i++)
            {
                for (int k = 1; k < MAX_SALT_ID; k++)
                {
                    SaltWarnLim[i, k] = ARGO_SALTWARNLIM_DEFAULT;
                }// for(int k =1; k < MAX_SALT_ID ; k++)
            }// for(int i=1; i <=(100+1); i++)

            // For other choices CCPPQuadLimit keeps the two zeros set on entry.
            if (ASChoice < 14 || ASChoice > 17)
            {
            }
            else
            {
                // The fit sees the LSI, CCPP, SDI and TDS of all 100 recoveries from this call.
                CCPPQuadLimit = CCPP_Quadratic_Limit(LSI, CCPP, SDI, TDS);
            }

            // Antiscalant rows are numbered from 1 in table order. ASChoice and the 14..17 CCPP
            // range refer to that order.
            int ISS = 0;
            foreach (DataRow dr in dtAntiscalants.Rows)
            {
                ISS++;

                H[ISS] = -1;

                // Must run before the percentage loop, which reads Limit[ASChoice, ...]. An
                // ASChoice past the row count reads zeros there.
                InitializeSalt(dr, ISS, ref Limit);

                // Runs after the −1 reset, so salts 6..8 carry the row's moderate limits while
                // every other salt keeps −1.
                InitializeModerateSalt(dr, ISS, ref SaltWarnLim);

                // A 0 fudge factor still leaves the minimum and metal terms in the dose; a 0
                // dilution factor zeroes the whole final dose.
                FMult[ISS] = GetValue(dr["fudge_factor"]);
                DFactor[ISS] = GetValue(dr["dilution_factor"]);

                WL[ISS] = GetValue(dr["min_feedwater_dose_low_TDS"]);
                WH[ISS] = GetValue(dr["min_feedwater_dose_high_TDS"]);

            }
            for (int i = 0; i < 99; i++)
            {
                // Salt 1 is divided by CCPPQuadLimit[0] for choices 14..17, otherwise by slot 8 of
                // the chosen antiscalant for the current membrane type.
                if (ASChoice < 14 || ASChoice > 17)
                    MaxSaturatioRatio[i, 1] = Ratio[i, 1] * 100 / Limit[ASChoice, nTypeMemb, 1, 8];
                else
                    MaxSaturatioRatio[i, 1] = Ratio[i, 1] * 100 / CCPPQuadLimit[0];

                // Example: a CaSO4 ratio of 1.8 against a treatable maximum of 2.4 gives 1.8 × 100
                // / 2.4 = 75 %.
                MaxSaturatioRatio[i, 2] = Ratio[i, 2] * 100 / Limit[ASChoice, nTypeMemb, 2, 8];
                MaxSaturatioRatio[i, 3] = Ratio[i, 3] * 100 / Limit[ASChoice, nTypeMemb, 3, 8];
                MaxSaturatioRatio[i, 4] = Ratio[i, 4] * 100 / Limit[ASChoice, nTypeMemb, 4, 8];
                MaxSaturatioRatio[i, 5] = Ratio[i, 5] * 100 / Limit[ASChoice, nTypeMemb, 5, 8];
                // Salts 6..10 and 12..18 get no percentage, so metal and silica levels never
                // trigger the 150 % cut in CalculateASDoseFeed.
                MaxSaturatioRatio[i, 11] = Zero_Negative(Ratio[i, 11]) * 100 / Limit[ASChoice, nTypeMemb, 11, 8];
            }
            // Builds ASDose for every antiscalant row, not only ASChoice. CalculateASDoseFeed
            // later reads column ASChoice at the selected recovery.
            for (int i = 0; i <= 99; i++)
            {
                ISS = 0;
                foreach (DataRow dr in dtAntiscalants.Rows)
                {
                    ISS++;
                    // Rows 14..17 use the CCPP rule. Below their Cutoff_CCPPValue, salt 1 switches
                    // to the low-CCPP coefficients of salt 12.
                    IsCCPPEnabled = (ISS >= 14 && ISS <= 17);
                    ASDose[i, ISS] = 0;
                    // Solub and Ratio are 0 for salts 12..18, so 0 > 0 fails and those salts never
                    // add a dose.
                    for (int j = 1; j < MAX_SALT_ID; j++)
                    {
                        // Salt 1 has threshold 0, so any positive index triggers a dose, while a
                        // zero or negative one leaves salt 1 undosed.
                        if (Ratio[i, j] > Solub[i, j])
                        {
                            //for Optimum algo, CCPP rule must be applied
                            //at the point of Cutoff_CCPPValue
                            if ((IsCCPPEnabled && (Ratio[i, j] > GetValue(dr["Cutoff_CCPPValue"]))) || !IsCCPPEnabled)
                            {
                                // Dose curve c = A1^(A2·R) + mult·R^exp + slope·R + intercept.
                                // With A1 = 0 the first term is 0, so the curve reduces to
                                // mult·R^exp + slope·R + intercept.
                                c = Math.Pow(Limit[ISS, nTypeMemb, j, 1],
                                    Limit[ISS, nTypeMemb, j, 2] * Ratio[i, j])
                                    + Limit[ISS, nTypeMemb, j, 3] * Math.Pow(Ratio[i, j],
                                    Limit[ISS, nTypeMemb, j, 4]) + Limit[ISS, nTypeMemb, j, 5]
                                    * Ratio[i, j] + Limit[ISS, nTypeMemb, j, 6];
                            }
                            else
                            {
                                if (j == 1)
                                {
                                    c = Math.Pow((Limit[ISS, nTypeMemb, 12, 1])
                                        , (Limit[ISS, nTypeMemb, 12, 2])
                                        * Ratio[i, j]) + Limit[ISS, nTypeMemb, 12, 3] *
                                        Math.Pow(Ratio[i, j], Limit[ISS, nTypeMemb, 12, 4]) +
                                        Limit[ISS, nTypeMemb, 12, 5] * Ratio[i, j]
                                        + Limit[ISS, nTypeMemb, 12, 6];
                                }
                                else
                                {
                                    c = Math.Pow(Limit[ISS, nTypeMemb, j, 1],
                                        Limit[ISS, nTypeMemb, j, 2] * Ratio[i, j])
                                        + Limit[ISS, nTypeMemb, j, 3] *
                                        Math.Pow(Ratio[i, j], Limit[ISS, nTypeMemb, j, 4])
                                        + Limit[ISS, nTypeMemb, j, 5] * Ratio[i, j]
                                        + Limit[ISS, nTypeMemb, j, 6];
                                }
                            }

                            // The product's minimum brine dose for this salt acts as a floor.
                            if ((Ratio[i, j] > Solub[i, j]) && (c < Limit[ISS, nTypeMemb, j, 7]))
                                c = Limit[ISS, nTypeMemb, j, 7];

                            // iArr keeps the last salt whose raw ratio exceeds its slot 8 while
                            // its warning limit is negative. Salts 6..8 whose row supplies a
                            // non-negative limit are not recorded.
                            if ((Ratio[i, j] > Limit[ISS, nTypeMemb, j, 8]) && (SaltWarnLim[ISS, j] < 0))
                                iArr[ISS] = j;

                            // High-salinity feeds get 40 % of the curve dose. The test uses the
                            // stream TDS, not the brine TDS at this recovery.
                            if (summa > 30000)
                            {
                                // Example: a curve dose of 10 becomes 4 whenever the stream TDS is
                                // over 30000 mg/l.
                                c = c * 0.4;
                            }

                            // The 900 replaces the floor and the 0.4 cut applied above, and
                            // CheckForRatios still scales it.
                            if (i > instrength)
                                c = 900;

                            // Product-specific scaling, applied after the 900 override, so even
                            // that value may be reduced.
                            CheckForRatios(i, j, dr["AntiscalantName"].ToString(), Ratio, ref c);

                            // The brine dose is the largest dose any single salt needs.
                            if (ASDose[i, ISS] < c)
                                ASDose[i, ISS] = c;

                            // H records the recovery just before a salt first reaches the dose
                            // value 999.
                            if (H[ISS] == (-1) && c == 999)
                                H[ISS] = i - 1;

                        }//end of if (Ratio[i, j] > Solub[i, j])
                    }//end of for (int j = 1; j < MAX_SALT_ID; j++)

                    // Order matters: fudge factor first, then the TDS-dependent minimum, then the
                    // metal additions, then the dilution factor.
                    ASDose[i, ISS] = ASDose[i, ISS] * FMult[ISS];

                    // The minimum feed dose is converted to brine by 100/(100−i). Example:
                    // i = 70 gives 100/30 = 3.33. Between 29999 and
                    // 30000 TDS neither minimum applies.
                    if ((TDS[i] < 29999) && (ASDose[i, ISS] < WL[ISS] * (100.0 / (100 - i))))
                        ASDose[i, ISS] = WL[ISS] * (100.0 / (100 - i));

                    // Example: WH of 2 at i = 80 gives a brine minimum of 2 × 100/20 = 10; at i =
                    // 99 the factor is 100.
                    if ((TDS[i] > 30000) && (ASDose[i, ISS] < WH[ISS] * (100.0 / (100 - i))))
                        ASDose[i, ISS] = WH[ISS] * (100.0 / (100 - i));


                    // Fe and Al concentrations (ratios 6 and 8) are added as ppm on top of the
                    // dose.
                    ASDose[i, ISS] = ASDose[i, ISS] + Ratio[i, 6] + Ratio[i, 8];

                    // Example: a dose of 6, an Fe ratio of 0.2, an Al ratio of 0.5 and a dilution
                    // factor of 1.5 give (6 + 0.7) × 1.5 = 10.05.
                    ASDose[i, ISS] = ASDose[i, ISS] * DFactor[ISS];


                }//end of foreach

            }//end of for
            // Reports the pH that follows from the alkalinity finally used at the selected
            // recovery.
            if (recovery >= 0)
                dosedpH = 6.3 + Math.Log(tCO_3[0] * 0.81 / tCaCO3[recovery]) / Math.Log(10);

        }//end of CalculateWinflows_CCPP

        /// <summary>
        /// Same sweep as CalculateWinflows_CCPP, with results returned by ref. With m_argoID 1 it
        /// covers recoveries 0..99. Any other ID evaluates only `recovery` on an analysis that is
        /// taken as already concentrated.
        /// </summary>
        public static void CalculateArgo(

            DataTable ionComposition,
            DataTable dtAntiscalants,
            float pH,
            int recovery, float temperature,
            int ASChoice, int nTypeMemb,
            bool blnAcid, bool blnCaustic, bool blnDosepH, bool blnBrine,
            bool blnSulph, bool blnHCL, double dblDosepH, double dblBrineLSI,
            int m_argoID, string txtAluminum,
            ref double[] acidDose, ref double[] alkDose,
            ref double[] TDS, ref double[] LSI, ref double[] SDI,
            ref double[] CaSO4IP, ref double[] BaSO4IP, ref double[] SrSO4IP, ref double[] CaF2IP, ref double[] SiO2IP, ref double[] CaPO4IP,
            ref double[,] ASDose, ref double[,] Ratio, ref double[,] Solub, ref double[,] SaltWarnLim,
            ref double[, , ,] Limit, out double[] CCPPQuadLimit)
        {
            //pH is calculated using Langelier means Ca as CaCO3 and Alkalinity as HCO3
            string strPhscalc = "";
            double CO2 = 0, CO3 = 0, Alky = 0, CAlky = 0, DosedAlky = 0;
            double Ho, PCO2F, pCO2Fi, F, FF, pCO2W;
            double a, aa, b, bb, c = 0, c3, d, dd, ee, e, eee, ff;
            double HCO3, Carb, Hyd, pHs;
            double stp = 0.001;
            double summa = 0;
            int AlMaxPos = 0;
            int MgMaxPos = 0;
            int FeMaxPos = 0;
            int PO4MaxPos = 0;
            int SiO2MaxPos = 0;
            bool Caflag = false;

            // Assigned first because it is an out parameter. The ref arrays below are replaced by
            // new ones, so the caller's variables end up pointing at this call's results.
            CCPPQuadLimit = new double[2];

            double[] tCO_3 = new double[100];
            double[] tHCO_3 = new double[100];
            double[] tCaCO3 = new double[100];
            double[] Langelier_IS_ppm = new double[100];
            TDS = new double[100];
            double[] CaconcTemp = new double[100];
            double[] MgconcTemp = new double[100];
            double[] NaconcTemp = new double[100];
            double[] SrconcTemp = new double[100];
            double[] BaconcTemp = new double[100];
            double[] FeconcTemp = new double[100];
            double[] MnconcTemp = new double[100];
            double[] AlconcTemp = new double[100];
            double[] SiO2concTemp = new double[100];
            double[] SO4concTemp = new double[100];
            double[] Clconcrtemp = new double[100];
            double[] HCO3concTemp = new double[100];
            double[] FconcTemp = new double[100];
            double[] PO4concTemp = new double[100];
            double[] CaCO3concTemp = new double[100];
            double[] CO3concTemp = new double[100];
            double[] MWCa = new double[100];
            double[] MWMg = new double[100];
            double[] MWNa = new double[100];
            double[] MWSr = new double[100];
            double[] MWBa = new double[100];
            double[] MWFe = new double[100];
            double[] MWMn = new double[100];
            double[] MWAl = new double[100];
            double[] MWSi = new double[100];
            double[] MWSO4 = new double[100];
            double[] MWCl = new double[100];
            double[] MWHCO3 = new double[100];
            double[] MWF = new double[100];
            double[] MWPO4 = new double[100];
            double[] MWCaCO3 = new double[100];
            double[] MWCo3 = new double[100];
            double[] Charge_MWCa = new double[100];
            double[] Charge_MWMg = new double[100];
            double[] Charge_MWNa = new double[100];
            double[] Charge_MWSr = new double[100];
            double[] Charge_MWBa = new double[100];
            double[] Charge_MWFe = new double[100];
            double[] Charge_MWMn = new double[100];
            double[] Charge_MWAl = new double[100];
            double[] Charge_MWSi = new double[100];
            double[] Charge_MWSO4 = new double[100];
            double[] Charge_MWCl = new double[100];
            double[] Charge_MWHCO3 = new double[100];
            double[] Charge_MWF = new double[100];
            double[] Charge_MWPO4 = new double[100];
            double[] Charge_MWCaCO3 = new double[100];
            double[] Charge_MWCo3 = new double[100];
            LSI = new double[100];
            SDI = new double[100];
            double[] pHs_Langelier = new double[100];
            double[] CCPP = new double[100];
            Ratio = new double[100, MAX_SALT_ID];
            Langelier_IS_ppm = new double[100];
            Solub = new double[100, MAX_SALT_ID];

            ASDose = new double[100, 100 + 1];

            SaltWarnLim = new double[100 + 1, MAX_SALT_ID];
            int[] bArr = new int[100 + 1];
            double[] H = new double[100 + 1];
            double[] iArr = new double[100 + 1];
            double[] MaxLSIexcursion = new double[100 + 1];
            double[] FMult = new double[100 + 1];
            double[] DFactor = new double[100 + 1];
            double[] WL = new double[100 + 1];
            double[] WH = new double[100 + 1];

            // Limit is a ref parameter here, so the caller receives the coefficient table the dose
            // loop used.
            Limit = new double[MAX_ANTISCALANT, MAX_MEMBRANE_TYPE_ID, MAX_SALT_ID, 9];
            acidDose = new double[100];
            alkDose = new double[100];

            CaSO4IP = new double[100];
            BaSO4IP = new double[100];
            SrSO4IP = new double[100];
            CaF2IP = new double[100];
            SiO2IP = new double[100];
            CaPO4IP = new double[100];

            CaSO4KSP = new double[100];
            BaSO4KSP = new double[100];
            SrSO4KSP = new double[100];
            CaF2KSP = new double[100];
            SiO2KSP = new double[100];
            CaPO4KSP = new double[100];
            double[] AlSlope = new double[100];
            double[] AlIntercept = new double[100];
            double[] AlMult = new double[100];
            double[] Y7 = new double[100];



            // Chooses the stream whose TDS drives the over-30000 dose cut. The value is the same
            // for every recovery and for the single-point branch.
            int dPosition = 0;
            if (FlowsheetData.isFeedAfterDose)
                dPosition = 5;
            else if (FlowsheetData.isFeedPreDose)
                dPosition = 3;
            else
                dPosition = 6;

            //Defalut TDS from greatest selected stream
            double dStrTDS = StreamsHelper.GetStreamTDS(dPosition);

            if (blnAcid || blnCaustic)
            {
                // Either dosing flag stores the target pH first, and the end of the run replaces
                // it with the pH implied by the final alkalinity.
                dosedpH = dblDosepH;
            }
            else
                dosedpH = pH;

            for (int i = 0; i <= 99; i++)
            {
                //FOR LANGULIER
                foreach (DataRow dr in ionComposition.Rows)
                {
                    if (Convert.ToInt32(dr["IonID"]) == 20)
                    {
                        // This floor edits the caller's ionComposition rows before any copy is
                        // made.
                        if (GetValue(dr["mg/l"].ToString()) < 0)
                            dr["mg/l"] = 0.001f;

                        tCO_3[0] = GetValue(dr["mg/l"].ToString());
                        MWCo3[0] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));

                        Charge_MWCo3[0] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                        // Example: pH 8.3 divides by 100, so 60 mg/l carbonate with molar weight
                        // 60 and charge 2 gives 50 × 60 / 60 / 2 / 100 = 0.25 for every recovery.
                        tCaCO3[i] = 50 * tCO_3[0] / MWCo3[0] / Charge_MWCo3[0] / Math.Pow(10, (pH - 6.3));
                    }
                }//end of foreach(DataRow dr in ionComposition.Rows)
            }

            //if conducting HCl or H2SO4 Dosing
            if ((blnAcid && blnDosepH && (dosedpH < pH)) || ((blnCaustic && blnDosepH != false) && (dosedpH > pH)))
            {
                // CO2 grows tenfold per pH unit above 6.3; at pH 6.3 it is 1/1.14 ≈ 0.877.
                CO2 = Math.Pow(10, (dosedpH - 6.3)) / 1.14;
                DosedAlky = (50 * tCO_3[0] / (MWCo3[0] / Charge_MWCo3[0]) + tCaCO3[0] * 1.14) / (CO2 + 1) / 1.14;
                CAlky = 50 * tCO_3[0] / (MWCo3[0] / Charge_MWCo3[0]) - (DosedAlky - tCaCO3[0]) * 1.14;
            }
            // Kept as the acid loop's fresh starting point for each pass and recovery.
            DataTable feedComposition = ionComposition.Copy();
            // 99 marks that no recovery has reached 200000 mg/l yet; the first recovery that does
            // replaces it.
            int instrength = 99;
            DataRow dr1;
            // The Argo row also supplies the aluminium feed value in both branches below.
            dr1 = WinflowsData.Argo.Rows.Find(m_argoID);
            string AluminiumPPM;

            if (dr1 != null)
            {
                AluminiumPPM = dr1["AluminiumFeedPPM"].ToString();
                if (AluminiumPPM == "")
                {
                    dr1["AluminiumFeedPPM"] = 0;
                    dr1["AluminiumConcPPM"] = 0;
                }
            }
            // Only Argo ID 1 sweeps the recovery range. Other IDs run the single-point branch
            // below.
            if (m_argoID == 1)
            {
                for (int i = 0; i <= 99; i++)//perform this loop for all the recoveries from 0 to 99.
                {
                    //FOR LANGULIER
                    if (blnAcid || blnCaustic)
                    {
                        if (Globals.IsCallFromCalc)
                        {
                            if (dr1 != null)
                            {
                                // Example: 2 ppm aluminium at i = 50 gives 4 ppm, which later
                                // becomes Ratio[i, 8].
                                AlconcTemp[i] = Convert.ToDouble(dr1["AluminiumFeedPPM"]) / (1 - (i * 0.01));
                                AlMult[i] = 26.98;
                                AlSlope[i] = 3;
                            }
                        }
                        else
                        {
                            if (txtAluminum != "")
                            {
                                AlconcTemp[i] = Convert.ToDouble(txtAluminum) / (1 - (i * 0.01));
                                AlMult[i] = 26.98;
                                AlSlope[i] = 3;
                            }
                        }

                        if (blnAcid)
                        {
                            if (blnDosepH && (dosedpH < pH))
                            {
                                // Set-pH acid dose, recomputed at every recovery. For i > 0 the
                                // carry-over line below then replaces it with the previous
                                // recovery's value.
                                acidDose[i] = (DosedAlky - tCaCO3[i]) * 1.14;
                                tCaCO3[i] = DosedAlky;
                            }
                        }

                        if (blnCaustic)
                        {
                            if (blnDosepH && (dosedpH > pH))
                            {
                                alkDose[i] = (DosedAlky - tCaCO3[i]) * 1.14;
                                tCaCO3[i] = DosedAlky;
                            }
                        }

                        // For i > 0 the carried value wins over the set-pH value just computed,
                        // while tCaCO3[i] still keeps DosedAlky.
                        if (i > 0)
                            acidDose[i] = acidDose[i - 1];

                        Alky = tCaCO3[i];
                        if (blnCaustic)
                        {
                            if ((blnBrine && (dosedpH > pH)) && (dblBrineLSI > 0))
                            {
                                if (i == 0)
                                {
                                    CO2 = Math.Pow(10, (dosedpH - 6.3)) / 1.14;
                                    DosedAlky = (50 * tCO_3[0] / (MWCo3[0] / Charge_MWCo3[0]) + tCaCO3[0] * 1.14) / (CO2 + 1) / 1.14;
                                    alkDose[i] = (DosedAlky - tCaCO3[0]) * 1.14;
                                }
                                // Brine control adds the caustic dose to the alkalinity; without
                                // it Alky stays tCaCO3[i].
                                Alky = tCaCO3[i] + alkDose[i] / 1.14;
                            }
                        }

                        DataTable dt = ionComposition.Copy();
                        if (blnAcid)
                        {
                            double en;
                            do
                            {
                                // Fresh copy of the floored feed on each pass, so only the current
                                // acidDose[i] is applied.
                                dt = feedComposition.Copy();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    if (Convert.ToInt32(dr["IonID"]) == 20)
                                    {
                                        if (blnAcid)
                                            dr["mg/l"] = GetValue(dr["mg/l"]) - GetValue(acidDose[i] / 0.82);
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 11)
                                    {
                                        if (blnAcid && blnSulph)
                                            dr["mg/l"] = GetValue(dr["mg/l"].ToString()) + acidDose[i] / 1.04;
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 12)
                                    {
                                        if (blnAcid && blnHCL)
                                            dr["mg/l"] = GetValue(dr["mg/l"].ToString()) + acidDose[i] / 1.41;
                                    }
                                }


                                Alky = tCaCO3[i] + acidDose[i] / 1.14; ;
                                if (blnDosepH)
                                    Alky = tCaCO3[i];

                                TDS[i] = 0;
                                // Later passes and recoveries of the acid loop read this copy, and
                                // the caller's table is not touched again.
                                ionComposition = dt.Copy();
                                foreach (DataRow dr in ionComposition.Rows)
                                {
                                    if (dr["Ion"].ToString().Contains("Total"))
                                    {
                                        continue;
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                                    {
                                        // Same per-ion concentration as in the other sweep: value
                                        // / (1 − i/100).
                                        CaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                                    {
                                        SO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                                    {
                                        BaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                                    {
                                        SrconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                                    {
                                        FconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                                    {
                                        FeconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                                    {
                                        MnconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                                    {
                                        SiO2concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                                    {
                                        if (GetValue(dr["mg/l"].ToString()) < 0)
                                            dr["mg/l"] = 0.001f;
                                        // Carbonate is floored before concentrating, so the pHs
                                        // logarithm keeps a positive argument.
                                        tCO_3[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                                    {
                                        HCO3concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                                    {
                                        PO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 21)
                                    {
                                        NaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                                    {
                                        MgconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }

                                    // Rows 21 and 22 are concentrated above but left out of this
                                    // sum.
                                    if ((Convert.ToInt32(dr["IonID"]) != 21) &&
                                        (Convert.ToInt32(dr["IonID"]) != 22))
                                        TDS[i] = TDS[i] + GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                }

                                Langelier_IS_ppm[i] = 0;
                                DataTable dt1 = ionComposition.Copy();
                                foreach (DataRow dr in dt1.Rows)
                                {
                                    if (dr["Ion"].ToString().Contains("Total"))
                                    {
                                        continue;
                                    }
                                    else
                                        dr["mg/l"] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                }

                                //it is TDS of stream and not at particular recovery
                                summa = dStrTDS;

                                // Below 200000 mg/l the ionic strength comes from the scaled copy;
                                // at or above it the earlier value is kept.
                                if (TDS[i] < 200000)
                                    Langelier_IS_ppm[i] = Chemistry.IonicStrength(dt1, temperature);

                                else
                                {
                                    Langelier_IS_ppm[i] = Langelier_IS_ppm[i - 1];
                                    if (instrength == 99)
                                        instrength = i;
                                }

                                // pHs uses this pass's Alky, so each acid step changes pHs and
                                // through it LSI and SDI.
                                pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] * 0.81 / Alky) / Math.Log(10);

                                LSI[i] = Chemistry.CalculateLangIndex(GetValue(Langelier_IS_ppm[i]),
                                    GetValue(CaconcTemp[i]), GetValue(tCO_3[i]), GetValue(HCO3concTemp[i]),
                                    GetValue(MWCa[i]), GetValue(MWCo3[i]), GetValue(MWHCO3[i]),
                                    GetValue(pHs_Langelier[i]), GetValue(temperature));

                                SDI[i] = Chemistry.CalculateStiffDavisIndex(GetValue(Langelier_IS_ppm[i]),
                                    GetValue(CaconcTemp[i]), GetValue(tCO_3[i]), GetValue(pHs_Langelier[i]),
                                    GetValue(temperature));
                                // Above 10000 mg/l SDI is the controlled index, otherwise LSI.
                                if (TDS[i] > 10000)
                                    en = SDI[i];
                                else
                                    en = LSI[i];

                                // Each unmet pass adds 0.2 to the acid dose. Example: starting at
                                // 1.0, five more passes reach 2.0.
                                if ((blnAcid) && blnBrine && (pHs_Langelier[i] > 5) && (en > dblBrineLSI))
                                {
                                    acidDose[i] = acidDose[i] + 0.2;
                                }
                                else
                                {
                                    // Only with brine control is the final Alky kept in tCaCO3[i].
                                    if (blnBrine)
                                        tCaCO3[i] = Alky;
                                }

                            } while (((blnAcid && blnBrine) != false) && (pHs_Langelier[i] > 5) && (en > dblBrineLSI));

                        }
                        else if (blnCaustic)
                        {
                            double Te;
                            do
                            {
                                // Edits dt cumulatively across passes; dt is copied from
                                // ionComposition once per recovery.
                                foreach (DataRow dr in dt.Rows)
                                {
                                    if (Convert.ToInt32(dr["IonID"]) == 20)
                                    {
                                        if (blnCaustic && blnDosepH)
                                            dr["mg/l"] = GetValue(CAlky / 0.82);
                                        if (blnCaustic && blnBrine)
                                            dr["mg/l"] = GetValue(dr["mg/l"].ToString()) - (alkDose[i] / 0.82);
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 3)
                                    {

                                        // IonID 3 is reduced by alkDose/2.17 on each pass when
                                        // brine control or set-pH dosing is on.
                                        if ((blnCaustic && blnBrine) || (blnCaustic && blnDosepH))
                                            dr["mg/l"] = GetValue(dr["mg/l"].ToString()) - (alkDose[i] / 2.17);
                                    }
                                }

                                // acidDose[i] is the carried acid value, which stays 0 in a
                                // caustic-only run.
                                Alky = tCaCO3[i] + acidDose[i] / 1.14;
                                if (blnCaustic && blnBrine)
                                    Alky = tCaCO3[i] + alkDose[i] / 1.14;
                                // The caustic-adjusted analysis becomes the base that the next
                                // recovery copies.
                                ionComposition = dt.Copy();

                                TDS[i] = 0;
                                foreach (DataRow dr in ionComposition.Rows)
                                {
                                    if (dr["Ion"].ToString().Contains("Total"))
                                    {
                                        continue;
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                                    {
                                        CaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                                    {
                                        SO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                                    {
                                        BaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                                    {
                                        SrconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                                    {
                                        FconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                                    {
                                        FeconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                                    {
                                        MnconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                                    {
                                        SiO2concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                                    {
                                        if (GetValue(dr["mg/l"].ToString()) < 0)
                                            dr["mg/l"] = 0.001f;
                                        tCO_3[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                                    {
                                        HCO3concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                                    {
                                        PO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 21)
                                    {
                                        NaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                                    {
                                        MgconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                        MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                        Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                                    }
                                    if ((Convert.ToInt32(dr["IonID"]) != 21)
                                        && (Convert.ToInt32(dr["IonID"]) != 22))
                                        TDS[i] += GetValue(dr["mg/l"].ToString()) / (1 - (i * 0.01));


                                }
                                Langelier_IS_ppm[i] = 0;
                                DataTable dt1 = ionComposition.Copy();
                                foreach (DataRow dr in dt1.Rows)
                                {
                                    if (dr["Ion"].ToString().Contains("Total"))
                                    {
                                        continue;
                                    }
                                    else
                                        dr["mg/l"] = GetValue(dr["mg/l"].ToString()) / (1 - (i * 0.01));
                                }
                                //it is TDS of stream and not at particular recovery
                                summa = dStrTDS;
                                if (TDS[i] < 200000)
                                    Langelier_IS_ppm[i] = Chemistry.IonicStrength(dt1, temperature);
                                else
                                {
                                    Langelier_IS_ppm[i] = Langelier_IS_ppm[i - 1];
                                    if (instrength == 99)
                                        instrength = i;
                                }
                                pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] * 0.81 / Alky) / Math.Log(10);
                                LSI[i] = Chemistry.CalculateLangIndex(
                                    GetValue(Langelier_IS_ppm[i]),
                                    GetValue(CaconcTemp[i]),
                                    GetValue(tCO_3[i]),
                                    GetValue(HCO3concTemp[i]),
                                    GetValue(MWCa[i]),
                                    GetValue(MWCo3[i]),
                                    GetValue(MWHCO3[i]),
                                    GetValue(pHs_Langelier[i]),
                                    GetValue(temperature));

                                SDI[i] = Chemistry.CalculateStiffDavisIndex(
                                    GetValue(Langelier_IS_ppm[i]),
                                    GetValue(CaconcTemp[i]),
                                    GetValue(tCO_3[i]),
                                    GetValue(pHs_Langelier[i]),
                                    GetValue(temperature));
                                if (TDS[i] > 10000)
                                    Te = SDI[i];
                                else
                                    Te = LSI[i];

                                // Lowers alkDose by 0.2 while the index sits more than 0.1 below
                                // the target and pHs is under 10.
                                if (blnCaustic && blnBrine && (pHs_Langelier[i] < 10) && (Te < dblBrineLSI - A2_DOSE_PARAM_FIXED_VALUE))
                                    alkDose[i] = alkDose[i] - 0.2;
                                else
                                {
                                    if (blnBrine)
                                        tCaCO3[i] = Alky;
                                }
                            } while ((blnCaustic && blnBrine) && (pHs_Langelier[i] < 10) && (Te < dblBrineLSI - A2_DOSE_PARAM_FIXED_VALUE));
                        }

                    }
                    else
                    {
                        // The undosed path reads the caller's ionComposition directly, and Alky is
                        // the feed alkalinity term.
                        Alky = tCaCO3[i];
                        TDS[i] = 0;
                        if (Globals.IsCallFromCalc)
                        {

                            if (dr1 != null)
                            {
                                AlconcTemp[i] = Convert.ToDouble(dr1["AluminiumFeedPPM"]) / (1 - (i * 0.01));
                                AlMult[i] = 26.98;
                                AlSlope[i] = 3;
                            }
                        }
                        else
                        {
                            // A "0.00" text entry is skipped, which leaves aluminium at 0.
                            if ((txtAluminum != "") && (txtAluminum != "0.00"))
                            {
                                AlconcTemp[i] = Convert.ToDouble(txtAluminum) / (1 - (i * 0.01));
                                AlMult[i] = 26.98;
                                AlSlope[i] = 3;
                            }
                        }
                        foreach (DataRow dr in ionComposition.Rows)
                        {
                            if (dr["Ion"].ToString().Contains("Total"))
                            {
                                continue;
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                            {
                                CaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                            {
                                SO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                            {
                                BaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                            {
                                SrconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                            {
                                FconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));/*charge*/
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                            {
                                FeconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                            {
                                MnconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                            {
                                SiO2concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                            {
                                if (GetValue(dr["mg/l"].ToString()) < 0)
                                    dr["mg/l"] = 0.001f;
                                // Example: 30 mg/l carbonate at i = 40 gives 30/0.6 = 50 mg/l.
                                tCO_3[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                            {
                                HCO3concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                            {
                                PO4concTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 21)
                            {
                                NaconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                            }
                            else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                            {
                                MgconcTemp[i] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                                MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                                Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                            }

                            if ((Convert.ToInt32(dr["IonID"]) != 21) &&
                                (Convert.ToInt32(dr["IonID"]) != 22))
                                TDS[i] = TDS[i] + GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);

                        }
                        Langelier_IS_ppm[i] = 0;

                        DataTable dt1 = ionComposition.Copy();
                        foreach (DataRow dr in dt1.Rows)
                        {
                            if (dr["Ion"].ToString().Contains("Total"))
                            {
                                continue;
                            }
                            else
                                dr["mg/l"] = GetValue(dr["mg/l"].ToString()) / (1 - i * 0.01);
                        }
                        //it is TDS of stream and not at particular recovery
                        summa = dStrTDS;

                        if (TDS[i] < 200000)
                            Langelier_IS_ppm[i] = Chemistry.IonicStrength(dt1, temperature);
                        else
                        {
                            Langelier_IS_ppm[i] = i == 0 ? 200000 : Langelier_IS_ppm[i - 1];
                            if (instrength == 99)
                                instrength = i;
                        }

                        pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] * 0.81 / Alky) / Math.Log(10);

                        LSI[i] = Chemistry.CalculateLangIndex(
                            GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                            GetValue(tCO_3[i]), GetValue(HCO3concTemp[i]),
                            GetValue(MWCa[i]), GetValue(MWCo3[i]), GetValue(MWHCO3[i]),
                            GetValue(pHs_Langelier[i]), GetValue(temperature));

                        SDI[i] = Chemistry.CalculateStiffDavisIndex(
                            GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                            GetValue(tCO_3[i]), GetValue(pHs_Langelier[i])
                            , GetValue(temperature));

                    }

                    // CCPP is computed at every recovery; CCPP_Quadratic_Limit reads the whole
                    // array for choices 14..17.
                    CCPP[i] = CalculateCCPP(pHs_Langelier[i], CaconcTemp[i], tCO_3[i], temperature,
                                TDS[i], i);

                    if (ASChoice < 14 || ASChoice > 17)
                    {
                        // Salt 1 uses LSI below 10000 mg/l brine TDS and SDI from 10000 up.
                        if (TDS[i] < 10000)
                            Ratio[i, 1] = LSI[i];
                        else
                            Ratio[i, 1] = SDI[i];
                    }
                    else
                    {
                        Ratio[i, 1] = CCPP[i];
                    }


                    CaSO4IP[i] = Chemistry.CalculateCaSO4IP(
                        GetValue(CaconcTemp[i]), GetValue(SO4concTemp[i]),
                        GetValue(MWCa[i]), GetValue(MWSO4[i]));

                    // KSP depends only on the ionic strength passed in.
                    CaSO4KSP[i] = Chemistry.CalculateCaSO4KSP(GetValue(Langelier_IS_ppm[i]));

                    Ratio[i, 2] = CaSO4IP[i] / CaSO4KSP[i];

                    BaSO4IP[i] = Chemistry.CalculateBaSO4IP(
                        GetValue(BaconcTemp[i]), GetValue(SO4concTemp[i]),
                        GetValue(MWBa[i]), GetValue(MWSO4[i]));

                    BaSO4KSP[i] = Chemistry.CalculateBaSO4KSP(GetValue(Langelier_IS_ppm[i]));

                    Ratio[i, 3] = BaSO4IP[i] / BaSO4KSP[i];

                    SrSO4IP[i] = Chemistry.CalculateSrSO4IP(
                        GetValue(SrconcTemp[i]), GetValue(SO4concTemp[i]),
                        GetValue(MWSr[i]), GetValue(MWSO4[i]));

                    SrSO4KSP[i] = Chemistry.CalculateSrSO4KSP(GetValue(Langelier_IS_ppm[i]));

                    Ratio[i, 4] = (SrSO4IP[i] / SrSO4KSP[i]);

                    CaF2IP[i] = Chemistry.CalculateCaF2IP(
                        GetValue(CaconcTemp[i]), GetValue(FconcTemp[i]),
                        GetValue(MWCa[i]), GetValue(MWF[i]));

                    CaF2KSP[i] = Chemistry.CalculateCaF2KSP(GetValue(Langelier_IS_ppm[i]));

                    // A CaF2 ratio of 1 means saturated, and the dose loop acts only above 1.
                    Ratio[i, 5] = CaF2IP[i] / CaF2KSP[i];

                    Ratio[i, 6] = FeconcTemp[i];
                    Ratio[i, 7] = MnconcTemp[i];

                    // The aluminium ratio is in mg/l and is also added straight to the brine dose.
                    Ratio[i, 8] = AlconcTemp[i];
                    SiO2IP[i] = Chemistry.CalculateSiO2IP(GetValue(SiO2concTemp[i]));

                    SiO2KSP[i] = Chemistry.CalculateSiO2KSP(
                        GetValue(SiO2concTemp[i]), GetValue(CaconcTemp[i]),
                        GetValue(MgconcTemp[i]), GetValue(MWCa[i]),
                        GetValue(MWMg[i]), GetValue(pHs_Langelier[i]),
                        GetValue(temperature));

                    // Silica KSP depends on calcium, magnesium, pHs and temperature, so acid
                    // dosing that lowers pHs changes it.
                    Ratio[i, 9] = SiO2IP[i] / SiO2KSP[i];
                    Ratio[i, 10] = 0;

                    CaPO4IP[i] = Chemistry.CalculateCaPO4IP(
                        GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                        GetValue(PO4concTemp[i]), GetValue(MWCa[i])
                        , GetValue(MWPO4[i]), GetValue(pHs_Langelier[i]),
                        GetValue(temperature));

                    CaPO4KSP[i] = Chemistry.CalculateCaPO4KSP(
                        GetValue(pHs_Langelier[i]), GetValue(temperature));

                    // The phosphate value is IP minus KSP, not a ratio, and is compared with a
                    // threshold of 7.
                    if (CaPO4IP[i] == 0)
                        Ratio[i, 11] = 0;
                    else
                        Ratio[i, 11] = CaPO4IP[i] - CaPO4KSP[i];

                    // The thresholds are the same at every recovery, and salts 12..18 stay 0.
                    for (int j = 1; j <= 11; j++)
                    {
                        if (j == 1)
                            Solub[i, j] = 0;

                        if ((j == 2) || (j == 3) || (j == 4) || (j == 5) || (j == 9))
                            Solub[i, j] = 1;

                        if ((j == 6) || (j == 7) || (j == 8))
                            Solub[i, j] = 0.1;

                        if (j == 10)
                            Solub[i, j] = 20;

                        if (j == 11)
                            Solub[i, j] = 7;
                    }// for j j = 1 to 11' end of j

                }//end of for ( int i = 0; i <= 99; i++ ) //perform this loop for all the recoveries from 0 to 99.

                // Resets rows 1..100 to −1 before InitializeModerateSalt writes salts 6..8 of each
                // antiscalant row.
                for (int i = 1; i <= (100); i++)
                {
                    for (int k = 1; k < MAX_SALT_ID; k++)
                    {
                        SaltWarnLim[i, k] = ARGO_SALTWARNLIM_DEFAULT;
                    }// for(int k =1; k < MAX_SALT_ID ; k++)
                }// for(int i=1; i <=(100+1); i++)

                if (ASChoice < 14 || ASChoice > 17)
                {
                }
                else
                {
                    // Fitted only for choices 14..17; otherwise CCPPQuadLimit keeps its zeros.
                    CCPPQuadLimit = CCPP_Quadratic_Limit(LSI, CCPP, SDI, TDS);
                }

                int ISS = 0;
                // Antiscalant number ISS follows table order from 1, and ASChoice must use the
                // same numbering.
                foreach (DataRow dr in dtAntiscalants.Rows)
                {
                    ISS++;

                    H[ISS] = -1;

                    InitializeSalt(dr, ISS, ref Limit);

                    InitializeModerateSalt(dr, ISS, ref SaltWarnLim);

                    FMult[ISS] = GetValue(dr["fudge_factor"]);
                    DFactor[ISS] = GetValue(dr["dilution_factor"]);

                    WL[ISS] = GetValue(dr["min_feedwater_dose_low_TDS"]);
                    WH[ISS] = GetValue(dr["min_feedwater_dose_high_TDS"]);
                }
                // Percentages use membrane type nTypeMemb and the chosen antiscalant's slot 8; the
                // CCPP branch divides by the fitted value instead.
                for (int i = 0; i < 99; i++)
                {
                    if (ASChoice < 14 || ASChoice > 17)
                        MaxSaturatioRatio[i, 1] = Ratio[i, 1] * 100 / Limit[ASChoice, nTypeMemb, 1, 8];
                    else
                        MaxSaturatioRatio[i, 1] = Ratio[i, 1] * 100 / CCPPQuadLimit[0];

                    MaxSaturatioRatio[i, 2] = Ratio[i, 2] * 100 / Limit[ASChoice, nTypeMemb, 2, 8];
                    MaxSaturatioRatio[i, 3] = Ratio[i, 3] * 100 / Limit[ASChoice, nTypeMemb, 3, 8];
                    MaxSaturatioRatio[i, 4] = Ratio[i, 4] * 100 / Limit[ASChoice, nTypeMemb, 4, 8];
                    MaxSaturatioRatio[i, 5] = Ratio[i, 5] * 100 / Limit[ASChoice, nTypeMemb, 5, 8];
                    // A negative phosphate excess counts as 0 % through Zero_Negative.
                    MaxSaturatioRatio[i, 11] = Zero_Negative(Ratio[i, 11]) * 100 / Limit[ASChoice, nTypeMemb, 11, 8];
                }
                for (int i = 0; i <= 99; i++)  //perform this loop for all the recoveries from 0 to 99.
                {
                    ISS = 0;
                    foreach (DataRow dr in dtAntiscalants.Rows)
                    {
                        ISS++;
                        // Rows 14..17 use the CCPP cutoff test below.
                        IsCCPPEnabled = (ISS >= 14 && ISS <= 17);
                        ASDose[i, ISS] = 0;
                        for (int j = 1; j < MAX_SALT_ID; j++)
                        {
                            if (Ratio[i, j] > Solub[i, j])
                            {
                                //for Optimum algo, CCPP rule must be applied
                                //at the point of Cutoff_CCPPValue
                                if ((IsCCPPEnabled && (Ratio[i, j] > GetValue(dr["Cutoff_CCPPValue"]))) || !IsCCPPEnabled)
                                {
                                    // Only ratios above a non-negative threshold reach here, so
                                    // every ratio is positive. With slot 1 at 0 and slot 2 at 0.1,
                                    // Math.Pow(0, positive) makes the first term always 0.
                                    c = Math.Pow(Limit[ISS, nTypeMemb, j, 1],
                                        Limit[ISS, nTypeMemb, j, 2] * Ratio[i, j])
                                        + Limit[ISS, nTypeMemb, j, 3] * Math.Pow(Ratio[i, j],
                                        Limit[ISS, nTypeMemb, j, 4]) + Limit[ISS, nTypeMemb, j, 5]
                                        * Ratio[i, j] + Limit[ISS, nTypeMemb, j, 6];
                                }
                                else
                                {
                                    if (j == 1)
                                    {
                                        // Salt 12's slots hold the low-CCPP curve read from the
                                        // LowCCPP_ columns.
                                        c = Math.Pow((Limit[ISS, nTypeMemb, 12, 1])
                                            , (Limit[ISS, nTypeMemb, 12, 2])
                                            * Ratio[i, j]) + Limit[ISS, nTypeMemb, 12, 3] *
                                            Math.Pow(Ratio[i, j], Limit[ISS, nTypeMemb, 12, 4]) +
                                            Limit[ISS, nTypeMemb, 12, 5] * Ratio[i, j]
                                            + Limit[ISS, nTypeMemb, 12, 6];
                                    }
                                    else
                                    {
                                        c = Math.Pow(Limit[ISS, nTypeMemb, j, 1],
                                            Limit[ISS, nTypeMemb, j, 2] * Ratio[i, j])
                                            + Limit[ISS, nTypeMemb, j, 3] *
                                            Math.Pow(Ratio[i, j], Limit[ISS, nTypeMemb, j, 4])
                                            + Limit[ISS, nTypeMemb, j, 5] * Ratio[i, j]
                                            + Limit[ISS, nTypeMemb, j, 6];
                                    }
                                }

                                if ((Ratio[i, j] > Solub[i, j]) && (c < Limit[ISS, nTypeMemb, j, 7]))
                                    c = Limit[ISS, nTypeMemb, j, 7];

                                // Which salts can be flagged here depends on row ISS of
                                // SaltWarnLim.
                                if ((Ratio[i, j] > Limit[ISS, nTypeMemb, j, 8]) && (SaltWarnLim[ISS, j] < 0))
                                    iArr[ISS] = j;

                                if (summa > 30000)
                                {
                                    c = c * 0.4;
                                }

                                // Applies only to recoveries after the first one whose TDS reached
                                // 200000 mg/l.
                                if (i > instrength)
                                    c = 900;

                                // Applied to each salt's dose before the maximum is taken.
                                CheckForRatios(i, j, dr["AntiscalantName"].ToString(), Ratio, ref c);

                                if (ASDose[i, ISS] < c)
                                    ASDose[i, ISS] = c;

                                if (H[ISS] == (-1) && c == 999)
                                    H[ISS] = i - 1;

                            }//end of if (Ratio[i, j] > Solub[i, j])
                        }//end of for (int j = 1; j < MAX_SALT_ID; j++)

                        // The fudge factor scales only the largest salt dose; the minima and
                        // metals follow after it.
                        ASDose[i, ISS] = ASDose[i, ISS] * FMult[ISS];

                        // Example: a WL of 1.5 at i = 50 makes the brine minimum 1.5 × 100/50 = 3.
                        if ((TDS[i] < 29999) && (ASDose[i, ISS] < WL[ISS] * (100.0 / (100 - i))))
                            ASDose[i, ISS] = WL[ISS] * (100.0 / (100 - i));

                        if ((TDS[i] > 30000) && (ASDose[i, ISS] < WH[ISS] * (100.0 / (100 - i))))
                            ASDose[i, ISS] = WH[ISS] * (100.0 / (100 - i));

                        // Fe and Al mg/l are added after the minimum, so a dose sitting at the
                        // minimum still grows by them.
                        ASDose[i, ISS] = ASDose[i, ISS] + Ratio[i, 6] + Ratio[i, 8];

                        ASDose[i, ISS] = ASDose[i, ISS] * DFactor[ISS];

                    }//end of foreach
                }//end of for
                // Closing pH from the carbonate at index 0 and the alkalinity at the selected
                // recovery.
                if (recovery >= 0)
                    dosedpH = 6.3 + Math.Log(tCO_3[0] * 0.81 / tCaCO3[recovery]) / Math.Log(10);
            }// if (m_argoID = 1)
            else
            {
                // Single point at the given recovery. The ion values are used as given, with no
                // 1/(1−recovery) factor, and no acid or caustic adjustment is made.
                int i = recovery;

                // tCaCO3[recovery] still holds the undosed feed value, since this branch runs no
                // dosing.
                Alky = tCaCO3[i];
                TDS[i] = 0;
                if (Globals.IsCallFromCalc)
                {

                    if (dr1 != null)
                    {
                        // Aluminium is still divided by (1 − recovery/100) here, although the ions
                        // below are not.
                        AlconcTemp[i] = Convert.ToDouble(dr1["AluminiumFeedPPM"]) / (1 - (i * 0.01));
                        AlMult[i] = 26.98;
                        AlSlope[i] = 3;
                    }
                }
                else
                {
                    if ((txtAluminum != "") && (txtAluminum != "0.00"))
                    {
                        AlconcTemp[i] = Convert.ToDouble(txtAluminum) / (1 - (i * 0.01));
                        AlMult[i] = 26.98;
                        AlSlope[i] = 3;
                    }
                }
                foreach (DataRow dr in ionComposition.Rows)
                {
                    if (dr["Ion"].ToString().Contains("Total"))
                    {
                        continue;
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 1)//ca
                    {
                        // Example: 480 mg/l calcium at recovery 75 stays 480, where the sweep
                        // would divide a feed value of 120 by 0.25.
                        CaconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWCa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWCa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 11)//sulphate
                    {
                        SO4concTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWSO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWSO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 6)//ba
                    {
                        BaconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWBa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWBa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 7)//sr
                    {
                        SrconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWSr[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWSr[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 13)//flouride
                    {
                        FconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWF[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWF[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));/*charge*/
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 8)//fe
                    {
                        FeconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWFe[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWFe[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 9)//mn
                    {
                        MnconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWMn[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWMn[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 18)//sio2
                    {
                        SiO2concTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWSi[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWSi[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 20)//co3
                    {
                        if (GetValue(dr["mg/l"].ToString()) < 0)
                            dr["mg/l"] = 0.001f;
                        // Carbonate is read as given and floored at 0.001 like in the other paths.
                        tCO_3[i] = GetValue(dr["mg/l"].ToString());
                        MWCo3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWCo3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 22)//hco3
                    {
                        HCO3concTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWHCO3[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWHCO3[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 16)//po4
                    {
                        PO4concTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWPO4[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWPO4[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 21)
                    {
                        NaconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWNa[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWNa[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));//charge
                    }
                    else if (Convert.ToInt32(dr["IonID"]) == 2)//mg
                    {
                        MgconcTemp[i] = GetValue(dr["mg/l"].ToString());
                        MWMg[i] = IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"]));
                        Charge_MWMg[i] = Math.Abs(IonHelper.GetIonCharge(Convert.ToInt32(dr["IonID"])));
                    }

                    if ((Convert.ToInt32(dr["IonID"]) != 21) &&
                        (Convert.ToInt32(dr["IonID"]) != 22))
                    {
                        // TDS is the plain sum of the given values.
                        TDS[i] = TDS[i] + GetValue(dr["mg/l"].ToString());
                    }
                }
                Langelier_IS_ppm[i] = 0;

                // The copy passed to IonicStrength is unscaled; the loop only rewrites each value
                // through GetValue.
                DataTable ds = ionComposition.Copy();
                foreach (DataRow dr in ds.Rows)
                {
                    if (dr["Ion"].ToString().Contains("Total"))
                    {
                        continue;
                    }
                    else
                        dr["mg/l"] = GetValue(dr["mg/l"].ToString());
                }
                //it is TDS of stream and not at particular recovery
                summa = dStrTDS;

                if (TDS[i] < 200000)
                    Langelier_IS_ppm[i] = Chemistry.IonicStrength(ds, temperature);

                else
                {
                    // For recovery above 0, index recovery − 1 is never filled in this call and
                    // reads 0.
                    Langelier_IS_ppm[i] = i == 0 ? 200000 : Langelier_IS_ppm[i - 1];
                    if (instrength == 99)
                        instrength = i;
                }

                pHs_Langelier[i] = 6.3 + Math.Log(tCO_3[i] * 0.81 / Alky) / Math.Log(10);

                LSI[i] = Chemistry.CalculateLangIndex(GetValue(Langelier_IS_ppm[i]),
                    GetValue(CaconcTemp[i]), GetValue(tCO_3[i]), GetValue(HCO3concTemp[i]),
                    GetValue(MWCa[i]), GetValue(MWCo3[i]), GetValue(MWHCO3[i]),
                    GetValue(pHs_Langelier[i]), GetValue(temperature));

                SDI[i] = Chemistry.CalculateStiffDavisIndex(GetValue(Langelier_IS_ppm[i]),
                    GetValue(CaconcTemp[i]), GetValue(tCO_3[i]), GetValue(pHs_Langelier[i]),
                    GetValue(temperature));
                // CCPP uses the same given values without concentration.
                CCPP[i] = CalculateCCPP(pHs_Langelier[i], CaconcTemp[i], tCO_3[i], temperature,
                            TDS[i], i);

                if (ASChoice < 14 || ASChoice > 17)
                {
                    if (TDS[i] < 10000)
                        Ratio[i, 1] = LSI[i];
                    else
                        Ratio[i, 1] = SDI[i];
                }
                else
                {
                    Ratio[i, 1] = CCPP[i];
                }

                CaSO4IP[i] = Chemistry.CalculateCaSO4IP(
                    GetValue(CaconcTemp[i]), GetValue(SO4concTemp[i]),
                    GetValue(MWCa[i]), GetValue(MWSO4[i]));
                CaSO4KSP[i] = Chemistry.CalculateCaSO4KSP(
                    GetValue(Langelier_IS_ppm[i]));
                // Ratios follow the same definitions as in the sweep, on the given concentrations.
                Ratio[i, 2] = CaSO4IP[i] / CaSO4KSP[i];

                BaSO4IP[i] = Chemistry.CalculateBaSO4IP(
                    GetValue(BaconcTemp[i]), GetValue(SO4concTemp[i]),
                    GetValue(MWBa[i]), GetValue(MWSO4[i]));

                BaSO4KSP[i] = Chemistry.CalculateBaSO4KSP(
                    GetValue(Langelier_IS_ppm[i]));
                Ratio[i, 3] = BaSO4IP[i] / BaSO4KSP[i];

                SrSO4IP[i] = Chemistry.CalculateSrSO4IP(
                    GetValue(SrconcTemp[i]), GetValue(SO4concTemp[i]),
                    GetValue(MWSr[i]), GetValue(MWSO4[i]));

                SrSO4KSP[i] = Chemistry.CalculateSrSO4KSP(
                    GetValue(Langelier_IS_ppm[i]));
                Ratio[i, 4] = (SrSO4IP[i] / SrSO4KSP[i]);

                CaF2IP[i] = Chemistry.CalculateCaF2IP(
                    GetValue(CaconcTemp[i]), GetValue(FconcTemp[i]),
                    GetValue(MWCa[i]), GetValue(MWF[i]));

                CaF2KSP[i] = Chemistry.CalculateCaF2KSP(GetValue(
                    Langelier_IS_ppm[i]));
                Ratio[i, 5] = CaF2IP[i] / CaF2KSP[i];

                Ratio[i, 6] = FeconcTemp[i];
                Ratio[i, 7] = MnconcTemp[i];

                Ratio[i, 8] = AlconcTemp[i];
                SiO2IP[i] = Chemistry.CalculateSiO2IP(GetValue(SiO2concTemp[i]));

                SiO2KSP[i] = Chemistry.CalculateSiO2KSP(GetValue(SiO2concTemp[i]),
                    GetValue(CaconcTemp[i]), GetValue(MgconcTemp[i]), GetValue(MWCa[i]),
                    GetValue(MWMg[i]), GetValue(pHs_Langelier[i]), GetValue(temperature));
                Ratio[i, 9] = SiO2IP[i] / SiO2KSP[i];
                Ratio[i, 10] = 0;

                CaPO4IP[i] = Chemistry.CalculateCaPO4IP(
                    GetValue(Langelier_IS_ppm[i]), GetValue(CaconcTemp[i]),
                    GetValue(PO4concTemp[i]), GetValue(MWCa[i]),
                    GetValue(MWPO4[i]), GetValue(pHs_Langelier[i]), GetValue(temperature));

                CaPO4KSP[i] = Chemistry.CalculateCaPO4KSP(GetValue(pHs_Langelier[i]),
                    GetValue(temperature));

                if (CaPO4IP[i] == 0)
                    Ratio[i, 11] = 0;
                else
                    Ratio[i, 11] = CaPO4IP[i] - CaPO4KSP[i];

                for (int j = 1; j <= 11; j++)
                {
                    if (j == 1)
                        Solub[i, j] = 0;

                    if ((j == 2) || (j == 3) || (j == 4) || (j == 5) || (j == 9))
                        Solub[i, j] = 1;

                    if ((j == 6) || (j == 7) || (j == 8))
                        Solub[i, j] = 0.1;

                    if (j == 10)
                        Solub[i, j] = 20;

                    if (j == 11)
                        Solub[i, j] = 7;


                }
                // Only this recovery's warning limits are reset.
                for (int k = 1; k < MAX_SALT_ID; k++)
                {
                    SaltWarnLim[i, k] = ARGO_SALTWARNLIM_DEFAULT;
                }// for(int k =1; k < MAX_SALT_ID ; k++)

                if (ASChoice < 14 || ASChoice > 17)
                {
                }
                else
                {
                    // The fit here sees only one filled point, index `recovery`. All other entries
                    // are 0, and zeros with LSI < 3 are counted as points.
                    CCPPQuadLimit = CCPP_Quadratic_Limit(LSI, CCPP, SDI, TDS);
                }

                int ISS = 0;
                foreach (DataRow dr in dtAntiscalants.Rows)
                {
                    ISS++;

                    H[ISS] = -1;

                    // Coefficients for every row are rebuilt even though only one recovery is
                    // evaluated.
                    InitializeSalt(dr, ISS, ref Limit);

                    InitializeModerateSalt(dr, ISS, ref SaltWarnLim);

                    FMult[ISS] = GetValue(dr["fudge_factor"]);
                    DFactor[ISS] = GetValue(dr["dilution_factor"]);

                    WL[ISS] = GetValue(dr["min_feedwater_dose_low_TDS"]);
                    WH[ISS] = GetValue(dr["min_feedwater_dose_high_TDS"]);
                }

                // Only row recovery of MaxSaturatioRatio is written; other rows keep values from
                // earlier calls, and CalculateASDoseFeed reads whichever row its recovery names.
                if (ASChoice < 14 || ASChoice > 17)
                    MaxSaturatioRatio[i, 1] = Ratio[i, 1] * 100 / Limit[ASChoice, nTypeMemb, 1, 8];
                else
                    MaxSaturatioRatio[i, 1] = Ratio[i, 1] * 100 / CCPPQuadLimit[0];

                MaxSaturatioRatio[i, 2] = Ratio[i, 2] * 100 / Limit[ASChoice, nTypeMemb, 2, 8];
                MaxSaturatioRatio[i, 3] = Ratio[i, 3] * 100 / Limit[ASChoice, nTypeMemb, 3, 8];
                MaxSaturatioRatio[i, 4] = Ratio[i, 4] * 100 / Limit[ASChoice, nTypeMemb, 4, 8];
                MaxSaturatioRatio[i, 5] = Ratio[i, 5] * 100 / Limit[ASChoice, nTypeMemb, 5, 8];
                MaxSaturatioRatio[i, 11] = Zero_Negative(Ratio[i, 11]) * 100 / Limit[ASChoice, nTypeMemb, 11, 8];

                ISS = 0;
                // Same per-salt curve, floor, cuts and product scaling as in the sweep.
                foreach (DataRow dr in dtAntiscalants.Rows)
                {
                    ISS++;
                    IsCCPPEnabled = (ISS >= 14 && ISS <= 17);
                    ASDose[i, ISS] = 0;
                    for (int j = 1; j < MAX_SALT_ID; j++)
                    {
                        if (Ratio[i, j] > Solub[i, j])
                        {
                            //for Optimum algo, CCPP rule must be applied
                            //at the point of Cutoff_CCPPValue
                            if ((IsCCPPEnabled && (Ratio[i, j] > GetValue(dr["Cutoff_CCPPValue"]))) || !IsCCPPEnabled)
                            {
                                c = Math.Pow(Limit[ISS, nTypeMemb, j, 1],
                                    Limit[ISS, nTypeMemb, j, 2] * Ratio[i, j])
                                    + Limit[ISS, nTypeMemb, j, 3] * Math.Pow(Ratio[i, j],
                                    Limit[ISS, nTypeMemb, j, 4]) + Limit[ISS, nTypeMemb, j, 5]
                                    * Ratio[i, j] + Limit[ISS, nTypeMemb, j, 6];
                            }
                            else
                            {
                                if (j == 1)
                                {
                                    c = Math.Pow((Limit[ISS, nTypeMemb, 12, 1])
                                        , (Limit[ISS, nTypeMemb, 12, 2])
                                        * Ratio[i, j]) + Limit[ISS, nTypeMemb, 12, 3] *
                                        Math.Pow(Ratio[i, j], Limit[ISS, nTypeMemb, 12, 4]) +
                                        Limit[ISS, nTypeMemb, 12, 5] * Ratio[i, j]
                                        + Limit[ISS, nTypeMemb, 12, 6];
                                }
                                else
                                {
                                    c = Math.Pow(Limit[ISS, nTypeMemb, j, 1],
                                        Limit[ISS, nTypeMemb, j, 2] * Ratio[i, j])
                                        + Limit[ISS, nTypeMemb, j, 3] *
                                        Math.Pow(Ratio[i, j], Limit[ISS, nTypeMemb, j, 4])
                                        + Limit[ISS, nTypeMemb, j, 5] * Ratio[i, j]
                                        + Limit[ISS, nTypeMemb, j, 6];
                                }
                            }

                            if ((Ratio[i, j] > Solub[i, j]) && (c < Limit[ISS, nTypeMemb, j, 7]))
                                c = Limit[ISS, nTypeMemb, j, 7];

                            if ((Ratio[i, j] > Limit[ISS, nTypeMemb, j, 8]) && (SaltWarnLim[ISS, j] < 0))
                                iArr[ISS] = j;

                            if (summa > 30000)
                            {
                                c = c * 0.4;
                            }

                            // instrength is set only when this recovery's TDS reached 200000, and
                            // i > instrength is then false, so 900 never applies in this branch.
                            if (i > instrength)
                                c = 900;

                            CheckForRatios(i, j, dr["AntiscalantName"].ToString(), Ratio, ref c);

                            if (ASDose[i, ISS] < c)
                                ASDose[i, ISS] = c;

                            if (H[ISS] == (-1) && c == 999)
                                H[ISS] = i - 1;

                        }//end of if (Ratio[i, j] > Solub[i, j])
                    }//end of for (int j = 1; j < MAX_SALT_ID; j++)

                    ASDose[i, ISS] = ASDose[i, ISS] * FMult[ISS];

                    // The minimum feed doses are applied without brine conversion.
                    if ((TDS[i] < 29999) && (ASDose[i, ISS] < WL[ISS]))
                        ASDose[i, ISS] = WL[ISS];

                    if ((TDS[i] > 30000) && (ASDose[i, ISS] < WH[ISS]))
                        ASDose[i, ISS] = WH[ISS];

                    // Example: a dose of 5 with Fe 0.3 and Al 0 becomes 5.3 before dilution.
                    ASDose[i, ISS] = ASDose[i, ISS] + Ratio[i, 6] + Ratio[i, 8];

                    ASDose[i, ISS] = ASDose[i, ISS] * DFactor[ISS];

                }//end of foreach
                // tCaCO3[recovery] is the undosed feed term, so this gives a pH from the feed
                // analysis alone.
                if (recovery >= 0)
                    dosedpH = 6.3 + Math.Log(tCO_3[0] * 0.81 / tCaCO3[recovery]) / Math.Log(10);
            }

        }//end of CalculateArgo
        /// <summary>
        /// CCPP from brine pH, calcium, carbonate, temperature and TDS. TDS is scaled by 0.025/1000
        /// into ionic strength; 10000 mg/l gives 0.25. Any exception is caught and DH is returned
        /// as it stands, 0 if the failure happens before the end.
        /// </summary>
        public static double CalculateCCPP(double brinePh, double Cai, double Hco3i,
            double temp, double iStreanth, int recovery)
        {
            //This functions implements 95 percentile limit caclculation method

            //Variable declaration
            double a = temp + 273.15;
            double DHb = 0;
            // X0 is the pH at which the water's own speciation terms (msgh, g3, Omega, Kapa) are
            // evaluated; the sweeps pass pHs here.
            double X0 = brinePh;
            double ph = 0;
            double tstrenth = 0;
            double T = 0, F = 0, L = 0, DH = 0, DHF = 0, j = 0, w = 0, x = 0, i = 0, y = 0, z = 0, v = 0, cc = 0, dd = 0, ee = 0, ff = 0, gg = 0, YY = 0, FB = 0, XB = 0, ZB = 0, XB2 = 0;
            // This holds log10 of the absolute temperature, not a pH. It feeds the log-K
            // temperature terms.
            ph = System.Math.Log(a) / System.Math.Log(10);
            iStreanth = iStreanth * 0.025 / 1000;

            // Local scan arrays, not the class TDS: one holds the trial value per step and the
            // other the trial pH. Index 0 stays 0 and is skipped later.
            double[] TDS = new double[11000];
            double[] Diffference = new double[11000];
            // pff starts at 1, so the first trial pH lands in index 1.
            int pff = 1;
            try
            {
                // Polynomial fit of water density in kg/m³ against °C; about 999.85 at 0 °C. A and
                // B are the Debye-Hückel constants built from it.
                double DensityWater = -0.00000013602 * System.Math.Pow(temp, 4) + 0.00004294557 * System.Math.Pow(temp, 3) - 0.00762472018 * System.Math.Pow(temp, 2) + 0.05422329791 * temp + 999.85329403558;
                double B0 = (60954 / (temp + 273.15 + 116) - 68.937);
                double A = 1824600 * System.Math.Pow(DensityWater / 1000, 0.5) / System.Math.Pow(B0 * (temp + 273.15), 1.5);
                double B = 50.29 * System.Math.Pow(DensityWater / 1000, 0.5) / System.Math.Pow(B0 * (temp + 273.15), 0.5);

                // LSI Compoents calculation is done using 7 component model of Stiff davis

                double ACa1 = -A * (System.Math.Pow(1, 2)) * System.Math.Pow(iStreanth, 0.5) / (1 + B * 5.4 * System.Math.Pow(iStreanth, 0.5));

                double ACa0 = System.Math.Pow(10, ACa1);

                double AMg1 = -A * (System.Math.Pow(2, 2)) * System.Math.Pow(iStreanth, 0.5) / (1 + B * 5 * System.Math.Pow(iStreanth, 0.5)) + 0.165 * iStreanth;

                double AMg0 = System.Math.Pow(10, AMg1);
                double AH1 = -A * (System.Math.Pow(1, 2)) * System.Math.Pow(iStreanth, 0.5) / (1 + B * 9 * System.Math.Pow(iStreanth, 0.5));

                double AH0 = System.Math.Pow(10, AH1);

                double ACO31 = -A * (System.Math.Pow(2, 2)) * System.Math.Pow(iStreanth, 0.5) / (1 + B * 5.4 * System.Math.Pow(iStreanth, 0.5));

                double ACO30 = System.Math.Pow(10, ACO31);

                double AHCO31 = -A * System.Math.Pow(1, 2) * System.Math.Pow(iStreanth, 0.5) / (1 + B * 3.5 * System.Math.Pow(iStreanth, 0.5));

                double AHCO30 = System.Math.Pow(10, AHCO31);

                double Ci = System.Math.Pow(DensityWater / 1000, 0.5) * 1824600 *
                    System.Math.Pow(B0 * (temp + 273.15), -1.5);

                // Each constant is 10 raised to a polynomial in the absolute temperature and its
                // log10 (the variable ph), divided or multiplied by activity coefficients.
                double KspCaCO3 = System.Math.Pow(10, -171.9065 - 0.077993 * (273.15 + temp) +
                    2839.319 / (273.15 + temp) + 71.595 * ph) / (AMg0 * ACO30);

                double Log10KspCaCO3 = System.Math.Log(KspCaCO3) / System.Math.Log(10);
                double KspCaMg = System.Math.Pow(10, 35.3944 - 5242.39 / (273.15 + temp) -
                    0.00853 * (273.15 + temp) - 11.8261 * ph) / (AHCO30 * AH0);

                double Log10KspCaMg = System.Math.Log(KspCaMg) / System.Math.Log(10);

                double Calfa2 = System.Math.Pow(10, -356.3094 - 0.06091964 * (273.15 + temp) +
                    21834.37 / (273.15 + temp) + 126.8339 * ph - 1684915 / System.Math.Pow((273.15 + temp), 2)) /
                    (ACa0 * AH0);
                //Calculating KspCa(Alpha1+Alpha2) and taking log10 of it
                double Logty = System.Math.Log(Calfa2) / System.Math.Log(10);

                double Calfa3 = System.Math.Pow(10, -107.8871 - 0.03252849 * (273.15 + temp) + 5151.79 /
                    (273.15 + temp) + 38.92561 * ph - 563713.9 / System.Math.Pow((273.15 + temp), 2))
                    * ACa0 / (AH0 * ACO30);
                //Calculating KspCa(2Alpha1) and taking log10 of it
                double logSigma1ppm = System.Math.Log(Calfa3) / System.Math.Log(10);

                // msgh, g3 and Omega are the scan's x, i and y terms evaluated at X0.
                double msgh =
                    (2 * System.Math.Pow(10, -X0) / AH0 + Calfa2) / Calfa2;

                //Start of Solving polynomal for bronsted theory

                double g3 = System.Math.Pow(10, -X0) / AH0
                    - KspCaMg / (System.Math.Pow(10, -X0) / AH0);

                double Omega = (2 * Calfa3 + System.Math.Pow(10, -X0) / AH0) /
                    (System.Math.Pow(10, -X0) / AH0);

                // With h = 10^−X0/AH0 and D = h² + h·Calfa2 + Calfa2·Calfa3, Kapa, a2Pa1 and a2Pa3
                // are h·Calfa2/D, h²/D and Calfa2·Calfa3/D, which sum to 1.
                double Kapa_Pa3_bar = (System.Math.Pow(10, -X0) / AH0 * Calfa2) /
                    (System.Math.Pow(System.Math.Pow(10, -X0) / AH0, 2) + System.Math.Pow(10, -X0) /
                    AH0 * Calfa2 + Calfa2 * Calfa3);
                double f2Pa1_bar = Hco3i / (61.02 * 1000);
                // f2Pa1 divides the input concentration by the Kapa fraction and rescales it by
                // 1000, giving the total that a2Pa1 and a2Pa3 split into F42 and F43.
                double f2Pa1 = f2Pa1_bar * 1000 / Kapa_Pa3_bar;
                double a2Pa1 = (System.Math.Pow(System.Math.Pow(10, -X0) / AH0, 2)) /
                    (System.Math.Pow(System.Math.Pow(10, -X0) / AH0, 2) +
                    System.Math.Pow(10, -X0) / AH0 * Calfa2 + Calfa2 * Calfa3);

                double a2Pa3 = (Calfa2 * Calfa3) / (System.Math.Pow(System.Math.Pow(10, -X0) / AH0, 2)
                    + System.Math.Pow(10, -X0) / AH0 * Calfa2 + Calfa2 * Calfa3);

                double F42 = 2 * f2Pa1 * a2Pa1 * 22.02;
                double F43 = 2 * f2Pa1 * a2Pa3 * 30.005;

                // v40 adds the F43 term, the Hco3i term and KspCaMg·50000/h; F40 rescales it by
                // the same factor used in cations_1meq_perl.
                double v40 = F43 * 2 * 50 / 60.02 + 1 * Hco3i * 50 / 61.02
                    + (KspCaMg * 50 * 1000) / (System.Math.Pow(10, -X0) / AH0);

                double F40 = v40 / 1000 * 0.0199821758990979;
                // Cai_Hardness is built from F40 and the terms at X0, and it feeds every scan
                // step.
                double Cai_Hardness = (F40 + g3) / Omega * msgh + g3;

                // Computed from Cai, the calcium input. Example: Cai = 40 gives 40/20.039 ×
                // 100.0892 / 2 ≈ 99.9.
                double Mg_mgperl = Cai / 20.039 * 100.0892 / 2;
                // Target for the scan: 2·Mg_mgperl/100089.2 minus the same expression as F40.
                double cations_1meq_perl = 2 * Mg_mgperl / (100.0892) / 1000 - v40 / 1000
                    * 0.0199821758990979;

                double Err = 0, v1_Err, Err21 = 0;
                Err = 0;
                Err21 = 0;
                // Scans pH 3 to 13 in 0.001 steps, about 10001 points stored from index 1, within
                // the 11000-element arrays. A negative hardness balance is marked −99999 and
                // skipped later.
                for (double co3_perliter = 3; co3_perliter <= 13; co3_perliter += .001)
                {
                    j = co3_perliter;

                    w = System.Math.Pow(10, -j) / AH0;

                    x = (2 * System.Math.Pow(10, -j) / AH0 + Calfa2) / Calfa2;

                    i = System.Math.Pow(10, -j) / AH0 - KspCaMg / (System.Math.Pow(10, -j) / AH0);

                    y = (2 * Calfa3 + System.Math.Pow(10, -j) / AH0) / (System.Math.Pow(10, -j) / AH0);

                    z = (System.Math.Pow(10, -j) / AH0 + 2 * Calfa3) / Calfa3;
                    if (Cai_Hardness - i > 0)
                    {
                        // v is the balance at trial pH j; TDS[pff] and Diffference[pff] keep the
                        // value and the pH side by side.
                        v = 2 * KspCaCO3 * z * x / (y * (Cai_Hardness - i)) - y * (Cai_Hardness - i) / x + i;
                    }
                    else
                        v = -99999;
                    TDS[pff] = v;
                    Diffference[pff] = j;

                    pff = pff + 1;
                }

                // Picks the scanned point whose value is closest to cations_1meq_perl. The start
                // value 10 × cations makes any real point closer.
                j = 10 * cations_1meq_perl;
                v1_Err = 0;
                Err21 = 0;
                // pointIndex runs to 10998, past the roughly 10001 filled entries; the zero test
                // skips the unfilled ones.
                for (int pointIndex = 0; pointIndex < TDS.GetUpperBound(0); pointIndex++)
                {
                    if (TDS[pointIndex] != -99999 && TDS[pointIndex] != 0)
                    {
                        Err21 = TDS[pointIndex] / cations_1meq_perl;
                        // Compares |1 − v/target|. A target of 0 makes every comparison false, so
                        // v1_Err stays 0 and j becomes Diffference[0] = 0.
                        if (System.Math.Abs(1 - Err21) <
                            System.Math.Abs(1 - j / cations_1meq_perl))
                        {
                            j = TDS[pointIndex];
                            v1_Err = pointIndex;
                        }
                    }
                }    //took minimum from all elements

                // j now holds the matched trial pH, and x, i, y and z are recomputed there.
                j = Diffference[System.Convert.ToInt32(v1_Err)];

                x = (2 * System.Math.Pow(10, -j) / AH0 + Calfa2) / Calfa2;

                i = System.Math.Pow(10, -j) / AH0 - KspCaMg / (System.Math.Pow(10, -j) / AH0);

                y = (2 * Calfa3 + System.Math.Pow(10, -j) / AH0) / (System.Math.Pow(10, -j) / AH0);

                z = (System.Math.Pow(10, -j) / AH0 + 2 * Calfa3) / Calfa3;

                // DHF is the y/x·(Cai_Hardness − i) − i balance at the matched pH; DH takes its
                // difference from the v40 term.
                DHF = y / x * (Cai_Hardness - i) - i;
                // The precipitation potential is scaled to mg/l as CaCO3 (50044.6 ≈ half the CaCO3
                // molar mass in mg).
                DH = 50044.6 * (v40 * 1 * 2 / 100089.2 - DHF);
            }
            catch
            {
            }
            return DH;
        }//end of CalculateCCPP



        /// <summary>
        /// Product-specific scaling of dose H. MDC776 CaSO4 (ratio 2): ×0.8 up to 4; between 4 and
        /// 6.6, ×(1 − (35 − 5R)/100), e.g. R = 5 gives ×0.9. Listed products, salt 11: ×0.6 below
        /// 5; ×(5R+30)/100 up to 10, e.g. R = 8 gives ×0.7; ×0.8 above 10. The first matching
        /// branch wins.
        /// </summary>
        private static void CheckForRatios(int i, int b, string AntiscalantName, double[,] Ratio, ref double H)
        {
            // Only salt 2 for one product and salt 11 for a set of products are scaled; every
            // other combination leaves H as it is.
            if (AntiscalantName == "MDC776" && b == 2 && Ratio[i, 2] <= 4)
            {
                H = H * 0.8;
            }
            else if (AntiscalantName == "MDC776" && b == 2 && Ratio[i, 2] <= 6.6 && Ratio[i, 2] > 4)
            {
                // At R = 4 the factor is 0.85 and at 6.6 it is 0.98; above 6.6 H is unchanged. The
                // dose loops call this only for R above 1.
                H = H * (1 - ((-5 * Ratio[i, 2] + 35) / 100.0));
            }
            else if ((AntiscalantName == "MDC776" || AntiscalantName == "MDC775" || AntiscalantName == "MDC772" || AntiscalantName == "MDC714"
                || AntiscalantName == "MDC704i" || AntiscalantName == "MDC714E" || AntiscalantName == "MDC761" || AntiscalantName == "MDC712"
                || AntiscalantName == "MDC120" || AntiscalantName == "MDC707")
                && b == 11 && Ratio[i, 11] < 5)
            {
                // The dose loops reach salt 11 only when its excess exceeds 7, so this under-5
                // branch is not reached from them.
                H = H * 0.6;
            }
            else if ((AntiscalantName == "MDC776" || AntiscalantName == "MDC775" || AntiscalantName == "MDC772" || AntiscalantName == "MDC714"
                || AntiscalantName == "MDC704i" || AntiscalantName == "MDC714E" || AntiscalantName == "MDC761" || AntiscalantName == "MDC712"
                || AntiscalantName == "MDC120" || AntiscalantName == "MDC707")
                && b == 11 && Ratio[i, 11] <= 10)
            {
                // At R = 7 the factor is 0.65 and at 10 it is 0.8, the same as the branch for
                // larger R.
                H = H * (5 * Ratio[i, 11] + 30) / 100.0;
            }
            else if ((AntiscalantName == "MDC776" || AntiscalantName == "MDC775" || AntiscalantName == "MDC772" || AntiscalantName == "MDC714"
                || AntiscalantName == "MDC704i" || AntiscalantName == "MDC714E" || AntiscalantName == "MDC761" || AntiscalantName == "MDC712"
                || AntiscalantName == "MDC120" || AntiscalantName == "MDC707")
                && b == 11 && Ratio[i, 11] > 10)
            {
                // Any excess above 10 gets the flat factor 0.8.
                H = H * 0.8;
            }
        }//end of CheckForRatios

        /// <summary>
        /// Copies the moderate warning limits for Fe, Mn and Al (salts 6..8) into
        /// SaltWarnLim[antiscalant, salt].
        /// </summary>
        public static void InitializeModerateSalt(DataRow dr, int antiscalantID, ref double[,] SaltWarnLim)
        {
            // Writes only columns 6..8 of row antiscalantID; the rest keep the caller's −1 reset.
            for (int i = 6; i <= 8; i++)
            {
                double paramValue = 0;
                if (i == 6)
                    paramValue = GetValue(dr["iron_moderate_warning_limit"]);
                else if (i == 7)
                    paramValue = GetValue(dr["manganese_moderate_warning_limit"]);
                else if (i == 8)
                    paramValue = GetValue(dr["aluminum_moderate_warning_limit"]);

                // A negative value in the row would leave the salt open to the dose loop's
                // SaltWarnLim < 0 flag.
                SaltWarnLim[antiscalantID, i] = paramValue;
            }
        }//end of InitializeModerateSalt

        /// <summary>
        /// Fills coefficients 1..8 of every salt for one antiscalant. Coefficients 1 and 2 are the
        /// fixed A1/A2, the rest come from the row's columns. Salts 13..18 get 0 for every
        /// coefficient taken from the row.
        /// </summary>
        public static void InitializeSalt(DataRow dr, int antiscalantID, ref double[, , ,] saltLimit)
        {
            // Salts 1..18 get all eight slots, but only salts 1..12 have columns.
            for (int i = 1; i < MAX_SALT_ID; i++)
            {
                double paramValue = 0;
                // Slots 1 and 2 hold the same constants for every salt and membrane type.
                InitializeLimitData(antiscalantID, i, A1_DOSE_PARAMID, A1_DOSE_PARAM_FIXED_VALUE, ref saltLimit);
                InitializeLimitData(antiscalantID, i, A2_DOSE_PARAMID, A2_DOSE_PARAM_FIXED_VALUE, ref saltLimit);

                paramValue = GetMultiplier(dr, i);
                InitializeLimitData(antiscalantID, i, MULTIPLIER_DOSE_PARAMID, paramValue, ref saltLimit);

                paramValue = GetExponent(dr, i);
                InitializeLimitData(antiscalantID, i, EXPONENT_DOSE_PARAMID, paramValue, ref saltLimit);

                paramValue = GetSlope(dr, i);
                InitializeLimitData(antiscalantID, i, SLOPE_DOSE_PARAMID, paramValue, ref saltLimit);

                paramValue = GetIntercept(dr, i);
                InitializeLimitData(antiscalantID, i, INTERCEPT_DOSE_PARAMID, paramValue, ref saltLimit);

                paramValue = GetMin_Brine_Dose(dr, i);
                InitializeLimitData(antiscalantID, i, MIN_ANTISCALANT_BRINE_DOSE_PARAM_ID, paramValue, ref saltLimit);

                // Slot 8 is the treatable maximum used for the percentages and the iArr flag.
                paramValue = GetMax_Solubility(dr, i);
                InitializeLimitData(antiscalantID, i, MAX_TREATABLE_IP_OVER_KSP_PARAM_ID, paramValue, ref saltLimit);
            }
        }//end of InitializeSalt
        /// <summary>
        /// Writes one coefficient for membrane types 1 and 2.
        /// </summary>
        public static void InitializeLimitData(int antiscalantID, int saltID, int paramID, double paramValue, ref double[, , ,] dataLimit)
        {
            // Membrane type 0 is never written, so Limit[.., 0, .., ..] stays 0.
            for (int i = MIN_MEMBRANE_TYPE_ID; i < MAX_MEMBRANE_TYPE_ID; i++)
            {
                dataLimit[antiscalantID, i, saltID, paramID] = paramValue;
            }
        }//end of InitializeLimitData

        /// <summary>
        /// Flow used for kg/day when the concentrate stream is not selected. m_argoID 1 takes index
        /// 3 of the flow array; other IDs take the concentrate index of the flowsheet. The result
        /// is multiplied by 24 to give a daily flow. If no flowsheet flag is set, result stays null
        /// and the indexing throws.
        /// </summary>
        public static float GetStreamFlow(int m_argoID) //1 if water flow else concflow
        {
            float[] result = null;
            float sWaterFlow = 0;

            // The first flowsheet flag that is set picks a Calculation helper that returns the
            // whole stream-flow array.
            if (FlowsheetData.isSingleStage)
            {
                result = Calculation.CalculateSingleStageFlows();
            }
            else if (FlowsheetData.isTwoPass)
            {
                result = Calculation.CalculateTwoPassFlows();
            }
            else if (FlowsheetData.isTwoStage)
            {
                result = Calculation.CalculateTwoStageFlows();
            }
            else if (FlowsheetData.isThreePass)
            {
                result = Calculation.CalculateThreePassFeedFlows();
            }
            else if (FlowsheetData.isThreePassInter)
            {
                result = Calculation.CalculateThreePassInterFlows();
            }

            if (m_argoID == 1)
            {
                // Index 3 is read for every flowsheet type when m_argoID is 1.
                sWaterFlow = result[3];
            }
            else
            {
                if (FlowsheetData.isSingleStage)
                {
                    sWaterFlow = result[8];
                }
                else if (FlowsheetData.isTwoPass)
                {
                    sWaterFlow = result[21];
                }
                else if (FlowsheetData.isTwoStage)
                {
                    sWaterFlow = result[23];
                }
                else if (FlowsheetData.isThreePass)
                {
                    sWaterFlow = result[33];
                }
                else if (FlowsheetData.isThreePassInter)
                {
                    sWaterFlow = result[33];
                }
            }

            // Converted with the fixed unit argument 12, not UnitHelper.FlowUnit.
            sWaterFlow = (float)UnitHelper.ToExtFlow(sWaterFlow, 12);
            // Example: a converted flow of 50 becomes 1200 per day.
            sWaterFlow = sWaterFlow * 24;
            return sWaterFlow;
        }

        /// <summary>
        /// The next getters map salt IDs 1..12 to the antiscalant table's columns. Any other ID
        /// returns 0, or an empty string from GetSpecies.
        /// </summary>
        public static double GetMultiplier(DataRow dr, int saltID)
        {
            // Unmapped IDs return 0 without touching the row; a mapped column missing from the
            // table makes the DataRow indexer throw.
            double result = 0;
            if (saltID == 1) result = GetValue(dr["CaCO3Multiplier"]);
            else if (saltID == 2) result = GetValue(dr["CaSO4Multiplier"]);
            else if (saltID == 3) result = GetValue(dr["BaSO4Multiplier"]);
            else if (saltID == 4) result = GetValue(dr["SrSO4Multiplier"]);
            else if (saltID == 5) result = GetValue(dr["CaF2Multiplier"]);
            else if (saltID == 6) result = GetValue(dr["FeMultiplier"]);
            else if (saltID == 7) result = GetValue(dr["MnMultiplier"]);
            else if (saltID == 8) result = GetValue(dr["AlMultiplier"]);
            else if (saltID == 9) result = GetValue(dr["SiO2Multiplier"]);
            else if (saltID == 10) result = GetValue(dr["CCPPMultiplier"]);
            else if (saltID == 11) result = GetValue(dr["CaPO4Multiplier"]);
            else if (saltID == 12) result = GetValue(dr["LowCCPP_Multiplier"]);

            return result;
        }//end of getMultiplier

        /// <summary>
        /// An exponent of 0 turns the multiplier term into a constant, since Math.Pow(R, 0) = 1.
        /// </summary>
        public static double GetExponent(DataRow dr, int saltID)
        {
            double result = 0;
            if (saltID == 1) result = GetValue(dr["CaCO3Exponent"]);
            else if (saltID == 2) result = GetValue(dr["CaSO4Exponent"]);
            else if (saltID == 3) result = GetValue(dr["BaSO4Exponent"]);
            else if (saltID == 4) result = GetValue(dr["SrSO4Exponent"]);
            else if (saltID == 5) result = GetValue(dr["CaF2Exponent"]);
            else if (saltID == 6) result = GetValue(dr["FeExponent"]);
            else if (saltID == 7) result = GetValue(dr["MnExponent"]);
            else if (saltID == 8) result = GetValue(dr["AlExponent"]);
            else if (saltID == 9) result = GetValue(dr["SiO2Exponent"]);
            else if (saltID == 10) result = GetValue(dr["CCPPExponent"]);
            else if (saltID == 11) result = GetValue(dr["CaPO4Exponent"]);
            else if (saltID == 12) result = GetValue(dr["LowCCPP_Exponent"]);

            return result;
        }//end of GetExponent

        /// <summary>
        /// Labels salts 1..11; salt 12 and every other ID give an empty string.
        /// </summary>
        public static string GetSpecies(int saltID)
        {
            string result = string.Empty;
            if (saltID == 1) result = "CaCO3";
            else if (saltID == 2) result = "CaSO4";
            else if (saltID == 3) result = "BaSO4";
            else if (saltID == 4) result = "SrSO4";
            else if (saltID == 5) result = "CaF2";
            else if (saltID == 6) result = "Fe";
            else if (saltID == 7) result = "Mn";
            else if (saltID == 8) result = "Al";
            else if (saltID == 9) result = "SiO2";
            else if (saltID == 10) result = "CCPP";
            else if (saltID == 11) result = "CaHPO4";
            return result;
        }//end of GetSpecies

        /// <summary>
        /// The slope multiplies the ratio linearly in the dose curve.
        /// </summary>
        public static double GetSlope(DataRow dr, int saltID)
        {
            double result = 0;
            if (saltID == 1) result = GetValue(dr["CaCO3Slope"]);
            else if (saltID == 2) result = GetValue(dr["CaSO4Slope"]);
            else if (saltID == 3) result = GetValue(dr["BaSO4Slope"]);
            else if (saltID == 4) result = GetValue(dr["SrSO4Slope"]);
            else if (saltID == 5) result = GetValue(dr["CaF2Slope"]);
            else if (saltID == 6) result = GetValue(dr["FeSlope"]);
            else if (saltID == 7) result = GetValue(dr["MnSlope"]);
            else if (saltID == 8) result = GetValue(dr["AlSlope"]);
            else if (saltID == 9) result = GetValue(dr["SiO2Slope"]);
            else if (saltID == 10) result = GetValue(dr["CCPPSlope"]);
            else if (saltID == 11) result = GetValue(dr["CaPO4Slope"]);
            else if (saltID == 12) result = GetValue(dr["LowCCPP_Slope"]);

            return result;
        }//end of GetSlope

        /// <summary>
        /// The intercept is added to every curve evaluation for a salt above its threshold.
        /// </summary>
        public static double GetIntercept(DataRow dr, int saltID)
        {
            double result = 0;
            if (saltID == 1) result = GetValue(dr["CaCO3Intercept"]);
            else if (saltID == 2) result = GetValue(dr["CaSO4Intercept"]);
            else if (saltID == 3) result = GetValue(dr["BaSO4Intercept"]);
            else if (saltID == 4) result = GetValue(dr["SrSO4Intercept"]);
            else if (saltID == 5) result = GetValue(dr["CaF2Intercept"]);
            else if (saltID == 6) result = GetValue(dr["FeIntercept"]);
            else if (saltID == 7) result = GetValue(dr["MnIntercept"]);
            else if (saltID == 8) result = GetValue(dr["AlIntercept"]);
            else if (saltID == 9) result = GetValue(dr["SiO2Intercept"]);
            else if (saltID == 10) result = GetValue(dr["CCPPIntercept"]);
            else if (saltID == 11) result = GetValue(dr["CaPO4Intercept"]);
            else if (saltID == 12) result = GetValue(dr["LowCCPP_Intercept"]);

            return result;
        }//end of getIntercept

        /// <summary>
        /// The minimum brine dose floors the curve value for that salt.
        /// </summary>
        public static double GetMin_Brine_Dose(DataRow dr, int saltID)
        {
            double result = 0;
            if (saltID == 1) result = GetValue(dr["CaCO3Min_Brine_Dose"]);
            else if (saltID == 2) result = GetValue(dr["CaSO4Min_Brine_Dose"]);
            else if (saltID == 3) result = GetValue(dr["BaSO4Min_Brine_Dose"]);
            else if (saltID == 4) result = GetValue(dr["SrSO4Min_Brine_Dose"]);
            else if (saltID == 5) result = GetValue(dr["CaF2Min_Brine_Dose"]);
            else if (saltID == 6) result = GetValue(dr["FeMin_Brine_Dose"]);
            else if (saltID == 7) result = GetValue(dr["MnMin_Brine_Dose"]);
            else if (saltID == 8) result = GetValue(dr["AlMin_Brine_Dose"]);
            else if (saltID == 9) result = GetValue(dr["SiO2Min_Brine_Dose"]);
            else if (saltID == 10) result = GetValue(dr["CCPPMin_Brine_Dose"]);
            else if (saltID == 11) result = GetValue(dr["CaPO4Min_Brine_Dose"]);
            else if (saltID == 12) result = GetValue(dr["LowCCPP_MinBrineDose"]);

            return result;
        }//end of getMin_Brine_Dose

        /// <summary>
        /// For Fe, Mn and Al the severe warning limits serve as the treatable maximum, so exceeding
        /// one flags the salt.
        /// </summary>
        public static double GetMax_Solubility(DataRow dr, int saltID)
        {
            double result = 0;
            // For salt 12 this value reaches Limit, but the percentages and the iArr check read
            // slot 8 only for salts the ratio loops fill.
            if (saltID == 1) result = GetValue(dr["CaCO3Max_Solubility_W_Treatment"]);
            else if (saltID == 2) result = GetValue(dr["CaSO4Max_Solubility_W_Treatment"]);
            else if (saltID == 3) result = GetValue(dr["BaSO4Max_Solubility_W_Treatment"]);
            else if (saltID == 4) result = GetValue(dr["SrSO4Max_Solubility_W_Treatment"]);
            else if (saltID == 5) result = GetValue(dr["CaF2Max_Solubility_W_Treatment"]);
            else if (saltID == 6) result = GetValue(dr["iron_severe_warning_limit"]);
            else if (saltID == 7) result = GetValue(dr["manganese_severe_warning_limit"]);
            else if (saltID == 8) result = GetValue(dr["aluminum_severe_warning_limit"]);
            else if (saltID == 9) result = GetValue(dr["SiO2Max_Solubility_W_Treatment"]);
            else if (saltID == 10) result = GetValue(dr["CCPPMax_Solubility_W_Treatment"]);
            else if (saltID == 11) result = GetValue(dr["CaPO4Max_Solubility_W_Treatment"]);
            else if (saltID == 12) result = GetValue(dr["LowCCPP_MaxSolubility"]);

            return result;
        }//end of getMax_Solubility
    }//end of Argo class
}//end of namespace
