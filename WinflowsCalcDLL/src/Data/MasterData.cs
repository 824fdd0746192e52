/*
 * Loads reference data into static fields once, when the class is first touched, and holds it
 * there for the calculation code. The static constructor pulls each table through DAL and sets its
 * primary key so later Find calls work. It counts cations, anions and the neutral species whose
 * Formulae is 0, and those counts give the ion-pair width used to size the B-value arrays. Then
 * fixed-size numeric arrays and the element and machine arrays are filled from the tables. The
 * steps must run in order: counts before InitBValues and the ion initialisers, keys before any
 * Rows.Find. LoadElementData and InitFeedSource are public and can be called again to reload
 * element rows for another category or to rebuild the feed-source rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Resources;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
  public static class MasterData
  {
    /// <summary>
    /// Filled by LoadElementData for one category and keyed on nElementNumber; replaced whenever
    /// LoadElementData runs again.
    /// </summary>
    public static DataTable Elements = default;
    public static DataTable ElementTypes = default;
    public static DataTable Ions = default;
    public static DataTable IonLibraryMolal = default;
    public static DataTable IPDiffusion = default;
    public static DataTable IPBValue = default;

    /// <summary>
    /// Keyed on BaseIonID; InitCations reads this table by its ID column, not by the key.
    /// </summary>
    public static DataTable CatIons = default;
    public static DataTable AnIons = default;
    /// <summary>
    /// Hold every neutral species row, although only rows with Formulae 0 are counted into neutralH
    /// and neutralOH.
    /// </summary>
    public static DataTable NeutralIonsH = default;
    public static DataTable NeutralIonsOH = default;
    public static DataTable Chemicals = default;
    public static DataTable WorkExchModels = default;
    public static DataTable Rack = default;
    public static DataTable UFModuleDB = default;
    public static DataTable FluxTable = default;
    public static DataTable DistinctWaterSourceFluxTable = default;
    public static DataTable ROMachine = default;
    /// <summary>
    /// One entry per ROMachine row; stays null if GetROMachineData returns null.
    /// </summary>
    public static ROMachineMaster[] ROMachData = default;
    public static int TotalROMachine = 0;
    /// <summary>
    /// Number of NeutralIonsH rows whose Formulae is 0; neutralOH is counted the same way from
    /// NeutralIonsOH.
    /// </summary>
    public static int neutralH = 0;
    public static int neutralOH = 0;
    /// <summary>
    /// Row count minus one, which is the highest ID that InitCations and InitAnions look up, since
    /// they walk IDs from 0 upward.
    /// </summary>
    public static int catIons = 0;
    public static int anIons = 0;
    /// <summary>
    /// Width of every BValue array. Example: 5 cation rows give catIons 4, 4 anion rows give anIons
    /// 3, plus neutralH 2 and neutralOH 1, so the width is 4*3+2+1 = 15.
    /// </summary>
    public static int maxIonPair = 0;
    /// <summary>
    /// Built here, with no columns, so that InitFeedSource can add the columns only once, when it
    /// finds a column count of 0.
    /// </summary>
    public static DataTable FeedSource = new DataTable("FeedSource");
    /// <summary>
    /// Indexed [membrane type row, ion pair] and filled by InitBValues from IPBValue rows with the
    /// matching svalType label.
    /// </summary>
    public static double[,] BValue_BRatio = null;
    public static double[,] BValue_Low_IS_Const = null;
    public static double[,] BValue_B_IS_Expo = null;
    public static double[,] BValue_TCFB_U = null;
    public static double[,] BValue_IS_Break = null;
    /// <summary>
    /// The sizes are fixed. InitActivityCoeffConsts fills 34 rows of 9 values, and the ion arrays
    /// must be at least as long as the tables copied into them.
    /// </summary>
    public static double[,] PrincipalSpecies = new double[34, 9];
    public static double[,] Anions = new double[16, 4];
    public static double[,] Cations = new double[10, 4];
    public static double[,] NeutralionsOH = new double[10, 4];
    public static double[,] NeutralionsH = new double[21, 4];
    /// <summary>
    /// One mass per Ions row, taken in row order, so Ions may hold at most 23 rows.
    /// </summary>
    public static float[] OutputIonsMass = new float[23];
    public static int TotalElements = 0;
    public static DataTable ROMachineFactSheet = default;
    public static DataTable HSGIndex = default;
    public static DataTable SoluteList = default;
    public static DataTable IndicatorList = default;
    public static DataTable GEExpertList = default;
    public static DataTable FBUnitList = default;
    public static DataTable FBMembrane = default;
    public static DataTable TSList = default;
    public static DataTable ProteinList = default;
    public static DataTable MicroSList = default;
    public static DataTable SolutePassage = default;
    public static DataTable SoluteClassification = default;
    /// <summary>
    /// Set by Utilities.Version as the last step of the static constructor.
    /// </summary>
    public static string CurrentDBVersion;
    /// <summary>
    /// Runs once, before first use of any member, and loads everything with one DAL instance. An
    /// exception here makes the type unusable for the rest of the process.
    /// </summary>
    static MasterData()
    {
      DAL dal = new DAL();
      Ions = dal.GetIonLibrary();
      Ions.PrimaryKey = new DataColumn[] { Ions.Columns["IonID"] };
      IonLibraryMolal = dal.GetIonLibraryMolal();
      IonLibraryMolal.PrimaryKey = new DataColumn[] { IonLibraryMolal.Columns["IonID"] };
      ElementTypes = dal.GetMembraneTypes();
      ElementTypes.PrimaryKey = new DataColumn[] { ElementTypes.Columns["nType"] };
      IPDiffusion = dal.GetIPDiffusion();
      IPDiffusion.PrimaryKey = new DataColumn[] { IPDiffusion.Columns["sConstants"] };
      IPBValue = dal.GetIPBValue();
      // The composite key of membrane type and value label lets InitBValues fetch one row per
      // (type, label) pair with Rows.Find.
      IPBValue.PrimaryKey = new DataColumn[] { IPBValue.Columns["nmembtype"], IPBValue.Columns["svalType"] };

      CatIons = dal.GetCatIon();
      CatIons.PrimaryKey = new DataColumn[] { CatIons.Columns["BaseIonID"] };
      // The table is expected to hold IDs 0 to Count-1, because InitCations looks up every ID in
      // that range, including 0.
      catIons = CatIons.Rows.Count - 1;

      AnIons = dal.GetAnIon();
      AnIons.PrimaryKey = new DataColumn[] { AnIons.Columns["BaseIonID"] };
      anIons = AnIons.Rows.Count - 1;

      NeutralIonsH = dal.GetNeutralIonH();
      NeutralIonsH.PrimaryKey = new DataColumn[] { NeutralIonsH.Columns["BaseIonID"] };
      // Only neutral species with Formulae 0 count toward the ion-pair width.
      DataRow[] dr = NeutralIonsH.Select("Formulae = 0");
      neutralH = dr.Length;

      NeutralIonsOH = dal.GetNeutralIonOH();
      NeutralIonsOH.PrimaryKey = new DataColumn[] { NeutralIonsOH.Columns["BaseIonID"] };
      DataRow[] drr = NeutralIonsOH.Select("Formulae = 0");
      neutralOH = drr.Length;

      // Must be computed before InitBValues, which sizes its arrays and sets its column range from
      // this value.
      maxIonPair = catIons * anIons + neutralH + neutralOH;

      // Fills Elements, TotalElements and ArrayCalculation.elementInfo for the category currently
      // held in Globals.
      LoadElementData(Globals.Catgegory);

      Chemicals = dal.GetDosingChemcicals();
      Chemicals.PrimaryKey = new DataColumn[] { Chemicals.Columns["ChemicalID"] };

      WorkExchModels = dal.GetWorkExchModels();
      WorkExchModels.PrimaryKey = new DataColumn[] { WorkExchModels.Columns["WorkExchModelID"] };
      // These initialisers depend on the tables and counts above. InitBValues needs ElementTypes,
      // IPBValue and maxIonPair, and InitActivityCoeffConsts needs the IonID key on
      // IonLibraryMolal.
      InitFeedSource();
      InitBValues();
      InitActivityCoeffConsts();
      InitAnions();
      InitCations();
      InitNeutralionsH();
      InitNeutralionsOH();
      LoadROMachineData();

      Rack = dal.GetRacks();
      UFModuleDB = dal.GetPKE_ModuleDB();
      FluxTable = dal.GetFluxTable();
      DistinctWaterSourceFluxTable = dal.GetDistinctWaterSourceFluxTable();
      // Each feed-bleed lookup table is fetched by passing its table name to the same DAL method;
      // these tables get no primary key.
      FBMembrane = dal.GetFeedBleedTables("FBMembraneList");
      HSGIndex = dal.GetFeedBleedTables("HSGIndexList");
      SoluteList = dal.GetFeedBleedTables("SoluteList");
      IndicatorList = dal.GetFeedBleedTables("IndicatorList");
      GEExpertList = dal.GetFeedBleedTables("GE_Expert_List");
      FBUnitList = dal.GetFeedBleedTables("FBUnitList");
      TSList = dal.GetFeedBleedTables("TSList");
      ProteinList = dal.GetFeedBleedTables("ProteinList");
      MicroSList = dal.GetFeedBleedTables("MicroSList");
      SoluteClassification = dal.GetFeedBleedTables("SoluteClassification");
      SolutePassage = dal.GetFeedBleedTables("SolutePassage");
      Utilities.Version(out CurrentDBVersion);
    }

    /// <summary>
    /// Rebuilds Elements and replaces ArrayCalculation.elementInfo wholesale for the given
    /// category, so positions returned by FindElement are only good until the next call. Rows with
    /// nElementNumber of 0 or less are left out of the array and out of TotalElements.
    /// </summary>
    public static void LoadElementData(int category)
    {
      DAL dal = new DAL();
      Elements = dal.GetElements(category);
      Elements.PrimaryKey = new DataColumn[] { Elements.Columns["nElementNumber"] };
      DataRow[] elements = Elements.Select("nElementNumber > 0");
      TotalElements = elements.Length;
      // The array is sized from the filtered rows, so index i matches the order returned by
      // Select.
      ArrayCalculation.elementInfo = new ElementMaster[TotalElements];
      int i = 0;
      foreach (DataRow dr in elements)
      {
        ArrayCalculation.elementInfo[i] = new ElementMaster();
        ArrayCalculation.elementInfo[i].A_PCoef = Utilities.GetValue(dr["A_PCoef"]);
        ArrayCalculation.elementInfo[i].aPCoefBreak = Utilities.GetValue(dr["aPCoefBreak"]);
        ArrayCalculation.elementInfo[i].minPInAoVsP = Utilities.GetValue(dr["minPInAoVsP"]);
        ArrayCalculation.elementInfo[i].coInPexpALowPLowT = Utilities.GetValue(dr["coInPexpALowPLowT"]);
        ArrayCalculation.elementInfo[i].c1InPexpALowPLowT = Utilities.GetValue(dr["c1InPexpALowPLowT"]);
        ArrayCalculation.elementInfo[i].coInPexpAHighPLowT = Utilities.GetValue(dr["coInPexpAHighPLowT"]);
        ArrayCalculation.elementInfo[i].c1InPexpAHighPLowT = Utilities.GetValue(dr["c1InPexpAHighPLowT"]);
        ArrayCalculation.elementInfo[i].coInPexpALowPHighT = Utilities.GetValue(dr["coInPexpALowPHighT"]);
        ArrayCalculation.elementInfo[i].c1InPexpALowPHighT = Utilities.GetValue(dr["c1InPexpALowPHighT"]);
        ArrayCalculation.elementInfo[i].coInPexpAHighPHighT = Utilities.GetValue(dr["coInPexpAHighPHighT"]);
        ArrayCalculation.elementInfo[i].c1InPexpAHighPHighT = Utilities.GetValue(dr["c1InPexpAHighPHighT"]);
        ArrayCalculation.elementInfo[i].maxISInAc = Utilities.GetValue(dr["maxISInAc"]);
        ArrayCalculation.elementInfo[i].constInAcVsIS = Utilities.GetValue(dr["constInAcVsIS"]);
        ArrayCalculation.elementInfo[i].expInAcVsIS = Utilities.GetValue(dr["expInAcVsIS"]);
        ArrayCalculation.elementInfo[i].expBVsP = Utilities.GetValue(dr["expBVsP"]);
        ArrayCalculation.elementInfo[i].constantBVsP = Utilities.GetValue(dr["constantBVsP"]);
        // True only when the cell is non-null and converts to exactly 1; DBNull and any other
        // number give false.
        ArrayCalculation.elementInfo[i].HPElement = dr["HPElement"] != DBNull.Value && Convert.ToInt32(dr["HPElement"]) == 1 ? true : false;
        // The cast truncates whatever GetValue returns for the cell; nType below is handled the
        // same way.
        ArrayCalculation.elementInfo[i].HighPvsTElem = (int)Utilities.GetValue(dr["HighPvsTElem"]);
        ArrayCalculation.elementInfo[i].coinPvsT = Utilities.GetValue(dr["coinPvsT"]);
        ArrayCalculation.elementInfo[i].c1inPvsT = Utilities.GetValue(dr["c1inPvsT"]);
        ArrayCalculation.elementInfo[i].c2inPvsT = Utilities.GetValue(dr["c2inPvsT"]);
        ArrayCalculation.elementInfo[i].c3inPvsT = Utilities.GetValue(dr["c3inPvsT"]);
        ArrayCalculation.elementInfo[i].Area = Utilities.GetValue(dr["Area"]);
        ArrayCalculation.elementInfo[i].AValue = Utilities.GetValue(dr["AValue"]);
        ArrayCalculation.elementInfo[i].BValue = Utilities.GetValue(dr["BValue"]);
        ArrayCalculation.elementInfo[i].CompactionSlope = Utilities.GetValue(dr["Compaction"]);
        ArrayCalculation.elementInfo[i].CrossSectionalArea = Utilities.GetValue(dr["CSAFeedFlow"]);
        ArrayCalculation.elementInfo[i].Diameter = Utilities.GetValue(dr["HydDia"]);
        ArrayCalculation.elementInfo[i].DPCoefficient = Utilities.GetValue(dr["DPCoef"]);
        // The element number goes through Convert.ToInt32 rather than GetValue, so a DBNull here
        // throws instead of being defaulted; FindElement matches on this field.
        ArrayCalculation.elementInfo[i].elementNumber = Convert.ToInt32(dr["nElementNumber"]);
        ArrayCalculation.elementInfo[i].ReDPExp = Utilities.GetValue(dr["ReDPExp"]);
        ArrayCalculation.elementInfo[i].SherwoodA = Utilities.GetValue(dr["Sherwood_A"]);
        ArrayCalculation.elementInfo[i].SherwoodB = Utilities.GetValue(dr["Sherwood_B"]);
        ArrayCalculation.elementInfo[i].StandardIS = Utilities.GetValue(dr["iomicSAtTest"]);
        ArrayCalculation.elementInfo[i].TempeCoefAbove25 = Utilities.GetValue(dr["TempCoefAbove25"]);
        ArrayCalculation.elementInfo[i].TempeCoefBelow25 = Utilities.GetValue(dr["TempCoefBelow25"]);
        ArrayCalculation.elementInfo[i].Type = (int)Utilities.GetValue(dr["nType"]);
        ArrayCalculation.elementInfo[i].elementLength = Utilities.GetValue(dr["floatElementLength"]);
        ArrayCalculation.elementInfo[i].maxDP = Utilities.GetValue(dr["MaxDP"]);
        ArrayCalculation.elementInfo[i].maxPressure = Utilities.GetValue(dr["MaxPress"]);
        ArrayCalculation.elementInfo[i].maxTemperature = Utilities.GetValue(dr["MaxTemperature"]);
        ArrayCalculation.elementInfo[i].maxVesselDP = Utilities.GetValue(dr["MaxVesselDP"]);
        ArrayCalculation.elementInfo[i].model = Convert.ToString(dr["strModel"]);
        ArrayCalculation.elementInfo[i].NANO_0 = Utilities.GetValue(dr["Nano(0)"]);
        ArrayCalculation.elementInfo[i].minPinBEq = Utilities.GetValue(dr["minPInBEq"]);
        ++i;
      }
    }
    /// <summary>
    /// Copies each ROMachine row into a ROMachineMaster and keeps the array in ROMachData. If the
    /// DAL returns null, ROMachData and TotalROMachine keep their previous values.
    /// </summary>
    public static void LoadROMachineData()
    {
      DAL dal = new DAL();
      ROMachine = dal.GetROMachineData();
      if (ROMachine == null)
        return;
      DataRow[] dr = ROMachine.Select();
      // TotalROMachine is set from the row count before any row is converted.
      TotalROMachine = ROMachine.Rows.Count;
      ROMachData = new ROMachineMaster[TotalROMachine];
      int i = 0;
      // Any exception while converting a row ends the loop without being reported. Entries from
      // that row onward stay null, while TotalROMachine keeps the full count.
      try
      {
        foreach (DataRow machineModel in dr)
        {
          ROMachData[i] = new ROMachineMaster();
          ROMachData[i].MachineModel = Convert.ToString(machineModel["ROMachineModel"]);
          ROMachData[i].ApproxPremFlow = Utilities.GetValue(machineModel["ApproxPermeateflow"]);
          ROMachData[i].CartrigeFilterModel = Convert.ToString(machineModel["Cartrige_Filter(Model)"]);
          // Integer-like fields go through Utilities.Validate and numeric ones through GetValue;
          // text fields use Convert.ToString.
          ROMachData[i].ElementNumber = Utilities.Validate(machineModel["nElementNumber"]);
          ROMachData[i].CF_Id = Utilities.Validate(machineModel["CF_ID"]);
          ROMachData[i].CartrigeFilterNumber = Utilities.Validate(machineModel["Cartrige_Filter(Number)"]);
          ROMachData[i].NumberPasses = Utilities.Validate(machineModel["Number_Passes"]);
          ROMachData[i].Pass1HousingStage1 = Utilities.Validate(machineModel["Pass1_Housing_stg1"]);
          ROMachData[i].Pass1HousingStage2 = Utilities.Validate(machineModel["Pass1_Housing_stg2"]);
          ROMachData[i].Pass1HousingStage3 = Utilities.Validate(machineModel["Pass1_Housing_stg3"]);
          ROMachData[i].Pass1HousingStage4 = Utilities.Validate(machineModel["Pass1_Housing_stg4"]);
          ROMachData[i].Pass1ElementStage1 = Utilities.Validate(machineModel["Pass1_Elemnts_stg1"]);
          ROMachData[i].Pass1ElementStage2 = Utilities.Validate(machineModel["Pass1_Elemnts_stg2"]);
          ROMachData[i].Pass1ElementStage3 = Utilities.Validate(machineModel["Pass1_Elemnts_stg3"]);
          ROMachData[i].Pass1ElementStage4 = Utilities.Validate(machineModel["Pass1_Elemnts_stg4"]);
          ROMachData[i].Pass1ElementModel = Convert.ToString(machineModel["Pass1_Element_model"]);
          ROMachData[i].RecirculationflowRate = Utilities.GetValue(machineModel["Pass1_RecirculationflowRate(gpm)"]);
          ROMachData[i].Pass2HousingStage1 = Utilities.Validate(machineModel["Pass2_Housing_stg1"]);
          ROMachData[i].Pass2HousingStage2 = Utilities.Validate(machineModel["Pass2_Housing_stg2"]);
          ROMachData[i].Pass2HousingStage3 = Utilities.Validate(machineModel["Pass2_Housing_stg3"]);
          ROMachData[i].Pass2HousingStage4 = Utilities.Validate(machineModel["Pass2_Housing_stg4"]);
          ROMachData[i].Pass2ElementStage1 = Utilities.Validate(machineModel["Pass2_Elemnts_stg1"]);
          ROMachData[i].Pass2ElementStage2 = Utilities.Validate(machineModel["Pass2_Elemnts_stg2"]);
          ROMachData[i].Pass2ElementStage3 = Utilities.Validate(machineModel["Pass2_Elemnts_stg3"]);
          ROMachData[i].Pass2ElementStage4 = Utilities.Validate(machineModel["Pass2_Elemnts_stg4"]);
          ROMachData[i].Pass2ElementModel = Convert.ToString(machineModel["Pass2_Element_model"]);
          ROMachData[i].RecirculateConcRO2toRO1 = Utilities.GetValue(machineModel["Recirculate_ConcRO2toRO1"]);
          ROMachData[i].ERD_PX = Convert.ToString(machineModel["ERD_PX"]);
          ROMachData[i].ERD_WE = Convert.ToString(machineModel["ERD_WE"]);
          ROMachData[i].ERD_Turbo_Charger = Convert.ToString(machineModel["ERD_Turbo_Charger"]);
          ++i;
        }
      }
      catch (Exception)
      { }
    }

    /// <summary>
    /// The columns are added only on the first call. Every call clears and re-adds the 13 rows,
    /// with names chosen by Globals.cmbLanguage. Any value other than "English" selects the second
    /// set of names. Both sets carry the same IDs 1 to 13 and the same numbers.
    /// </summary>
    public static void InitFeedSource()
    {
      if (FeedSource.Columns.Count == 0)
      {
        FeedSource.Columns.Add("ID", typeof(int));
        FeedSource.Columns.Add("Name", typeof(string));
        FeedSource.Columns.Add("A", typeof(float));
        FeedSource.Columns.Add("B", typeof(float));
        FeedSource.Columns.Add("MaxSDI", typeof(float));
        FeedSource.Columns.Add("MaxPermFlux", typeof(float));
        FeedSource.Columns.Add("LeadFluxMax", typeof(float));
        FeedSource.Columns.Add("RecovertAt18", typeof(float));
        FeedSource.Columns.Add("RecoveryAt12", typeof(float));
        FeedSource.Columns.Add("MaxFeedFlow16", typeof(float));
        FeedSource.Columns.Add("MaxFeedFlow8", typeof(float));
        FeedSource.Columns.Add("MaxFeedFlow4", typeof(float));
        FeedSource.Columns.Add("MaxFeedFlow2.5", typeof(float));
        FeedSource.Columns.Add("MinConcFlow16", typeof(float));
        FeedSource.Columns.Add("MinConcFlow8", typeof(float));
        FeedSource.Columns.Add("MinConcFlow4", typeof(float));
        FeedSource.Columns.Add("MinConcFlow2.5", typeof(float));
      }
      if (Globals.cmbLanguage == "English")
      {
        FeedSource.Rows.Clear();
        // Values follow the column order above: ID, Name, A, B, MaxSDI, MaxPermFlux, LeadFluxMax,
        // the two recovery values, the four MaxFeedFlow values, then the four MinConcFlow values.
        FeedSource.Rows.Add(1, "RO Permeate", 2f, 2f, 1f, 24f, 30f, 35f, 35f, 300f, 75f, 16f, 6f, 32f, 8f, 2f, 0.6f);
        FeedSource.Rows.Add(2, "Brackish Wellwater", 3f, 5f, 3f, 18f, 26f, 15f, 22f, 300f, 75f, 16f, 6f, 32f, 8f, 2f, 0.6f);
        FeedSource.Rows.Add(3, "Brackish Surfacewater (MF/UF)", 3f, 5f, 3f, 18f, 24f, 15f, 20f, 260f, 65f, 14f, 5f, 40f, 10f, 2f, 0.6f);

        FeedSource.Rows.Add(4, "Brackish Surfacewater (Conventional)", 5f, 7f, 5f, 14f, 20f, 15f, 20f, 240f, 60f, 13f, 4f, 40f, 10f, 2f, 0.6f);
        FeedSource.Rows.Add(5, "Sea Wellwater", 4f, 5f, 3f, 12f, 25f, 15f, 20f, 300f, 75f, 16f, 6f, 40f, 10f, 2f, 0.6f);
        FeedSource.Rows.Add(6, "Surface Seawater (MF/UF)", 5f, 5f, 3f, 12f, 25f, 15f, 20f, 260f, 65f, 14f, 5f, 40f, 10f, 2f, 0.6f);

        FeedSource.Rows.Add(7, "Surface Seawater (Conventional)", 7f, 7f, 5f, 10f, 18f, 15f, 20f, 240f, 60f, 13f, 4f, 40f, 10f, 2f, 0.6f);
        FeedSource.Rows.Add(8, "Tertiary Treated Wastewater (MF/UF)", 10, 10, 3, 12, 18, 15, 20, 220, 55, 12, 4, 40, 10, 2f, 0.6f);
        FeedSource.Rows.Add(9, "Tertiary Treated Wastewater (Conventional)", 15, 15, 5, 10, 16, 15, 20, 200, 50, 11, 4, 40, 10, 2f, 0.6f);

        FeedSource.Rows.Add(10, "MBR Permeate", 5, 5, 2, 14, 20, 15, 20, 260, 65, 14, 5, 40, 10, 2, 0.6f);
        // Rows 11 to 13 pass null for MaxSDI, all four MaxFeedFlow columns and MinConcFlow2.5.
        // With no column defaults set, those cells hold DBNull, so readers must handle DBNull for
        // these IDs.
        FeedSource.Rows.Add(11, "High pH RO (City/Well)", 3, 0, null, 30, 32, 40, 40, null, null, null, null, 56, 14, 4, null);
        FeedSource.Rows.Add(12, "High pH RO Wastewater", 5, 0, null, 25, 28, 33, 33, null, null, null, null, 80, 20, 5, null);
        FeedSource.Rows.Add(13, "High pH RO 2nd Pass", 2, 0, null, 35, 40, 50, 50, null, null, null, null, 40, 10, 2, null);
      }
      else
      {
        FeedSource.Rows.Clear();
        FeedSource.Rows.Add(1, "RO产水", 2f, 2f, 1f, 24f, 30f, 35f, 35f, 300f, 75f, 16f, 6f, 32f, 8f, 2f, 0.6f);
        FeedSource.Rows.Add(2, "苦咸地下水", 3f, 5f, 3f, 18f, 26f, 15f, 22f, 300f, 75f, 16f, 6f, 32f, 8f, 2f, 0.6f);
        FeedSource.Rows.Add(3, "苦咸地表水（UF/MF）", 3f, 5f, 3f, 18f, 24f, 15f, 20f, 260f, 65f, 14f, 5f, 40f, 10f, 2f, 0.6f);

        FeedSource.Rows.Add(4, "苦咸地表水（常规）", 5f, 7f, 5f, 14f, 20f, 15f, 20f, 240f, 60f, 13f, 4f, 40f, 10f, 2f, 0.6f);
        FeedSource.Rows.Add(5, "沙滩井海水", 4f, 5f, 3f, 12f, 25f, 15f, 20f, 300f, 75f, 16f, 6f, 40f, 10f, 2f, 0.6f);
        FeedSource.Rows.Add(6, "表面海水（UF/MF）", 5f, 5f, 3f, 12f, 25f, 15f, 20f, 260f, 65f, 14f, 5f, 40f, 10f, 2f, 0.6f);

        FeedSource.Rows.Add(7, "表面海水（常规）", 7f, 7f, 5f, 10f, 18f, 15f, 20f, 240f, 60f, 13f, 4f, 40f, 10f, 2f, 0.6f);
        FeedSource.Rows.Add(8, "三级废水（UF/MF）", 10, 10, 3, 12, 18, 15, 20, 220, 55, 12, 4, 40, 10, 2f, 0.6f);
        FeedSource.Rows.Add(9, "三级废水（常规）", 15, 15, 5, 10, 16, 15, 20, 200, 50, 11, 4, 40, 10, 2f, 0.6f);

        FeedSource.Rows.Add(10, "MBR产水", 5, 5, 2, 14, 20, 15, 20, 260, 65, 14, 5, 40, 10, 2, 0.6f);
        FeedSource.Rows.Add(11, "High pH RO(自来水/地下水)", 3, 0, null, 30, 32, 40, 40, null, null, null, null, 56, 14, 4, null);
        FeedSource.Rows.Add(12, "High pH RO(废水)", 5, 0, null, 25, 28, 33, 33, null, null, null, null, 80, 20, 5, null);
        FeedSource.Rows.Add(13, "High pH RO(2级)", 2, 0, null, 35, 40, 50, 50, null, null, null, null, 40, 10, 2, null);
      }
      // The key is set after the rows are loaded; the 13 IDs are distinct, so setting it succeeds.
      FeedSource.PrimaryKey = new DataColumn[] { FeedSource.Columns["ID"] };

    }

    /// <summary>
    /// For each membrane type index i from 0 to Count-1, it finds the five IPBValue rows keyed (i,
    /// label). It then copies maxIonPair cells from each row, starting at column 3, into row i of
    /// the five arrays. Example: ion pair j = 0 reads column 3 and j = 14 reads column 17. It
    /// relies on nmembtype values running 0, 1, 2 and so on, in step with the ElementTypes row
    /// count.
    /// </summary>
    static void InitBValues()
    {
      int count = ElementTypes.Rows.Count;
      BValue_B_IS_Expo = new double[count, maxIonPair];
      BValue_BRatio = new double[count, maxIonPair];
      BValue_Low_IS_Const = new double[count, maxIonPair];
      BValue_TCFB_U = new double[count, maxIonPair];
      BValue_IS_Break = new double[count, maxIonPair];

      for (int i = 0; i < count; i++)
      {
        DataRow dr_B_IS_Expo = IPBValue.Rows.Find(new object[] { i, "B IS expo" });
        DataRow dr_TCFB_U = IPBValue.Rows.Find(new object[] { i, "TCFB U" });
        DataRow dr_Low_IS_C = IPBValue.Rows.Find(new object[] { i, "Low IS C" });
        DataRow dr_B_Ratio = IPBValue.Rows.Find(new object[] { i, "B Ratio" });
        DataRow dr_IS_Break = IPBValue.Rows.Find(new object[] { i, "IS break" });
        for (int j = 0; j < maxIonPair; j++)
        {
          BValue_B_IS_Expo[i, j] = Utilities.GetValue(dr_B_IS_Expo[j + 3]);
          BValue_BRatio[i, j] = Utilities.GetValue(dr_B_Ratio[j + 3]);
          BValue_Low_IS_Const[i, j] = Utilities.GetValue(dr_Low_IS_C[j + 3]);
          BValue_TCFB_U[i, j] = Utilities.GetValue(dr_TCFB_U[j + 3]);
          BValue_IS_Break[i, j] = Utilities.GetValue(dr_IS_Break[j + 3]);
        }
      }
      // IPBValue is not read again in this class after its values are copied into the arrays.
      IPBValue.Dispose();
    }
    /// <summary>
    /// Linear search of the loaded elements for a matching element number. It returns the array
    /// position, or -1 when the number is not found or no elements are loaded. Example: if
    /// elementInfo holds numbers 12, 40 and 7, FindElement(40) returns 1.
    /// </summary>
    public static int FindElement(int elementNumber)
    {
      for (int i = 0; i < TotalElements; i++)
      {
        if (ArrayCalculation.elementInfo[i].elementNumber == elementNumber)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Fills OutputIonsMass from column index 4 of each Ions row. It then copies nine values for
    /// IonIDs 1 to 34 of IonLibraryMolal into PrincipalSpecies rows 0 to 33. The columns hold
    /// IonID, charge, BaseMass, KSP, K0, ActivityCoef, Bi0, Bi1 and Ci, in that order.
    /// </summary>
    static void InitActivityCoeffConsts()
    {
      int i = 0;
      foreach (DataRow dr in Ions.Rows)
      {
        // The read is by position, not by name, so the column order of the ion library decides
        // which value lands here.
        OutputIonsMass[i++] = Utilities.GetValue(dr[4]);
      }
      for (i = 0; i < 34; i++)
      {
        // Find uses the IonID key set in the constructor. Array row i takes IonID i+1, for example
        // row 0 from IonID 1. All 34 IDs must exist, since a missing one gives a null row.
        DataRow dr = IonLibraryMolal.Rows.Find(i + 1);
        PrincipalSpecies[i, 0] = Convert.ToInt32(dr["IonID"]);
        PrincipalSpecies[i, 1] = Convert.ToInt32(dr["charge"]);
        PrincipalSpecies[i, 2] = Utilities.GetValue(dr["BaseMass"]);
        PrincipalSpecies[i, 3] = Utilities.GetValue(dr["KSP"]);
        PrincipalSpecies[i, 4] = Utilities.GetValue(dr["K0"]);
        PrincipalSpecies[i, 5] = Utilities.GetValue(dr["ActivityCoef"]);
        PrincipalSpecies[i, 6] = Utilities.GetValue(dr["Bi0"]);
        PrincipalSpecies[i, 7] = Utilities.GetValue(dr["Bi1"]);
        PrincipalSpecies[i, 8] = Utilities.GetValue(dr["Ci"]);
      }
    }

    /// <summary>
    /// Fills Anions rows 0 to anIons from the AnIons rows with ID equal to the row index. Row 0
    /// gets IonID 0, but its Formulae and BaseIonID still come from the ID 0 row. Column 1 is
    /// always zeroed here. Example: with anIons 3, rows 0 to 3 are filled, and the remaining rows
    /// of the 16 stay 0.
    /// </summary>
    static void InitAnions()
    {
      int i = 0;
      while (i <= anIons)
      {
        if (i == 0)
          Anions[i, 0] = 0;
        else
          Anions[i, 0] = Convert.ToInt32(AnIons.Select("ID = " + (i)).FirstOrDefault()["IonID"]);
        Anions[i, 1] = 0;
        Anions[i, 2] = Convert.ToInt32(AnIons.Select("ID = " + i).FirstOrDefault()["Formulae"]);
        Anions[i, 3] = Convert.ToInt32(AnIons.Select("ID = " + i).FirstOrDefault()["BaseIonID"]);
        i++;
      }
    }
    /// <summary>
    /// Same scheme as InitAnions for cations: rows 0 to catIons, with IonID forced to 0 in row 0,
    /// so CatIons may hold at most 10 rows.
    /// </summary>
    static void InitCations()
    {
      int i = 0;
      while (i <= catIons)
      {
        if (i == 0)
          Cations[i, 0] = 0;
        else
          Cations[i, 0] = Convert.ToInt32(CatIons.Select("ID = " + (i)).FirstOrDefault()["IonID"]);
        Cations[i, 1] = 0;
        Cations[i, 2] = Convert.ToInt32(CatIons.Select("ID = " + i).FirstOrDefault()["Formulae"]);
        Cations[i, 3] = Convert.ToInt32(CatIons.Select("ID = " + i).FirstOrDefault()["BaseIonID"]);
        i++;
      }
    }
    /// <summary>
    /// Copies every NeutralIonsH row, not only the Formulae 0 ones counted in neutralH. Table ID k
    /// goes to array row k-1, so IDs must run 1 to Count with no gaps, and Count may be at most 21.
    /// Unlike the ion arrays, there is no placeholder row 0.
    /// </summary>
    static void InitNeutralionsH()
    {
      int i = 0;
      while (i < NeutralIonsH.Rows.Count)
      {
        NeutralionsH[i, 0] = Convert.ToInt32(NeutralIonsH.Select("ID = " + (i + 1)).FirstOrDefault()["IonID"]);
        NeutralionsH[i, 1] = 0;
        NeutralionsH[i, 2] = Convert.ToInt32(NeutralIonsH.Select("ID = " + (i + 1)).FirstOrDefault()["Formulae"]);
        NeutralionsH[i, 3] = Convert.ToInt32(NeutralIonsH.Select("ID = " + (i + 1)).FirstOrDefault()["BaseIonID"]);
        i++;
      }
    }
    /// <summary>
    /// Same mapping as InitNeutralionsH, with ID k going to row k-1; the fixed array allows at most
    /// 10 rows.
    /// </summary>
    static void InitNeutralionsOH()
    {
      int i = 0;
      while (i < NeutralIonsOH.Rows.Count)
      {
        NeutralionsOH[i, 0] = Convert.ToInt32(NeutralIonsOH.Select("ID = " + (i + 1)).FirstOrDefault()["IonID"]);
        NeutralionsOH[i, 1] = 0;
        NeutralionsOH[i, 2] = Convert.ToInt32(NeutralIonsOH.Select("ID = " + (i + 1)).FirstOrDefault()["Formulae"]);
        NeutralionsOH[i, 3] = Convert.ToInt32(NeutralIonsOH.Select("ID = " + (i + 1)).FirstOrDefault()["BaseIonID"]);
        i++;
      }
    }
  }

}
