/*
 * Keeps the inputs, sub-screen parameter tables and computed results of one UF module design.
 * Labels are in English or Chinese according to Globals.cmbLanguage. The constructor builds string
 * tables (label, unit, value per row) and sets numeric defaults; InitializeDatabaseValues and
 * FillRackValues then fill the value columns from MasterData tables for the chosen module and
 * racks, preferring values kept in a saved WinflowsData.UFModule row. UFCalculation parses those
 * tables and the form strings into numbers, runs the flux, backwash, cleaning-volume and
 * chemical-usage formulas, and writes the results onto a UFModule. GetInputParameters and
 * GetOutPuts format inputs and results for display, and SaveUFModule writes the state into the
 * single-row WinflowsData.UFModule table that InitializeDatabaseValues checks on the next load.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public class UFModule
    {
        #region declarations
        #region  Assingned to TextBox_Leave Initially

        /// <summary>
        /// Name of the selected module. InitializeDatabaseValues reuses saved sub-screen values
        /// only while this equals the module it is given. SaveUFModule calls ToString on it, so it
        /// must be set before saving.
        /// </summary>
        string _UFModules;
        /// <summary>
        /// _Rack and rack2 are the rack ids that SaveUFModule writes as RackId into the two
        /// UFSubWinData rows. InitializeClassVariables starts them at 1 and 0.
        /// </summary>
        int _Rack;
        /// <summary>
        /// Written to the IsROIntegrated column by SaveUFModule.
        /// </summary>
        bool isUFIntegated;
        int rack2;

        public bool IsFirstUFOutherValue
        {
            get { return isFirstUFOutherValue; }
            set { isFirstUFOutherValue = value; }
        }
        bool isFirstUFOutherValue = false;

        /// <summary>
        /// Starts at zero. The train and rack counts below take the defaults set in
        /// InitializeClassVariables: one RO train, one UF train, zero modules per train, two racks
        /// of type 1 and none of type 2 per train.
        /// </summary>
        int _FeedSourceQuality;
        int noROTrain;
        int noUFTrain;
        int noModuleTrain;
        /// <summary>
        /// Rack counts per train are also passed to UFCalculation and CalculateMaxModuleSites as
        /// strings, where they multiply the per-rack module capacity and header volumes.
        /// </summary>
        int rack1SizeNoTrain;
        int rack2SizeNoTrain;
        /// <summary>
        /// Saved as MaxModuleSite by SaveUFModule and starts at 0.0.
        /// </summary>
        double moduleMaxSite;
        /// <summary>
        /// Shown as input row 8 by GetInputParameters after ToExtFlux, and saved as FluxAtMinTemp.
        /// </summary>
        double maxFluxAtMinTemp;
        
        #endregion

        #region Input Parametes
        /// <summary>
        /// Saved under the FeedPretreatment column by SaveUFModule, not under a column of its own
        /// name.
        /// </summary>
        int _RecommandedFluxValue;
        /// <summary>
        /// Shown unchanged as input row 6. It must be non-null when SaveUFModule runs, because
        /// ToString is called on it there.
        /// </summary>
        string _RecommandedFlux;
        double _MaximumFlux;
        double _NetPermeateVolume;
        double _HoursPerDay;
        double _MinDesignTemperature;
        double _MaxDesignTemperature;
        int _SystemIntegrityTest;
        /// <summary>
        /// Stored as a double. UFCalculation receives the train count separately as a string and
        /// does not read this field.
        /// </summary>
        double _NoOfTrains;
        double _TimeForHeatingCIPSoln;
        public const double Flux = 0.0016976;
        
        #endregion

        /// <summary>
        /// Filled from column 3 of the first UFModuleDB row, the same cell that sets
        /// MaxDesignTemperature at construction.
        /// </summary>
        private double _DefaultMaxTEmp;
        private double _maxModRack;
        private double _feedHeaderVolume;
        private double _permHeaderVolume;
        private double _wasteHeaderVolume;
        private double _airHeaderVolume;
        /// <summary>
        /// Set to 1 by InitializeClassVariables. InitializeDatabaseValues reads it with unit code 3
        /// and shows it in backWash[0, 2].
        /// </summary>
        private double _pressureATM;
        private double _backPressureAir;
        /// <summary>
        /// These sub-screen scalars are written to WinflowsData.UFModule by SaveUFModule. On the
        /// next load, InitializeDatabaseValues shows them instead of the master-data defaults when
        /// the saved column is not DBNull and the same module is still selected.
        /// </summary>
        private double _numberPerWeekNaOClMC;
        private double _numberPerWeekCitAcidMC;
        private double _minutesMC;
        private double _holdUpCIPPipe;
        private double _tempCIP;
        private double _mgPerLNaOClMC;
        private double _mgPerLCitAcidMC;
        private double _secondsAddBW;
        private double _numberPerYrNaOClRC;
        private double _numberPerYrCitAcidRC;
        private double _mgPerLNaOClRC;
        private double _mgPerLCitAcidRC;
        private double _wtNaOCl;
        private double _wtCitAcid;
        /// <summary>
        /// Shown as input row 10 with a "%" unit. UFCalculation takes recovery as its own string
        /// argument rather than reading this field.
        /// </summary>
        private double _permeateRecovery;

        public static bool IsDataSaved;


        #region Variables inside the calculation class

        private double racksTrain = 0.0;
        private double modulesRack = 0.0;
        private double tempMin = 0.0;
        private double tempMax = 0.0;

        private double volPerDayPerm = 0.0;
        private double hrOpDay = 0.0;
        private double numberTrains = 0.0;
        private double hrHeatCIP = 0.0;

        private double minutesIntTest = 0.0;
        private double fluxRecom20C = 0.0;
        private double fluxMax20C = 0.0;
        private double fluxRecomMinTemp = 0.0;
        private double fluxMaxMinTemp = 0.0;
        /// <summary>
        /// Shown as input row 9 and saved as TargetInstantFlux. UFCalculation does not assign it.
        /// </summary>
        private double fluxTargetInstant = 0.0;
        private double volWorkCIPTank = 0.0;
        /// <summary>
        /// Fields with 1idle in their names are computed in UFCalculation with one train fewer,
        /// dividing by trains - 1. With a single train that divisor is zero; double arithmetic then
        /// yields infinity or NaN instead of throwing.
        /// </summary>
        private double flux1idleNet = 0.0;
        private double flux1idleInstant = 0.0;
        /// <summary>
        /// Ratio of instantaneous to net flux, shown as output row 4. For example, 60 / 50 gives
        /// 1.20.
        /// </summary>
        private double fluxAllInstantfluxAllNet = 0.0;
        private double fluxN1AllInstantfluxAllNet = 0.0;
        /// <summary>
        /// Permeation minutes between backwashes with all trains on line, shown as output row 5.
        /// </summary>
        private double minutesCyclePermeation = 0.0;
        /// <summary>
        /// Modules per train divided by module sites per train, shown as output row 8. For example,
        /// 20 / 24 gives 0.83.
        /// </summary>
        private double ratioModuleSpaceFree = 0.0;
        /// <summary>
        /// Overall recovery in percent: net permeate divided by total feed, times 100.
        /// </summary>
        private double percentageRecovery = 0.0;
        /// <summary>
        /// UFCalculation writes fluxAllNet, flux1idleNet, fluxAllInstant and flux1idleInstant on
        /// the instance it runs on, then copies them to its UFClass argument, so both objects end
        /// up with the same values.
        /// </summary>
        private double fluxAllNet = 0.0;
        private double fluxAllInstant = 0.0;
        /// <summary>
        /// Instantaneous feed flow for all trains (output row 6). The flush variant, output row 7,
        /// counts all trains but one permeating plus one train in feed flush.
        /// </summary>
        private double instFeedFlowPerPlant = 0.0;
        private double instFeedFlowFlush = 0.0;

        
        private double minutesCycle1idlePermeation = 0.0;
        /// <summary>
        /// Fraction of a 1440-minute day spent permeating: backwashes per day times cycle minutes,
        /// divided by 1440.
        /// </summary>
        private double onLine1idleFactor = 0.0;
        private double onLineAllFactor = 0.0;

        
        private double flowPerTrainAllInstant = 0.0;
        private double volPerDayAllFeedBW = 0.0;
        private double volPerDayAllPermBW = 0.0;
        /// <summary>
        /// volMCAll times the weekly count of both cleanings, divided by 7.
        /// </summary>
        private double dailyMaintenanceClWtStream = 0.0;
        private double volPerYrNaOClTot = 0.0;
        private double volPerYrCitAcidTot = 0.0;
        private double scfmPerTrainAir = 0.0;
        private double flowMCTrain = 0.0;
        /// <summary>
        /// Receives the minimum liquid volume of the CIP tank from UFCalculation, not the working
        /// volume.
        /// </summary>
        private double volCIPTank = 0.0;
        private double kWHeater = 0.0;
        /// <summary>
        /// Break tank volume, shown as output row 10. It comes from the net flow per operating
        /// minute, the MC minutes and the safety factor.
        /// </summary>
        private double volBWTank = 0.0;
        private double flowPermBWTrain = 0.0;
        private double flowTotAllInstant = 0.0;

        #endregion

        /*** Declaration of arrays used in Sub-screens ***/
        private string[,] module = new string[6, 3];
        /// <summary>
        /// Each sub-screen array has one row per parameter: column 0 is the label, column 1 the
        /// unit name and column 2 the value as text. RackAndModule has a column 3 for rack 2.
        /// UFCalculation reads cells by fixed row index, so the row order must stay as
        /// InitializeProperty sets it.
        /// </summary>
        private string[,] rackAndModule = new string[5, 4];
        private string[,] backWash = new string[8, 3];
        private string[,] maintainanceCleaning = new string[10, 3];
        private string[,] cleaningSoulution = new string[2, 3];
        private string[,] recoveryCleaning = new string[4, 3];

        #region Hashtble
        //Hashtables are Decalred here
        public Hashtable UFInputParam = new Hashtable();
        /// <summary>
        /// UFInputParam, UFInputValue and UFInputUnit share integer keys 0 to 21, one key per
        /// display row. GetInputParameters rebuilds all three, and key 0 holds the column headers.
        /// </summary>
        public Hashtable UFInputValue = new Hashtable();
        public Hashtable UFInputUnit = new Hashtable();
        #endregion

        #endregion
        
        #region properties 

        #region from subscreen

        #region uF rack and Module

        /// <summary>
        /// Rows are: 0 area (fixed ft2), 1 drain holdup, 2 total holdup, 3 max temperature, 4 max
        /// gage pressure and 5 max TMP. UFCalculation reads rows 0 and 1 of column 2.
        /// </summary>
        public string[,] Module
        {
            get { return module; }
            set { module = value; }
        }


        /// <summary>
        /// Row 0 is max modules per rack; rows 1 to 4 are the feed, permeate, waste and air header
        /// volumes. Column 2 is rack 1 and column 3 is rack 2. FillRackValues fills one of those
        /// columns, and UFCalculation, CalculateMaxModuleSites and SaveUFModule read them in that
        /// layout.
        /// </summary>
        public string[,] RackAndModule
        {
            get { return rackAndModule; }
            set { rackAndModule = value; }
        }

        public double MaxModRack
        {
            get { return _maxModRack; }
            set { _maxModRack = value; }
        }

        public double FeedHeaderVolume
        {
            get { return _feedHeaderVolume; }
            set { _feedHeaderVolume = value; }
        }

        public double PermHeaderVolume
        {
            get { return _permHeaderVolume; }
            set { _permHeaderVolume = value; }
        }

        public double WasteHeaderVolume
        {
            get { return _wasteHeaderVolume; }
            set { _wasteHeaderVolume = value; }
        }

        public double AirHeaderVolume
        {
            get { return _airHeaderVolume; }
            set { _airHeaderVolume = value; }
        }

        #endregion


        #region Back Wash

        /// <summary>
        /// Rows are: 0 atmospheric pressure, 1 aeration backpressure, 2 air rate per module, 3
        /// backwash flow per module, 4 backpulse seconds, 5 flush flow per module, 6 flush seconds
        /// and 7 additional seconds. UFCalculation reads every row of column 2.
        /// </summary>
        public string[,] BackWash
        {
            get { return backWash; }
            set { backWash = value; }
        }

        /// <summary>
        /// Defaults to 1. It is the source of the atmospheric pressure shown in backWash[0, 2],
        /// rather than the master table.
        /// </summary>
        public double PressureATM
        {
            get { return _pressureATM; }
            set { _pressureATM = value; }
        }

        public double BackPressureAir
        {
            get { return _backPressureAir; }
            set { _backPressureAir = value; }
        }

        #endregion


        #region Maintainance Cleaning

        /// <summary>
        /// Rows 0 and 1 are weekly cleaning counts, row 2 minutes per MC, row 3 flow per module,
        /// rows 4 and 5 pipe holdup and minimum CIP tank volume, row 6 CIP temperature, rows 7 and
        /// 8 concentrations, and row 9 the break-tank safety factor.
        /// </summary>
        public string[,] MaintainanceCleaning
        {
            get { return maintainanceCleaning; }
            set { maintainanceCleaning = value; }
        }

        public double NumberPerWeekNaOClMC
        {
            get { return _numberPerWeekNaOClMC; }
            set { _numberPerWeekNaOClMC = value; }
        }

        public double NumberPerWeekCitAcidMC
        {
            get { return _numberPerWeekCitAcidMC; }
            set { _numberPerWeekCitAcidMC = value; }
        }

        public double MinutesMC
        {
            get { return _minutesMC; }
            set { _minutesMC = value; }
        }

        public double HoldUpCIPPipe
        {
            get { return _holdUpCIPPipe; }
            set { _holdUpCIPPipe = value; }
        }

        public double TempCIP
        {
            get { return _tempCIP; }
            set { _tempCIP = value; }
        }

        public double MgPerLNaOClMC
        {
            get { return _mgPerLNaOClMC; }
            set { _mgPerLNaOClMC = value; }
        }

        public double MgPerLCitAcidMC
        {
            get { return _mgPerLCitAcidMC; }
            set { _mgPerLCitAcidMC = value; }
        }

        public double SecondsAddBW
        {
            get { return _secondsAddBW; }
            set { _secondsAddBW = value; }
        }

        #endregion


        #region Cleaning Soulution

        /// <summary>
        /// Row 0 is NaOCl strength and row 1 citric acid strength, both in wt%. UFCalculation
        /// divides by both, so a zero strength yields infinity in the chemical volumes.
        /// </summary>
        public string[,] CleaningSoulution
        {
            get { return cleaningSoulution; }
            set { cleaningSoulution = value; }
        }

        #endregion


        #region Recovery Cleaning

        /// <summary>
        /// Rows 0 and 1 are yearly recovery-cleaning counts; rows 2 and 3 are their concentrations
        /// in mg/L.
        /// </summary>
        public string[,] RecoveryCleaning
        {
            get { return recoveryCleaning; }
            set { recoveryCleaning = value; }
        }

        public double NumberPerYrNaOClRC
        {
            get { return _numberPerYrNaOClRC; }
            set { _numberPerYrNaOClRC = value; }
        }

        public double NumberPerYrCitAcidRC
        {
            get { return _numberPerYrCitAcidRC; }
            set { _numberPerYrCitAcidRC = value; }
        }

        public double MgPerLNaOClRC
        {
            get { return _mgPerLNaOClRC; }
            set { _mgPerLNaOClRC = value; }
        }

        public double MgPerLCitAcidRC
        {
            get { return _mgPerLCitAcidRC; }
            set { _mgPerLCitAcidRC = value; }
        }

        public double WtNaOCl
        {
            get { return _wtNaOCl; }
            set { _wtNaOCl = value; }
        }

        public double WtCitAcid
        {
            get { return _wtCitAcid; }
            set { _wtCitAcid = value; }
        }

        #endregion

        #endregion

        #region Common to both main and sub screens

        /// <summary>
        /// Compared with the selected module in InitializeDatabaseValues. If it differs, every
        /// saved sub-screen field falls back to the new module's table defaults.
        /// </summary>
        public string UFModules
        {
            get { return _UFModules; }
            set { _UFModules = value; }
        }

        public int Rack
        {
            get { return _Rack; }
            set { _Rack = value; }
        }

        public int FeedSourceQuality
        {
            get { return _FeedSourceQuality; }
            set { _FeedSourceQuality = value; }
        }

        #region Input Parameters

        public int RecommandedFluxValue
        {
            get { return _RecommandedFluxValue; }
            set { _RecommandedFluxValue = value; }
        }

        

        public string RecommandedFlux
        {
            get { return _RecommandedFlux; }
            set { _RecommandedFlux = value; }
        }

        public double MaximumFlux
        {
            get { return _MaximumFlux; }
            set { _MaximumFlux = value; }
        }

        public double NetPermeateVolume
        {
            get { return _NetPermeateVolume; }
            set { _NetPermeateVolume = value; }
        }

        public double HoursPerDay
        {
            get { return _HoursPerDay; }
            set { _HoursPerDay = value; }
        }

        public double MinDesignTemperature
        {
            get { return _MinDesignTemperature; }
            set { _MinDesignTemperature = value; }
        }

        public double MaxDesignTemperature
        {
            get { return _MaxDesignTemperature; }
            set { _MaxDesignTemperature = value; }
        }

        public int SystemIntegrityTest
        {
            get { return _SystemIntegrityTest; }
            set { _SystemIntegrityTest = value; }
        }

        public double NoOfTrains
        {
            get { return _NoOfTrains; }
            set { _NoOfTrains = value; }
        }

        /// <summary>
        /// Hours allowed for heating; UFCalculation receives it as a string and divides the heating
        /// energy by it times 3600.
        /// </summary>
        public double TimeForHeatingCIPSoln
        {
            get { return _TimeForHeatingCIPSoln; }
            set { _TimeForHeatingCIPSoln = value; }
        }

        /// <summary>
        /// Holds the module's default maximum temperature from column 3 of the first UFModuleDB
        /// row.
        /// </summary>
        public double DefaultMaxTEmp
        {
            get { return _DefaultMaxTEmp; }
            set { _DefaultMaxTEmp = value; }
        }

        public double PermeateRecovery
        {
            get { return _permeateRecovery; }
            set { _permeateRecovery = value; }
        }

        #endregion

        #region variables

        public double RacksTrain
        {
            get { return racksTrain; }
            set { racksTrain = value; }
        }

        public double TempMin
        {
            get { return tempMin; }
            set { tempMin = value; }
        }

        public double TempMax
        {
            get { return tempMax; }
            set { tempMax = value; }
        }

        public double ModulesRack
        {
            get { return modulesRack; }
            set { modulesRack = value; }
        }

        public double VolPerDayPerm
        {
            get { return volPerDayPerm; }
            set { volPerDayPerm = value; }
        }

        public double HrOpDay
        {
            get { return hrOpDay; }
            set { hrOpDay = value; }
        }

        public double NumberTrains
        {
            get { return numberTrains; }
            set { numberTrains = value; }
        }

        public double HrHeatCIP
        {
            get { return hrHeatCIP; }
            set { hrHeatCIP = value; }
        }

        public double MinutesIntTest
        {
            get { return minutesIntTest; }
            set { minutesIntTest = value; }
        }

        public double FluxRecom20C
        {
            get { return fluxRecom20C; }
            set { fluxRecom20C = value; }
        }

        public double FluxMax20C
        {
            get { return fluxMax20C; }
            set { fluxMax20C = value; }
        }

        /// <summary>
        /// Rack id of the second rack type, saved as RackId of the second UFSubWinData row. Zero by
        /// default.
        /// </summary>
        public int Rack2
        {
            get { return rack2; }
            set { rack2 = value; }
        }

        public int NoROTrain
        {
            get { return noROTrain; }
            set { noROTrain = value; }
        }

        public int NoUFTrain
        {
            get { return noUFTrain; }
            set { noUFTrain = value; }
        }

        public int NoModuleTrain
        {
            get { return noModuleTrain; }
            set { noModuleTrain = value; }
        }

        /// <summary>
        /// Number of type-1 racks per train, saved as NoPerTrainRack1. Defaults to 2.
        /// </summary>
        public int Rack1SizeNoTrain
        {
            get { return rack1SizeNoTrain; }
            set { rack1SizeNoTrain = value; }
        }

        public int Rack2SizeNoTrain
        {
            get { return rack2SizeNoTrain; }
            set { rack2SizeNoTrain = value; }
        }

        public double ModuleMaxSite
        {
            get { return moduleMaxSite; }
            set { moduleMaxSite = value; }
        }

        #endregion

        #region outputs

        /// <summary>
        /// Not assigned by UFCalculation, but shown as input row 9 and saved with the other inputs.
        /// </summary>
        public double FluxTargetInstant
        {
            get { return fluxTargetInstant; }
            set { fluxTargetInstant = value; }
        }

        public double FlowTotAllInstant
        {
            get { return flowTotAllInstant; }
            set { flowTotAllInstant = value; }
        }

        public double FlowPermBWTrain
        {
            get { return flowPermBWTrain; }
            set { flowPermBWTrain = value; }
        }

        public double VolBWTank
        {
            get { return volBWTank; }
            set { volBWTank = value; }
        }

        /// <summary>
        /// SaveUFModule writes this to the minLiquidVolInCIPTank column. InitializeDatabaseValues
        /// converts it back into MaintainanceCleaning row 5 when the saved column is present.
        /// </summary>
        public double VolCIPTank
        {
            get { return volCIPTank; }
            set { volCIPTank = value; }
        }

        /// <summary>
        /// Working CIP volume: module holdup, all header volumes, pipe holdup and minimum tank
        /// volume, times a fixed 1.2. Shown as output row 9.
        /// </summary>
        public double VolWorkCIPTank
        {
            get { return volWorkCIPTank; }
            set { volWorkCIPTank = value; }
        }

        /// <summary>
        /// Result of the heater-power formula passed through UnitHelper.ToIntPower with unit code
        /// 1.
        /// </summary>
        public double KWHeater
        {
            get { return kWHeater; }
            set { kWHeater = value; }
        }

        public double FlowMCTrain
        {
            get { return flowMCTrain; }
            set { flowMCTrain = value; }
        }

        /// <summary>
        /// Aeration air flow per train, corrected for absolute pressure and mean design
        /// temperature.
        /// </summary>
        public double ScfmPerTrainAir
        {
            get { return scfmPerTrainAir; }
            set { scfmPerTrainAir = value; }
        }

        public double VolPerYrCitAcidTot
        {
            get { return volPerYrCitAcidTot; }
            set { volPerYrCitAcidTot = value; }
        }

        public double VolPerYrNaOClTot
        {
            get { return volPerYrNaOClTot; }
            set { volPerYrNaOClTot = value; }
        }

        /// <summary>
        /// Set from the maintenance volume formula at the end of UFCalculation.
        /// </summary>
        public double DailyMaintenanceClWtStream
        {
            get { return dailyMaintenanceClWtStream; }
            set { dailyMaintenanceClWtStream = value; }
        }

        public double VolPerDayAllFeedBW
        {
            get { return volPerDayAllFeedBW; }
            set { volPerDayAllFeedBW = value; }
        }

        public double VolPerDayAllPermBW
        {
            get { return volPerDayAllPermBW; }
            set { volPerDayAllPermBW = value; }
        }

        public double FlowPerTrainAllInstant
        {
            get { return flowPerTrainAllInstant; }
            set { flowPerTrainAllInstant = value; }
        }

        public double MinutesCycle1idlePermeation
        {
            get { return minutesCycle1idlePermeation; }
            set { minutesCycle1idlePermeation = value; }
        }

        public double FluxAllNet
        {
            get { return fluxAllNet; }
            set { fluxAllNet = value; }
        }

        public double FluxAllInstant
        {
            get { return fluxAllInstant; }
            set { fluxAllInstant = value; }
        }

        public double InstFeedFlowPerPlant
        {
            get { return instFeedFlowPerPlant; }
            set { instFeedFlowPerPlant = value; }
        }

        public double InstFeedFlowFlush
        {
            get { return instFeedFlowFlush; }
            set { instFeedFlowFlush = value; }
        }

        public double OnLine1idleFactor
        {
            get { return onLine1idleFactor; }
            set { onLine1idleFactor = value; }
        }

        public double OnLineAllFactor
        {
            get { return onLineAllFactor; }
            set { onLineAllFactor = value; }
        }

        public double PercentageRecovery
        {
            get { return percentageRecovery; }
            set { percentageRecovery = value; }
        }

        public double RatioModuleSpaceFree
        {
            get { return ratioModuleSpaceFree; }
            set { ratioModuleSpaceFree = value; }
        }

        public double FluxN1AllInstantfluxAllNet
        {
            get { return fluxN1AllInstantfluxAllNet; }
            set { fluxN1AllInstantfluxAllNet = value; }
        }

        public double MinutesCyclePermeation
        {
            get { return minutesCyclePermeation; }
            set { minutesCyclePermeation = value; }
        }

        public double FluxAllInstantfluxAllNet
        {
            get { return fluxAllInstantfluxAllNet; }
            set { fluxAllInstantfluxAllNet = value; }
        }

        public double Flux1idleInstant
        {
            get { return flux1idleInstant; }
            set { flux1idleInstant = value; }
        }

        public double Flux1idleNet
        {
            get { return flux1idleNet; }
            set { flux1idleNet = value; }
        }

        /// <summary>
        /// Typical flux scaled by the temperature correction factor at the minimum design
        /// temperature. Shown as output row 1.
        /// </summary>
        public double FluxRecomMinTemp
        {
            get { return fluxRecomMinTemp; }
            set { fluxRecomMinTemp = value; }
        }

        /// <summary>
        /// UFCalculation assigns this the same value as FluxRecomMinTemp.
        /// </summary>
        public double FluxMaxMinTemp
        {
            get { return fluxMaxMinTemp; }
            set { fluxMaxMinTemp = value; }
        }

        #endregion

        /// <summary>
        /// Display and save value for the maximum flux at minimum temperature. UFCalculation does
        /// not set it.
        /// </summary>
        public double MaxFluxAtMinTemp
        {
            get { return maxFluxAtMinTemp; }
            set { maxFluxAtMinTemp = value; }
        }
        public bool IsUFIntegated
        {
            get { return isUFIntegated; }
            set { isUFIntegated = value; }
        }

        #endregion

        #endregion

        #region Initialize
        
        /// <summary>
        /// Construction fills the label and unit tables for the current language and then sets
        /// numeric defaults. Both steps read MasterData.UFModuleDB.Rows[0], so master data must be
        /// loaded first. Changing Globals.cmbLanguage later does not relabel an existing instance.
        /// </summary>
        public UFModule()
        {
            InitializeProperty();
        }


        /// <summary>
        /// To initialize subscreen variables.
        /// </summary>
        private void InitializeProperty()
        {

            // Any value other than exactly "English" selects the Chinese labels. Both branches
            // fill the same rows with the same units and default values, so row indices mean the
            // same thing in either language.
            if (Globals.cmbLanguage == "English")
            {
                #region Database Values English

                /*** Initialization for UF Rack and Module ***/
                RackAndModule[0, 0] = "Max modules/rack";
                // Row 0 is a module count, so it has no unit. Columns 2 and 3 start at "0.0" until
                // FillRackValues writes rack data.
                RackAndModule[0, 1] = "";
                RackAndModule[0, 2] = "0.0";
                RackAndModule[0, 3] = "0.0";

                RackAndModule[1, 0] = "Feed Header Volume";
                // Unit names reflect the UnitHelper selection at construction time. UpdateUnits
                // rewrites them when the selection changes.
                RackAndModule[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[1, 2] = "0.0";
                RackAndModule[1, 3] = "0.0";

                RackAndModule[2, 0] = "Permeate Header Volume";
                RackAndModule[2, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[2, 2] = "0.0";
                RackAndModule[2, 3] = "0.0";
                
                RackAndModule[3, 0] = "Waste Header Volume";
                RackAndModule[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[3, 2] = "0.0";
                RackAndModule[3, 3] = "0.0";

                RackAndModule[4, 0] = "Air Header Volume";
                RackAndModule[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[4, 2] = "0.0";
                RackAndModule[4, 3] = "0.0";

                // The area unit is the literal "ft2" and is never rewritten. UFCalculation turns
                // the area into square metres with 0.09290304.
                Module[0, 0] = "Module Area";
                Module[0, 1] = "ft2";
                Module[0, 2] = "0.0";

                Module[1, 0] = "Drain HoldUp";
                Module[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                Module[1, 2] = "0.0";

                Module[2, 0] = "Total Holdup";
                Module[2, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                Module[2, 2] = "0.0";

                Module[3, 0] = "Max Temperature";
                Module[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit);
                Module[3, 2] = "0.0";

                Module[4, 0] = "Max gage pressure";
                Module[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                Module[4, 2] = "0.0";

                Module[5, 0] = "Max TMP";
                Module[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                Module[5, 2] = "0.0";

                /*** Initialization for Backwash ***/
                backWash[0, 0] = "Site atmospheric absolute pressure";
                backWash[0, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                // Row 0 defaults to "1" rather than "0.0". UFCalculation divides by this pressure,
                // so a zero here would make the air flow infinite.
                backWash[0, 2] = "1";

                backWash[1, 0] = "Aeration gage Backpressure";
                backWash[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                backWash[1, 2] = "0.0";

                backWash[2, 0] = "Aeration actual air rate per module";
                // Fixed units such as "ft3/min" and "s" are literals. UpdateUnits leaves these
                // rows alone, and their values are copied from the table without conversion.
                backWash[2, 1] = "ft3/min";
                backWash[2, 2] = "0.0";

                backWash[3, 0] = "Backwash flow per module";
                backWash[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                backWash[3, 2] = "0.0";

                backWash[4, 0] = "Backpulse Time per Backwash";
                backWash[4, 1] = "s";
                backWash[4, 2] = "0.0";

                backWash[5, 0] = "Feed Flush flow per module";
                backWash[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                backWash[5, 2] = "0.0";

                backWash[6, 0] = "Feed Flush time per Backwash";
                backWash[6, 1] = "s";
                backWash[6, 2] = "0.0";

                backWash[7, 0] = "Additional downtime per Backwash";
                backWash[7, 1] = "s";
                backWash[7, 2] = "0.0";

                /*** Initialization for Maintainance Cleaning ***/
                maintainanceCleaning[0, 0] = "Number of NaOCl MC per week";
                // Rows 0, 1, 2, 4 and 5 start with an empty unit. UpdateUnits later gives rows 4
                // and 5 the current volume unit.
                maintainanceCleaning[0, 1] = "";
                maintainanceCleaning[0, 2] = "0.0";

                maintainanceCleaning[1, 0] = "Number of citric acid MC per week";
                maintainanceCleaning[1, 1] = "";
                maintainanceCleaning[1, 2] = "0.0";

                maintainanceCleaning[2, 0] = "Minutes per complete MC per train";
                maintainanceCleaning[2, 1] = "";
                maintainanceCleaning[2, 2] = "0.0";

                maintainanceCleaning[3, 0] = "Flow rate per module during MC";
                maintainanceCleaning[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                maintainanceCleaning[3, 2] = "0.0";

                maintainanceCleaning[4, 0] = "Holdup in piping to and from CIP tank";
                maintainanceCleaning[4, 1] = "";
                maintainanceCleaning[4, 2] = "0.0";

                maintainanceCleaning[5, 0] = "Min. Liquid Vol. in CIP Tank";
                maintainanceCleaning[5, 1] = "";
                maintainanceCleaning[5, 2] = "0.0";

                maintainanceCleaning[6, 0] = "CIP Temperature";
                maintainanceCleaning[6, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit);
                maintainanceCleaning[6, 2] = "0.0";

                maintainanceCleaning[7, 0] = "NaOCl MC concentration";
                maintainanceCleaning[7, 1] = "mg/L";
                maintainanceCleaning[7, 2] = "0.0";

                maintainanceCleaning[8, 0] = "Citric acid MC concentration";
                maintainanceCleaning[8, 1] = "mg/L";
                maintainanceCleaning[8, 2] = "0.0";

                maintainanceCleaning[9, 0] = "Safety factor for break tank volume";
                maintainanceCleaning[9, 1] = "";
                // Default safety factor 1.2. UFCalculation multiplies the break tank volume by
                // this row.
                maintainanceCleaning[9, 2] = "1.2";

                /*** Initialization for Cleaning Soulution ***/
                cleaningSoulution[0, 0] = "NaOCl make-up solution";
                cleaningSoulution[0, 1] = "wt%";
                cleaningSoulution[0, 2] = "0.0";

                cleaningSoulution[1, 0] = "Citric acid make-up solution";
                cleaningSoulution[1, 1] = "wt%";
                cleaningSoulution[1, 2] = "0.0";

                /*** Initialization for Recovery Cleaning ***/
                recoveryCleaning[0, 0] = "NaOCl Recovery cleanings per year";
                recoveryCleaning[0, 1] = "";
                recoveryCleaning[0, 2] = "0.0";

                recoveryCleaning[1, 0] = "Citric Acid Recovery cleanings per year";
                recoveryCleaning[1, 1] = "";
                recoveryCleaning[1, 2] = "0.0";

                recoveryCleaning[2, 0] = "NaOCl RC concentration";
                recoveryCleaning[2, 1] = "mg/L";
                recoveryCleaning[2, 2] = "0.0";

                recoveryCleaning[3, 0] = "Citric acid RC concentration";
                recoveryCleaning[3, 1] = "mg/L";
                recoveryCleaning[3, 2] = "0.0";
                #endregion
            }
            else
            {

                #region Database values Chinese

                /*** Initialization for UF Rack and Module ***/
                RackAndModule[0, 0] = "每个膜架最大组件数";
                RackAndModule[0, 1] = "";
                RackAndModule[0, 2] = "0.0";
                RackAndModule[0, 3] = "0.0";

                RackAndModule[1, 0] = "给水母管容积";
                RackAndModule[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[1, 2] = "0.0";
                RackAndModule[1, 3] = "0.0";

                RackAndModule[2, 0] = "产水母管容积";
                RackAndModule[2, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[2, 2] = "0.0";
                RackAndModule[2, 3] = "0.0";

                RackAndModule[3, 0] = "废水母管容积";
                RackAndModule[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[3, 2] = "0.0";
                RackAndModule[3, 3] = "0.0";

                RackAndModule[4, 0] = "空气母管容积";
                RackAndModule[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                RackAndModule[4, 2] = "0.0";
                RackAndModule[4, 3] = "0.0";

                // The Chinese branch writes through the module field; it is the same array the
                // Module property returns.
                module[0, 0] = "组件面积";
                module[0, 1] = "ft2";
                module[0, 2] = "0.0";

                module[1, 0] = "排放保持";
                module[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                module[1, 2] = "0.0";

                module[2, 0] = "总保持";
                module[2, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                module[2, 2] = "0.0";

                module[3, 0] = "最高温度";
                module[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit);
                module[3, 2] = "0.0";

                module[4, 0] = "最高表压";
                module[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                module[4, 2] = "0.0";

                module[5, 0] = "最高透膜压差TMP";
                module[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                module[5, 2] = "0.0";
                
                /*** Initialization for Backwash ***/

                backWash[0, 0] = "就地绝对大气压";
                backWash[0, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                // The Chinese branch keeps the same default of "1" for atmospheric pressure as the
                // English branch.
                backWash[0, 2] = "1";

                backWash[1, 0] = "曝气表计背压";
                backWash[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
                backWash[1, 2] = "0.0";

                backWash[2, 0] = " 曝气实际气量/元件";
                backWash[2, 1] = "ft3/min";
                backWash[2, 2] = "0.0";

                backWash[3, 0] = "反洗流量/组件";
                backWash[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                backWash[3, 2] = "0.0";

                backWash[4, 0] = "反洗持续时间";
                backWash[4, 1] = "s";
                backWash[4, 2] = "0.0";

                backWash[5, 0] = "给水快冲流量/组件";
                backWash[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                backWash[5, 2] = "0.0";

                backWash[6, 0] = "给水快冲时间/反洗";
                backWash[6, 1] = "s";
                backWash[6, 2] = "0.0";

                backWash[7, 0] = "停机时间/反洗";
                backWash[7, 1] = "s";
                backWash[7, 2] = "0.0";

                /*** Initialization for Maintainance Cleaning ***/
                maintainanceCleaning[0, 0] = "NaOCl的MC次数/周";
                maintainanceCleaning[0, 1] = "";
                maintainanceCleaning[0, 2] = "0.0";

                maintainanceCleaning[1, 0] = "柠檬酸MC次数/周";
                maintainanceCleaning[1, 1] = "";
                maintainanceCleaning[1, 2] = "0.0";

                maintainanceCleaning[2, 0] = "每列一个完整MC耗时，分钟";
                maintainanceCleaning[2, 1] = "";
                maintainanceCleaning[2, 2] = "0.0";

                maintainanceCleaning[3, 0] = "MC期间，每个组件的循环流量";
                maintainanceCleaning[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                maintainanceCleaning[3, 2] = "0.0";

                maintainanceCleaning[4, 0] = "往来CIP箱的管道容积";
                maintainanceCleaning[4, 1] = "";
                maintainanceCleaning[4, 2] = "0.0";

                maintainanceCleaning[5, 0] = "CIP箱的最小液体容积";
                maintainanceCleaning[5, 1] = "";
                maintainanceCleaning[5, 2] = "0.0";

                maintainanceCleaning[6, 0] = "CIP温度";
                maintainanceCleaning[6, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit);
                maintainanceCleaning[6, 2] = "0.0";

                maintainanceCleaning[7, 0] = "NaOCl的MC浓度";
                maintainanceCleaning[7, 1] = "mg/L";
                maintainanceCleaning[7, 2] = "0.0";

                maintainanceCleaning[8, 0] = "柠檬酸的MC浓度";
                maintainanceCleaning[8, 1] = "mg/L";
                maintainanceCleaning[8, 2] = "0.0";

                maintainanceCleaning[9, 0] = "水箱容积安全系数";
                maintainanceCleaning[9, 1] = "";
                maintainanceCleaning[9, 2] = "1.2";

                /*** Initialization for Cleaning Soulution ***/
                cleaningSoulution[0, 0] = "NaOCl补充溶液n";
                cleaningSoulution[0, 1] = "wt%";
                cleaningSoulution[0, 2] = "0.0";

                cleaningSoulution[1, 0] = "柠檬酸补充溶液";
                cleaningSoulution[1, 1] = "wt%";
                cleaningSoulution[1, 2] = "0.0";

                /*** Initialization for Recovery Cleaning ***/
                recoveryCleaning[0, 0] = "NaOCl每年恢复清洗";
                recoveryCleaning[0, 1] = "";
                recoveryCleaning[0, 2] = "0.0";

                recoveryCleaning[1, 0] = "柠檬酸每年恢复清洗";
                recoveryCleaning[1, 1] = "";
                recoveryCleaning[1, 2] = "0.0";

                recoveryCleaning[2, 0] = "NaOCl的RC浓度";
                recoveryCleaning[2, 1] = "mg/L";
                recoveryCleaning[2, 2] = "0.0";

                recoveryCleaning[3, 0] = "柠檬酸的RC浓度";
                recoveryCleaning[3, 1] = "mg/L";
                recoveryCleaning[3, 2] = "0.0";

                #endregion
            }
            // Runs last in both branches, after the tables exist, and sets the numeric property
            // defaults.
            InitializeClassVariables();
        }

        #endregion

        #region Static Functions

        #region Fill Values

        /// <summary>
        /// Rebuilds the three display hashtables from the form strings and UFClass. Each row's
        /// label, value and unit share one integer key. Clearing first means Hashtable.Add meets no
        /// duplicate keys on a repeat call. Any exception is caught and reported with an "already
        /// existing" message, leaving the tables partly filled.
        /// </summary>
        public static void GetInputParameters(string cmbUFMod, string cmbRack,string cmbRack2, string cmbSourceQuality, string cmbFeed, string systemIntegrity, UFModule UFClass)
        {
            try
            {
                UFClass.UFInputParam.Clear();
                UFClass.UFInputValue.Clear();
                UFClass.UFInputUnit.Clear();

                if (Globals.cmbLanguage == "English")
                {

                    UFClass.UFInputParam.Add(0, "Input Parameters");
                    UFClass.UFInputParam.Add(1, "UF Module");
                    UFClass.UFInputParam.Add(2, "Rack 1");
                    UFClass.UFInputParam.Add(3, "Rack 2");

                    UFClass.UFInputParam.Add(4, "Feed Source and Quality");
                    UFClass.UFInputParam.Add(5, "Feed Pretreatment");
                    UFClass.UFInputParam.Add(6, "Typical Flux at 20\u00B0C");
                    UFClass.UFInputParam.Add(7, "Maximum Flux at 20\u00B0C");
                    // The row 8 label embeds MinDesignTemperature as formatted by ToString at call
                    // time, so the temperature should be set before this runs.
                    UFClass.UFInputParam.Add(8, "Maximum Flux at " + UFClass.MinDesignTemperature.ToString() + "\u00B0C Temp");
                    UFClass.UFInputParam.Add(9, "Target Instantaneous Flux");
                    UFClass.UFInputParam.Add(10, "UF Permeate Recovery");

                    UFClass.UFInputParam.Add(11, "Net permeate volume per day ");
                    UFClass.UFInputParam.Add(12, "Hours per day of UF operation");
                    UFClass.UFInputParam.Add(13, "Design temparature (Min)");
                    UFClass.UFInputParam.Add(14, "Design temparature (Max)");
                    UFClass.UFInputParam.Add(15, "System Integrity Test");
                    UFClass.UFInputParam.Add(16, "Number of served RO trains");
                    UFClass.UFInputParam.Add(17, "Number of UF Train");
                    UFClass.UFInputParam.Add(18, "Number of modules per Train");
                    UFClass.UFInputParam.Add(19, "Time for heating CIP solution");
                    UFClass.UFInputParam.Add(20, "Number Per Train Rack 1");
                    UFClass.UFInputParam.Add(21, "Number Per Train Rack 2");
                }

                else // Chinese


                {
                    UFClass.UFInputParam.Add(0, "输入参数");
                    UFClass.UFInputParam.Add(1, "UF组件");
                    UFClass.UFInputParam.Add(2, "膜堆1");
                    UFClass.UFInputParam.Add(3, "膜堆2");
                    UFClass.UFInputParam.Add(4, "给水源及水质");
                    UFClass.UFInputParam.Add(5, "给水预处理");
                    UFClass.UFInputParam.Add(6, "20℃的典型通量");
                    UFClass.UFInputParam.Add(7, "20℃的最大通量");
                    UFClass.UFInputParam.Add(8, "的最大通量 " + UFClass.MinDesignTemperature.ToString() + "°C Temp");
                    UFClass.UFInputParam.Add(9, "目标瞬时通量");
                    UFClass.UFInputParam.Add(10, "UF产水回收率");

                    UFClass.UFInputParam.Add(11, "每天净产水量");
                    UFClass.UFInputParam.Add(12, "UF每天运行小时数");
                    UFClass.UFInputParam.Add(13, "设计温度(最小)");
                    UFClass.UFInputParam.Add(14, "设计温度(最大)");
                    UFClass.UFInputParam.Add(15, "系统完整性测试");
                    UFClass.UFInputParam.Add(16, "投运的RO列数");
                    UFClass.UFInputParam.Add(17, "UF列数");
                    UFClass.UFInputParam.Add(18, "每列组件数");
                    UFClass.UFInputParam.Add(19, "加热CIP溶液的时间");
                    UFClass.UFInputParam.Add(20, "每列膜堆1的数量");
                    UFClass.UFInputParam.Add(21, "每列膜堆2的数量");
                }

                // Key 0 of each table is a column header in the current language.
                if (Globals.cmbLanguage == "English")
                    UFClass.UFInputValue.Add(0, "Input Values");
                else
                    UFClass.UFInputValue.Add(0, "输入值");

                // Keys 1 to 5 and 15 take the form strings as given. The flux and volume rows (7,
                // 8, 9 and 11) are converted to display units and formatted "0.00". The remaining
                // numeric rows are stored as boxed numbers with no formatting.
                UFClass.UFInputValue.Add(1, cmbUFMod);
                UFClass.UFInputValue.Add(2, cmbRack);
                UFClass.UFInputValue.Add(3, cmbRack2);
                UFClass.UFInputValue.Add(4, cmbFeed);
                UFClass.UFInputValue.Add(5, cmbSourceQuality);
                UFClass.UFInputValue.Add(6, UFClass.RecommandedFlux);
                UFClass.UFInputValue.Add(7, UnitHelper.ToExtFlux(UFClass.MaximumFlux, UnitHelper.FluxUnit).ToString("0.00"));
                UFClass.UFInputValue.Add(8, UnitHelper.ToExtFlux(UFClass.MaxFluxAtMinTemp, UnitHelper.FluxUnit).ToString("0.00"));
                UFClass.UFInputValue.Add(9, UnitHelper.ToExtFlux(UFClass.FluxTargetInstant, UnitHelper.FluxUnit).ToString("0.00"));
                UFClass.UFInputValue.Add(10, UFClass.PermeateRecovery);
                UFClass.UFInputValue.Add(11, UnitHelper.ToExtVolume(UFClass.NetPermeateVolume, UnitHelper.VolumeUnit).ToString("0.00"));
                UFClass.UFInputValue.Add(12, UFClass.HoursPerDay);
                UFClass.UFInputValue.Add(13, UFClass.MinDesignTemperature);
                UFClass.UFInputValue.Add(14, UFClass.MaxDesignTemperature);
                UFClass.UFInputValue.Add(15, systemIntegrity);
                UFClass.UFInputValue.Add(16, UFClass.NoROTrain);
                UFClass.UFInputValue.Add(17, UFClass.NoUFTrain);
                UFClass.UFInputValue.Add(18, UFClass.NoModuleTrain);
                UFClass.UFInputValue.Add(19, UFClass.TimeForHeatingCIPSoln);
                UFClass.UFInputValue.Add(20, UFClass.Rack1SizeNoTrain);
                UFClass.UFInputValue.Add(21, UFClass.Rack2SizeNoTrain);

                string fluxUnit = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                string temperature = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit);
                string volUnit = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);

                if (Globals.cmbLanguage == "English")
                    UFClass.UFInputUnit.Add(0, "Input Unit");
                else
                    UFClass.UFInputUnit.Add(0, "输入单位");

                // Only keys 0, 6 to 15 and 19 get a unit. For the other keys, Hashtable's indexer
                // returns null.
                UFClass.UFInputUnit.Add(6, fluxUnit);
                UFClass.UFInputUnit.Add(7, fluxUnit);
                UFClass.UFInputUnit.Add(8, fluxUnit);
                UFClass.UFInputUnit.Add(9, fluxUnit);
                UFClass.UFInputUnit.Add(10, "%");
                UFClass.UFInputUnit.Add(11, volUnit);
                // These literal unit texts are identical in both languages.
                UFClass.UFInputUnit.Add(12, "Hours");
                UFClass.UFInputUnit.Add(13, temperature);
                UFClass.UFInputUnit.Add(14, temperature);
                UFClass.UFInputUnit.Add(15, "Minutes/Train/Day");

                UFClass.UFInputUnit.Add(19, "Hours");
            }
            catch (Exception excep)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show(excep.Message + " Data already existing", "Winflows UF");
                else
                    MessageBox.Show(excep.Message + " 数据已经存在", "Winflows UF");
            }
        }

        /// <summary>
        /// The outputs array must have at least 11 rows and 2 columns. Column 0 gets labels in the
        /// current language with current unit names; column 1 gets the formatted results of the
        /// last UFCalculation. Row 0 is the header row.
        /// </summary>
        public static void GetOutPuts(object[,] outputs, UFModule UFClass)
        {
            if (Globals.cmbLanguage == "English")
            {
                outputs[0, 0] = "";
                outputs[0, 1] = "All trains in operation";
                // Flux labels embed MinDesignTemperature and the current temperature and flux unit
                // names, so they change with the user's units.
                outputs[1, 0] = "Target Instantaneous Flux at " + UFClass.MinDesignTemperature.ToString()
                    + " deg." + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                outputs[2, 0] = "Calculated Net Flux at " + UFClass.MinDesignTemperature.ToString()
                    + " deg." + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                outputs[3, 0] = "Calculated Instantaneous Flux at " + UFClass.MinDesignTemperature.ToString()
                    + " deg." + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                outputs[4, 0] = "Instantaneous Factor";
                outputs[5, 0] = "Production Cycle Duration, minutes";
                outputs[6, 0] = "Instantaneous feed flow rate per plant, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                outputs[7, 0] = "Inst. feed flow rate with one train in feed flush, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                outputs[8, 0] = "Ratio Installed modules/Available space";
                outputs[9, 0] = "Working volume of CIP Tank, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                outputs[10, 0] = "Volume of break tank, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            }
            else
            {
                outputs[0, 0] = "";
                outputs[0, 1] = "所有系列都在运行";
                outputs[1, 0] = "目标瞬时通量为 " + UFClass.MinDesignTemperature.ToString()
                   + " deg." + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                outputs[2, 0] = "计算净通量为" + UFClass.MinDesignTemperature.ToString()
                   + " deg." + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                outputs[3, 0] = "计算瞬时通量为 " + UFClass.MinDesignTemperature.ToString()
                   + " deg." + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit) + ", " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flux, UnitHelper.FluxUnit);
                outputs[4, 0] = "瞬时因子";
                outputs[5, 0] = "制水周期，分钟";
                outputs[6, 0] = "每列瞬时给水流量, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                outputs[7, 0] = "一列冲洗时，每列瞬时给水流量, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
                outputs[8, 0] = "实装组件数/可用空间的比例";
                outputs[9, 0] = " CIP箱的工作容积, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
                outputs[10, 0] = "中间水箱容积, " + UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            }

            // Flux rows pass through ToExtFlux with the current flux unit before "0.00"
            // formatting. For example, 53.817 is shown as "53.82".
            double internalFlux = Convert.ToDouble(UFClass.FluxRecomMinTemp);
            outputs[1, 1] = Utility.Utilities.GetValue(UnitHelper.ToExtFlux(internalFlux, UnitHelper.FluxUnit)).ToString("0.00");

            internalFlux = Convert.ToDouble(UFClass.FluxAllNet);
            outputs[2, 1] = Utility.Utilities.GetValue(UnitHelper.ToExtFlux(internalFlux, UnitHelper.FluxUnit)).ToString("0.00"); 
            
            internalFlux = Convert.ToDouble(UFClass.FluxAllInstant);
            outputs[3, 1] = Utility.Utilities.GetValue(UnitHelper.ToExtFlux(internalFlux, UnitHelper.FluxUnit)).ToString("0.00");

            // Rows 4, 5 and 8 are a ratio, minutes and a ratio, so they are formatted without unit
            // conversion.
            outputs[4, 1] = Utility.Utilities.GetValue(UFClass.FluxAllInstantfluxAllNet).ToString("0.00");
            outputs[5, 1] = Utility.Utilities.GetValue(UFClass.MinutesCyclePermeation).ToString("0.00");
            // Flow rows use ToExtFlow and the two volume rows below use ToExtVolume, each with the
            // current unit.
            outputs[6, 1] = UnitHelper.ToExtFlow(Utility.Utilities.GetValue(UFClass.InstFeedFlowPerPlant), UnitHelper.FlowUnit).ToString("0.00");
            outputs[7, 1] = UnitHelper.ToExtFlow(Utility.Utilities.GetValue(UFClass.InstFeedFlowFlush), UnitHelper.FlowUnit).ToString("0.00");
            outputs[8, 1] = Utility.Utilities.GetValue(UFClass.RatioModuleSpaceFree).ToString("0.00");
            outputs[9, 1] = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(UFClass.VolWorkCIPTank), UnitHelper.VolumeUnit).ToString("0.00");
            outputs[10, 1] = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(UFClass.VolBWTank), UnitHelper.VolumeUnit).ToString("0.00");
        }


        public static DataTable FillDataTable(string[,] strArray)
        {
            DataTable myDataTable = new DataTable();
            if (Globals.cmbLanguage == "English")
            {
                myDataTable.Columns.Add("Variable");
                myDataTable.Columns.Add("Unit");
                myDataTable.Columns.Add("Value");
            }
            else
            {
                myDataTable.Columns.Add("可变的");
                myDataTable.Columns.Add("单位");
                myDataTable.Columns.Add("值");
            }

            // GetUpperBound(0) + 1 is the row count; for BackWash it is 8.
            for (int i = 0; i < strArray.GetUpperBound(0) + 1; i++)
            {
                DataRow myRow = myDataTable.NewRow();
                myRow[0] = strArray[i, 0];
                myRow[1] = strArray[i, 1];
                myRow[2] = Convert.ToDouble(strArray[i, 2]).ToString("0.000");
                myDataTable.Rows.Add(myRow);
            }

            return myDataTable;
        }

        /// <summary>
        /// Four-column version for the rack table. The rack 1 and rack 2 columns are copied as
        /// strings, without the numeric reformatting of the other overload.
        /// </summary>
        public static DataTable FillDataTable(int number, string[,] strArray)
        {
            DataTable myDataTable = new DataTable();

            if (Globals.cmbLanguage == "English")
            {
                myDataTable.Columns.Add("Variable");
                myDataTable.Columns.Add("Unit");
                myDataTable.Columns.Add("Rack 1");
                myDataTable.Columns.Add("Rack 2");
            }
            else
            {
                myDataTable.Columns.Add("可变的");
                myDataTable.Columns.Add("单位");
                myDataTable.Columns.Add("膜堆1");
                myDataTable.Columns.Add("膜堆2");
            }

            for (int i = 0; i < strArray.GetUpperBound(0) + 1; i++)
            {
                DataRow myRow = myDataTable.NewRow();
                myRow[0] = strArray[i, 0];
                myRow[1] = strArray[i, 1];
                myRow[2] = strArray[i, 2];
                myRow[3] = strArray[i, 3];
                myDataTable.Rows.Add(myRow);
            }
            return myDataTable;
        }

        /// <summary>
        /// Fills cb with "SELECT" followed by column 2 of each FluxTable row whose column 1 or
        /// column 6 equals str after trimming. Matches are added in table order and duplicates are
        /// kept.
        /// </summary>
        public static void FillFeedSourceQuality(string str, ComboBox cb)
        {
            cb.Items.Clear();

            DataTable myTable = new DataTable();
            myTable = MasterData.FluxTable;

            cb.Items.Add("SELECT");

            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                if (myTable.Rows[i][1].ToString().Trim() == str.Trim() || myTable.Rows[i][6].ToString().Trim() == str.Trim())
                {
                    cb.Items.Add(myTable.Rows[i][2].ToString().Trim());
                }
            }

            // "SELECT" is always added first, so this check always passes and the placeholder
            // becomes the selection.
            if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Lists "0" first, then column 16 of every UFModuleDB row whose column 0 equals str after
        /// trimming. Selecting index 0 makes "0" the initial integrity-test value.
        /// </summary>
        public static void FillIntegrityTest(string str, ComboBox cb)
        {
            cb.Items.Clear();

            DataTable myTable = new DataTable();
            myTable = MasterData.UFModuleDB;

            cb.Items.Add("0");

            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                if (myTable.Rows[i][0].ToString().Trim() == str.Trim())
                {
                    cb.Items.Add(myTable.Rows[i][16].ToString().Trim());
                }
            }

            if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Copies the typical flux, maximum flux and recovery columns of the first FluxTable row
        /// whose column 2 matches str into the ref strings. With no match, the caller's strings
        /// keep their previous values.
        /// </summary>
        public static void FillTypicalMaxFluxValue(string str, ref string txtTypical, ref string txtMax, ref string rec)

        {
            DataTable myTable = new DataTable();
            myTable = MasterData.FluxTable;

            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                if (myTable.Rows[i][2].ToString().Trim() == str.Trim())
                {
                    txtTypical = myTable.Rows[i]["TypicalFlux20degCgfd"].ToString();
                    txtMax = myTable.Rows[i]["fluxMax20degCgfd"].ToString();
                   
                    rec = myTable.Rows[i]["Recovery"].ToString();
                    // The first matching row wins; later rows with the same key are ignored.
                    break;
                }
            }
        }

        /// <summary>
        /// Fills column col (2 for rack 1, 3 for rack 2) of UFClass.RackAndModule from the first
        /// dtRack row whose column 0 equals rack. It writes only to UFClass, not to the instance it
        /// is called on. If no row matches, that column keeps its old values.
        /// </summary>
        public void FillRackValues(int rack, DataTable dtRack, int col, short unitVal, UFModule UFClass)
        {

            DataTable myTable = new DataTable();
            myTable = dtRack;
            string strNew = string.Empty;
            double dblNew = 0.0;
            try
            {
                for (int i = 0; i < myTable.Rows.Count; i++)
                {

                    if (myTable.Rows[i][0].ToString().Trim() == rack.ToString().Trim())
                    {
                        // Max modules per rack is copied through GetValue and ToString, with no
                        // unit conversion.
                        UFClass.RackAndModule[0, col] = Utility.Utilities.GetValue(myTable.Rows[i]["MaxModulesRack"]).ToString();

                        // Each holdup is read in unit code unitVal, passed through ToIntVolume,
                        // then re-expressed in the current display volume unit with three
                        // decimals.
                        dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable.Rows[i]["HoldUpFeed"].ToString()), unitVal);
                        strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString("0.000");
                        UFClass.RackAndModule[1, col] = strNew.ToString();

                        dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable.Rows[i]["HoldUpPerm"].ToString()), unitVal);
                        strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString("0.000");
                        UFClass.RackAndModule[2, col] = strNew.ToString();

                        dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable.Rows[i]["HoldUpWaste"].ToString()), unitVal);
                        strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString("0.000");
                        UFClass.RackAndModule[3, col] = strNew.ToString();

                        dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable.Rows[i]["HoldUpAir"].ToString()), unitVal);
                        strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString("0.000");
                        UFClass.RackAndModule[4, col] = strNew.ToString();
                        break;
                    }
                }
            }
            catch (Exception )
            {
                // A failure partway through leaves the rows already written in place. The
                // OK/Cancel choice of the message box is not used.
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Rack data is not loading properly", "Winflows UF", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
                else
                    MessageBox.Show("膜堆数据加载不正确", "Winflows UF", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);

            }
        }


        /// <summary>
        /// Value will be initialized with Database
        /// </summary>
        /// <param name="backWash"></param>
        /// <param name="maintainCleaning"></param>
        /// <param name="cleanSoulution"></param>
        /// <param name="rack"></param>
        /// <param name="recoveryCln"></param>
        /// <param name="SelctedModule"></param>
        public static void InitializeDatabaseValues(string[,] backWash, string[,] maintainCleaning,
            string[,] cleanSoulution, string[,] rack, string[,] recoveryCln, string[,] arrModule, string SelctedModule, UFModule UFClass)
        {
            // Writes into the arrays passed in, taking defaults from the first UFModuleDB row
            // whose column 0 equals SelctedModule. It returns after that row; with no matching
            // row, none of the arrays change.
            DataTable myTable1 = new DataTable();
            DataTable myTable2 = new DataTable();

            myTable1 = MasterData.UFModuleDB;
            myTable2 = MasterData.Rack;

            double dblNew = 0.0;
            string strNew = string.Empty;

            for (int i = 0; i < myTable1.Rows.Count; i++)
            {
                if (myTable1.Rows[i][0].ToString().Trim() == SelctedModule.Trim())
                {

                    #region Backwash
                    /*** Initialization for Backwash ***/

                    dblNew = UnitHelper.ToIntPres(Utility.Utilities.GetValue(UFClass.PressureATM), 3);
                    // Atmospheric pressure comes from UFClass.PressureATM rather than the table.
                    // It is read with unit code 3 and shown in the current pressure unit.
                    strNew = UnitHelper.ToExtPres(Utility.Utilities.GetValue(dblNew), UnitHelper.PresUnit).ToString();

                    backWash[0, 2] = strNew.ToString();


                    // Backpressure is read from the table with unit code 1 and shown in the
                    // current pressure unit.
                    dblNew = UnitHelper.ToIntPres(Utility.Utilities.GetValue(myTable1.Rows[i]["backPressureAir"].ToString()), 
                        1);
                    strNew = UnitHelper.ToExtPres(Utility.Utilities.GetValue(dblNew), UnitHelper.PresUnit).ToString();
                    backWash[1, 2] = strNew.ToString();

                    // The air rate and the second counts are copied as raw table text, matching
                    // their fixed ft3/min and s units.
                    backWash[2, 2] = myTable1.Rows[i]["ft3PerMinuteAndModuleAeration"].ToString();

                    // Backwash and flush flows per module are read with unit code 5 and shown in
                    // the current flow unit.
                    dblNew = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(myTable1.Rows[i]["flowModuleBW"].ToString()), 
                        5);
                    strNew =  UnitHelper.ToExtFlow(Utility.Utilities.GetValue( dblNew),UnitHelper.FlowUnit).ToString();
 
                    backWash[3, 2] = strNew;

                    backWash[4, 2] = myTable1.Rows[i]["secondsBackpulseBW"].ToString();

                    dblNew = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(myTable1.Rows[i]["flowModuleFeedflush"].ToString()),
                        5);
                    strNew = UnitHelper.ToExtFlow(Utility.Utilities.GetValue(dblNew), UnitHelper.FlowUnit).ToString();
                    backWash[5, 2] = strNew.ToString();

                    backWash[6, 2] = myTable1.Rows[i]["secondsFeedFlushBW"].ToString();

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        // Rule used for every saved field below: take the UFClass value only when
                        // a saved UFModule row exists, that row's column for the field is not
                        // DBNull, and UFClass.UFModules equals SelctedModule. Otherwise the
                        // module's table default is used.
                        if (WinflowsData.UFModule.Rows[0]["SecondsAddBW"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            backWash[7, 2] = myTable1.Rows[i]["secondsAddBW"].ToString();
                        else
                            backWash[7, 2] = UFClass.SecondsAddBW.ToString();
                    }
                    else
                    {

                        backWash[7, 2] = myTable1.Rows[i]["secondsAddBW"].ToString();
                    }

                    #endregion

                    #region  For CIP Temperature

                    // CIP temperature is converted here, before the checks below, so that strNew
                    // holds it when maintainCleaning[6, 2] falls back to the table default.
                    dblNew = UnitHelper.ToIntTemp(Utility.Utilities.GetValue(myTable1.Rows[i]["tempCIP"]), 2);
                    strNew = UnitHelper.ToExtTemp(Utility.Utilities.GetValue(dblNew), UnitHelper.TempUnit).ToString();
                   
                    #endregion
                    
                    #region Maintainance Cleaning

                    /*** Initialization for Maintainance Cleaning ***/

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if(WinflowsData.UFModule.Rows[0]["TempCIP"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                        {
                            maintainCleaning[6, 2] = strNew.ToString();

                        }
                        else
                            maintainCleaning[6, 2] = UnitHelper.ToExtTemp(Utility.Utilities.GetValue(UFClass.TempCIP),
                                UnitHelper.TempUnit).ToString();
                        
                    }
                    else
                        maintainCleaning[6, 2] = strNew.ToString();
                    

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if(WinflowsData.UFModule.Rows[0]["NoPerWkNaOClMC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            maintainCleaning[0, 2] = myTable1.Rows[i]["numberPerWeekNaOClMC"].ToString();
                        else
                            maintainCleaning[0, 2] = UFClass.NumberPerWeekNaOClMC.ToString();
                    }
                    else
                    {
                        maintainCleaning[0, 2] = myTable1.Rows[i]["numberPerWeekNaOClMC"].ToString();

                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["NoPerWkCitAcidMC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            maintainCleaning[1, 2] = myTable1.Rows[i]["numberPerWeekCitAcidMC"].ToString();
                        else
                            maintainCleaning[1, 2] = UFClass.NumberPerWeekCitAcidMC.ToString();
                    }
                    else
                    {
                        maintainCleaning[1, 2] = myTable1.Rows[i]["numberPerWeekCitAcidMC"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["MinutesMC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            maintainCleaning[2, 2] = myTable1.Rows[i]["minutesMC"].ToString();
                        else
                            maintainCleaning[2, 2] = UFClass.MinutesMC.ToString();
                    }
                    else
                    {
                        maintainCleaning[2, 2] = myTable1.Rows[i]["minutesMC"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["MgPerLNaOClMC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            maintainCleaning[7, 2] = myTable1.Rows[i]["mgPerLNaOClMC"].ToString();
                        else
                            maintainCleaning[7, 2] = UFClass.MgPerLNaOClMC.ToString();
                    }
                    else
                    {
                        maintainCleaning[7, 2] = myTable1.Rows[i]["mgPerLNaOClMC"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["MgPerLCitAcidMC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            maintainCleaning[8, 2] = myTable1.Rows[i]["mgPerLCitAcidMC"].ToString();
                        else
                            maintainCleaning[8, 2] = UFClass.MgPerLCitAcidMC.ToString();
                    }
                    else
                    {

                        maintainCleaning[8, 2] = myTable1.Rows[i]["mgPerLCitAcidMC"].ToString();
                        
                    }

                    // Flow per module during MC always comes from the table; it has no saved
                    // column to prefer.
                    dblNew = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(myTable1.Rows[i]["flowModuleMC"]), 5);
                    strNew = UnitHelper.ToExtFlow(Utility.Utilities.GetValue(dblNew), UnitHelper.FlowUnit).ToString();

                    maintainCleaning[3, 2] = strNew.ToString();
                    
                    /// For CIP Units
                    dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable1.Rows[i]["minLiquidVolInCIPTank"].ToString()), 3);
                    // The minimum CIP tank volume is read with unit code 3. Its saved alternative
                    // is UFClass.VolCIPTank, which UFCalculation sets to this same minimum volume.
                    strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString();


                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["minLiquidVolInCIPTank"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                        {
                            maintainCleaning[5, 2] = strNew.ToString();
                        }

                        else
                            maintainCleaning[5, 2] = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(UFClass.VolCIPTank), UnitHelper.VolumeUnit).ToString();
                    }
                    else maintainCleaning[5, 2] = strNew.ToString();

                    // Pipe holdup follows the same pattern: table value with unit code 3, or the
                    // saved HoldUpCIPPipe shown in the current volume unit.
                    dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable1.Rows[i]["holdupCIPPipe"].ToString()), 3);
                    strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString();

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["HoldUpCIPPipe"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            maintainCleaning[4, 2] = strNew.ToString();
                        else
                            maintainCleaning[4, 2] = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(UFClass.HoldUpCIPPipe), UnitHelper.VolumeUnit).ToString();
                    }
                    else
                    {
                        maintainCleaning[4, 2] = strNew.ToString();
                    }
                    #endregion



                    #region Cleaning Soulution

                    /*** Initialization for Cleaning Soulution ***/

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        // Column names must match the table exactly, including the "%" in
                        // "wt%NaOCl". The DataRow indexer throws ArgumentException for an unknown
                        // column.
                        if (WinflowsData.UFModule.Rows[0]["WtNaOCl"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            cleanSoulution[0, 2] = myTable1.Rows[i]["wt%NaOCl"].ToString();
                        else
                            cleanSoulution[0, 2] = UFClass.WtNaOCl.ToString();
                    }
                    else
                    {

                        cleanSoulution[0, 2] = myTable1.Rows[i]["wt%NaOCl"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["WtCitAcid"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            cleanSoulution[1, 2] = myTable1.Rows[i]["wt%CitAcid"].ToString();
                        else
                            cleanSoulution[1, 2] = UFClass.WtCitAcid.ToString();
                    }
                    else
                    {

                        cleanSoulution[1, 2] = myTable1.Rows[i]["wt%CitAcid"].ToString();
                        
                    }


                    #endregion


                    #region Recovery Cleaning

                    /*** Initialization for Recovery Cleaning ***/

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        // The table column name contains a space, "numberPer YrNaOClRC", while the
                        // saved column is "NumberPerYrNaOClRC". Each name must stay exactly as
                        // written for its own table.
                        if (WinflowsData.UFModule.Rows[0]["NumberPerYrNaOClRC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            recoveryCln[0, 2] = myTable1.Rows[i]["numberPer YrNaOClRC"].ToString();
                        else
                            recoveryCln[0, 2] = UFClass.NumberPerYrNaOClRC.ToString();
                    }
                    else
                    {

                        recoveryCln[0, 2] = myTable1.Rows[i]["numberPer YrNaOClRC"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["NumberPerYrCitAcidRC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            recoveryCln[1, 2] = myTable1.Rows[i]["numberPer YrCitAcidRC"].ToString();
                        else
                            recoveryCln[1, 2] = UFClass.NumberPerYrCitAcidRC.ToString();
                    }
                    else
                    {

                        recoveryCln[1, 2] = myTable1.Rows[i]["numberPer YrCitAcidRC"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["MgPerLNaOClRC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            recoveryCln[2, 2] = myTable1.Rows[i]["mgPerLNaOClRC"].ToString();
                        else
                            recoveryCln[2, 2] = UFClass.MgPerLNaOClRC.ToString();
                    }
                    else
                    {

                        recoveryCln[2, 2] = myTable1.Rows[i]["mgPerLNaOClRC"].ToString();
                        
                    }

                    // For Initial load
                    if (WinflowsData.UFModule.Rows.Count > 0)
                    {
                        if (WinflowsData.UFModule.Rows[0]["MgPerLCitAcidRC"] == System.DBNull.Value || UFClass.UFModules != SelctedModule)
                            recoveryCln[3, 2] = myTable1.Rows[i]["mgPerLCitAcidRC"].ToString();
                        else
                            recoveryCln[3, 2] = UFClass.MgPerLCitAcidRC.ToString();
                    }
                    else
                    {

                        recoveryCln[3, 2] = myTable1.Rows[i]["mgPerLCitAcidRC"].ToString();
                        
                    }

                    #endregion

                    /// For UF Rack and Modules
                    arrModule[0, 2] = myTable1.Rows[i]["areaModule"].ToString();

                    // Module rows always come from the table. Holdups are read with unit code 3,
                    // the max temperature with code 2 and the pressures with code 1, each then
                    // shown in the current units.
                    dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable1.Rows[i]["holdupFeedModule"].ToString()), 3);
                    strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString();
                    arrModule[1, 2] = strNew;

                    dblNew = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(myTable1.Rows[i]["holdupTotModule"].ToString()), 3);
                    strNew = UnitHelper.ToExtVolume(Utility.Utilities.GetValue(dblNew), UnitHelper.VolumeUnit).ToString();
                    arrModule[2, 2] = strNew;

                    dblNew = UnitHelper.ToIntTemp(Utility.Utilities.GetValue(myTable1.Rows[i]["tempModuleMax"]), 2);
                    strNew = UnitHelper.ToExtTemp(Utility.Utilities.GetValue(dblNew), UnitHelper.TempUnit).ToString();
                    arrModule[3, 2] = strNew;

                    dblNew = UnitHelper.ToIntPres(Utility.Utilities.GetValue(myTable1.Rows[i]["pressureGageMax"].ToString()), 
                        1);
                    strNew = UnitHelper.ToExtPres(Utility.Utilities.GetValue(dblNew), UnitHelper.PresUnit).ToString();

                    arrModule[4, 2] = strNew;

                    dblNew = UnitHelper.ToIntPres(Utility.Utilities.GetValue(myTable1.Rows[i]["pressureTMPMax"].ToString()),
                        1);
                    strNew = UnitHelper.ToExtPres(Utility.Utilities.GetValue(dblNew), UnitHelper.PresUnit).ToString();

                    arrModule[5, 2] = strNew;
                    
                    // Stops at the first matching module row, so later rows with the same name are
                    // never read.
                    return;
                }
            }
        }


        /// <summary>
        /// Validate the key in the textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void NumericValidation(object sender, KeyPressEventArgs e)
        {
            // KeyPress handler that marks as handled, and so drops, any key that is not a digit,
            // Backspace or the first character of Globals.DecimalChar. A minus sign is therefore
            // rejected, while char.IsNumber also admits non-ASCII numeric characters.
            if (!char.IsNumber(e.KeyChar) & (e.KeyChar != (char)Keys.Back) & (e.KeyChar != Globals.DecimalChar.ToCharArray()[0]))
                e.Handled = true;

            // A second decimal separator is dropped. The sender must be a TextBox, because "as"
            // yields null otherwise and reading Text would throw.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;

            // Escape undoes the last edit, then ClearUndo empties the undo buffer.
            if (e.KeyChar == (Char)Keys.Escape)
            {
                (sender as TextBox).Undo();
                (sender as TextBox).ClearUndo();
            }
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Initialization for class variables 
        /// </summary>
        public void InitializeClassVariables()
        {
            // Column 3 of the first UFModuleDB row supplies both MaxDesignTemperature and
            // DefaultMaxTEmp when it is not DBNull. Rows[0] throws if the table is empty, so
            // master data must be loaded before any UFModule is built.
            if (MasterData.UFModuleDB.Rows[0][3] != System.DBNull.Value)
                MaxDesignTemperature = Convert.ToDouble(MasterData.UFModuleDB.Rows[0][3]);

            if (MasterData.UFModuleDB.Rows[0][3] != System.DBNull.Value)
                DefaultMaxTEmp = Convert.ToDouble(MasterData.UFModuleDB.Rows[0][3]);

            // Defaults: atmospheric pressure 1, rack ids 1 and 0, one RO train and one UF train,
            // two type-1 racks per train, 24 operating hours, and a minimum design temperature of
            // 6.
            PressureATM = 1;
            Rack = 1;
            Rack2 = 0;
            NoROTrain = 1;
            NoUFTrain = 1;
            ModuleMaxSite = 0.0;
            NoModuleTrain = 0;
            Rack1SizeNoTrain = 2;
            Rack2SizeNoTrain = 0;

            FeedSourceQuality = 0;
            RecommandedFluxValue = 0;
            MaximumFlux = 0;
            NetPermeateVolume = 0;
            HoursPerDay = 24;
            MinDesignTemperature = 6;
            NoOfTrains = 0;
        }

        public bool UFCalculation(string NetPermeateVolume, string NoOfUFTrain, string NoOfModulesTrain, string MinDesignTemp, 
            string MaxDesignTemp, string HoursPerDay, string NoOfTrains, string TimeForHeatingCIP, string SystemIntegrityTest, 
            string UFPermeateRecovery, string TypicalFlux, string MaxFlux, string Rack1Train, string Rack2Train, UFModule UFClass) 
        {
            // Only the exact strings "0" and "0.00" are rejected; any other text goes on to the
            // calculation.
            if ((NetPermeateVolume.ToString() == "0") || (NetPermeateVolume.ToString() == "0.00"))
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Net permeate volume per day can not be zero.", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("每天的净产水不能为零。.", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // Modules and racks
            double modPerTrain = Utility.Utilities.GetValue(NoOfModulesTrain);
            double maxModRack1 = Utility.Utilities.GetValue(UFClass.RackAndModule[0, 2]); //Number of modules in rack 1
            double maxModRack2 = Utility.Utilities.GetValue(UFClass.RackAndModule[0, 3]); //Number of modules in rack 2
            // Module sites per train. For example, 2 racks of 12 plus 0 racks of 12 gives 24,
            // which later divides modules per train for the space ratio.
            double rackXmaxMod = Utility.Utilities.GetValue(Rack1Train) * maxModRack1 + Utility.Utilities.GetValue(Rack2Train) * maxModRack2;

            // Temperatures and temperature correction factor
            double tempMinInt = UnitHelper.ToIntTemp(Utility.Utilities.GetValue(MinDesignTemp), UnitHelper.TempUnit);
            double tempMaxInt = UnitHelper.ToIntTemp(Utility.Utilities.GetValue(MaxDesignTemp), UnitHelper.TempUnit);
            // Temperature correction factor. At 20 the denominator is 1.784 - 1.15 + 0.44 - 0.08 =
            // 0.994, so the factor is 1.0. At 6 it is 0.994 / 1.4764, about 0.673. It scales the
            // typical flux further down.
            double tcfUF = 0.994 / (1.784 - 0.0575 * tempMinInt + 0.0011 * Math.Pow(tempMinInt, 2.0) - Math.Pow(10.0, -5.0) * Math.Pow(tempMinInt, 3.0));

            // Net flows and fluxes
            double netPermeateVol = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(NetPermeateVolume), UnitHelper.VolumeUnit);
            double hoursOperation = Utility.Utilities.GetValue(HoursPerDay);
            // Net flow per operating hour; for example, 1000 per day over 20 hours gives 50.
            double flowNetPerHour = netPermeateVol / hoursOperation;
            double trains = Utility.Utilities.Validate(NoOfTrains);
            double moduleAreaFt2 = Utility.Utilities.GetValue(UFClass.Module[0, 2]);
            // 0.09290304 is the square metres in one square foot, so a 500 ft2 module is 46.45 m2.
            double moduleAreaM2 = moduleAreaFt2 * 0.09290304;

            // Example: 50 / 10 modules / 2 trains / 46.45 m2 × 1000 gives about 53.82, converted
            // with flux code 2 into this instance's FluxAllNet.
            double fluxNetAll = flowNetPerHour / modPerTrain / trains / moduleAreaM2 * 1000.0;
            FluxAllNet = UnitHelper.ToIntFlux(fluxNetAll, 2);
            // The same net flow shared by one train fewer. With 2 trains the divisor is 1, giving
            // about 107.6 in the example.
            double fluxNetIdle = flowNetPerHour / modPerTrain / (trains - 1.0) / moduleAreaM2 * 1000.0;
            flux1idleNet = UnitHelper.ToIntFlux(fluxNetIdle, 2);

            // Aeration
            double airRateModule = Utility.Utilities.GetValue(UFClass.BackWash[2, 2]);
            double backPressure = Convert.ToDouble(UFClass.BackWash[1, 2]);
            backPressure = UnitHelper.ToIntPres(Utility.Utilities.GetValue(backPressure), UnitHelper.PresUnit);
            double pressureAtm = Convert.ToDouble(UFClass.BackWash[0, 2]);
            pressureAtm = UnitHelper.ToIntPres(Utility.Utilities.GetValue(pressureAtm), UnitHelper.PresUnit);
            // Scales the air rate by absolute over atmospheric pressure and by 293.15 over the
            // mean design temperature in kelvin. For example, 10 × 20 modules × (0.5 + 1) / 1 ×
            // 293.15 / 293.15 gives 300.
            double airFlowTrain = airRateModule * modPerTrain * (backPressure + pressureAtm) / pressureAtm * 293.15 / (273.15 + (tempMinInt + tempMaxInt) / 2.0);

            // Backwash and feed flush
            double flowModuleBW = Convert.ToDouble(UFClass.BackWash[3, 2]);
            flowModuleBW = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(flowModuleBW), UnitHelper.FlowUnit);
            // The flow is taken into internal units with the current flow unit, then re-expressed
            // with fixed unit code 14 through a string round trip. All train flows below use that
            // unit.
            flowModuleBW = Convert.ToDouble(UnitHelper.ToExtFlow(Utility.Utilities.GetValue(flowModuleBW), 14).ToString());
            double flowTrainBW = flowModuleBW * modPerTrain;

            double flowModuleFlush = Convert.ToDouble(UFClass.BackWash[5, 2]);
            flowModuleFlush = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(flowModuleFlush), UnitHelper.FlowUnit);
            flowModuleFlush = Convert.ToDouble(UnitHelper.ToExtFlow(Utility.Utilities.GetValue(flowModuleFlush), 14).ToString());
            double flowTrainFlush = flowModuleFlush * modPerTrain;

            double secondsBackpulse = Convert.ToDouble(UFClass.BackWash[4, 2]);
            // Backpulse volume per train: flow times seconds over 3600. For example, 100 × 60 /
            // 3600 gives about 1.667.
            double volTrainBW = flowTrainBW * secondsBackpulse / 3600.0;
            double secondsFeedFlush = Convert.ToDouble(UFClass.BackWash[6, 2]);
            // Flush volume per train uses the per-module flush flow times seconds over 3600, times
            // modules per train.
            double volTrainFlush = flowModuleFlush * secondsFeedFlush / 3600.0 * modPerTrain;
            double volTrainPerBW = volTrainBW + volTrainFlush;

            // Break tank volume: net volume per operating minute times the MC minutes (row 2)
            // times the safety factor (row 9). For example, 1000 / 1200 × 60 × 1.2 gives 60.
            double volBreakTank = netPermeateVol / (hoursOperation * 60.0) * Convert.ToDouble(UFClass.MaintainanceCleaning[2, 2]) * Convert.ToDouble(UFClass.MaintainanceCleaning[9, 2]);

            // Maintenance cleaning flow
            double flowModuleMC = Convert.ToDouble(UFClass.MaintainanceCleaning[3, 2]);
            flowModuleMC = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(flowModuleMC), UnitHelper.FlowUnit);
            flowModuleMC = Convert.ToDouble(UnitHelper.ToExtFlow(Utility.Utilities.GetValue(flowModuleMC), 14).ToString());
            // Recirculation flow per train during maintenance cleaning, from the per-module flow
            // in unit code 14.
            double flowTrainMC = flowModuleMC * modPerTrain;

            // Header and module holdups
            double feedHeader1 = Convert.ToDouble(UFClass.RackAndModule[1, 2]);
            feedHeader1 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(feedHeader1), UnitHelper.VolumeUnit);
            double feedHeader2 = Convert.ToDouble(UFClass.RackAndModule[1, 3]);
            feedHeader2 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(feedHeader2), UnitHelper.VolumeUnit);
            double drainHoldup = Convert.ToDouble(UFClass.Module[1, 2]);
            drainHoldup = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(drainHoldup), UnitHelper.VolumeUnit);
            double wasteHeader1 = Convert.ToDouble(UFClass.RackAndModule[3, 2]);
            wasteHeader1 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(wasteHeader1), UnitHelper.VolumeUnit);
            double wasteHeader2 = Convert.ToDouble(UFClass.RackAndModule[3, 3]);
            wasteHeader2 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(wasteHeader2), UnitHelper.VolumeUnit);
            double permHeader1 = Convert.ToDouble(UFClass.RackAndModule[2, 2]);
            permHeader1 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(permHeader1), UnitHelper.VolumeUnit);
            double permHeader2 = Convert.ToDouble(UFClass.RackAndModule[2, 3]);
            permHeader2 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(permHeader2), UnitHelper.VolumeUnit);
            double airHeader1 = Convert.ToDouble(UFClass.RackAndModule[4, 2]);
            airHeader1 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(airHeader1), UnitHelper.VolumeUnit);
            double airHeader2 = Convert.ToDouble(UFClass.RackAndModule[4, 3]);
            airHeader2 = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(airHeader2), UnitHelper.VolumeUnit);

            // Module holdup is read from column 14 of the first UFModuleDB row with unit code 3,
            // not from Module[2, 2].
            double holdupModule = Convert.ToDouble(MasterData.UFModuleDB.Rows[0][14]);
            holdupModule = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(holdupModule), 3);
            double holdupCIPPipe = Convert.ToDouble(UFClass.MaintainanceCleaning[4, 2]);
            holdupCIPPipe = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(holdupCIPPipe), UnitHelper.VolumeUnit);
            double naOClMCPerWeek = Convert.ToDouble(UFClass.MaintainanceCleaning[0, 2]);
            double minVolCIPTank = Convert.ToDouble(UFClass.MaintainanceCleaning[5, 2]);
            minVolCIPTank = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(minVolCIPTank), UnitHelper.VolumeUnit);
            double citAcidMCPerWeek = Utility.Utilities.GetValue(UFClass.MaintainanceCleaning[1, 2]);

            double racks1PerTrain = Convert.ToDouble(Rack1Train);
            double racks2PerTrain = Convert.ToDouble(Rack2Train);

            // CIP and maintenance cleaning volumes
            double volCIPTrain = holdupModule * modPerTrain + holdupCIPPipe + minVolCIPTank + racks1PerTrain * (feedHeader1 + wasteHeader1) + racks2PerTrain * (feedHeader2 + wasteHeader2);
            // Drain volume counts the module holdup plus drain holdup for every module, and the
            // feed and waste headers twice.
            double volDrainTrain = modPerTrain * (holdupModule + drainHoldup) + 2.0 * (racks1PerTrain * (feedHeader1 + wasteHeader1) + racks2PerTrain * (feedHeader2 + wasteHeader2));
            // Rinse volume is the drain volume plus one backpulse, minus the module holdup and the
            // single-counted headers.
            double volRinseTrain = volDrainTrain + volTrainBW - modPerTrain * holdupModule - racks1PerTrain * (feedHeader1 + wasteHeader1) - racks2PerTrain * (feedHeader2 + wasteHeader2);
            double volWasteMCTrain = volCIPTrain + volTrainBW + volDrainTrain - volRinseTrain;
            // Average daily cleaning volume. For example, (2 + 3) × 2 trains × (3 + 1) cleanings
            // per week / 7 gives about 5.71.
            double volMCAll = (volRinseTrain + volWasteMCTrain) * trains * (naOClMCPerWeek + citAcidMCPerWeek) / 7.0;
            double volMCIdle = (volRinseTrain + volWasteMCTrain) * (trains - 1.0) * (naOClMCPerWeek + citAcidMCPerWeek) / 7.0;

            // Working CIP volume includes all four header volumes of both rack types, then a fixed
            // factor of 1.2 rather than the row 9 safety factor.
            double volWorkCIP = (modPerTrain * holdupModule + racks1PerTrain * (feedHeader1 + permHeader1 + wasteHeader1 + airHeader1) + racks2PerTrain * (feedHeader2 + permHeader2 + wasteHeader2 + airHeader2) + holdupCIPPipe + minVolCIPTank) * 1.2;

            // CIP heater
            double hoursHeating = Convert.ToDouble(TimeForHeatingCIP.ToString());
            double tempCIPInt = Convert.ToDouble(UFClass.MaintainanceCleaning[6, 2]);
            tempCIPInt = UnitHelper.ToIntTemp(Utility.Utilities.GetValue(tempCIPInt), UnitHelper.TempUnit);
            // 4184 is the specific heat of water in J/(kg·K). The temperature rise runs from the
            // minimum design temperature to the CIP temperature. For example, 2 × 1000 × 4184 ×
            // (35 - 6) / 7200 / 0.99 / 1000 gives about 34.04.
            double heaterPower = volWorkCIP * 1000.0 * 4184.0 * (tempCIPInt - tempMinInt) / (hoursHeating * 3600.0) / 0.99 / 1000.0;

            // NaOCl consumption
            double wtNaOCl = Utility.Utilities.GetValue(UFClass.CleaningSoulution[0, 2]);
            // NaOCl density as a polynomial in wt%. At 12 wt% it is 1 + 0.26916 - 0.07632 =
            // 1.19284.
            double densityNaOCl = 1.0 + 0.02243 * wtNaOCl - 0.00053 * Math.Pow(wtNaOCl, 2.0);
            double mgPerLNaOClMC = Utility.Utilities.GetValue(UFClass.MaintainanceCleaning[7, 2]);
            // Yearly MC volume: tank volume times dose, divided by strength and density, times
            // cleanings per week, 52 weeks and trains, divided by 10000 to pair mg/L with wt%.
            double volNaOClMC = volCIPTrain * mgPerLNaOClMC / wtNaOCl / densityNaOCl * naOClMCPerWeek * 52.0 * trains / 10000.0;
            double mgPerLNaOClRC = Utility.Utilities.GetValue(UFClass.RecoveryCleaning[2, 2]);
            double naOClRCPerYear = Utility.Utilities.GetValue(UFClass.RecoveryCleaning[0, 2]);
            // Recovery cleanings are counted per year, so there is no factor of 52 here.
            double volNaOClRC = volCIPTrain * mgPerLNaOClRC / wtNaOCl / densityNaOCl * naOClRCPerYear * trains / 10000.0;
            double volNaOClTotal = volNaOClMC + volNaOClRC;

            // Citric acid consumption
            double wtCitAcid = Utility.Utilities.GetValue(UFClass.CleaningSoulution[1, 2]);
            double mgPerLCitAcidMC = Utility.Utilities.GetValue(UFClass.MaintainanceCleaning[8, 2]);
            double mgPerLCitAcidRC = Utility.Utilities.GetValue(UFClass.RecoveryCleaning[3, 2]);
            double citAcidRCPerYear = Utility.Utilities.GetValue(UFClass.RecoveryCleaning[1, 2]);
            // At 50 wt%, 1 / (0.02 - 0.01) gives 100. A strength of 100 makes the divisor zero and
            // the ratio infinite.
            double ratioCitAcid = 1.0 / (1.0 / wtCitAcid - 0.01);
            // With a ratio of 100, the density is 200 / (64.851 + 100.170), about 1.212.
            double densityCitAcid = (ratioCitAcid + 100.0) / (ratioCitAcid / 1.542 + 100.17028949213663);
            double volCitAcidMC = volCIPTrain * mgPerLCitAcidMC / wtCitAcid / densityCitAcid * citAcidMCPerWeek * 52.0 * trains / 10000.0;
            double volCitAcidRC = volCIPTrain * mgPerLCitAcidRC / wtCitAcid / densityCitAcid * citAcidRCPerYear * trains / 10000.0;
            double volCitAcidTotal = volCitAcidMC + volCitAcidRC;

            // Production cycle
            double minutesIntegrity = Utility.Utilities.GetValue(SystemIntegrityTest);
            double minutesMCTrain = Convert.ToDouble(UFClass.MaintainanceCleaning[2, 2]);
            // Operating minutes left after the integrity test and one MC. For example, 1200 - 15 -
            // 60 gives 1125.
            double minutesAvailable = hoursOperation * 60.0 - minutesIntegrity - minutesMCTrain;
            double recovery = Utility.Utilities.GetValue(UFPermeateRecovery);
            // Recovery is a percentage. Daily waste is net volume / recovery × (100 - recovery),
            // minus the MC volume: 1000 / 95 × 5 - 5.71 gives about 46.92. A recovery of 0 gives
            // infinity.
            double volWasteBWAll = flowNetPerHour * hoursOperation / recovery * (100.0 - recovery) - volMCAll;
            double volWasteBWIdle = flowNetPerHour * hoursOperation / recovery * (100.0 - recovery) - volMCIdle;
            // Backwashes per train per day: 46.92 / 2 trains / 2.5 per backwash gives about 9.38.
            double backwashesAll = volWasteBWAll / trains / volTrainPerBW;
            double backwashesIdle = volWasteBWIdle / (trains - 1.0) / volTrainPerBW;
            double secondsAddBW = Convert.ToDouble(UFClass.BackWash[7, 2]);
            // Permeation minutes per cycle: available minutes per backwash, minus the backwash
            // downtime in minutes. For example, 1125 / 9.38 - (60 + 30 + 30) / 60 gives about
            // 117.9.
            double minutesCycleAll = minutesAvailable / backwashesAll - (secondsBackpulse + secondsFeedFlush + secondsAddBW) / 60.0;
            double minutesCycleIdle = minutesAvailable / backwashesIdle - (secondsBackpulse + secondsFeedFlush + secondsAddBW) / 60.0;
            // Example: 9.38 × 117.9 / 1440 gives about 0.768 of the day on line.
            double onLineAll = backwashesAll * minutesCycleAll / 1440.0;
            double onLineIdle = backwashesIdle * minutesCycleIdle / 1440.0;

            double volPermBWAll = backwashesAll * volTrainBW * trains;
            double volPermBWIdle = backwashesIdle * volTrainBW * (trains - 1.0);
            double volFeedFlushAll = backwashesAll * volTrainFlush * trains;
            double volFeedAll = volMCAll + flowNetPerHour * hoursOperation + volFeedFlushAll + volPermBWAll;
            // Recovery as net permeate over total feed, where feed is MC volume, net permeate,
            // flush volume and backwash permeate.
            double recoveryAll = flowNetPerHour * hoursOperation / volFeedAll;

            // Instantaneous fluxes and flows
            double fluxInstAll = (flowNetPerHour * hoursOperation + volPermBWAll + volMCAll) / trains / modPerTrain / moduleAreaM2 / onLineAll / hoursOperation * 1000.0;
            // Gross permeate (net plus backwash permeate plus MC), per train, per module, per m2
            // and per on-line hour, converted with flux code 2.
            fluxAllInstant = UnitHelper.ToIntFlux(fluxInstAll, 2);
            double fluxInstIdle = (flowNetPerHour * hoursOperation + volPermBWIdle + volMCIdle) / (trains - 1.0) / modPerTrain / moduleAreaM2 / onLineIdle / hoursOperation * 1000.0;
            flux1idleInstant = UnitHelper.ToIntFlux(fluxInstIdle, 2);

            // Per-train instantaneous flow is recovered from the flux by multiplying back by
            // module count and area.
            double flowTrainInstant = fluxInstAll * modPerTrain * moduleAreaM2 / 1000.0;
            double flowTotalInstant = flowTrainInstant * trains;
            // Feed flow while one train flushes: all other trains permeating plus that train's
            // flush flow.
            double flowFlushInstant = flowTrainInstant * (trains - 1.0) + flowTrainFlush;

            // The typical flux at 20 is scaled by the correction factor, then brought into
            // internal units with the current flux unit.
            double fluxRecomMin = Utility.Utilities.GetValue(TypicalFlux) * tcfUF;
            fluxRecomMin = UnitHelper.ToIntFlux(Utility.Utilities.GetValue(fluxRecomMin), UnitHelper.FluxUnit);

            // Zero module sites give infinity here rather than an exception.
            double ratioModSpaceFree = modPerTrain / rackXmaxMod;
            double dailyMaintenance = volMCAll * (Convert.ToDouble(UFClass.MaintainanceCleaning[0, 2]) + Convert.ToDouble(UFClass.MaintainanceCleaning[1, 2])) / 7.0;

            //*** Assigning Output variables ***//
            UFClass.InstFeedFlowPerPlant = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(flowTotalInstant), 14);
            UFClass.InstFeedFlowFlush = UnitHelper.ToIntFlow(Utility.Utilities.GetValue(flowFlushInstant), 14);
            UFClass.FluxRecomMinTemp = fluxRecomMin;
            // The maximum-flux output is assigned the same value as the recommended one.
            UFClass.FluxMaxMinTemp = fluxRecomMin;
            // These four come from this instance's fields set above, so they reach UFClass even
            // when it is a different object.
            UFClass.FluxAllNet = fluxAllNet;
            UFClass.FluxAllInstant = fluxAllInstant;
            UFClass.MinutesCycle1idlePermeation = minutesCycleIdle;
            UFClass.Flux1idleNet = flux1idleNet;
            UFClass.Flux1idleInstant = flux1idleInstant;
            // If a net flux is zero, these ratios become infinity or NaN.
            UFClass.FluxAllInstantfluxAllNet = fluxAllInstant / fluxAllNet;
            UFClass.FluxN1AllInstantfluxAllNet = flux1idleInstant / flux1idleNet;
            UFClass.MinutesCyclePermeation = minutesCycleAll;
            UFClass.RatioModuleSpaceFree = ratioModSpaceFree;
            UFClass.PercentageRecovery = recoveryAll * 100.0;
            // The minimum temperature is stored as typed, in display units, whereas the
            // calculation used its converted value. A non-numeric string throws here, after all
            // the other outputs have been set.
            UFClass.MinDesignTemperature = Convert.ToDouble(MinDesignTemp.ToString());
            UFClass.NetPermeateVolume = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(NetPermeateVolume), UnitHelper.VolumeUnit);
            UFClass.ScfmPerTrainAir = airFlowTrain;
            UFClass.FlowMCTrain = flowTrainMC;
            // The minimum tank volume is stored here; SaveUFModule saves it as
            // minLiquidVolInCIPTank.
            UFClass.VolCIPTank = minVolCIPTank;
            UFClass.VolWorkCIPTank = volWorkCIP;
            // The heater power goes through ToIntPower with unit code 1.
            UFClass.KWHeater = UnitHelper.ToIntPower(Utility.Utilities.GetValue(heaterPower), 1);
            UFClass.VolBWTank = volBreakTank;
            UFClass.FlowPermBWTrain = flowTrainBW;
            UFClass.FlowTotAllInstant = flowTotalInstant;
            UFClass.OnLineAllFactor = onLineAll;
            UFClass.OnLine1idleFactor = onLineIdle;
            UFClass.FlowPerTrainAllInstant = flowTrainInstant;
            UFClass.VolPerDayAllPermBW = volPermBWAll;
            UFClass.VolPerDayAllFeedBW = volFeedFlushAll;
            UFClass.DailyMaintenanceClWtStream = dailyMaintenance;
            UFClass.VolPerYrNaOClTot = volNaOClTotal;
            UFClass.VolPerYrCitAcidTot = volCitAcidTotal;

            return true;
        }

        /// <summary>
        /// Turns Globals.FeedOptedFlow into a daily volume for NoROTrain trains. The flow is
        /// converted with the current flow unit, multiplied by 3600 × 24, expressed in the current
        /// volume unit, multiplied by the train count and formatted "0.00". For example, a
        /// converted 0.01 gives 864 per train and "1728.00" for two.
        /// </summary>
        public static string NetPermeateROIntegration(double NoROTrain )
        {
            double Metric_systemInputFlow = 0.0;
            double Systemintegration = 0;
            string SystemIntegration;

            Metric_systemInputFlow = UnitHelper.ToIntFlow(Globals.FeedOptedFlow, UnitHelper.FlowUnit);
            Metric_systemInputFlow = (Metric_systemInputFlow * 3600 * 24);
            Metric_systemInputFlow = UnitHelper.ToExtVolume(Metric_systemInputFlow, UnitHelper.VolumeUnit);

            Systemintegration = Metric_systemInputFlow  * NoROTrain;
            SystemIntegration = Systemintegration.ToString("0.00");

            return SystemIntegration;
        }
        /// <summary>
        /// Same correction formula as in UFCalculation, taking the temperature in display units. An
        /// input of 20 gives 1.0, 6 gives about 0.673 and 25 gives about 1.132.
        /// </summary>
        public static double Calculate_tcfUF(string minDesignTemp)
        {

            double temp = 0.0;
            double calculate_tcfUF = 0.0;
            temp = UnitHelper.ToIntTemp(Utility.Utilities.GetValue(minDesignTemp), UnitHelper.TempUnit);
            calculate_tcfUF = 0.994 / (1.784 - 0.0575 * temp + 0.0011 * Math.Pow(temp, 2.0) - Math.Pow(10.0, -5.0) * Math.Pow(temp, 3.0));
            return calculate_tcfUF;
        }
        /// <summary>
        /// To Calculate Mnimum number of modules.
        /// </summary>
        /// <param name="NetPermeate">Net Permeate Volume.</param>
        /// <param name="targetFlux">Target Flux. </ param>
        public static double Calculate_MinNoModule(string NetPermeate, string targetFlux, string MinTemp, string hrsPerDay, UFModule UFClass)
        {

            // Returns the smallest whole module count for the target flux. It also sets
            // UFClass.NetPermeateVolume as a side effect. Any exception yields 0.
            double calcMinNoModule = 0.0;
            try
            {
                double val = 0.0;
                string strNew = string.Empty;
                double volNetPermeate = 0.0;
                double tarFlux = 0.0;

                val = UnitHelper.ToIntVolume(Utility.Utilities.GetValue(NetPermeate), UnitHelper.VolumeUnit);
                // The volume is re-expressed with fixed unit code 1 through a string round trip.
                strNew = UnitHelper.ToExtVolume(val, 1).ToString();
                volNetPermeate = Convert.ToDouble(strNew);
                UFClass.NetPermeateVolume = volNetPermeate;

                val = UnitHelper.ToIntFlux(Utility.Utilities.GetValue(targetFlux),
                    UnitHelper.FluxUnit);
                // The flux is formatted with UnitHelper.NumberFormat and re-expressed with fixed
                // unit code 5 before parsing back.
                strNew = UnitHelper.ToExtFlux(Utility.Utilities.GetValue(Convert.ToString(
                    val, UnitHelper.NumberFormat)), 5).ToString();
                
                tarFlux = Convert.ToDouble(strNew);
                 
                double modArea = Convert.ToDouble(UFClass.module[0, 2]);
                double modAreaInMSSq = 0.0;
                // Uses the rounded factor 0.093 for square feet to square metres, while
                // UFCalculation uses 0.09290304.
                modAreaInMSSq = modArea * 0.093;

                double tcfUF = Calculate_tcfUF(MinTemp);

                // Example: 10000 / (20 hours × 46.5 m2 × flux 5 × factor 1) gives about 2.15.
                calcMinNoModule = volNetPermeate / (Convert.ToDouble(hrsPerDay) * modAreaInMSSq * tarFlux * tcfUF);
                // Ceiling rounds any fraction up, so 2.15 becomes 3 modules.
                calcMinNoModule = System.Math.Ceiling(Utility.Utilities.GetValue(calcMinNoModule));
            }
            catch
            {
                calcMinNoModule = 0;
            }
            return calcMinNoModule;
        }


        /// <summary>
        /// Returns modules per train divided by module sites per train, and passes the site count
        /// out through rackXmaxMod. For example, 2 × 12 + 0 × 12 gives 24 sites, and 20 modules
        /// give 0.833.
        /// </summary>
        public static double CalculateMaxModuleSites(int selectedRack1, int selectedRack2, string ModPerTrain, string Rack1Train, string Rack2Train, out double rackXmaxMod, UFModule UFClass)
        {   
            double ratioModSpcFree = 0.0;
            rackXmaxMod = 0.0;
            try
            {
                double val1 = Utility.Utilities.GetValue(UFClass.RackAndModule[0, 2]); //Number of modules in rack 1
                double val2 = Utility.Utilities.GetValue(UFClass.RackAndModule[0, 3]); //Number of modules in rack 2

                rackXmaxMod = Utility.Utilities.GetValue(Rack1Train) * val1 + Utility.Utilities.GetValue(Rack2Train) * val2; // Module Max Sites Value
                // rackXmaxMod is assigned before the division. Zero sites give infinity or NaN
                // here rather than reaching the catch block.
                ratioModSpcFree = Utility.Utilities.GetValue(ModPerTrain) / rackXmaxMod;
            }
            
            catch (Exception)
            {                
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("RatioModuleSpaceFree is not valid", "Winflows UF");
                else
                    MessageBox.Show("RatioModuleSpaceFree 无效", "Winflows UF");
            }

            return ratioModSpcFree;
        }


        #endregion
        #endregion

        #region Save


        /// <summary>
        /// To save the values in the DataTables UFModule and UFSubWinData
        /// </summary>
        public void SaveUFModule(UFModule UFClass)
        {
            // Replaces the contents of WinflowsData.UFModule with a single row.
            // InitializeDatabaseValues reads Rows[0] of this table, so the one-row layout must be
            // kept.
            WinflowsData.UFModule.Clear();
            DataRow myRowUF = WinflowsData.UFModule.NewRow();
            

            //Input Parameters
            myRowUF["IsROIntegrated"] = UFClass.isUFIntegated;
            // ToString is called on RecommandedFlux and UFModules, so both must be non-null before
            // saving.
            myRowUF["RecommandedFlux"] = UFClass.RecommandedFlux.ToString();
            myRowUF["MaximumFlux"] = UFClass.MaximumFlux.ToString();
            myRowUF["MinDesignTemperature"] = UFClass.MinDesignTemperature.ToString();
            myRowUF["SystemIntegrityTest"] = UFClass.SystemIntegrityTest.ToString();
            myRowUF["NetPermeateVolume"] = UFClass.NetPermeateVolume.ToString();
            myRowUF["HoursPerDay"] = UFClass.HoursPerDay.ToString();
            myRowUF["NoOfTrains"] = UFClass.NoOfTrains.ToString();
            myRowUF["NoOfUFTrain"] = UFClass.NoUFTrain.ToString();
            myRowUF["NoOfModulesPerTrain"] = UFClass.NoModuleTrain.ToString();
            myRowUF["TimeForHeatingCIPSoln"] = UFClass.TimeForHeatingCIPSoln.ToString();
            myRowUF["MaxDesignTemperature"] = UFClass.MaxDesignTemperature.ToString();
            myRowUF["UFModules"] = UFClass.UFModules.ToString();

            myRowUF["Rack"] = UFClass.Rack.ToString();

            myRowUF["FeedSourceQuality"] = UFClass.FeedSourceQuality.ToString();

            //UF-SubWindow
            myRowUF["PressureATM"] = UFClass.PressureATM.ToString();
            // Sub-screen values are saved from the scalar properties, not from the string tables.
            myRowUF["BackPressureAir"] = UFClass.BackPressureAir.ToString();
            myRowUF["NoPerWkNaOClMC"] = UFClass.NumberPerWeekNaOClMC.ToString();
            myRowUF["NoPerWkCitAcidMC"] = UFClass.NumberPerWeekCitAcidMC.ToString();
            myRowUF["MinutesMC"] = UFClass.MinutesMC.ToString();
            myRowUF["HoldUpCIPPipe"] = UFClass.HoldUpCIPPipe.ToString();
            myRowUF["minLiquidVolInCIPTank"] = UFClass.VolCIPTank.ToString();
            myRowUF["TempCIP"] = UFClass.TempCIP.ToString();
            myRowUF["MgPerLNaOClMC"] = UFClass.MgPerLNaOClMC.ToString();
            myRowUF["MgPerLCitAcidMC"] = UFClass.MgPerLCitAcidMC.ToString();
            myRowUF["SecondsAddBW"] = UFClass.SecondsAddBW.ToString();
            myRowUF["NumberPerYrNaOClRC"] = UFClass.NumberPerYrNaOClRC.ToString();
            myRowUF["NumberPerYrCitAcidRC"] = UFClass.NumberPerYrCitAcidRC.ToString();
            myRowUF["MgPerLNaOClRC"] = UFClass.MgPerLNaOClRC.ToString();
            myRowUF["MgPerLCitAcidRC"] = UFClass.MgPerLCitAcidRC.ToString();
            myRowUF["WtNaOCl"] = UFClass.WtNaOCl.ToString();
            myRowUF["WtCitAcid"] = UFClass.WtCitAcid.ToString();

            /* Extra one added, to track drop down selection */
            myRowUF["FeedPretreatment"] = UFClass.RecommandedFluxValue.ToString();
            // The target flux, the flux at minimum temperature, the rack counts, the module sites
            // and the second rack id are saved here as well.
            myRowUF["TargetInstantFlux"] = UFClass.FluxTargetInstant.ToString();
            myRowUF["FluxAtMinTemp"] = UFClass.MaxFluxAtMinTemp.ToString();
            myRowUF["NoPerTrainRack1"] = UFClass.Rack1SizeNoTrain.ToString();
            myRowUF["NoPerTrainRack2"] = UFClass.Rack2SizeNoTrain.ToString();
            myRowUF["MaxModuleSite"] = UFClass.ModuleMaxSite.ToString();
            myRowUF["Rack2"] = UFClass.Rack2.ToString();
         

            WinflowsData.UFModule.Rows.Add(myRowUF);

            // The sub-table is also cleared first, so it always holds exactly two rack rows after
            // saving.
            WinflowsData.UFSubWinData.Clear();
            // i takes the values 2 and 3, the rack 1 and rack 2 columns of RackAndModule, giving
            // one row per rack type.
            for (int i = 2; i < 4; i++)
            {
                DataRow myRowUFSub = WinflowsData.UFSubWinData.NewRow();

                if (i == 2)
                    myRowUFSub["RackId"] = UFClass.Rack;
                else
                    myRowUFSub["RackId"] = UFClass.Rack2;

                myRowUFSub["MaxModulesRack"] = UFClass.RackAndModule[0, i].ToString();
                // Holdups are saved after ToIntVolume with the current volume unit, while the
                // table keeps display-unit strings.
                myRowUFSub["HoldUpFeed"] = 
                    UnitHelper.ToIntVolume(Utility.Utilities.GetValue(UFClass.RackAndModule[1,i]) ,UnitHelper.VolumeUnit);
                myRowUFSub["HoldUpPerm"] = 
                    UnitHelper.ToIntVolume(Utility.Utilities.GetValue(UFClass.RackAndModule[2, i]), UnitHelper.VolumeUnit);
                myRowUFSub["HoldUpWaste"] = 
                    UnitHelper.ToIntVolume(Utility.Utilities.GetValue(UFClass.RackAndModule[3, i]), UnitHelper.VolumeUnit);
                myRowUFSub["HoldUpAir"] = 
                    UnitHelper.ToIntVolume(Utility.Utilities.GetValue(UFClass.RackAndModule[4, i]), UnitHelper.VolumeUnit);
                WinflowsData.UFSubWinData.Rows.Add(myRowUFSub);
            }
        }

        #endregion

        #region Unit Conversion
        /// <summary>
        /// Updating Units to newly changed values.
        /// </summary>
        public void UpdateUnits()
        {

            // Updating Rack and a Module
            RackAndModule[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            // Only column 1, the unit label, of the listed rows is rewritten from the current
            // UnitHelper selection. Values in columns 2 and 3 are left as they are.
            RackAndModule[2, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            RackAndModule[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            RackAndModule[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);

            Module[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            Module[2, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            // Rows 4 and 5 of the module table are pressure units.
            Module[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
            Module[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);

            // Updating BackWash
            BackWash[0, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
            BackWash[1, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Pressure, UnitHelper.PresUnit);
            BackWash[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
            BackWash[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
            
            // Updating Maintainance Cleaning
            MaintainanceCleaning[3, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Flow, UnitHelper.FlowUnit);
            
            // MaintainanceCleaning rows 4 and 5 start with an empty unit and receive the current
            // volume unit here.
            MaintainanceCleaning[6, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Temp, UnitHelper.TempUnit);
            MaintainanceCleaning[4, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
            MaintainanceCleaning[5, 1] = UnitHelper.GetUnitName((int)UnitHelper.UnitTypes.Volume, UnitHelper.VolumeUnit);
        }

        
        #endregion
    }
}
