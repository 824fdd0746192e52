/*
 * Holds the calculation's shared state as public static fields: data tables, pass flags, flows,
 * temperatures, EDI model flags and limits. It also has a few helpers that read or write that
 * state. CalculateArrayRecovery1 writes ArrayRecovery1–3 from flows and FlowsheetData flags. The
 * temperature-difference helpers convert between the unit chosen by UnitHelper.TempUnit and an
 * internal value that equals the °C value, reading FeedTemp. AddChineseCol rebuilds an ion column
 * of a grid from GetChineseIonNames, and the EDI getters turn the EDI_* flags into limits and
 * coefficients by testing them in a fixed if/else order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL
{
    /// <summary>
    /// Every member is static, so each field is one process-wide value: whatever one calculation
    /// leaves in a flag or flow is what the next reader sees until it is overwritten.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Caption of the program's message boxes.
        /// </summary>
        public const string strWinflows = "Winflows";

        /// <summary>
        /// Measurement types as the reports name them; the values are UnitHelper's.
        /// </summary>
        public enum UnitFields
        {
            temperature = UnitHelper.UNIT_TEMP,
            pressure = UnitHelper.UNIT_PRES,
            FlowFlux = UnitHelper.UNIT_FLOW,
            Flux = UnitHelper.UNIT_FLUX
        }

        /// <summary>
        /// Flow units that choose a report template (cubic metres per second).
        /// </summary>
        public enum flowUnits
        {
            CMS = UnitHelper.UNIT_CMS
        }

        /// <summary>
        /// These tables start null and stay null until some code assigns them.
        /// </summary>
        public static System.Data.DataTable TempROElement;
        public static System.Data.DataTable TempROData;
        public static System.Data.DataTable TempFlowSpec;
        public static System.Data.DataTable dgrdIonComp;
        public static System.Data.DataTable dgrdBasic;
        public static System.Data.DataTable dgrdSatur;

        public static double[] arrXAxis;
        public static bool isRecalcNeeded = true;
        public static bool isERINeedsRecalc = false;
        public static bool isTurboNeedsRecalc = false;
        public static bool isRecalcArgoNeeded = true;
        public static float Temperature = 25;
        public static int TotalPasses = 0;
        public static string FeedPreChem = "None";
        public static string FeedAfterChem = "None";
        public static string InterPassChem = "None";
        public static string PreProdChem = "None";
        public static string ProdChem = "None";
        public static string Prod1Chem = "None";
        public static string FeedAS = "Untreated";
        public static string ConcAS = "Untreated";
        public static bool boolBadCalc = false;
        public static bool ShowObsoleteElements = true;


        public static int Catgegory = 0;

        public static int AntiscalantCategory = 0;

        public static int passwordScreen = 0;

        public static int RackCategory = 0;

        public static bool isFeedBleedPassword = false;
        public static bool isDAPC = true;
        public static bool isPass1MultiElement = false;
        public static bool isPass2MultiElement = false;
        public static bool isPass3MultiElement = false;
        public static bool isCombineStages = false;
        public static bool isRO1PumpDischargePressure = false;
        public static bool isRO2PumpDischargePressure = false;
        public static bool isRO3PumpDischargePressure = false;

        /// <summary>
        /// An untyped ArrayList whose elements come back as object, so readers must cast to
        /// whatever type the writer stored.
        /// </summary>
        public static ArrayList streams = new ArrayList();


        /// <summary>
        /// This is the maximum number of elements.This value has to be divisible by 10.for example: 10,20,30,40
        /// </summary>
        public static int MaxElementCounter = 50;

        /// <summary>
        /// This is the maximum variation.based on this variation, calculation is perfromed.
        /// </summary>
        public static float MaxVariation = 0.002f;
        public static float PermIonPairTolerance = 0.03f;
        public static float RecycleTolerance = 0.01f;

        public static string User = "";
        public static string DecimalChar = ".";
        public static float ZeroValue = 0;
        public static int ROMachineCategory = 0;
        public static int EDIStackCategory = 0;

        public static float Pass1_Flux = 0;
        public static float Pass2_Flux = 0;
        public static float Pass3_Flux = 0;
        public static float SystemRecovery = 0;
        public static double dblSysRecovery = 0;

        public static int SelWaterIndex = 0;

        public static string strElementType = string.Empty;

        public static string Pass1ROMachMod = string.Empty;
        public static string Pass2ROMachMod = string.Empty;
        public static bool IsTurboCharge = false;
        public static bool IsWEX = false;
        public static bool IsPEX = false;

        public static double FeedOptedFlow = 0;

        public static double ProdOptedFlow = 0;

        public static double ConcOptedFlow = 0;

        public static int SelectedElement = 0;

        public static float f_LSI = 0;
        public static float f_SDI = 0;
        public static float TDS = 0;

        public static bool IonExchangSoftnerExist = false;

        /// <summary>
        /// Within this class these are written only by CalculateArrayRecovery1, as percentages.
        /// </summary>
        public static double ArrayRecovery1 = 0;
        public static double ArrayRecovery2 = 0;
        public static double ArrayRecovery3 = 0;
        public static int TurboOnStage = 0;

        public static bool IsTurboCalculated = false;
        public static bool IsEDICalculated = false;
        public static bool IsUserInputEfficiency = false;

        public static int SelectedArgoID = -1;

        public static bool IsPassTemperature = false;
        public static bool IsPeltonCalculated = false;
        public static bool IsPexWexCalculated = false;
        public static bool IsFileExists = false;

        /// <summary>
        /// FeedTemp is kept in the display unit: ToIntTempDiff passes it through
        /// UnitHelper.ToIntTemp with TempUnit before adding a difference.
        /// </summary>
        public static float FeedTemp = 0;
        public static float RO1Temp = 0;
        public static float RO2Temp = 0;
        public static float RO3Temp = 0;

        public static bool IsOSMfile = false;
        public static bool IsOSMFileOK = false;

        public static bool TempTurboCharge = false;
        public static bool TempERI = false;

        /// <summary>
        /// CalculateArrayRecovery1 reads this when FlowsheetData.isPermeateRecycle is set and adds
        /// it to both the permeate and the feed side of pass 1.
        /// </summary>
        public static double dblPermeateRecycle = 0;

        public static bool IsAutoDesignCalculated = false;
        public static bool IsProjectNew = false;
        public static bool IsWizardTemp = false;
        public static bool IsElementAgeEdited = false;
        public static bool IsInletPressNotMatch = false;
        public static double PEX_PressureBar_B = 0;
        public static double BoosterPressIncrease = 0;
        public static double BoosterEfficiency = 0;
        public static double TurboInletPressure = 0;
        public static float[] CFflowRates = null;
        public static bool IsCFOk = false;
        public static int streamID = 0;

        public static int ArgoChangedRecovery=0;
        public static double TurboBoostPressure = 0;
        public static double PumpDischargePressure = 0;
        public static double PumpInletPressure = 0;
        public static double InitialSolutionDensity_Kgm3 = 0;
        public static bool IsSolutionDensityCalculated = false;
        public static bool IsCallFromCalc = false;
        public static bool IsStepUpFunction = false;
        public static bool IsRoMachineloaded = false;
        public static string OldMachModel = string.Empty;
        public static bool EDICoCurrentFlow = false;

        /// <summary>
        /// CalculateArrayRecovery1 does not use these model flags, but the EDI getters below do.
        /// Each getter tests them in if/else order, so with several set the first match wins, and
        /// with none set it returns its default.
        /// </summary>
        public static bool EDI_Ecell = false;                  //1
        public static bool EDI_MK3 = false;                    //2
        public static bool EDI_MK_Pharm = false;     //3
        public static bool EDI_MK_Mini = false;   //4
        public static bool EDI_MK3_Mini_Pharm = false;
        public static bool EDI_EcellROPermeate = false;
        public static bool EDI_Ecell3X_HH = false;
        public static bool EDI_MK3_ROPermeate = false;
        /// <summary>
        /// Having no initializer, these three still start false, the default for a static bool.
        /// </summary>
        public static bool EDI_MK3_ServiceEcell;
        public static bool EDI_MK_MiniHT;
        public static bool EDI_MK_MiniServiceEcell;
        public static bool EDI_Ecell3X_HH_Stack = false;
        public static bool EDI_MK7 = false;
        public static double minTEA = 0;
        public static double maxTEA = 0;
        public static double minTEC = 0;
        public static double maxTEC = 0;
        public static double minAlk = 0;
        public static double maxAlk = 0;
        public static double minHardness = 0;
        public static double maxHardness = 0;
        public static double minSilica = 0;
        public static double maxSilica = 0;
        public static double flowFactor = 0;
        public static double minPressure = 4.05;
        public static double maxPressure = 6.81;
        public static string cmbLanguage = "English";
        public static bool IsChinese = false;

        public static string ConnString = "";
        public static int numStage = 0;

        public static string isNACL = string.Empty;

        public static bool isROFactSheetOK = false;

        public static bool isWebServiceCall = false;
        /// <summary>
        /// Fixed at 45 slots, each null until assigned.
        /// </summary>
        public static string[] ExplorerValues = new string[45];
        public static double NaBalance = 0;
        public static double ClBalance = 0;

        #region INT. INPUT

        /// <summary>
        /// The three alias members share values with the first three, so AlkTotal == ALKALINITY_PH
        /// == 0, CO2HCO3 == 1 and HCO3pH == 2.
        /// </summary>
        public enum inputFeed_type
        {
            ALKALINITY_PH,
            CO2_BICARBONATE,
            BICARBONATE_PH,
            // The water-analysis form names the same three input types.
            AlkTotal = ALKALINITY_PH,
            CO2HCO3 = CO2_BICARBONATE,
            HCO3pH = BICARBONATE_PH
        }

        /// <summary>
        /// Held as a plain int; 0, 1 and 2 line up with the inputFeed_type members by declaration
        /// order, and the default 0 means ALKALINITY_PH.
        /// </summary>
        public static int feedInputType = 0;
        public static double Alkanity_from_HCO3 = 0;
        #endregion

        public static int SelectedAntiscalant = 0;

        /// <summary>
        /// Keyed by double, so a lookup finds an entry only with exactly the same double value that
        /// was stored.
        /// </summary>
        public static Dictionary<double, double> StepUpFeedPress1 = new Dictionary<double, double>();
        public static Dictionary<double, double> StepUpFeedPress2 = new Dictionary<double, double>();
        public static Dictionary<double, double> StepUpFeedPress3 = new Dictionary<double, double>();

        public static Dictionary<double, double> StepUpTDS = new Dictionary<double, double>();
        public static Dictionary<double, double> StepUpConc = new Dictionary<double, double>();
        public static bool IsTemperature = false;
        public static decimal NodIntervalVal;

        /// <summary>
        /// Stores one pass's recovery in percent as permeate over feed plus recycle flow. sPass
        /// picks ArrayRecovery1, 2 or 3, and any other value writes nothing. With FeedFlow 0 or
        /// below nothing is written either, so the previous recovery stays.
        /// </summary>
        public static void CalculateArrayRecovery1(double TotPermFlow, double FeedFlow, double RecycleFlow,double splitPermFlow, int sPass, bool bFlowSheetCalculate)
        {
            if (FeedFlow > 0)
            {               
                // When the pass's permeate bypass is on during a flowsheet calculation, the split
                // permeate is left out of the numerator.
                if (FlowsheetData.IsByPassPerm1 & bFlowSheetCalculate && sPass == 1)
                    splitPermFlow = 0;
                if (FlowsheetData.IsByPassPerm2 & bFlowSheetCalculate && sPass == 2)
                    splitPermFlow = 0;

                if (sPass == 1)
                {
                    // Example: TotPermFlow 75, splitPermFlow 5, FeedFlow 100 and RecycleFlow 0
                    // give (75 + 5) / 100 * 100 = 80.
                    ArrayRecovery1 = (TotPermFlow + splitPermFlow)  / (FeedFlow + RecycleFlow) * 100;

                    if (FlowsheetData.isPermeateRecycle)
                    {
                       // With permeate recycle, this replaces the value just computed: the
                       // recycled permeate joins both sides and splitPermFlow is not used. For
                       // example, 75 permeate, 100 feed, 0 recycle and 10 recycled give 85 / 110 *
                       // 100 ≈ 77.27.
                       ArrayRecovery1 = (TotPermFlow + dblPermeateRecycle) / (FeedFlow + RecycleFlow + dblPermeateRecycle) * 100;
                    }
                }
                else
                    if (sPass == 2)
                        ArrayRecovery2 = (TotPermFlow + splitPermFlow) / (FeedFlow + RecycleFlow) * 100;
                    else
                        if (sPass == 3)
                          ArrayRecovery3 = (TotPermFlow + splitPermFlow) / (FeedFlow + RecycleFlow) * 100;
            }
        }

        /// <summary>
        /// Scales a recovery by (1 + F_recirc / F_raw); 0.5 with F_raw 100 and F_recirc 25 gives
        /// 0.5 * 1.25 = 0.625. The result keeps the scale of Recovery_old, whether fraction or
        /// percent.
        /// </summary>
        public static double CalculateOSMRecovery(double Recovery_old, double F_raw, double F_recirc)
        {
            
           double R_calc = 0;
             R_calc = Recovery_old * (1+ F_recirc / F_raw);
           // F_raw 0 makes the ratio infinite, or NaN when F_recirc is also 0, and both cases
           // return 0 instead.
           return (double.IsNaN(R_calc) || double.IsInfinity(R_calc)) ? 0 : R_calc;
        }

        /// <summary>
        /// Converts a temperature difference, not an absolute temperature, so no 32-degree offset
        /// applies: 10 internal becomes 18 when the display unit is not °C.
        /// </summary>
        public static float ToExtTempDiff(float InternalTempDiff)
        {
            float returnValue = 0.0f;

            //temp
            if (WinflowsCalcDLL.Data.UnitHelper.GetUnitName(1, WinflowsCalcDLL.Data.UnitHelper.TempUnit) == "°C")
            {
                returnValue = InternalTempDiff;
            }
            else
            {
                returnValue = 9.0f / 5 * InternalTempDiff;
            }
            return returnValue;
        }

        /// <summary>
        /// Parses a difference typed in the display unit and writes it in internal units to
        /// DeltaT_IntUnit. It returns the internal feed temperature plus that difference. With a
        /// non-°C unit, "18" gives DeltaT_IntUnit 10 and returns ToIntTemp(FeedTemp) + 10.
        /// </summary>
        public static float ToIntTempDiff(string ExternalTempDiff, ref float DeltaT_IntUnit)
        {
            float returnValue = 0.0f;

            if (ExternalTempDiff == string.Empty)
            {
                // An empty entry is rewritten to "0", so it is parsed like a typed zero and later
                // takes the feed-temperature-only branch.
                ExternalTempDiff = string.Format("{0}", 0);
                returnValue = 0.0f;

            }

            if (WinflowsCalcDLL.Data.UnitHelper.GetUnitName(1, WinflowsCalcDLL.Data.UnitHelper.TempUnit) == "°C")
            {
                DeltaT_IntUnit = WinflowsCalcDLL.Utility.Utilities.GetValue(ExternalTempDiff);
            }
            else
            {
                // Dividing by 1.8 undoes the 9/5 factor used in ToExtTempDiff.
                DeltaT_IntUnit = WinflowsCalcDLL.Utility.Utilities.GetValue(ExternalTempDiff) / 1.8f;
            }

            // This compares text, not numbers: "0" returns the feed temperature alone, while "0.0"
            // goes through the sum branch and adds whatever GetValue parsed.
            if (ExternalTempDiff == "0")
                returnValue = WinflowsCalcDLL.Utility.Utilities.GetValue((object)WinflowsCalcDLL.Data.UnitHelper.ToIntTemp(Globals.FeedTemp, WinflowsCalcDLL.Data.UnitHelper.TempUnit));
            else
                returnValue = WinflowsCalcDLL.Utility.Utilities.GetValue((object)WinflowsCalcDLL.Data.UnitHelper.ToIntTemp(Globals.FeedTemp, WinflowsCalcDLL.Data.UnitHelper.TempUnit)) + DeltaT_IntUnit;

            return returnValue;
        }

        /// <summary>
        /// Hides the Ion column of dgrdTemp and shows an IonCh column filled from
        /// GetChineseIonNames in its place. Ion is hidden rather than removed, so its column and
        /// cells are still there by name. col is both the insertion index and the cell index filled
        /// in every row, while displayCol only sets where the column appears. Row i receives label
        /// i, so the rows must follow the 23-entry order of GetChineseIonNames.
        /// </summary>
        public static void AddChineseCol(DataGridView dgrdTemp, int col, int displayCol)
        {
            // Grid names are compared after ToUpper on both sides, so their case does not matter.
            if (dgrdTemp.Name.ToUpper() == "dgrdWater".ToUpper() || dgrdTemp.Name.ToUpper() == "dgrdWaterWork".ToUpper())
            {
                dgrdTemp.Columns["Ion"].HeaderText = "离子";
            }
            else
                if (dgrdTemp.Name.ToUpper() == "multipleFeedDataGridView".ToUpper())
                {
                }

            // The name is passed upper-cased because GetChineseIonNames compares it with an
            // upper-cased literal.
            string[] arrIon = GetChineseIonNames(dgrdTemp.Name.ToUpper());

            // Removing an earlier IonCh first lets the method run again on the same grid without
            // adding a second such column.
            if (dgrdTemp.Columns.Contains("IonCh"))
            {
                dgrdTemp.Columns.Remove("IonCh");
            }
            dgrdTemp.Columns["Ion"].Visible = false;
            DataGridViewTextBoxColumn dgTxtCol = new DataGridViewTextBoxColumn();
            dgTxtCol.HeaderText = "离子";
            dgTxtCol.Name = "IonCh";
            dgTxtCol.SortMode = DataGridViewColumnSortMode.Automatic;

            // Inserting at col shifts every existing column at col and beyond one place to the
            // right.
            dgrdTemp.Columns.Insert(col, dgTxtCol);
            dgrdTemp.Columns["IonCh"].DisplayIndex = displayCol;
            dgrdTemp.Columns["IonCh"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgrdTemp.Columns["IonCh"].Width = 151;

            // This grid expects "mg/l", "meq/l" and "ppm as CaCO3" columns to exist.
            if (dgrdTemp.Name.ToUpper() == "dgrdWaterWork".ToUpper())
            {
                dgrdTemp.Columns["IonCh"].Width = 145;
                dgrdTemp.Columns["mg/l"].Width = 85;
                dgrdTemp.Columns["meq/l"].Width = 85;
                dgrdTemp.Columns["ppm as CaCO3"].Width = 85;

            }

            dgrdTemp.Columns["IonCh"].DefaultCellStyle.BackColor = Color.AliceBlue;
            dgrdTemp.Columns["IonCh"].DefaultCellStyle.ForeColor = Color.Black;          
            dgrdTemp.Columns["IonCh"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            int i = 0;
            // Fills cells row by row, so the rows must already exist when this is called.
            foreach (DataGridViewRow dr in dgrdTemp.Rows)
            {
                dr.Cells[col].Value = arrIon[i];
                i++;
            }
        }

        /// <summary>
        /// Returns 23 labels in a fixed order: Ca through Mn at 0–8, SO4 through CO3 at 10–21, and
        /// entries without a formula at 9 and 22. dgrdTempName must already be upper case, since
        /// any other value, including a mixed-case "dgrdWaterWork", gets the second set.
        /// </summary>
        public static string[] GetChineseIonNames(string dgrdTempName)
        {
            string[] arrIon = new string[23];

            // Only this grid gets formulas with charge signs, such as Ca++ and Cl-; every other
            // grid gets bare formulas, such as Ca and Cl.
            if (dgrdTempName == "dgrdWaterWork".ToUpper())
            {
                arrIon[0] = "钙 (Ca++)";
                arrIon[1] = "镁 (Mg++)";
                arrIon[2] = "钠 (Na+)";
                arrIon[3] = "钾 (K+)";
                arrIon[4] = "氨氮 (NH4+)";
                arrIon[5] = "钡 (Ba++)";
                arrIon[6] = "锶 (Sr++)";
                arrIon[7] = "铁 (Fe++)";
                arrIon[8] = "锰 (Mn++)";
                arrIon[9] = "总阳离子 ";
                arrIon[10] = "硫酸盐 (SO4--)";
                arrIon[11] = "氯化物 (Cl-)";
                arrIon[12] = "氟化物 (F-)";
                arrIon[13] = "硝酸盐 (NO3-)";
                arrIon[14] = "溴化物 (Br-)";
                arrIon[15] = "磷酸盐 (PO4--)";
                arrIon[16] = "硼 (B-)";
                arrIon[17] = "二氧化硅 (SiO2)";
                arrIon[18] = "硫化氢 (H2S-)";
                arrIon[19] = "碳酸氢盐 (HCO3-)";
                arrIon[20] = "二氧化碳 (CO2)";
                arrIon[21] = "碳酸盐 (CO3--)";
                arrIon[22] = "总阴离子 ";
            }
            else
            {
                arrIon[0] = "钙 (Ca)";
                arrIon[1] = "镁 (Mg)";
                arrIon[2] = "钠 (Na)";
                arrIon[3] = "钾 (K)";
                arrIon[4] = "氨氮 (NH4)";
                arrIon[5] = "钡 (Ba)";
                arrIon[6] = "锶 (Sr)";
                arrIon[7] = "铁 (Fe)";
                arrIon[8] = "锰 (Mn)";
                arrIon[9] = "总阳离子 ";
                arrIon[10] = "硫酸盐 (SO4)";
                arrIon[11] = "氯化物 (Cl)";
                arrIon[12] = "氟化物 (F)";
                arrIon[13] = "硝酸盐 (NO3)";
                arrIon[14] = "溴化物 (Br)";
                arrIon[15] = "磷酸盐 (PO4)";
                arrIon[16] = "硼 (B)";
                arrIon[17] = "二氧化硅 (SiO2)";
                arrIon[18] = "硫化氢 (H2S)";
                arrIon[19] = "碳酸氢盐 (HCO3)";
                arrIon[20] = "二氧化碳 (CO2)";
                arrIon[21] = "碳酸盐 (CO3)";
                arrIon[22] = "总阴离子 ";

            }

            return arrIon;
        }

        /// <summary>
        /// Tests in the order EDI_MK3, EDI_Ecell or EDI_MK7, EDI_MK_Pharm, then the two mini flags;
        /// with none set the result is 0.
        /// </summary>
        public static double GetEDIeFactorParam()
        {
            double e_Factor_param = 0.0;

            if (Globals.EDI_MK3 == true) //MK-III
            {
                e_Factor_param = 32;
            }
            else if (Globals.EDI_Ecell == true || Globals.EDI_MK7 == true) //eCell;   //MK-7  
            {
                e_Factor_param = 46;
            }
            else if (Globals.EDI_MK_Pharm == true) //MK-III Pharma
            {
                e_Factor_param = 32;
            }
            else if (Globals.EDI_MK_Mini == true || Globals.EDI_MK3_Mini_Pharm == true) //MK II Mini or MK-III Mini Pharma
            {
                e_Factor_param = 10;
            }

            return e_Factor_param;
        }

        /// <summary>
        /// Starts at 102 and keeps it unless a listed case matches. EDI_Ecell or EDI_MK7 gives 108
        /// only together with EDI_Ecell3X_HH_Stack, and without that flag they keep 102.
        /// </summary>
        public static double GetVoltageParam()
        {
            double volt_param = 102;

            if ((Globals.EDI_Ecell == true && Globals.EDI_Ecell3X_HH_Stack == true) || (Globals.EDI_MK7 == true && Globals.EDI_Ecell3X_HH_Stack == true)) // Cell ULTRA HIGH HH;        //MK-7 HIGH   
            {
                volt_param = 108;
            }
            else if (Globals.EDI_MK_Pharm == true) //MK-III PHARMA
            {
                volt_param = 92;

            }
            else if (Globals.EDI_MK_Mini == true || Globals.EDI_MK3_Mini_Pharm == true) //MK-II Mini or MK3 mini pharma
            {
                volt_param = 112;
            }

            return volt_param;
        }

        /// <summary>
        /// Returns the starting 1 when none of the listed flags is set.
        /// </summary>
        public static double GetPreProoutpressureParam()
        {
            double pre_prod_pressure_param = 1;

            if (Globals.EDI_Ecell == true || Globals.EDI_MK7 == true)//Cell ;MK-7
            {
                pre_prod_pressure_param = 22.5;
            }
            else if (Globals.EDI_MK3 == true || Globals.EDI_MK_Pharm == true) //MK-III
            {
                pre_prod_pressure_param = 15;
            }
            else if (Globals.EDI_MK_Mini == true || Globals.EDI_MK3_Mini_Pharm == true) //MK-II Mini or MK3 mini pharma
            {
                pre_prod_pressure_param = 5;
            }

            return pre_prod_pressure_param;
        }

        /// <summary>
        /// Returns 1 whatever flags are set.
        /// </summary>
        public static double GetTargetResistivityMin()
        {
            double min_tg_res_param = 1; 
            return min_tg_res_param;
        }

        /// <summary>
        /// The second test runs after the first and overrides it. With either mini flag set, the
        /// result depends only on EDI_MK3_ROPermeate (10 when set, 16 when not), even if EDI_MK3,
        /// EDI_MK7 or EDI_Ecell is also set.
        /// </summary>
        public static double GetTargetResistivityMax()
        {
            double max_tg_res_param = 0;

            if ((Globals.EDI_MK3 == true || Globals.EDI_MK7 == true) || Globals.EDI_Ecell == true) // MK-III; MK-7; Cell
            {
                max_tg_res_param = 16;
            }
            else
            {
                max_tg_res_param = 10;
            }

            if (Globals.EDI_MK3_Mini_Pharm == true || Globals.EDI_MK_Mini == true)
            {
                if (Globals.EDI_MK3_ROPermeate == true)
                {
                    max_tg_res_param = 10;
                }
                else
                {
                    max_tg_res_param = 16;
                }
            }


            return max_tg_res_param;
        }

        /// <summary>
        /// First match wins in the order Ecell, MK3 or Pharm, MK3_Mini_Pharm, MK_Mini, MK7. With
        /// both EDI_Ecell and EDI_MK7 set the result is 10, not 18, and with none set it is 0.
        /// </summary>
        public static double GetProductFlowMin()
        {
            double prod_flow_min_param = 0.0;

            if (Globals.EDI_Ecell == true)
            {
                prod_flow_min_param = 10; //Cell
            }
            else if (Globals.EDI_MK3 == true || Globals.EDI_MK_Pharm == true)
            {
                prod_flow_min_param = 7.5; //MK-III or MK-III PHARMA
            }
            else if (Globals.EDI_MK3_Mini_Pharm == true) //MK-III mini pharma
            {
                prod_flow_min_param = 2.5;
            }
            else if (Globals.EDI_MK_Mini == true) //MK-II Mini
            {
                prod_flow_min_param = 2; ;
            }
            else if (Globals.EDI_MK7 == true) //MK-7
            {
                prod_flow_min_param = 18; 
            }
           

            return prod_flow_min_param;
        }

        /// <summary>
        /// Only EDI_MK_Mini gives a nonzero maximum (6); every other selection, including none,
        /// returns 0.
        /// </summary>
        public static double GetProductFlowMax()
        {
            double prod_flow_max_param = 0;

            if (Globals.EDI_MK_Mini == true) // MK-II Mini
            {
                prod_flow_max_param = 6;
            }
          
            return prod_flow_max_param;
        }

        /// <summary>
        /// Uses the same first-match order as GetProductFlowMin, and returns 0 when no flag is set.
        /// </summary>
        public static double GetFlowPerStackMin()
        {
            double flow_per_stack_min = 0;

            if (Globals.EDI_Ecell == true) //Cell
            {
                flow_per_stack_min = 0.0006309;
            }
            else if (Globals.EDI_MK3 == true || Globals.EDI_MK_Pharm == true) //MK-III ; MK-III PHARMA
            {
                flow_per_stack_min = 0.000444444;
            }
            else if (Globals.EDI_MK3_Mini_Pharm == true) //MK-III mini pharma
            {
                flow_per_stack_min = 0.000138889;
            }
            else if (Globals.EDI_MK_Mini == true) //MK-II Mini
            {
                flow_per_stack_min = 0.000138889;
            }
            else if (Globals.EDI_MK7 == true)       //MK-7 
            {
                flow_per_stack_min = 0.001167168;
            }

            return flow_per_stack_min;
        }

        /// <summary>
        /// Unlike GetFlowPerStackMin, EDI_MK3 and EDI_MK_Pharm get separate values here.
        /// </summary>
        public static double GetFlowPerStackMax()
        {
            double flow_per_stack_max = 0;

            if (Globals.EDI_Ecell == true) //Cell
            {
                flow_per_stack_max = 0.001766525;
            }
            else if (Globals.EDI_MK3 == true) //MK-III
            {
                flow_per_stack_max = 0.001261804;
            }
            else if (Globals.EDI_MK_Pharm == true) //MK-III PHARMA
            {
                flow_per_stack_max = 0.0015;
            }
            else if (Globals.EDI_MK3_Mini_Pharm == true) //MK-III mini pharma
            {
                flow_per_stack_max = 0.000444444;
            }
            else if (Globals.EDI_MK_Mini == true) //MK-II Mini
            {
                flow_per_stack_max = 0.000444444;
            }
            else if (Globals.EDI_MK7 == true)       //MK-7 
            {
                flow_per_stack_max = 0.002163994;
            }


            return flow_per_stack_max;
        }

        /// <summary>
        /// A fixed bound that no flag changes, like GetTemperatureMax.
        /// </summary>
        public static double GetTemperatureMin()
        {
            double temp_min_param = 41;

            return temp_min_param;
        }

        public static double GetTemperatureMax()
        {
            double temp_max_param = 100;

            return temp_max_param;
        }

        /// <summary>
        /// Together with GetRectifierEfficiencyMax this gives the fixed range 40 to 95, whatever
        /// flags are set.
        /// </summary>
        public static double GetRectifierEfficiencyMin()
        {
            double Rectifer_eff_min_param = 40;

            return Rectifer_eff_min_param;
        }

        public static double GetRectifierEfficiencyMax()
        {
            double Rectifer_eff_max_param = 95;

            return Rectifer_eff_max_param;
        }

        /// <summary>
        /// Only EDI_Ecell together with EDI_Ecell3X_HH_Stack gives 0.2. Every other selection,
        /// including none, gives 0.35, so the starting 1 is never returned.
        /// </summary>
        public static double GetElectrodeBleedParam()
        {
            double electrode_param = 1;
            //(Cell)        0.2
            //(MK-III)      0.35
            //(MK-III P)    0.35
            //(mini)        0.35

            if (Globals.EDI_Ecell == true && Globals.EDI_Ecell3X_HH_Stack == true) //CELL HPHS
            {
                electrode_param = 0.2;
            }
            else
            {
                electrode_param = 0.35;
            }

            return electrode_param;
        }

        public static double [] GetConcentrateBleedParams()
        {
            // A new array is built on each call, in the column order of the table below, so a
            // caller may change it without affecting later calls.
            double[] conc_param = new double[] { 1, 0, 1 };

            // from the table each value are listed in  below sequence
            //Condition 	RC	VC	Q/De     
            //MK-III		-0.0916	0.9616	0.4      
            //CELL		  -0.0786	1.0007	0.57     
            //MK-II	 Mini -0.0842	0.9203	0.13333333         

            if (Globals.EDI_MK3 == true || Globals.EDI_MK_Pharm == true)
            {
                conc_param[0] = -0.0916;
                conc_param[1] = 0.9616;
                conc_param[2] = 0.4;
            }
            else if (Globals.EDI_Ecell == true && Globals.EDI_Ecell3X_HH_Stack == true) //CELL        
            {
                conc_param[0] = -0.0786;
                conc_param[1] = 1.0007;
                conc_param[2] = 0.57;
            } 
            else if (Globals.EDI_MK_Mini == true || Globals.EDI_MK3_Mini_Pharm == true)
            {
                //MK-II Mini or MK-III mini pharma
                conc_param[0] = -0.0842;
                conc_param[1] = 0.9203;
                // 4.0/30.0 is the table's 0.13333333 written as an exact ratio; both operands are
                // double literals, so no integer division truncates it.
                conc_param[2] = 4.0/30.0;
            }
            else
            {
                // This default set is what EDI_MK7, EDI_Ecell without the stack flag, and no
                // selection at all receive.
                conc_param[0] = -0.0904;
                conc_param[1] = 0.9689;
                conc_param[2] = 0.57;
            }

            return conc_param;
        }
    }
}
