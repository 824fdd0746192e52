namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// One element's model coefficients, copied field by field from a master-data Elements row by
    /// MasterData.LoadElementData and read by the array calculation.
    /// </summary>
    public struct ElementMaster
    {
        public int elementNumber;
        public string model;
        public int Type;
        public bool HPElement;
        public int HighPvsTElem;
        public float A_PCoef, aPCoefBreak, minPInAoVsP;
        public float coInPexpALowPLowT, c1InPexpALowPLowT, coInPexpAHighPLowT, c1InPexpAHighPLowT;
        public float coInPexpALowPHighT, c1InPexpALowPHighT, coInPexpAHighPHighT, c1InPexpAHighPHighT;
        public float maxISInAc, constInAcVsIS, expInAcVsIS, expBVsP, constantBVsP;
        public float coinPvsT, c1inPvsT, c2inPvsT, c3inPvsT;
        public float Area, AValue, BValue, CompactionSlope, CrossSectionalArea, Diameter, DPCoefficient;
        public float ReDPExp, SherwoodA, SherwoodB, StandardIS, TempeCoefAbove25, TempeCoefBelow25;
        public float elementLength, maxDP, maxPressure, maxTemperature, maxVesselDP, NANO_0, minPinBEq;
    }

    /// <summary>
    /// One RO machine (a packaged array) from the master-data ROMachine table, filled by
    /// MasterData.LoadROMachineData.
    /// </summary>
    public class ROMachineMaster
    {
        public string MachineModel, CartrigeFilterModel, Pass1ElementModel, Pass2ElementModel;
        public string ERD_PX, ERD_WE, ERD_Turbo_Charger;
        public float ApproxPremFlow, RecirculationflowRate, RecirculateConcRO2toRO1;
        public int ElementNumber, CF_Id, CartrigeFilterNumber, NumberPasses;
        public int Pass1HousingStage1, Pass1HousingStage2, Pass1HousingStage3, Pass1HousingStage4;
        public int Pass1ElementStage1, Pass1ElementStage2, Pass1ElementStage3, Pass1ElementStage4;
        public int Pass2HousingStage1, Pass2HousingStage2, Pass2HousingStage3, Pass2HousingStage4;
        public int Pass2ElementStage1, Pass2ElementStage2, Pass2ElementStage3, Pass2ElementStage4;
    }

    /// <summary>
    /// Overall mass balance of a feed-and-bleed run: noLoop is the number of loops the per-loop
    /// tables of FBUtility hold.
    /// </summary>
    public class FBOverallMB
    {
        public int noLoop;
    }

    /// <summary>
    /// Unit types and units the cartridge-filter and recycle texts name; the values are
    /// UnitHelper's own.
    /// </summary>
    public enum EnumUnit
    {
        ROPRESUREOPW = UnitHelper.UNIT_PRES,
        ROFLOW = UnitHelper.UNIT_FLOW,
        LPH = UnitHelper.UNIT_LPH
    }

    public static class Errors
    {
        /// <summary>
        /// Warning codes the array calculation raises; the values are ErrorHelper's flags: an
        /// array with no solution is fatal, and an unconverged recycle loop is the Wegstein limit.
        /// </summary>
        public enum Warnings : short
        {
            eNoSolution = ErrorHelper.ERROR_FATAL,
            eSilicaRefused = ErrorHelper.ERROR_MAX_WEGSTEIN_ITERS
        }
    }
}
