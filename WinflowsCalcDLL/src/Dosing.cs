/*
 * Loads a saved flowsheet's settings from the WinflowsData tables into static state and resolves
 * the names of the dosing chemicals. FlowsheetData's static constructor runs SetFlowSheet the
 * first time the class is used. SetFlowSheet copies row 0 of WinflowsData.FlowSheet, along with
 * the project units, water analysis, RO pass temperatures and split settings, into static flags
 * and into Globals and UnitHelper. When there is no flowsheet row it falls back to
 * ResetFlowSheet's defaults. Dosing.DisplayChemicalName fills the six Globals dosing-chemical
 * names, and FindIf_isElementNF sets IsElementNF from one pass's elements and the feed TDS. All of
 * this is shared static state, so the WinflowsData tables must be loaded before these methods run,
 * and their results stay in place until the next call.
 */
using System;
using System.Linq;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Data;

namespace WinflowsCalcDLL
{
    public static class Dosing
    {
        /// <summary>
        /// Sets the chemical name for each of the six dosing points. Every target is first set to
        /// "None", so a point with no row in WinflowsData.Dosing reads "None" instead of a name
        /// from an earlier load. Each point is looked up by its primary key, 1 through 6, and its
        /// ChemicalID is then found in MasterData.Chemicals. Only the Dosing row is null-checked,
        /// so a ChemicalID that MasterData.Chemicals does not contain makes the ChemicalName
        /// indexer throw.
        /// </summary>
        public static void DisplayChemicalName()
        {
            
            String t_id = "None";
            Globals.Prod1Chem = t_id;
            Globals.ProdChem = t_id;
            Globals.PreProdChem = t_id;
            Globals.InterPassChem = t_id;
            Globals.FeedAfterChem = t_id;
            Globals.FeedPreChem = t_id;

                /* Feed PreTreatment */
                DataRow t_row = (DataRow)WinflowsData.Dosing.Rows.Find(1);
                // DataRowCollection.Find returns null when no row has the key, which leaves
                // FeedPreChem at "None". It throws if the table has no primary key.
                if (t_row != null)
                {
                    Globals.FeedPreChem = Convert.ToString(((DataRow)MasterData.Chemicals.Rows.Find(t_row["ChemicalID"]))["ChemicalName"]);
                }

                /* Feed After-Treatment*/
                t_row = (DataRow)WinflowsData.Dosing.Rows.Find(2);
                if (t_row != null)
                {
                    Globals.FeedAfterChem = Convert.ToString(((DataRow)MasterData.Chemicals.Rows.Find(t_row["ChemicalID"]))["ChemicalName"]);
                }

                /* Inter-Pass Dose */
                t_row = (DataRow)WinflowsData.Dosing.Rows.Find(3);
                if (t_row != null)
                {
                    Globals.InterPassChem = Convert.ToString(((DataRow)MasterData.Chemicals.Rows.Find(t_row["ChemicalID"]))["ChemicalName"]);
                }

                /* Pre-Product Dose */
                t_row = (DataRow)WinflowsData.Dosing.Rows.Find(4);
                if (t_row != null)
                {
                    Globals.PreProdChem = Convert.ToString(((DataRow)MasterData.Chemicals.Rows.Find(t_row["ChemicalID"]))["ChemicalName"]);
                }

                /* Product Dose*/
                t_row = (DataRow)WinflowsData.Dosing.Rows.Find(5);
                if (t_row != null)
                {
                    Globals.ProdChem = Convert.ToString(((DataRow)MasterData.Chemicals.Rows.Find(t_row["ChemicalID"]))["ChemicalName"]);
                }

                /* Product Dose*/
                t_row = (DataRow)WinflowsData.Dosing.Rows.Find(6);
                if (t_row != null)
                {
                    // Key 6 is a dosing point separate from key 5, and it fills Prod1Chem rather
                    // than ProdChem.
                    Globals.Prod1Chem = Convert.ToString(((DataRow)MasterData.Chemicals.Rows.Find(t_row["ChemicalID"]))["ChemicalName"]);
                }
            
        }
        
    }

    /// <summary>
    /// Centralized access to control the enablement of toobars.
    /// </summary>
    public static class FlowsheetData
    {
        /// <summary>
        /// Measurement types the pump form asks unit names for (UnitHelper's numbers).
        /// </summary>
        public enum Units
        {
            /// <summary>
            /// Each member takes its number from the matching UnitHelper constant, so casting a
            /// Units value to int gives the UnitHelper code directly.
            /// </summary>
            Pressure = UnitHelper.UNIT_PRES,
            FlowVolume = UnitHelper.UNIT_FLOW,
            Power = UnitHelper.UNIT_POWER
        }

        /// <summary>
        /// The pass whose elements FindIf_isElementNF checks for the feed pump.
        /// </summary>
        public enum Element
        {
            Recorder = 1
        }


        /// <summary>
        /// Flowsheet type properites.
        /// </summary>
        #region Public Properties

        public static System.Windows.Forms.Panel EDIpanel = new System.Windows.Forms.Panel();
        /// <summary>
        /// Defaults to true, so a single stage is assumed before any flowsheet is loaded;
        /// ResetFlowSheet restores the same value.
        /// </summary>
        public static bool isSingleStage = true;
        public static bool isTwoStage;
        public static bool isTwoPass;
        public static bool isThreePass;
        public static bool isThreePassInter;
        public static bool isFeedPreDose;
        public static bool isFeedAfterDose;
        public static bool isProductDose;
        public static bool isProduct1Dose;        //Common for RO and NF
        /// <summary>
        /// Set by SetFlowSheet from the IsROPumpSpecified column and mirrored into
        /// Globals.isRO1PumpDischargePressure. The RO2 and RO3 flags below follow the same pattern
        /// with their own columns.
        /// </summary>
        public static bool isROPumpSpec;
        public static bool isRO2PumpSpec;
        public static bool isRO3PumpSpec;
        public static bool isInterDose;
        public static bool isPreProductDose;
        public static bool isArgoAnalyzer;
        public static bool isArgoConc;
        public static bool isFeedStripper;
        public static bool isInterStripper;
        public static bool isProductStripper;
        public static bool isPreProductStripper;
        public static bool isFeedByPass;
        public static bool isRecycle;
        public static bool isPermeateRecycle;
        public static bool isInterPump;
        public static bool isPreProductPump;

        public static bool isEDI;
        public static bool isFeedOK;
        public static bool isFlowRatesOK;
        public static bool isArrayOK;
        public static bool isERI;
        public static bool isTurbo;
        public static bool isPelton;
        /// <summary>
        /// Defaults to 4. ResetFlowSheet uses the same value, and so does SetFlowSheet when
        /// WinflowsData.WaterAnalysis is empty; SetFlowSheet otherwise copies it into
        /// Globals.SelWaterIndex.
        /// </summary>
        public static int FeedSource = 4;

        public static int Product = 0;
        /// <summary>
        /// 2 when permeate recycle is on and 0 otherwise, matching what SetFlowSheet writes into
        /// the PermRecycleOpt column.
        /// </summary>
        public static int RecycleStagePermID = 0;
        public static bool EDIRecycle = false;

        /// <summary>
        /// Starts false here, but ResetFlowSheet sets it to true, so its value before any load
        /// differs from its value after a reset.
        /// </summary>
        public static bool isCF = false;
        public static bool isFB = false;
        public static bool IsEDISplit1=false;
        public static bool IsEDISplit2 = false;
        public static bool IsEDIProduct = false;
        public static bool IsByPassPerm1 = false;
        public static bool IsByPassPerm2 = false;
        public static bool isUF = false;
        /// <summary>
        /// Read from the RackCategory column, with 0 when that column is null; ResetFlowSheet does
        /// not change it.
        /// </summary>
        public static int RackCategory;

        public static int ROMachineCategory;
        /// <summary>
        /// Holds the ROModelName text, or an empty string when that column is null or absent from
        /// the table.
        /// </summary>
        public static string factSheet = string.Empty;
        /// <summary>
        /// Used for the first time load of winflows
        /// </summary>
        public static bool isWinflowsStart = false;
        /// <summary>
        /// To Set and Reset whether DB was loaded
        /// </summary>
        public static bool isDataLoaded = false;
        /// <summary>
        /// To Set and Reset whether New Stand Alone EDI Project to be loaded
        /// </summary>
        public static bool isEDIStandAlone = false;
        /// <summary>
        /// To Set and Reset if RO1 Tab is Shown
        /// </summary>
        public static bool isRO1Shown = false;
        /// <summary>
        /// To Set and Reset if RO2 Tab is Shown
        /// </summary>
        public static bool isRO2Shown = false;
        /// <summary>
        /// To Set and Reset if RO3 Tab is Shown
        /// </summary>
        public static bool isRO3Shown = false;

        public static bool isToArgoExport = false;
        /// <summary>
        /// To find if this is first time calculate/recalculation
        /// </summary>
        public static bool isCalculateFirstTime = false;

        public static bool isEDIFeedReq = false;

        public static bool isMessageDisplayed = false;
        /// <summary>
        /// To set if NF element used
        /// </summary>
        public static bool IsElementNF = false;
        /// <summary>
        /// To set if Argo Analysis Calculate Button is being pressed
        /// </summary>
        public static bool isArgoCalculator = false;

        public static bool isEDIUpdated = false;

        public static bool isAutoDesign = false;
        
        public static string EDIStackModel = string.Empty;
        #endregion //Public Properties 

        /// <summary>
        /// Runs once, before the first access to any FlowsheetData member, so the flags reflect
        /// whatever WinflowsData holds at that moment. If SetFlowSheet throws here, the runtime
        /// wraps the exception in a TypeInitializationException and the class stays unusable. Later
        /// loads must call SetFlowSheet or ResetFlowSheet explicitly.
        /// </summary>
        static FlowsheetData()
        {
            SetFlowSheet();
        }

        /// <summary>
        /// Sets IsElementNF when pass Pass uses an NF element type while the feed stream, stream 0,
        /// has TDS above 20000; before the first calculation it only clears the flag. Positions 1
        /// to 6 are found by the composite key (Pass, position). The element ID in column 4 then
        /// leads to MasterData.Elements, and that row's nType leads to MasterData.ElementTypes.
        /// Positions with no row are skipped, so if none exist the flag keeps its previous value.
        /// </summary>
        public static void FindIf_isElementNF(Int32 Pass)
        {
            if (isCalculateFirstTime == false)
            {
                IsElementNF = false;
                return;
            }
            try
            {
                // Feed TDS is read once for the whole scan. With TDS 25000 and an "NF" element
                // type at position 2, the flag becomes true and the loop stops; with TDS 15000,
                // every element found sets it to false.
                double t_tds = StreamsHelper.GetStreamTDS(0);
                for (int i = 0; i < 6; i++)
                {
                    DataRow t_Elementrow = (DataRow)WinflowsData.ROElementData.Rows.Find(new object[] { Pass, i + 1 });
                    if (t_Elementrow != null)
                    {
                        DataRow t_row = (DataRow)MasterData.Elements.Rows.Find(Utilities.GetValue(t_Elementrow[4]));
                        if (t_row != null)
                        {
                            DataRow t_typeRow2 = (DataRow)MasterData.ElementTypes.Rows.Find(t_row["nType"]);
                            // String.Contains is ordinal and case-sensitive, so only an uppercase
                            // "NF" in strDescript counts. A missing element-type row makes this
                            // line throw, and the catch below absorbs that.
                            if (Convert.ToString(t_typeRow2["strDescript"]).Contains("NF") && t_tds > 20000)
                            {

                                IsElementNF = true; break;
                            }
                            else
                            {
                                // A non-matching element overwrites the flag with false, and only
                                // a match breaks the loop, so a true result always comes from the
                                // first matching position.
                                IsElementNF = false;
                            }
                            
                            }
                        }
                    }
                }
            catch (Exception)
            {

                // Any lookup or conversion failure ends the scan silently, leaving IsElementNF as
                // it was last assigned.
                ;
            }
        }

        /// <summary>
        /// Resets the flowsheet data
        /// </summary>
        public static void ResetFlowSheet()
        {
            // Restores the defaults used when there is no flowsheet row: a single stage, options
            // off, feed source 4, dosing names "None" as in DisplayChemicalName, both antiscalant
            // labels "UNTREATED" and array recoveries of 0. isCF becomes true here, unlike its
            // field initializer. Fields not assigned here, such as isRO2PumpSpec, isRO3PumpSpec,
            // isEDIStandAlone, RackCategory and factSheet, keep their current values.
            isSingleStage = true;
            isTwoStage = false;
            isTwoPass = false;
            isThreePass = false;
            isThreePassInter = false;
            IsEDISplit1 = false;
            IsEDISplit2 = false;
            IsEDIProduct = false;
            IsByPassPerm1 = false;
            IsByPassPerm2 = false;
            isFeedPreDose = false;
            isFeedAfterDose = false;
            isProductDose = false;
            isProduct1Dose = false;
            isInterDose = false;
            isPreProductDose = false;
            isArgoAnalyzer = false;
            isArgoConc = false;
            isFeedStripper = false;
            isInterStripper = false;
            isProductStripper = false;
            isPreProductStripper = false;
            isFeedByPass = false;
            isRecycle = false;
            isInterPump = false;
            isPreProductPump = false;
            isEDI = false;
            isFeedOK = false;
            isFlowRatesOK = false;
            isArrayOK = false;
            isERI = false;
            isTurbo = false;
            isPelton = false;
            FeedSource = 4;
            isCF = true;
            isPermeateRecycle = false;
            RecycleStagePermID = 0;
            Globals.FeedPreChem = "None";
            Globals.FeedAfterChem = "None";
            Globals.InterPassChem = "None";
            Globals.PreProdChem = "None";
            Globals.ProdChem = "None";
            Globals.Prod1Chem = "None";
            Globals.FeedAS = "UNTREATED";
            Globals.ConcAS = "UNTREATED";
            Globals.SelWaterIndex = 0;
            IsEDISplit1 = false;
            IsEDISplit2 = false;
            isUF = false;
            isROPumpSpec = false;
            isFB = false;
            isRO1Shown = false;
            isRO2Shown = false;
            isRO3Shown = false;
            Globals.ArrayRecovery1 = 0;
            Globals.ArrayRecovery2 = 0;
            Globals.ArrayRecovery3 = 0;
            isToArgoExport = false;
        }
        
        /// <summary>
        /// Copies the saved flowsheet from row 0 of WinflowsData.FlowSheet into the static flags,
        /// Globals and UnitHelper, or calls ResetFlowSheet when that table is empty. The steps must
        /// stay in this order because later ones use earlier results: FeedTemp needs TempUnit, and
        /// the RO temperatures need FeedTemp.
        /// </summary>
        public static void SetFlowSheet()
        {
            if (WinflowsData.FlowSheet.Rows.Count > 0)
            {
                // Any loaded flowsheet sets EDI_MK3 and clears isEDIStandAlone for now; the
                // isStandAlone column can set it again further down.
                Globals.EDI_MK3 = true;
                isEDIStandAlone = false;
                if (WinflowsData.ProjectUnits.Rows.Count > 0)
                {
                    // Unit codes are read before any conversion below uses them. If ProjectUnits
                    // is empty, UnitHelper keeps the units it already had.
                    UnitHelper.PresUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PressUnit"]);
                    UnitHelper.TempUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["TempUnit"]);
                    UnitHelper.FlowUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FlowUnit"]);
                    UnitHelper.FluxUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FluxUnit"]);
                    UnitHelper.PowerUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PowerUnit"]);
                    // VolumeUnit is the only unit that may be null, in which case the current
                    // VolumeUnit is kept.
                    if (WinflowsData.ProjectUnits.Rows[0]["VolumeUnit"]!=DBNull.Value)
                    {
                        UnitHelper.VolumeUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["VolumeUnit"]);
                    }

                }
                // These layout and dosing columns are read without a null check, so each must hold
                // a value. Convert.ToBoolean throws InvalidCastException on DBNull, which would
                // abort the rest of the load.
                isSingleStage = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["issinglestage"]);
                isTwoPass = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["istwoPass"]);
                isTwoStage = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isTwoStage"]);

                isThreePass = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isthreePass"]);
                isThreePassInter = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isThreePassInter"]);
                isFeedPreDose = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFeedPreDose"]);
                isFeedAfterDose = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFeedAfterDose"]);
                isInterDose = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isInterDose"]);
               
                isPreProductDose = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isPreProductDose"]);
                isProductDose = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isProductDose"]);
                
                // From here on, most columns are null-checked, and a null flag becomes false.
                if (WinflowsData.FlowSheet.Rows[0]["isProduct1Dose"] == DBNull.Value)
                    isProduct1Dose = false;
                else
                    isProduct1Dose = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isProduct1Dose"]);

                #region RO Prime Mover Specified

                if (WinflowsData.FlowSheet.Rows[0]["IsROPumpSpecified"] == DBNull.Value)
                    isROPumpSpec = false;
                else
                    isROPumpSpec = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["IsROPumpSpecified"]);
                // The pump-specified flag is mirrored into Globals so both places read the same
                // value; RO2 and RO3 below do the same.
                Globals.isRO1PumpDischargePressure = isROPumpSpec;
                /*RO2 Pump*/
                if (WinflowsData.FlowSheet.Rows[0]["IsRO2PumpSpecified"] == DBNull.Value)
                    isRO2PumpSpec = false;
                else
                    isRO2PumpSpec = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["IsRO2PumpSpecified"]);
                Globals.isRO2PumpDischargePressure = isRO2PumpSpec;

                /*RO3 Pump*/
                if (WinflowsData.FlowSheet.Rows[0]["IsRO3PumpSpecified"] == DBNull.Value)
                    isRO3PumpSpec = false;
                else
                    isRO3PumpSpec = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["IsRO3PumpSpecified"]);
                Globals.isRO3PumpDischargePressure = isRO3PumpSpec;

                #endregion // End of RO Prime Mover Specified

                if (WinflowsData.FlowSheet.Rows[0]["isArgoFeed"] == DBNull.Value)
                    isArgoAnalyzer = false;
                else
                    isArgoAnalyzer = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isArgoFeed"]);
                if (WinflowsData.FlowSheet.Rows[0]["isArgoConc"] == DBNull.Value)
                    isArgoConc = false;
                else
                    isArgoConc = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isArgoConc"]);
                // These stripper, bypass and pump columns again go straight to Convert.ToBoolean
                // and must not be null.
                isFeedStripper = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFeedStripper"]);
                isInterStripper = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isInterStripper"]);
                isPreProductStripper = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isPreProductStripper"]);
                isProductStripper = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isProductStripper"]);
                isFeedByPass = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFeedByPass"]);
                isInterPump = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isInterPump"]);
                isPreProductPump = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isPreProductPump"]);
                if (WinflowsData.FlowSheet.Rows[0]["isEDI"] == DBNull.Value)
                    isEDI = false;
                else
                    isEDI = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isEDI"]);
                if (WinflowsData.FlowSheet.Rows[0]["isFeedOK"] == DBNull.Value)
                    isFeedOK = false;
                else
                    isFeedOK = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFeedOK"]);
                if (WinflowsData.FlowSheet.Rows[0]["isFlowRateOK"] == DBNull.Value)
                    isFlowRatesOK = false;
                else
                    isFlowRatesOK = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFlowRateOK"]);
                if (WinflowsData.FlowSheet.Rows[0]["isArrayOK"] == DBNull.Value)
                    isArrayOK = false;
                else
                    isArrayOK = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isArrayOK"]);
                
                if (WinflowsData.FlowSheet.Rows[0]["isERI"] == DBNull.Value)
                    isERI = false;
                else
                    isERI = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isERI"]);
                if (WinflowsData.FlowSheet.Rows[0]["isTurbo"] == DBNull.Value)
                    isTurbo = false;
                else
                    isTurbo = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isTurbo"]);

                // TurboStage is read only when isTurbo is set. Null or 0 become stage 1; any other
                // stored number is used as is, so 2 stays 2. Without a turbo, Globals.TurboOnStage
                // is left unchanged.
                if (isTurbo)
                {
                    if (WinflowsData.FlowSheet.Rows[0]["TurboStage"] == DBNull.Value)
                        Globals.TurboOnStage = 1;
                    else if (Convert.ToInt32(WinflowsData.FlowSheet.Rows[0]["TurboStage"]) == 0)
                    {
                        Globals.TurboOnStage = 1;
                    }
                    else
                        Globals.TurboOnStage = Convert.ToInt32(WinflowsData.FlowSheet.Rows[0]["TurboStage"]);
                }

                if (WinflowsData.FlowSheet.Rows[0]["isPelton"] == DBNull.Value)
                    isPelton = false;
                else
                    isPelton = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isPelton"]);

                // FeedSource is replaced only by a positive stored value. A zero or null value
                // keeps the current FeedSource, which may come from an earlier load rather than
                // the default 4. An empty WaterAnalysis table resets it to 4 but leaves
                // Globals.SelWaterIndex untouched.
                if (WinflowsData.WaterAnalysis.Rows.Count > 0)
                {
                    if (Utilities.GetValue(WinflowsData.WaterAnalysis.Rows[0]["FeedSource"]) > 0)
                        FeedSource = Convert.ToInt32(WinflowsData.WaterAnalysis.Rows[0]["FeedSource"]);
                    Globals.SelWaterIndex = FeedSource;
                }
                else
                    FeedSource = 4;

                if (WinflowsData.WaterAnalysis.Rows.Count > 0)
                {
                    // The stored temperature is converted using the TempUnit read from
                    // ProjectUnits above, so moving this step before the unit reads would convert
                    // with the previous unit.
                    Globals.FeedTemp = Utilities.GetValue(UnitHelper.ToExtTemp(Convert.ToDouble(WinflowsData.WaterAnalysis.Rows[0]["Temperature"]), UnitHelper.TempUnit));//Note: If no value is assigned default is 0 and a low volume profile will be shown as warning
                }
                if (WinflowsData.FlowSheet.Rows[0]["isCF"] == DBNull.Value)
                    isCF = false;
                else
                    isCF = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isCF"]);
                if (WinflowsData.FlowSheet.Rows[0]["isPermeateRecycle"] == DBNull.Value)
                    isPermeateRecycle = false;
                else
                    isPermeateRecycle = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isPermeateRecycle"]);
                // PermRecycleOpt is written back into the FlowSheet row so the table and
                // RecycleStagePermID agree: 2 when permeate recycle is on and 0 otherwise.
                if (isPermeateRecycle == true)
                {
                    WinflowsData.FlowSheet.Rows[0]["PermRecycleOpt"] = 2;
                    RecycleStagePermID = 2;
                }
                else
                {
                    WinflowsData.FlowSheet.Rows[0]["PermRecycleOpt"] = 0;
                    RecycleStagePermID = 0;
                }

                if (WinflowsData.FlowSheet.Rows[0]["PermRecycleOpt"] == DBNull.Value)
                    RecycleStagePermID = 0;
                else
                    RecycleStagePermID = Convert.ToInt32(WinflowsData.FlowSheet.Rows[0]["PermRecycleOpt"]);

                // Unlike most flags here, a null isDAPC defaults to true.
                if (WinflowsData.FlowSheet.Rows[0]["isDAPC"] == DBNull.Value)
                    Globals.isDAPC = true;
                else
                    Globals.isDAPC = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isDAPC"]);

                if (WinflowsData.FlowSheet.Rows[0]["IsUFActive"] == DBNull.Value)
                    isUF = false;
                else
                    isUF = false;
                if (WinflowsData.FlowSheet.Rows[0]["RackCategory"] == DBNull.Value)
                    RackCategory = 0;
                else
                    RackCategory = Convert.ToInt32(WinflowsData.FlowSheet.Rows[0]["RackCategory"]);

                // These three reads are wrapped so that a flowsheet table without the column,
                // where the DataRow indexer throws ArgumentException, still loads with the default
                // value.
                try
                {
                    if (WinflowsData.FlowSheet.Rows[0]["ROModelName"] == DBNull.Value)
                        factSheet = "";
                    else
                        factSheet = WinflowsData.FlowSheet.Rows[0]["ROModelName"].ToString();
                }
                catch
                {
                    factSheet = "";
                }
                try
                {
                    if (WinflowsData.FlowSheet.Rows[0]["isFB"] == DBNull.Value)
                        isFB = false;
                    else
                        isFB = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isFB"]);
                }
                catch
                {
                    isFB = false;
                }
                try
                {
                    if (WinflowsData.FlowSheet.Rows[0]["isStandAlone"] == DBNull.Value)
                        isEDIStandAlone = false;
                    else
                        isEDIStandAlone = Convert.ToBoolean(WinflowsData.FlowSheet.Rows[0]["isStandAlone"]);
                }
                catch
                {
                    isEDIStandAlone = false;
                }
                //Convert old project into new structure
                if (WinflowsData.EDI.Rows.Count > 0 && WinflowsData.EDI.Rows.Count < 36)
                {
                    // An EDI table with 1 to 35 rows is rebuilt from the rows that DAL.GetEDIData
                    // returns. An empty table, or one with 36 or more rows, is left as it is.
                    try
                    {
                        System.Data.DataTable tempEDI = new System.Data.DataTable();
                        DAL tempDal = new DAL();

                        tempEDI = tempDal.GetEDIData();

                        foreach (DataRow drfromProject in WinflowsData.EDI.Rows)       //to check if the old project has the EDI Data, then update the existing data with the old value of the project.
                        {
                            foreach (DataRow drfromDAL in tempEDI.Rows)
                            {
                                // Rows are matched on the trimmed text of column 4. On the first
                                // match, columns 0, 1, 5 and 6 of the project row overwrite the
                                // fetched row. Fetched rows without a match keep their fetched
                                // values, and project rows without a match are not carried over.
                                if (drfromProject[4].ToString().Trim() == drfromDAL[4].ToString().Trim())
                                {
                                    drfromDAL[0] = drfromProject[0];
                                    drfromDAL[1] = drfromProject[1];
                                    drfromDAL[5] = drfromProject[5];
                                    drfromDAL[6] = drfromProject[6];
                                    break;
                                }
                            }
                        }
                        // The project table is emptied and refilled with every fetched row.
                        // Rows.Add takes the array by position, so the listed fields must follow
                        // the column order of WinflowsData.EDI. A failure after Clear leaves the
                        // table partly filled, because the catch only reads the row count.
                        WinflowsData.EDI.Rows.Clear();

                        foreach (DataRow drfromDAL in tempEDI.Rows)
                        {
                            WinflowsData.EDI.Rows.Add(new object[] { drfromDAL["EDIID"], drfromDAL["UnitID"], drfromDAL["ParamType"], drfromDAL["ParamID"], drfromDAL["Parameter"], drfromDAL["Range"], drfromDAL["Unit"], drfromDAL["Value"] });
                        }
                    }
                    catch (Exception e)
                    {
                        int temp = WinflowsData.EDI.Rows.Count;
                    }
                }

                try
                {
                    // RO1 runs at the feed temperature. ROData rows 1 and 2 supply RO2Temp and
                    // RO3Temp: their Temperature is converted by Globals.ToExtTempDiff and added
                    // to FeedTemp, and a null Temperature gives FeedTemp unchanged. With FeedTemp
                    // 25 and a stored value of 0, RO2Temp is 25.
                    if (WinflowsData.ROData.Rows.Count > 0)
                    {
                        /*Adding Temperature for Second Pass which is not being added while SingleStage*/
                        Globals.RO1Temp = Globals.FeedTemp;
                        float t_temp = 0;
                        if (isTwoPass == true || isTwoStage == true)
                        {
                            if (WinflowsData.ROData.Rows[1]["Temperature"] != DBNull.Value)
                            {
                                t_temp = Utilities.GetValue(WinflowsData.ROData.Rows[1]["Temperature"]);
                                Globals.RO2Temp = Globals.FeedTemp + Globals.ToExtTempDiff(t_temp);
                            }
                            else
                                Globals.RO2Temp = Globals.FeedTemp;
                        }
                        // Three-pass layouts need rows 1 and 2. A table with too few rows throws
                        // IndexOutOfRangeException, which is caught below and also skips the split
                        // and bypass scan.
                        if (isThreePass == true || isThreePassInter == true)
                        {
                            if (WinflowsData.ROData.Rows[1]["Temperature"] != DBNull.Value)
                            {
                                t_temp = Utilities.GetValue(WinflowsData.ROData.Rows[1]["Temperature"]);
                                Globals.RO2Temp = Globals.FeedTemp + Globals.ToExtTempDiff(t_temp);
                            }
                            else
                                Globals.RO2Temp = Globals.FeedTemp;
                            if (WinflowsData.ROData.Rows[2]["Temperature"] != DBNull.Value)
                            {
                                t_temp = Utilities.GetValue(WinflowsData.ROData.Rows[2]["Temperature"]);
                                Globals.RO3Temp = Globals.FeedTemp + Globals.ToExtTempDiff(t_temp);
                            }
                            else
                                Globals.RO3Temp = Globals.FeedTemp;
                        }

                        /*Storing if "EDI DirectPerm" or "Bypass" for condition later*/
                        float t_val = 0.0f;
                        float t_byval = 0.0f;
                        foreach (DataRow dr in WinflowsData.ROData.Rows)
                        {
                            // Deleted rows are skipped because reading their fields throws
                            // DeletedRowInaccessibleException.
                            if (dr.RowState == DataRowState.Deleted) continue;
                            // Pass 1 and pass 2 rows set their split flag when SplitFlow is
                            // positive and their bypass flag when SplitProduct is nonzero; other
                            // pass numbers are ignored. These flags are only ever set to true
                            // here, so a true left from an earlier load stays unless
                            // ResetFlowSheet ran in between.
                            if (Convert.ToInt32(dr["pass"]) == 1) //Pass1
                            {
                                if (Utilities.GetValue(dr["SplitFlow"]) > 0)
                                    IsEDISplit1 = true;
                                t_byval = Utilities.GetValue(dr["SplitProduct"]);
                                if (t_byval != 0)
                                {
                                    IsByPassPerm1 = true;
                                }
                            }
                            else if (Convert.ToInt32(dr["pass"]) == 2)
                            {
                                if (Utilities.GetValue(dr["SplitFlow"]) > 0)
                                    IsEDISplit2 = true;
                                t_byval = Utilities.GetValue(dr["SplitProduct"]);
                                if (t_byval != 0)
                                {
                                    IsByPassPerm2 = true;
                                }
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures here are absorbed, so the flags already loaded above stay in
                    // effect.
                    ;
                }
            }
            else
            {
                // With no flowsheet row, every flag that ResetFlowSheet covers returns to its
                // default.
                ResetFlowSheet();
            }
        }

    }


}
