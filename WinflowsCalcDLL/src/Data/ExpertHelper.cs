/*
 * Works out a starting reverse-osmosis layout from a feed stream and writes it into the shared
 * WinflowsData tables. ExpertAsst reads the stream's ions, pH, SDI and temperature, and stores the
 * temperature in Globals.Temperature for the chemistry calls. It may then lower the target pH
 * through GetFeedPH and picks default element models through FindElementTypes. From recovery and
 * flux it derives elements per vessel, banks and vessel counts. getTypicalRecovery separately
 * turns the feed's scale saturations into a suggested recovery, and MaxperTube caps elements per
 * vessel from element length.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public static class ExpertHelper
    {
        // Constants
        private const double MaxCaSO4 = 2.0d;
        private const double MaxBaSO4 = 50.0d;
        private const double MaxSrSO4 = 10.0d;
        private const double MaxCaF2 = 5.0d;
        private const double MaxSiO2 = 1.5;
        private const double MaxTDS = 10.15;

        /// <summary>
        /// Saturation multiples that getTypicalRecovery accepts in the feed; each one divided by
        /// the feed's actual saturation gives the concentration factor that salt allows, and
        /// TypicalTDS caps that factor.
        /// </summary>
        private const double TypicalCaSO4 = 1.2;
        private const double TypicalBaSO4 = 10.0d;
        private const double TypicalSrSO4 = 2.0d;
        private const double TypicalCaF2 = 2.0d;
        private const double TypicalSiO2 = 1.0d;
        private const double TypicalTDS = 4.06;

        private const double FLOW_5GPM = 0.00031565656565656563;
        private const double FLOW_16GPM = 0.00101010101010101;
        private const double FLOW_40GPM = 0.002525252525252525;
        private const double FLOW_80GPM = 0.00505050505050505;

        /// <summary>
        /// ExpertAsst passes these fields by ref into FindElementTypes, so Elem_4 and Elem_8 keep
        /// the element numbers picked by the latest run and are read back for areas, MaxperTube and
        /// the bank rows.
        /// </summary>
        private static int Elem_2;
        private static int Elem_4;
        private static int Elem_8;

        // Module-level variables
        private static int Elem;
        /// <summary>
        /// ExpertAsst has parameters with these same names, which hide the fields inside that
        /// method, so its assignment to boolSetpH changes only the parameter.
        /// </summary>
        public static short nSystype;
        public static bool boolSetpH;

        /// <summary>
        /// ExpertAsst acts only on nSYSTYPE_UserRecov; for any other value the permeate flow and
        /// system recovery stay at zero when sizing starts.
        /// </summary>
        public const short nSYSTYPE_UserRecov = 1;
        public const short nSYSTYPE_MaxRecov = 2;
        public const short nSYSTYPE_Bestperm = 3;

        public const short UserPERMEATE = 1;
        public const short UserFEED = 2;

        /// <summary>
        /// Picks the default element models by concentrate salinity and looks up their element
        /// numbers, writing them into the ref arguments. Concentrate TDS is feed TDS × 0.985 / (1 −
        /// RECOVERY); above 25000 the AD models are used, otherwise the AG models. Returns false
        /// after showing a message when either model is missing from MasterData.Elements, and true
        /// otherwise. Elem_2 is passed through untouched.
        /// </summary>
        public static bool FindElementTypes(DataTable FeedIons, ref double RECOVERY, ref int Elem_2, ref int Elem_4, ref int Elem_8)
        {
            string Elem2 = null;
            string Elem4 = null;
            string Elem8 = null;
            string Msg = null;
            string Msg2 = null;

            double cTDS = 0;
            double cTDSConc = 0;
            short DefIndex = 0;
            short retIndex = 0;
            short AdIndex = 0;

            int Indexx = 0;

            cTDS = Utilities.CalculateTDS(FeedIons);
            // Example: feed TDS 1000 and RECOVERY 0.75 give 1/(0.25) × 0.985 × 1000 = 3940, so the
            // AG branch is taken. RECOVERY of 1 divides by zero and gives an infinite result,
            // which falls into the AD branch.
            cTDSConc = (1 / (1 - RECOVERY)) * 0.985 * cTDS;

            // Element / Recover type logic
            if (cTDSConc > 25000)
            {
                // DefIndex starts at 3 and drops to 0 when a model lookup fails; a failed lookup
                // leaves the matching ref argument at the caller's value.
                Elem4 = "AD-90";
                Elem8 = "AD-400,34";
                DefIndex = 3;

                // DataTable.Select filters on strModel and returns the matching rows; the element
                // number is read from the first match.
                if (MasterData.Elements.Select("strModel = '" + Elem4 + "'").Length != 0)
                    Elem_4 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Elem4 + "'")[0]["nElementNumber"]);
                else
                    DefIndex = 0;

                if (MasterData.Elements.Select("strModel = '" + Elem8 + "'").Length != 0)
                    Elem_8 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Elem8 + "'")[0]["nElementNumber"]);
                else
                    DefIndex = 0;
            }
            else
            {
                Elem4 = "AG-90";
                Elem8 = "AG-400";
                DefIndex = 3;

                if (MasterData.Elements.Select("strModel = '" + Elem4 + "'").Length != 0)
                    Elem_4 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Elem4 + "'")[0]["nElementNumber"]);
                else
                    DefIndex = 0;

                if (MasterData.Elements.Select("strModel = '" + Elem8 + "'").Length != 0)
                    Elem_8 = Convert.ToInt32(MasterData.Elements.Select("strModel = '" + Elem8 + "'")[0]["nElementNumber"]);
                else
                    DefIndex = 0;
            }

            retIndex = DefIndex;

            // DefIndex can only be 3 or 0 here, so the 0–2 cases mean a default model was not
            // found.
            switch (retIndex)
            {
                case 0:
                case 1:
                case 2:
                    // Any language setting other than "Chinese" gets the English message.
                    if (Globals.cmbLanguage == "Chinese")
                    {
                        Msg2 = "助手失效。默认模式 " + Elem4 + " 值或 " + Elem8 + " 为找到数据文件，采用手动在下一个对话框中选取。";
                        MessageBox.Show(Msg2, "Winflows自动设计");
                    }
                    else
                    {
                        Msg2 = "Assistant failure. Default Modules " + Elem4 + " and " + Elem8 + " not found in current data file. Use manual selection in next dialog.";
                        MessageBox.Show(Msg2, "Winflows Auto Design");
                    }

                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Builds a bank layout for array ExpertArray from stream ExpertStream and writes it into
        /// ROData, ROElementData and FlowSpecification. Steps run in this order: set the pH dose,
        /// pick elements, choose flux from SDI and salinity, pick the 4 or 8 element type by
        /// permeate flow, then set layers and per-bank vessel counts by recovery band. Returns 0
        /// when element lookup fails; otherwise it returns −1 after writing the tables.
        /// </summary>
        public static short ExpertAsst(short nSystype, double UserRecovery, short nUserspec, double floatFlowRate, bool boolSetpH, double ExpertpH, int ExpertStream, int ExpertArray)
        {
            short i, j, Indexx, retVal;
            short I, NumBanks = 0, MaxPerTube, afltAllElem;
            short TempFluxindex;
            bool BoolExpert;
            short[] Vessel = new short[6];
            double[] AvPermflow = new double[6];
            short[] Element = new short[6];
            short temporary, dElem_2, dElem_4, dElem_8;
            DataTable TempArray, SiO2;
            double CaSO4CONC, SrSO4CONC, BaSO4CONC, CaF2CONC;
            double rCaSO4CONC, rSrSO4CONC, rBaSO4CONC, rCaF2CONC;
            double iTDSExpt, iTDSExptConc, fSystemRecovery, foldConcentration;
            double VesselArea4, VesselArea8, BestFlux, FluxDecline, mElem4, mElem8;
            double ConcentrateFlow, numvess, iRatio, TempFlux;
            double BestFluxAve, FluxSiO2, RatioTemp, iTemp;
            double RejFlow, BestFlow, AvePermFlow4, AvePermFlow8, mTDSpermeate;
            double DeclineFlow, cONeOfPres;
            short intBanks;
            string strMessage;
            short intLoop;
            double floatRecovery, floatFlowRate_ft3min;
            short floatLayers = 0;
            double floatFluxDecline;
            double floatVesselsPerBank, floatTotalVessels;
            double floatArea4, floatArea8;
            double floatRejectFlow;
            int intMaxElem;
            DataTable TempIonInfo;
            double fltXSO4;
            double floatIonicS;
            string strXSO4, strCaF2, strSiO2, strCaSO4;
            string strBaSO4, strSrSO4;
            float floatCaSO4Sat;
            float floatBaSO4Sat;
            float floatSrSO4Sat;
            float floatCaF2Sat;
            float floatSiO2Sat;
            double TDS;
            double floatpH;

            // UserRecovery arrives as a percentage and is used as a fraction from here on, e.g. 75
            // becomes 0.75.
            UserRecovery = UserRecovery / 100;

            fSystemRecovery = 0;
            // When ROData has no row with key 1, that row is created with six element rows under
            // it, so later Find calls on array 1 return a row.
            DataRow rrow = WinflowsData.ROData.Rows.Find(1);
            if (rrow == null)
            {
                WinflowsData.ROData.Rows.Add(1, UserRecovery, 0.9f);
                for (i = 1; i <= 6; i++)
                {
                    rrow = WinflowsData.ROElementData.Rows.Find(new object[] { 1, i });
                    if (rrow == null)
                        WinflowsData.ROElementData.Rows.Add(1, i);
                }
            }

            TempArray = StreamsHelper.GetStreamCompositionForOutput(ExpertStream);
            // TempIonInfo is a separate table that GetFeedPH fills with concentrate values, so
            // TempArray still holds feed values afterwards.
            TempIonInfo = TempArray.Copy();
            floatpH = StreamsHelper.GetStreampH(ExpertStream);
            double feedSDI = StreamsHelper.GetStreamSDI(ExpertStream);
            // Globals.Temperature is shared state; GetFeedPH and the saturation routines read it,
            // so it must be set before they run.
            Globals.Temperature = StreamsHelper.GetStreamTemperature(ExpertStream);

            for (I = 1; I <= 5; I++)
                Vessel[I] = 0;

            switch (nSystype)
            {
                case nSYSTYPE_UserRecov:
                    // When nUserspec is zero, floatFlowRate is used as the permeate flow. Any
                    // other value multiplies it by recovery, e.g. 100 × 0.75 = 75.
                    AvPermflow[1] = (nUserspec == 0) ? floatFlowRate : floatFlowRate * UserRecovery;
                    fSystemRecovery = UserRecovery;
                    break;
            }

            // Without boolSetpH, a dose row that already names a chemical is set to dose to
            // ExpertpH only when ExpertpH is below the feed pH. With boolSetpH, the target pH is
            // computed and the dose is rebuilt from scratch.
            if (!boolSetpH && Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]) == 0)
            {
                FlowsheetData.isFeedPreDose = false;
            }
            else if (!boolSetpH && Utilities.GetValue(WinflowsData.Dosing.Rows.Find(1)["ChemicalID"]) != 0)
            {
                if (ExpertpH < floatpH)
                {
                    FlowsheetData.isFeedPreDose = true;
                    WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["DosingOption"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["TargetPH"] = ExpertpH;
                }
            }
            else
            {
                // Ion 20 is the species GetFeedPH handles as bicarbonate; when it is zero no pH
                // search is run and the feed pH is kept.
                if (Utilities.GetValue(TempArray.Select("Ionid = 20")[0]["mg/l"]) == 0)
                {
                    ExpertpH = floatpH;
                }
                else
                {
                    // GetFeedPH overwrites the ion 20–22 values in TempArray at each pH step. The
                    // TempArray passed to FindElementTypes below therefore carries those adjusted
                    // values.
                    ExpertpH = GetFeedPH(TempArray, TempIonInfo, ref floatpH, ref fSystemRecovery);
                }

                boolSetpH = false;
                FlowsheetData.isFeedPreDose = false;
                // The chemical is cleared first and set again only when the target pH is below the
                // feed pH, so a target at or above feed pH leaves no dose.
                WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 0;
                if (ExpertpH < floatpH)
                {
                    FlowsheetData.isFeedPreDose = true;
                    WinflowsData.Dosing.Rows.Find(1)["ChemicalID"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["DosingOption"] = 1;
                    WinflowsData.Dosing.Rows.Find(1)["targetph"] = ExpertpH;
                }
            }

            BoolExpert = FindElementTypes(TempArray, ref fSystemRecovery, ref Elem_2, ref Elem_4, ref Elem_8);
            // 0 tells the caller that no layout was written.
            if (!BoolExpert) return 0;

            // floatIonicS is used below as the fraction in ln(1 − R)/ln(1 − 0.1), which sets the
            // layer count.
            floatIonicS = 0.1;

            // Max flux
            if (feedSDI <= 3) floatFluxDecline = 18;
            else if (feedSDI <= 5) floatFluxDecline = 15;
            else floatFluxDecline = 10;

            // Base flux from the SDI tiers above is 18, 15 or 10. It drops by 3 when concentrate
            // TDS (feed TDS / (1 − R), without the 0.985 factor) exceeds 25000, e.g. SDI 4 with a
            // salty concentrate gives 12.
            if (Utilities.CalculateTDS(TempArray) * (1 / (1 - fSystemRecovery)) > 25000)
            {
                floatFluxDecline -= 3;
            }

            // Flux is passed through UnitHelper.ToIntFlux before it is multiplied by element area.
            floatFluxDecline = UnitHelper.ToIntFlux(floatFluxDecline, 1);

            VesselArea4 = Utilities.GetValue(DataHelper.GetElementData(Elem_4, "Area"));
            VesselArea8 = Utilities.GetValue(DataHelper.GetElementData(Elem_8, "Area"));

            intMaxElem = 0;


            // A permeate flow inside this band uses the Elem_4 model; any other flow, including
            // zero, uses Elem_8.
            if (AvPermflow[1] <= 0.0031565656565656565 & AvPermflow[1] > 0.00010101010101010101)
            {
                // Area × flux gives permeate per element, so floatVesselsPerBank is the number of
                // elements needed in total before it is divided by layers.
                floatArea4 = VesselArea4 * floatFluxDecline;
                floatVesselsPerBank = AvPermflow[1] / floatArea4;
                MaxPerTube = MaxperTube(Elem_4);
                floatRejectFlow = 0;

                if (fSystemRecovery < 0.59)
                {
                    // Example: R = 0.5 gives ln 0.5 / ln 0.9 = 6.58, plus 1 is 7.58.
                    // Convert.ToInt16 rounds this to 8, and the MaxPerTube cap of 4–6 then
                    // applies.
                    floatLayers = Convert.ToInt16((Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) + 1));
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;
                    // Adding 1 before rounding keeps at least one vessel in this single bank.
                    Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                    NumBanks = 1;
                }
                else if (fSystemRecovery >= 0.59 & fSystemRecovery <= 0.801)
                {
                    // Recovery 0.59–0.801 spreads the log term over two banks, e.g. R = 0.75:
                    // 13.16 / 2 + 1 = 7.58, rounded to 8 and then capped.
                    floatLayers = Convert.ToInt16((Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) / 2 + 1));
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;

                    if (floatTotalVessels > 2.5)
                    {
                        // Two banks split about 2:1. Example: 9 vessels give round(6) = 6 and 6 /
                        // 2 = 3. The division is an integer division, so 7 / 2 gives 3.
                        Vessel[1] = Convert.ToInt16(2 * floatTotalVessels / 3);
                        Vessel[2] = Convert.ToInt16(Vessel[1] / 2);
                        NumBanks = 2;
                    }
                    else
                    {
                        // When there are too few vessels to split, one bank runs at 50% recovery
                        // and the difference is recycled. Example: permeate 1 and R = 0.75 give
                        // feed 1/0.5 = 2 minus 1/0.75 = 1.333, so about 0.667 is recycled.
                        FluxSiO2 = AvPermflow[1] / 0.5;
                        RejFlow = AvPermflow[1] / fSystemRecovery;
                        floatRejectFlow = FluxSiO2 - RejFlow;
                        floatLayers = 6;
                        floatTotalVessels = floatVesselsPerBank / floatLayers;
                        Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                        NumBanks = 1;
                    }
                }
                else if (fSystemRecovery > 0.801 & fSystemRecovery < 0.91)
                {
                    // Recovery above 0.801 and below 0.91 uses three banks, with the log term
                    // divided by 3.
                    floatLayers = Convert.ToInt16((Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) / 3 + 1));
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;

                    if (floatTotalVessels > 6)
                    {
                        // The 4:2:1 split totals 7 parts. Example: 14 vessels give 8, 4 and 2.
                        Vessel[1] = Convert.ToInt16(4 * floatTotalVessels / 7);
                        Vessel[2] = Convert.ToInt16(Vessel[1] / 2);
                        Vessel[3] = Convert.ToInt16(Vessel[2] / 2);
                        NumBanks = 3;
                    }
                    else
                    {
                        FluxSiO2 = AvPermflow[1] / 0.5;
                        RejFlow = AvPermflow[1] / fSystemRecovery;
                        floatRejectFlow = FluxSiO2 - RejFlow;
                        floatLayers = 6;
                        floatTotalVessels = floatVesselsPerBank / floatLayers;
                        Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                        NumBanks = 1;
                    }
                }
                else if (fSystemRecovery >= 0.91 & fSystemRecovery <= 0.96)
                {
                    // Recovery 0.91–0.96 uses four banks. Above 0.96 no band matches, so NumBanks
                    // and floatLayers stay 0 and no bank rows are written.
                    floatLayers = Convert.ToInt16((Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) / 4 + 1));
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;

                    if (floatTotalVessels > 11)
                    {
                        // The 8:4:2:1 split totals 15 parts. Example: 30 vessels give 16, 8, 4 and
                        // 2.
                        Vessel[1] = Convert.ToInt16(8 * floatTotalVessels / 15);
                        Vessel[2] = Convert.ToInt16(Vessel[1] / 2);
                        Vessel[3] = Convert.ToInt16(Vessel[2] / 2);
                        Vessel[4] = Convert.ToInt16(Vessel[3] / 2);
                        NumBanks = 4;
                    }
                    else
                    {
                        FluxSiO2 = AvPermflow[1] / 0.5;
                        RejFlow = AvPermflow[1] / fSystemRecovery;
                        floatRejectFlow = FluxSiO2 - RejFlow;
                        floatLayers = 6;
                        floatTotalVessels = floatVesselsPerBank / floatLayers;
                        Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                        NumBanks = 1;
                    }
                }

                // The returned value is −1 whenever element lookup succeeded, even when no
                // recovery band matched.
                intMaxElem = Elem_4;
                retVal = -1;
            }
            else
            {
                // Same banding as the Elem_4 path, with per-element permeate taken from the Elem_8
                // area.
                floatArea8 = VesselArea8 * floatFluxDecline;
                floatVesselsPerBank = AvPermflow[1] / floatArea8;
                MaxPerTube = MaxperTube(Elem_8);
                floatRejectFlow = 0;

                for (I = 1; I <= 5; I++)
                {
                    Element[I] = 8;
                }

                if (fSystemRecovery < 0.59)
                {
                    // The (short) cast truncates, unlike the rounding in the Elem_4 path: 7.58
                    // becomes 7 before the cap.
                    floatLayers = (short)(Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) + 1);
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;
                    // Here there is no +1; a rounded count of zero becomes one vessel. With zero
                    // permeate, ln(1) = 0 gives one layer and one vessel.
                    Vessel[1] = Convert.ToInt16(floatTotalVessels);
                    if (Vessel[1] == 0) Vessel[1] = 1;
                    NumBanks = 1;
                }
                else if (fSystemRecovery >= 0.59 & fSystemRecovery <= 0.801)
                {
                    floatLayers = (short)(Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) / 2 + 1);
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;

                    if (floatTotalVessels > 2.5)
                    {
                        // The Elem_8 path rounds total / 3 before doubling. Example: 4 vessels
                        // give 2 × round(1.33) = 2, where the Elem_4 path gives round(2.67) = 3.
                        Vessel[1] = Convert.ToInt16(2 * Convert.ToInt16(floatTotalVessels / 3));
                        Vessel[2] = Convert.ToInt16(Vessel[1] / 2);
                        NumBanks = 2;
                    }
                    else
                    {
                        FluxSiO2 = AvPermflow[1] / 0.5;
                        RejFlow = AvPermflow[1] / fSystemRecovery;
                        floatRejectFlow = FluxSiO2 - RejFlow;
                        floatLayers = 6;
                        floatTotalVessels = floatVesselsPerBank / floatLayers;
                        Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                        NumBanks = 1;
                    }
                }
                else if (fSystemRecovery > 0.801 & fSystemRecovery < 0.91)
                {
                    floatLayers = Convert.ToInt16((Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) / 3 + 1));
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;

                    if (floatTotalVessels > 6)
                    {
                        Vessel[1] = Convert.ToInt16(4 * floatTotalVessels / 7);
                        Vessel[2] = Convert.ToInt16(Vessel[1] / 2);
                        Vessel[3] = Convert.ToInt16(Vessel[2] / 2);
                        NumBanks = 3;
                    }
                    else
                    {
                        FluxSiO2 = AvPermflow[1] / 0.5;
                        RejFlow = AvPermflow[1] / fSystemRecovery;
                        floatRejectFlow = FluxSiO2 - RejFlow;
                        floatLayers = 6;
                        floatTotalVessels = floatVesselsPerBank / floatLayers;
                        Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                        NumBanks = 1;
                    }
                }
                else if (fSystemRecovery >= 0.91 & fSystemRecovery <= 0.96)
                {
                    floatLayers = Convert.ToInt16((Math.Log(1 - fSystemRecovery) / Math.Log(1 - floatIonicS) / 4 + 1));
                    if (floatLayers > MaxPerTube) floatLayers = MaxPerTube;
                    floatTotalVessels = floatVesselsPerBank / floatLayers;

                    if (floatTotalVessels > 11)
                    {
                        Vessel[1] = Convert.ToInt16(8 * floatTotalVessels / 15);
                        Vessel[2] = Convert.ToInt16(Vessel[1] / 2);
                        Vessel[3] = Convert.ToInt16(Vessel[2] / 2);
                        Vessel[4] = Convert.ToInt16(Vessel[3] / 2);
                        NumBanks = 4;
                    }
                    else
                    {
                        FluxSiO2 = AvPermflow[1] / 0.5;
                        RejFlow = AvPermflow[1] / fSystemRecovery;
                        floatRejectFlow = FluxSiO2 - RejFlow;
                        floatLayers = 6;
                        floatTotalVessels = floatVesselsPerBank / floatLayers;
                        Vessel[1] = Convert.ToInt16(floatTotalVessels + 1);
                        NumBanks = 1;
                    }
                }

                intMaxElem = Elem_8;
                retVal = -1;
            }

            floatRejectFlow = Utilities.GetValue(floatRejectFlow);

            // A positive recycle switches the flowsheet to an absolute recycle flow, not a
            // percentage, and fixes the array recovery at 50%.
            if (floatRejectFlow > 0)
            {
                WinflowsData.FlowSpecification.Rows[0]["Recycle"] = floatRejectFlow;
                WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"] = false;
            }

            if (floatRejectFlow > 0)
            {
                FlowsheetData.isRecycle = true;
            }
            else
            {
                FlowsheetData.isRecycle = false;
            }

            if (floatRejectFlow > 0)
            {
                // ROData must already hold a row keyed ExpertArray; only row 1 is created above.
                WinflowsData.ROData.Rows.Find(ExpertArray)["Recovery"] = 50;
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = 50;
                UserRecovery = 0.5;
            }
            else
            {
                // Recovery is stored as a percentage, e.g. 0.75 is written as 75.
                WinflowsData.ROData.Rows.Find(ExpertArray)["Recovery"] = fSystemRecovery * 100;
                WinflowsData.FlowSpecification.Rows[0]["Recovery1"] = fSystemRecovery * 100;
                UserRecovery = fSystemRecovery;
            }

            WinflowsData.ROData.Rows.Find(ExpertArray)["PermeateFlow"] = AvPermflow[1];
            WinflowsData.ROData.Rows.Find(ExpertArray)["NumBanks"] = NumBanks;

            // Missing element rows are added for each bank before they are written. The loop does
            // nothing when NumBanks is 0.
            for (I = 1; I <= NumBanks; I++)
            {
                if (WinflowsData.ROElementData.Rows.Find(new object[] { ExpertArray, I }) == null)
                    WinflowsData.ROElementData.Rows.Add(ExpertArray, I);
                WinflowsData.ROElementData.Rows.Find(new object[] { ExpertArray, I })["elementID"] = intMaxElem;
                WinflowsData.ROElementData.Rows.Find(new object[] { ExpertArray, I })["Vessel"] = Vessel[I];
                // Every bank gets the same element model and the same number of elements per
                // vessel; only the vessel count differs.
                WinflowsData.ROElementData.Rows.Find(new object[] { ExpertArray, I })["Element"] = floatLayers;
            }

            return retVal;
        }

        /// <summary>
        /// Finds the feed pH at which the concentrate's Langelier-type index, from
        /// Chemistry.CalculateLangIndex, is no longer positive. It steps down from FeedPH in 0.1
        /// steps and stops below 4. ConcIons is overwritten with concentrate values. When any step
        /// is taken, the carbonate rows (ions 20–22) of FeedIons are overwritten with values for
        /// the last pH tried.
        /// </summary>
        public static double GetFeedPH(DataTable FeedIons, DataTable ConcIons, ref double FeedPH, ref double RECOVERY)
        {
            float PH1 = 0, PH2, PHold, PH6, PH9, rate;
            double Conc_CO2, Conc_HCO3, Conc_CO3, ADJ, NEU, CO2, HCO3, CO3;
            bool Found;
            short I;
            float IONICSTR;

            IONICSTR = Chemistry.IonicStrength(FeedIons, Globals.Temperature);
            ADJ = Chemistry.CalculateLangIndex(IONICSTR, Utilities.GetValue(FeedIons.Select("Ionid = 1")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 20")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 22")[0]["mg/l"]), IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(20), IonHelper.GetIonMolWt(22), Utilities.GetValue(FeedPH), Globals.Temperature);
            // rate is the fraction held back; the 1.5% that passes into permeate is removed before
            // concentrating.
            rate = 0.985f;

            // Concentrate = (c − c × 0.015 × R)/(1 − R). Example: c = 100 and R = 0.75 give 98.875
            // / 0.25 = 395.5. ConcIons needs a row for each feed ion ID.
            foreach (DataRow row in FeedIons.Rows)
                ConcIons.Select("Ionid = " + row["IonID"])[0]["mg/l"] = (Utilities.GetValue(row["mg/l"]) - Utilities.GetValue(row["mg/l"]) * (1 - rate) * RECOVERY) / (1 - RECOVERY);

            // Ion 21 is copied at its feed value, not concentrated.
            ConcIons.Select("Ionid = 21")[0]["mg/l"] = FeedIons.Select("Ionid = 21")[0]["mg/l"];
            // PH9 holds the concentrate ionic strength, not a pH, and is passed as the ionic
            // strength argument below.
            PH9 = Chemistry.IonicStrength(ConcIons, Globals.Temperature);

            // Concentrations are converted to molar by dividing by molecular weight for CO2toPH,
            // then multiplied back to mg/l before the index call.
            Conc_HCO3 = Utilities.GetValue(ConcIons.Select("Ionid = 20")[0]["mg/l"]) / IonHelper.GetIonMolWt(20);
            Conc_CO3 = Utilities.GetValue(ConcIons.Select("Ionid = 21")[0]["mg/l"]) / IonHelper.GetIonMolWt(21);
            Conc_CO2 = Utilities.GetValue(ConcIons.Select("Ionid = 22")[0]["mg/l"]) / IonHelper.GetIonMolWt(22);
            Chemistry.CO2toPH(PH9, Globals.Temperature, ref PH1, ref Conc_HCO3, ref Conc_CO3, ref Conc_CO2);

            PH6 = PH1;
            Conc_HCO3 = Conc_HCO3 * IonHelper.GetIonMolWt(20);
            Conc_CO2 = Conc_CO2 * IonHelper.GetIonMolWt(22);
            Conc_CO3 = Conc_CO3 * IonHelper.GetIonMolWt(21);

            CO2 = Chemistry.CalculateLangIndex(PH9, Utilities.GetValue(ConcIons.Select("Ionid = 1")[0]["mg/l"]), Conc_HCO3, Conc_CO2, IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(20), IonHelper.GetIonMolWt(22), PH6, Globals.Temperature);

            // A feed that already gives a zero or negative index needs no dose, so the feed pH is
            // returned (rounded to float precision).
            if (CO2 <= 0)
                return Convert.ToSingle(FeedPH);
            else
            {
                PH2 = Convert.ToSingle(FeedPH);
                while (CO2 > 0)
                {
                    PH2 -= 0.1f;
                    // The break comes before the index is recomputed, so a search that reaches
                    // this point returns a value just below 4, about 3.9.
                    if (PH2 < 4) break;

                    Conc_HCO3 = Utilities.GetValue(FeedIons.Select("Ionid = 20")[0]["mg/l"]);
                    Conc_CO3 = Utilities.GetValue(FeedIons.Select("Ionid = 21")[0]["mg/l"]);
                    Conc_CO2 = Utilities.GetValue(FeedIons.Select("Ionid = 22")[0]["mg/l"]);
                    // The carbonate split is recomputed at the trial pH using the feed ionic
                    // strength, and it replaces the feed rows.
                    Chemistry.CarbonateEquilibrium(IONICSTR, PH2, Globals.Temperature, ref Conc_HCO3, ref Conc_CO3, ref Conc_CO2);
                    FeedIons.Select("Ionid = 20")[0]["mg/l"] = Conc_HCO3;
                    FeedIons.Select("Ionid = 21")[0]["mg/l"] = Conc_CO3;
                    FeedIons.Select("Ionid = 22")[0]["mg/l"] = Conc_CO2;

                    foreach (DataRow row in FeedIons.Rows)
                        ConcIons.Select("Ionid = " + row["IonID"])[0]["mg/l"] = (Utilities.GetValue(row["mg/l"]) - Utilities.GetValue(row["mg/l"]) * (1 - rate) * RECOVERY) / (1 - RECOVERY);

                    ConcIons.Select("Ionid = 21")[0]["mg/l"] = FeedIons.Select("Ionid = 21")[0]["mg/l"];
                    Conc_HCO3 = Utilities.GetValue(ConcIons.Select("Ionid = 20")[0]["mg/l"]) / IonHelper.GetIonMolWt(20);
                    Conc_CO3 = Utilities.GetValue(ConcIons.Select("Ionid = 21")[0]["mg/l"]) / IonHelper.GetIonMolWt(21);
                    Conc_CO2 = Utilities.GetValue(ConcIons.Select("Ionid = 22")[0]["mg/l"]) / IonHelper.GetIonMolWt(22);
                    // PH9 from the first pass is reused; concentrate ionic strength is not
                    // recomputed at each step.
                    Chemistry.CO2toPH(PH9, Globals.Temperature, ref PH1, ref Conc_HCO3, ref Conc_CO3, ref Conc_CO2);
                    PH6 = PH1;
                    Conc_HCO3 = Conc_HCO3 * IonHelper.GetIonMolWt(20);
                    Conc_CO2 = Conc_CO2 * IonHelper.GetIonMolWt(22);
                    Conc_CO3 = Conc_CO3 * IonHelper.GetIonMolWt(21);
                    CO2 = Chemistry.CalculateLangIndex(PH9, Utilities.GetValue(ConcIons.Select("Ionid = 1")[0]["mg/l"]), Conc_HCO3, Conc_CO2, IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(20), IonHelper.GetIonMolWt(22), PH6, Globals.Temperature);
                }
                // Example: a feed at 7.5 whose index first reaches zero at 6.8 returns about 6.8,
                // with small float drift from repeated 0.1f steps.
                return PH2;
            }
        }

        /// <summary>
        /// Suggests a recovery fraction from feed scale saturation and returns −1 after a message
        /// when the feed has no ions or any salt is already above its Typical multiple. For each
        /// salt, Typical / actual saturation gives the allowed concentration factor. The smallest
        /// factor, capped at TypicalTDS, becomes 1 − 1/factor. It reads Globals.Temperature, which
        /// must already be set.
        /// </summary>
        public static double getTypicalRecovery(DataTable FeedIons, ref double FeedPH, float userRecovery)
        {
            double toReturn, temp;

            float IONICSTR;
            double CaSO4Sat = 0;
            double BaSO4Sat = 0;
            double SrSO4Sat = 0;
            double CaF2Sat = 0;
            double SiO2Sat = 0;
            double L;

            IONICSTR = Chemistry.IonicStrength(FeedIons, Globals.Temperature);
            CaSO4Sat = Chemistry.CalculateCaSO4Saturation(IONICSTR, Utilities.GetValue(FeedIons.Select("Ionid = 1")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 11")[0]["mg/l"]), IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(11));
            // A zero saturation becomes 0.1, so the ratio below stays finite and large, e.g. 1.2 /
            // 0.1 = 12.
            if (CaSO4Sat == 0) CaSO4Sat = 0.1;

            BaSO4Sat = Chemistry.CalculateBaSO4Saturation(IONICSTR, Utilities.GetValue(FeedIons.Select("Ionid = 6")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 11")[0]["mg/l"]), IonHelper.GetIonMolWt(6), IonHelper.GetIonMolWt(11));
            if (BaSO4Sat == 0) BaSO4Sat = 0.1;

            SrSO4Sat = Chemistry.CalculateSrSO4Saturation(IONICSTR, Utilities.GetValue(FeedIons.Select("Ionid = 7")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 11")[0]["mg/l"]), IonHelper.GetIonMolWt(7), IonHelper.GetIonMolWt(11));
            if (SrSO4Sat == 0) SrSO4Sat = 0.1;

            CaF2Sat = Chemistry.CalculateCaF2Saturation(IONICSTR, Utilities.GetValue(FeedIons.Select("Ionid = 1")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 13")[0]["mg/l"]), IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(13));
            if (CaF2Sat == 0) CaF2Sat = 0.1;

            // Silica saturation also depends on ions 1 and 2, pH and temperature.
            SiO2Sat = Chemistry.CalculateSiO2Saturation(Utilities.GetValue(FeedIons.Select("Ionid = 18")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 1")[0]["mg/l"]), Utilities.GetValue(FeedIons.Select("Ionid = 2")[0]["mg/l"]), IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(2), Utilities.GetValue(FeedPH), Globals.Temperature);
            if (SiO2Sat == 0) SiO2Sat = 0.1;

            L = Utilities.CalculateTDS(FeedIons);
            // Zero TDS stops the estimate before any saturation check, whatever the saturations
            // hold.
            if (L == 0)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("No Ions are present in the feed. Please specify feed before continuing.");
                else
                    MessageBox.Show("进水中没有离子。请输入进水水质后继续。");
                return -1;
            }
            else
            {
                // Example: a CaSO4 saturation of 0.3 allows 1.2 / 0.3 = 4×. A saturation exactly
                // equal to 1.2 gives a factor of 1, which means zero recovery.
                if (CaSO4Sat <= TypicalCaSO4)
                    CaSO4Sat = TypicalCaSO4 / CaSO4Sat;
                else
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("The Calcium Sulfate in the feed is already more than " + TypicalCaSO4.ToString("0.00") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                    else
                        MessageBox.Show("进料中的硫酸钙含量已超过" + TypicalCaSO4.ToString("0.00") + "倍饱和。可进一步回收,但有结垢风险。请设定要采用的回收率。");
                    return -1;
                }

                if (BaSO4Sat <= TypicalBaSO4)
                    BaSO4Sat = TypicalBaSO4 / BaSO4Sat;
                else
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("The Barium Sulfate in the feed is already more than " + TypicalBaSO4.ToString("0.0") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                    else
                        MessageBox.Show("进水中的硫酸钡含量已超过" + TypicalBaSO4.ToString("0.0") + "倍饱和。可进一步回收，但有结垢风险。请设定要采用的回收率。");
                    return -1;
                }

                if (SrSO4Sat <= TypicalSrSO4)
                    SrSO4Sat = TypicalSrSO4 / SrSO4Sat;
                else
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("The Strontium Sulfate in the feed is already more than " + TypicalSrSO4.ToString("0.0") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                    else
                        MessageBox.Show("进水中的硫酸锶含量已超过" + TypicalSrSO4.ToString("0.0") + "倍饱和。可进一步回收，但有结垢风险。请设定要采用的回收率。");
                    return -1;
                }

                if (CaF2Sat <= TypicalCaF2)
                    CaF2Sat = TypicalCaF2 / CaF2Sat;
                else
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("The Calcium Fluoride in the feed is already more than " + TypicalCaF2.ToString("0.00") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                    else
                        MessageBox.Show("进水中的氟化钙含量已超过" + TypicalCaF2.ToString("0.00") + "倍饱和。可进一步回收，但有结垢风险。请设定要采用的回收率。");
                    return -1;
                }

                if (SiO2Sat <= TypicalSiO2)
                    SiO2Sat = TypicalSiO2 / SiO2Sat;
                else
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("The Silica in the feed is already more than " + TypicalSiO2.ToString("0.0") + " times saturation. Further recovery is possible but entails a risk of scaling. Please specify the recovery you want to use.");
                    else
                        MessageBox.Show("进水中的硅含量已超过" + TypicalSiO2.ToString("0.0") + "倍饱和。可进一步回收，但有结垢风险。请设定要采用的回收率。");
                    return -1;
                }

                // Example: factors of 4, 2, 4, 20 and 2 with a cap of 4.06 give a minimum of 2, so
                // recovery is 1 − 1/2 = 0.5. No feed can return more than 1 − 1/4.06 ≈ 0.754.
                temp = TypicalTDS;
                if (temp > CaSO4Sat) temp = CaSO4Sat;
                if (temp > SrSO4Sat) temp = SrSO4Sat;
                if (temp > BaSO4Sat) temp = BaSO4Sat;
                if (temp > CaF2Sat) temp = CaF2Sat;
                if (temp > SiO2Sat) temp = SiO2Sat;
                temp = 1 - 1 / temp;

                return temp;
            }
        }

        /// <summary>
        /// Number of elements per vessel for an element: the constant divided by the element's
        /// floatElementLength, rounded and clamped to 4–6.
        /// </summary>
        public static short MaxperTube(int elementID)
        {
            short MaxperTube = 0;
            double L, TempL;

            TempL = 7.480916030534352;
            L = Utilities.GetValue(DataHelper.GetElementData(elementID, "floatElementLength"));
            // Example: length 1.5 gives 4.99, which rounds to 5; length 1.0 gives 7, which is
            // clamped to 6. A zero length divides to infinity, and Convert.ToInt16 throws
            // OverflowException on it.
            MaxperTube = Convert.ToInt16(TempL / L);
            if (MaxperTube < 4) MaxperTube = 4;
            if (MaxperTube > 6) MaxperTube = 6;

            return MaxperTube;
        }
    }
}
