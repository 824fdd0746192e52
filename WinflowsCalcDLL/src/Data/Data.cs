/*
 * Holds the settings and results for up to three passes in a shared static array of nested structs
 * (pass, stage, module), and fills that array from the WinflowsData tables.
 * RODataHelper.InitROData resets RODataHelper.roData and copies pass, stage and element settings
 * from the ROData, FlowSpecification and ROElementData tables, choosing the number of passes from
 * the FlowsheetData flags. Callers then read and write single values through the Get and Set
 * helpers. These index by pass, stage and module, and on an out-of-range index they return zero or
 * a fresh zeroed array instead of throwing. SaveDataTemp separately loads cost inputs from the
 * CapexMemb and CapexOthers tables into ten-slot static arrays.
 */
using System;
using System.Linq;
using WinflowsCalcDLL;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// One pass: pass-level settings and results plus one StageData per stage. As a struct it is
    /// copied on assignment and when passed by value, but the stage array inside is shared by the
    /// copies. Stage and module values written through a copy therefore reach the original, while
    /// pass-level fields written through a copy do not. A default ROData not built with the
    /// constructor has a null stage array.
    /// </summary>
    public struct ROData
    {
        public int pass;
        public float recovery;
        public float fluxDecline;
        public bool splitSpec;
        public float splitFlow;
		public float splitProduct;
        public string ROMachModel;
		/// <summary>
		/// Count of stages in use. Every stage and module accessor treats only indexes 0 to
		/// numBanks - 1 as valid, so while this is 0 they all return 0 or a zeroed array.
		/// </summary>
		public int numBanks;
        /// <summary>
        /// Stream numbers read from the FeedStreamID, PermStreamID and ConcStreamID columns and
        /// stored as read.
        /// </summary>
        public int feedStreamID, permStreamID, concStreamID;
        public float permFlow;
        public float Temperature;
        public float feedPress;
        /// <summary>
        /// Allocated by the constructor; InitROData fills only the first numBanks entries.
        /// </summary>
        public StageData[] stage;

        /// <summary>
        /// Builds numStage stages, each with 8 modules of 34 ion slots; new ROData(6), as
        /// RODataHelper uses it, gives 6 stages and 48 modules. splitSpec starts true here, while
        /// InitROData sets it false when the SplitSpec column is null.
        /// </summary>
        public ROData(int numStage)
        {
            pass = 0;
            recovery = 0;
            fluxDecline = 0;
            splitSpec = true;
            splitFlow = 0;
            splitProduct = 0;
            ROMachModel = string.Empty;
            numBanks = 0;
            feedStreamID = 0;
            permStreamID = 0;
            concStreamID = 0;
            permFlow = 0;
            Temperature = 0;
            feedPress = 0;
            stage = new StageData[numStage];
            for (int i = 0; i < stage.Length; i++)
                stage[i] = new StageData(8);
        }
    }

    /// <summary>
    /// One stage of a pass: its element layout, pressures, flows and stage-level ion arrays, plus
    /// its modules.
    /// </summary>
    public struct StageData
    {
        public int stage;
        public int numVessels;
        public int numElements;
        public int elementID;
        public float age;
        public float boost;
        public float interStageDP;
        /// <summary>
        /// InitROData resets this to 0; within this file only SetROStageDP writes it afterwards.
        /// </summary>
        public float dp;
        public float backPress;
        public float aValue;
        public float bValue;
        public float feedFlow;
        public float permFlow;
        public float concFlow;
        public float feedPress;
        public float concPress;
        /// <summary>
        /// Allocated with numModule entries; InitROData touches only the first numElements of them.
        /// </summary>
        public ModuleData[] module;
        /// <summary>
        /// Feed, concentrate and permeate arrays all have 34 slots, the same count as each module's
        /// ion arrays.
        /// </summary>
        public double[] feedIons;
        public double[] concIons;
        public double[] permIons;
        public float permPh;

        /// <summary>
        /// Every module gets 34 ion slots whatever numModule is.
        /// </summary>
        public StageData(int numModule)
        {
            stage = 0;
            numVessels = 0;
            numElements = 0;
            elementID = 0;
            age = 0;
            boost = 0;
            interStageDP = 0;
            dp = 0;
            backPress = 0;
            aValue = 0;
            bValue = 0;
            feedFlow = 0;
            permFlow = 0;
            concFlow = 0;
            feedPress = 0;
            concPress = 0;
            permPh = 0;
            module = new ModuleData[numModule];
            for (int i = 0; i < module.Length; i++)
            {
                module[i] = new ModuleData(34);
            }
            feedIons = new double[34];
            concIons = new double[34];
            permIons = new double[34];
        }
    }

    /// <summary>
    /// One module position within a stage; InitROData copies the stage's element ID into moduleNum.
    /// </summary>
    public struct ModuleData
    {
        public int moduleNum;
        public float beta;
        public float dp;
        public float feedPress;
        public float netPress;
        public double flux;
        public float feedFlow;
        public float permFlow;
        public float permTDS;
        public float concPH;
        public float permPH;
        public float feedPH;
        public float feedAlkalinity;
        public float permAlkalinity;
        public float concAlkalinity;
        public double[] feedIons;
        public double[] permIons;
        public double[] concIons;
		public float splitFlow;

        /// <summary>
        /// numIons sizes all three ion arrays; StageData passes 34.
        /// </summary>
        public ModuleData(int numIons)
        {
            moduleNum = 0;
            beta = 0;
            dp = 0;
            feedPress = 0;
            netPress = 0;
            flux = 0;
            feedFlow = 0;
            permFlow = 0;
            permTDS = 0;
            concPH = 0;
            permPH = 0;
            feedPH = 0;
            feedAlkalinity = 0;
            permAlkalinity = 0;
            concAlkalinity = 0;
            feedIons = new double[numIons];
            permIons = new double[numIons];
            concIons = new double[numIons];
			splitFlow = 0f;
        }
    }
    /// <summary>
    /// Owns the shared pass array and its accessors. Getters take an ROData by value and setters by
    /// ref, and each stage or module accessor first checks the index against numBanks, and against
    /// numElements for modules.
    /// </summary>
    public static class RODataHelper
    {
        /// <summary>
        /// Stage index of the values read as they are: the first stage.
        /// </summary>
        public enum RETURN_VALUE
        {
            AS_IS = 0
        }

        /// <summary>
        /// Index 0, 1 and 2 hold passes 1, 2 and 3, because InitROData fills roData[i] from the
        /// ROData row whose key is i + 1. The array is never resized, so there are at most three
        /// passes.
        /// </summary>
        public static ROData[] roData = new ROData[3];
        /// <summary>
        /// Runs once before the class is first used, so roData holds three built passes of 6 stages
        /// each even before InitROData is called.
        /// </summary>
        static RODataHelper()
        {
            roData[0] = new ROData(6);
            roData[1] = new ROData(6);
            roData[2] = new ROData(6);
        }

        /// <summary>
        /// Rebuilds all three passes from scratch and then loads settings, so values set by an
        /// earlier run are discarded. Passes beyond passCount, and passes without a matching row,
        /// keep the constructor defaults. The flags are tested in order: single stage wins over two
        /// pass or two stage, and those win over three pass. If no flag is set, passCount stays 0
        /// and only the reset happens.
        /// </summary>
        public static void InitROData()
        {    
            roData[0] = new ROData(6);
            roData[1] = new ROData(6);
            roData[2] = new ROData(6);
            int passCount = 0;
            // For example, isTwoStage alone gives 2, so passes 1 and 2 are loaded and roData[2]
            // keeps its defaults.
            if (FlowsheetData.isSingleStage)
                passCount = 1;
            else if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
                passCount = 2;
            else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                passCount = 3;
            
            // A failed conversion or a missing column ends loading at that point and is only shown
            // in a message box. Passes and stages read before the failure keep their values; later
            // ones keep their defaults.
            try
            {
                for (int passIndex = 0; passIndex < passCount; passIndex++)
                {
                    // Rows.Find looks up the table's primary key, here the 1-based pass number;
                    // null means there is no row for this pass, and the pass is skipped.
                    System.Data.DataRow roRow = WinflowsData.ROData.Rows.Find(passIndex + 1);
                    if (roRow == null)
                        continue;
                    roData[passIndex].pass = Convert.ToInt32(roRow["pass"]);
                    // Recovery comes from the first FlowSpecification row rather than from the
                    // pass row, using column recovery1, recovery2 or recovery3 by pass; for
                    // example, passIndex 1 reads recovery2.
                    roData[passIndex].recovery = Utility.Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["recovery" + (passIndex + 1).ToString()]);
                    roData[passIndex].fluxDecline = Utility.Utilities.GetValue(roRow["FluxDecline"]);
                    // The null checks give each optional column a default: false for SplitSpec, 0
                    // for the numbers and an empty model name.
                    if (roRow["SplitSpec"].Equals(DBNull.Value))
                        roData[passIndex].splitSpec = false;
                    else
                        roData[passIndex].splitSpec = Convert.ToBoolean(roRow["SplitSpec"]);
                    if (roRow["SplitFlow"].Equals(DBNull.Value))
                        roData[passIndex].splitFlow = 0;
                    else
                        roData[passIndex].splitFlow = Utility.Utilities.GetValue(roRow["SplitFlow"]);

                    if (roRow["SplitProduct"].Equals(DBNull.Value))
                        roData[passIndex].splitProduct = 0;
                    else
                        roData[passIndex].splitProduct = Utility.Utilities.GetValue(roRow["SplitProduct"]);

                    if (roRow["ROMachine"].Equals(DBNull.Value))
                        roData[passIndex].ROMachModel = string.Empty;
                    else
                        roData[passIndex].ROMachModel = roRow["ROMachine"].ToString();

                    if (roRow["Temperature"].Equals(DBNull.Value))
                        roData[passIndex].Temperature = 0;
                    else
                        roData[passIndex].Temperature = Utility.Utilities.GetValue(roRow["Temperature"]);
                    // The Temperature column value is kept only for the third pass. Pass 1 is
                    // replaced by Globals.Temperature, and pass 2 adds the column value to
                    // Globals.Temperature; for example, a column value of 2 with
                    // Globals.Temperature 25 gives 27.
                    if (passIndex == 0)
                        roData[passIndex].Temperature = Globals.Temperature;
                    if (passIndex == 1)
                        roData[passIndex].Temperature = Utility.Utilities.GetValue(roRow["Temperature"]) + Globals.Temperature;

                    // numbanks is converted without a null check, so it must be present. It bounds
                    // the stage loop below and every later stage accessor.
                    roData[passIndex].numBanks = Convert.ToInt32(roRow["numbanks"]);
                    // FeedStreamID passes through GetValue before conversion, while the other two
                    // stream columns are converted directly.
                    roData[passIndex].feedStreamID = Convert.ToInt32(Utility.Utilities.GetValue(roRow["FeedStreamID"]));
                    roData[passIndex].permStreamID = Convert.ToInt32(roRow["PermStreamID"]);
                    roData[passIndex].concStreamID = Convert.ToInt32(roRow["ConcStreamID"]);

                    // Stage rows are keyed by (pass, stage), both 1-based; for example, passIndex
                    // 0 with stageIndex 1 finds key (1, 2). A missing stage row leaves that stage
                    // at its defaults.
                    for (int stageIndex = 0; stageIndex < GetRONumBanks(roData[passIndex]); stageIndex++)
                    {
                        System.Data.DataRow StageRow = WinflowsData.ROElementData.Rows.Find(new object[] { passIndex + 1, stageIndex + 1 });
                        if (StageRow == null)
                            continue;
                        roData[passIndex].stage[stageIndex].stage = Convert.ToInt32(StageRow["stage"]);
                        roData[passIndex].stage[stageIndex].numVessels = Convert.ToInt32(StageRow["Vessel"]);
                        roData[passIndex].stage[stageIndex].numElements = Convert.ToInt32(StageRow["Element"]);
                        roData[passIndex].stage[stageIndex].elementID = Convert.ToInt32(StageRow["ElementID"]);
                        roData[passIndex].stage[stageIndex].age = Utility.Utilities.GetValue(StageRow["age"]);
                        roData[passIndex].stage[stageIndex].backPress = Utility.Utilities.GetValue(StageRow["BackPressure"]);
                        roData[passIndex].stage[stageIndex].boost = Utility.Utilities.GetValue(StageRow["PressureBoost"]);
                        roData[passIndex].stage[stageIndex].interStageDP = Utility.Utilities.GetValue(StageRow["PressureDrop"]);
                        // dp is cleared rather than read, so every load starts each stage's
                        // pressure drop at 0.
                        roData[passIndex].stage[stageIndex].dp = 0;
                        roData[passIndex].stage[stageIndex].aValue = Utility.Utilities.GetValue(StageRow["AValueAPC"]);
                        roData[passIndex].stage[stageIndex].bValue = Utility.Utilities.GetValue(StageRow["BValueAPC"]);
                        // Each of the first numElements modules gets the stage's element ID as its
                        // moduleNum.
                        for (int moduleIndex = 0; moduleIndex < roData[passIndex].stage[stageIndex].numElements; moduleIndex++)
                        {
                            roData[passIndex].stage[stageIndex].module[moduleIndex].moduleNum = roData[passIndex].stage[stageIndex].elementID;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Pass getters read from the copy passed in; pass RODataHelper.roData[i] to read the
        /// shared state.
        /// </summary>
        public static float GetRORecovery(ROData data)
        {
            return data.recovery;
        }

        public static float GetROFouling(ROData data)
        {
            return data.fluxDecline;
        }

        public static int GetROFeedStream(ROData data)
        {
            return data.feedStreamID;
        }
        
        public static int GetROPermStream(ROData data)
        {
            return data.permStreamID;
        }
        
        public static int GetROConcStream(ROData data)
        {
            return data.concStreamID;
        }
        
        /// <summary>
        /// All stage and module accessors use this as the upper bound for the stage index.
        /// </summary>
        public static int GetRONumBanks(ROData data)
        {
            return data.numBanks;
        }

        public static float GetROPermFlow(ROData data)
        {
            return data.permFlow;
        }

        public static float GetROTemp(ROData data)
        {
            return data.Temperature;
        }

        /// <summary>
        /// This reads the pass-level feedPress field, which SetROFeedPress writes.
        /// </summary>
        public static float GetROFeedPress(ROData data)
        {
            return data.feedPress;
        }

        /// <summary>
        /// Pass-level setters need ref because these fields live in the struct itself.
        /// SetROPermFlow(ref RODataHelper.roData[0], v) changes the shared pass, while passing a
        /// local copy changes only that copy.
        /// </summary>
        public static void SetROPermFlow(ref ROData data, float value)
        {
            data.permFlow = value;
        }

        public static void SetROTemp(ref ROData data, float value)
        {
            data.Temperature = value;
        }

        public static void SetRORecovery(ref ROData data, float value)
        {
            data.recovery = value;
        }

        public static void SetROFouling(ref ROData data, float value)
        {
            data.fluxDecline = value;
        }

        public static void SetROFeedStream(ref ROData data, int value)
        {
            data.feedStreamID = value;
        }
        
        public static void SetROPermStream(ref ROData data, int value)
        {
            data.permStreamID = value;
        }
        
        public static void SetROConcStream(ref ROData data, int value)
        {
            data.concStreamID = value;
        }

        /// <summary>
        /// Writes the pass-level feedPress, which is separate from each stage's feedPress written
        /// by SetROStageFeedPress.
        /// </summary>
        public static void SetROFeedPress(ref ROData data, float value)
        {
            data.feedPress = value;
        }

        /// <summary>
        /// Stage getters return 0 for a stage below 0 or at or above numBanks. For example, with
        /// numBanks 2, stage 2 returns 0 even though the array has 6 entries.
        /// </summary>
        public static int GetROStageVessels(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].numVessels;
        }

        /// <summary>
        /// numElements is also the module bound used by every module accessor.
        /// </summary>
        public static int GetROStageElements(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].numElements;
        }

        public static int GetROStageElementID(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].elementID;
        }

        public static float GetROStageElementAge(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].age;
        }

        public static float GetROStageIBBoost(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].boost;
        }

        public static float GetROStageBackPress(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].backPress;
        }

        public static float GetROStageDP(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].dp;
        }

        public static float GetROStageAValue(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].aValue;
        }

        public static float GetROStageBValue(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].bValue;
        }

        /// <summary>
        /// stage defaults to 0, the first stage.
        /// </summary>
        public static float GetROStageFeedFlow(ROData data, int stage = 0)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].feedFlow;
        }

        public static float GetROStagePermFlow(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].permFlow;
        }

        public static float GetROStageConcFlow(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].concFlow;
        }

        /// <summary>
        /// Reads the stage's own feedPress, not the pass-level one.
        /// </summary>
        public static float GetROStageFeedPress(ROData data, int stage = 0)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].feedPress;
        }

        /// <summary>
        /// In range, the stage's own array is returned rather than a copy, so changes by the caller
        /// alter the stored values. Out of range, a new zeroed 34-slot array is returned and writes
        /// to it are lost.
        /// </summary>
        public static double[] GetROStageFeedIons(ROData data, int stage = 0)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return new double[34];
            return data.stage[stage].feedIons;
        }

        public static double[] GetROStagePermIons(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return new double[34];
            return data.stage[stage].permIons;
        }

        public static double[] GetROStageConcIons(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return new double[34];
            return data.stage[stage].concIons;
        }

        public static float GetROStageConcPress(ROData data, int stage)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return 0;
            return data.stage[stage].concPress;
        }
        
        /// <summary>
        /// Stage setters do nothing for an out-of-range stage. They write through the shared stage
        /// array, so the change reaches every copy of this ROData.
        /// </summary>
        public static void SetROStageElementAge(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].age = value;
        }

        public static void SetROStageElementIBBoost(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].boost = value;
        }

        public static void SetROStageBackPress(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].backPress = value;
        }

        public static void SetROStageDP(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].dp = value;
        }

        public static void SetROStageAValue(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].aValue = value;
        }

        public static void SetROStageFeedFlow(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].feedFlow = value;
        }

        public static void SetROStagePermFlow(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].permFlow = value;
        }

        public static void SetROStageConcFlow(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].concFlow = value;
        }

        public static void SetROStageFeedPress(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].feedPress = value;
        }

        /// <summary>
        /// Copies value.Length entries into the stored 34-slot array without replacing it. A
        /// shorter array leaves the remaining slots unchanged, a longer one makes Array.Copy throw,
        /// and a null value throws ArgumentNullException once the stage is in range.
        /// </summary>
        public static void SetROStageFeedIons(ref ROData data, int stage, double[] value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            Array.Copy(value, data.stage[stage].feedIons, value.Length);
        }

        public static void SetROStagePermIons(ref ROData data, int stage, double[] value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            Array.Copy(value, data.stage[stage].permIons, value.Length);
        }

        public static void SetROStageConcIons(ref ROData data, int stage, double[] value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            Array.Copy(value, data.stage[stage].concIons, value.Length);
        }

        public static void SetROStageConcPress(ref ROData data, int stage, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data))
                return;
            data.stage[stage].concPress = value;
        }

        /// <summary>
        /// Module accessors need both a stage below numBanks and a module below that stage's
        /// numElements; for example, with numElements 7, module 7 returns 0.
        /// </summary>
        public static float GetROModuleFeedFlow(ROData data, int stage, int module)
        {
            if (stage < 0 || !(stage < GetRONumBanks(data)) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].feedFlow;
        }

        public static float GetROModulePermFlow(ROData data, int stage, int module)
        {
            if (stage < 0 || !(stage < GetRONumBanks(data)) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].permFlow;
        }

        public static float GetROModuleFeedPress(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].feedPress;
        }

        public static float GetROModuleNetPress(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].netPress;
        }

        public static double GetROModuleFlux(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].flux;
        }

        public static float GetROModulePermTDS(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].permTDS;
        }

        public static float GetROModuleFeedPH(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].feedPH;
        }

        public static float GetROModulePermPH(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].permPH;
        }

        public static float GetROModuleConcPH(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].concPH;
        }

        public static float GetROModuleDP(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].dp;
        }

        public static float GetROModuleBeta(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].beta;
        }

        public static float GetROModuleFeedAlkalinity(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].feedAlkalinity;
        }

        public static float GetROModuleConcAlkalinity(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].concAlkalinity;
        }

        public static float GetROModulePermAlkalinity(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return 0;
            return data.stage[stage].module[module].permAlkalinity;
        }

        /// <summary>
        /// As with the stage arrays, an in-range call returns the module's stored array and an
        /// out-of-range call returns a new zeroed 34-slot array.
        /// </summary>
        public static double[] GetROModuleFeedIons(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return new double[34];
            return data.stage[stage].module[module].feedIons;
        }

        public static double[] GetROModulePermIons(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return new double[34];
            return data.stage[stage].module[module].permIons;
        }

        public static double[] GetROModuleConcIons(ROData data, int stage, int module)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return new double[34];
            return data.stage[stage].module[module].concIons;
        }

        /// <summary>
        /// Module setters silently skip an out-of-range stage or module.
        /// </summary>
        public static void SetROModuleFeedFlow(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].feedFlow = value;
        }

        public static void SetROModulePermFlow(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].permFlow = value;
        }

        public static void SetROModuleFeedPress(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].feedPress = value;
        }

        public static void SetROModuleNetPress(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].netPress = value;
        }

        public static void SetROModuleFlux(ref ROData data, int stage, int module, double value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].flux = value;
        }

        public static void SetROModulePermTDS(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].permTDS = value;
        }

        public static void SetROModuleFeedPH(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].feedPH = value;
        }

        public static void SetROModulePermPH(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].permPH = value;
        }

        public static void SetROModuleConcPH(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].concPH = value;
        }

        public static void SetROModuleDP(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].dp = value;
        }

        public static void SetROModuleBeta(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].beta = value;
        }

        public static void SetROModuleFeedAlkalinity(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].feedAlkalinity = value;
        }

        public static void SetROModuleConcAlkalinity(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].concAlkalinity = value;
        }

        public static void SetROModulePermAlkalinity(ref ROData data, int stage, int module, float value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            data.stage[stage].module[module].permAlkalinity = value;
        }

        /// <summary>
        /// Same copy rule as the stage ion setters: at most 34 entries, and a shorter array keeps
        /// the old values in the remaining slots.
        /// </summary>
        public static void SetROModuleFeedIons(ref ROData data, int stage, int module, double[] value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            Array.Copy(value, data.stage[stage].module[module].feedIons, value.Length);
        }

        public static void SetROModulePermIons(ref ROData data, int stage, int module, double[] value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            Array.Copy(value, data.stage[stage].module[module].permIons, value.Length);
        }

        public static void SetROModuleConcIons(ref ROData data, int stage, int module, double[] value)
        {
            if (stage < 0 || stage >= GetRONumBanks(data) || module < 0 || module >= GetROStageElements(data, stage))
                return;
            Array.Copy(value, data.stage[stage].module[module].concIons, value.Length);
        }

    }

    /// <summary>
    /// Static holder for cost inputs loaded from the Capex tables; the arrays have 10 slots and are
    /// filled in row order.
    /// </summary>
    public static class SaveDataTemp
    {

        /// <summary>
        /// Set by GetCapexData from the first AOT row of CapexOthers.
        /// </summary>
        public static string AnualOpertingTime;
        public static string StripCost;
        public static string StripperLife;
  
        /// <summary>
        /// Returns a new array of the same element type with desiredSize length, holding the
        /// leading elements of origArray. For example, going from length 10 to 4 keeps the first 4,
        /// and from length 4 to 10 adds 6 default entries. The original array is left as it was.
        /// </summary>
        public static Array Redim(Array origArray, int desiredSize)
        {

            System.Type elementType = origArray.GetType().GetElementType();
            Array newArray = Array.CreateInstance(elementType, desiredSize);

            // Math.Min keeps the copy within the bounds of both arrays.
            Array.Copy(origArray, 0, newArray, 0,
            Math.Min(origArray.Length, desiredSize));

            return newArray;
        }

        /// <summary>
        /// Parallel arrays: slot j of each holds values from the j-th CapexMemb row.
        /// </summary>
        public static int[] ElementID = new int[10];
        public static int[] HousingCount = new int[10];
        public static string[] ElementCost = new string[10];
        public static string[] HousingCost = new string[10];
        public static string[] ElementLifeTime = new string[10];
        public static string[] HousingLifeTime = new string[10];

        /// <summary>
        /// Loads membrane rows into the parallel arrays, then chemical and pump costs and the
        /// annual operating time from CapexOthers. Slots beyond the rows read keep whatever they
        /// held before. Each array holds at most 10 rows of a kind; an eleventh throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static void GetCapexData()
        {
            if (WinflowsData.CapexMemb.Rows.Count > 0)
            {
                int j = 0;

                foreach (System.Data.DataRow Row in WinflowsData.CapexMemb.Rows)
                {
                    // ElementID and HousingCount are converted to int, while the cost and life
                    // columns are kept as strings.
                    ElementID[j] = Convert.ToInt32(Row["ElementID"]);
                    HousingCount[j] = Convert.ToInt32(Row["HousingCount"]);

                    ElementCost[j] = Row["ElementCost"].ToString();
                    HousingCost[j] = Row["HousingCost"].ToString();
                    ElementLifeTime[j] = Row["MembLife"].ToString();
                    HousingLifeTime[j] = Row["HousingLife"].ToString();
                    j = j + 1;
                }

            }

            if (WinflowsData.CapexOthers.Rows.Count > 0)
            {
                int j = 0;

                // Select filters by item and sorts by id, so slot order follows the id column
                // rather than table order.
                System.Data.DataRow[] CostRow = WinflowsData.CapexOthers.Select("item = 'Chem'", "id");
                foreach (System.Data.DataRow Row in CostRow)
                {
                    Chemical_Cost[j] = Row["Cost"].ToString();
                    j = j + 1;
                }


                // The counter restarts so pump costs also start at slot 0.
                j = 0;
                CostRow = WinflowsData.CapexOthers.Select("item = 'Pump'", "id");
                foreach (System.Data.DataRow Row in CostRow)
                {
                    Pump_PowerCost[j] = Row["Cost"].ToString();
                    j = j + 1;
                }

                // Only the first AOT row is used; with none, AnualOpertingTime keeps its earlier
                // value. The 0.00 format gives two decimals when Cost holds a number; for example,
                // 8000 becomes 8000.00.
                CostRow = WinflowsData.CapexOthers.Select("item = 'AOT'", "id");
                if (CostRow.Length > 0)
                    AnualOpertingTime = string.Format("{0:0.00}", CostRow[0]["Cost"]);
            }
        }

        public static void SaveCapexData()
        {
        }

        /// <summary>
        /// Filled by GetCapexData from the Pump and Chem rows of CapexOthers in id order.
        /// </summary>
        public static string[] Pump_PowerCost = new string[10];
        public static string[] Chemical_Cost = new string[10];

    }
}
