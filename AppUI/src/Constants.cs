using WinflowsCalcDLL.Data;

namespace AppUI
{
    // Constant holders the forms and reports use unqualified. Unit types and units carry
    // UnitHelper's numbers; row, column and code values are those of the tables they index.

    /// <summary>Measurement types passed straight to UnitHelper.GetUnitName.</summary>
    public static class quantity
    {
        public const short Temperature = UnitHelper.UNIT_TEMP;
        public const short Pressure = UnitHelper.UNIT_PRES;
        public const short Flow = UnitHelper.UNIT_FLOW;
        public const short Flux = UnitHelper.UNIT_FLUX;
    }

    /// <summary>Measurement types; tflow and ttempdiff are the flow and temperature types.</summary>
    public static class UnitType
    {
        public const short Temperature = UnitHelper.UNIT_TEMP;
        public const short ttempdiff = UnitHelper.UNIT_TEMP;
        public const short Pressure = UnitHelper.UNIT_PRES;
        public const short FLOW = UnitHelper.UNIT_FLOW;
        public const short Flow = UnitHelper.UNIT_FLOW;
        public const short tflow = UnitHelper.UNIT_FLOW;
        public const short Power = UnitHelper.UNIT_POWER;
    }

    /// <summary>Measurement types of the RO array grid: the stage pressures (back pressure, drop, boost).</summary>
    public enum eUnitType { fePressureLarge = UnitHelper.UNIT_PRES }

    /// <summary>Feed-source ids (the ID column of MasterData.FeedSource); 1 is RO permeate.</summary>
    public enum eFeedSource { feRevOsmosis = 1 }

    public enum TYPE_DATA { FLOW = UnitHelper.UNIT_FLOW }

    public enum UNITTYPE { NORMAL_TEMP_UNIT = UnitHelper.UNIT_TEMP }

    /// <summary>The UnitID of energy-recovery rows: the measurement type of the value.</summary>
    public enum Unit
    {
        Pressure = UnitHelper.UNIT_PRES,
        Flow = UnitHelper.UNIT_FLOW,
        Power = UnitHelper.UNIT_POWER
    }

    public static class WinflowsUnit
    {
        public enum Unit_Type { Temp = UnitHelper.UNIT_TEMP }
        public enum Pressure_Type { OP = UnitHelper.UNIT_PRES }
    }

    /// <summary>
    /// Power rows ask for the power type's unit name (English); pressure rises enter the power
    /// formula in bar (SI), so that 100 · bar · m³/s / efficiency gives kW.
    /// </summary>
    public enum UnitPowerSystem
    {
        English = UnitHelper.UNIT_POWER,
        SI = UnitHelper.UNIT_BAR
    }

    /// <summary>Flux units (UnitHelper's flux numbers).</summary>
    public enum Flux
    {
        Imperial_US_gfd = UnitHelper.UNIT_GFD,
        SI_lmh = UnitHelper.UNIT_LMH,
        SI_Lmh_460 = UnitHelper.UNIT_LMD,
        SI_kg_m2_h = UnitHelper.UNIT_MPS
    }

    public enum FluxUnits
    {
        GFD = UnitHelper.UNIT_GFD,
        LMH = UnitHelper.UNIT_LMH,
        LMD = UnitHelper.UNIT_LMD
    }

    /// <summary>Flow units shown in exponent form or with four decimals (large or small numbers).</summary>
    public enum Flow { ImpGal_per_day = UnitHelper.UNIT_GPD }

    public enum FlowUnitsEnum { MGD = UnitHelper.UNIT_CMS }

    public enum FlowType { GALLONSPERMINUTE = UnitHelper.UNIT_GPM }

    public enum UnitQVCFlow { Scientific = UnitHelper.INT_FLOW_UNIT }

    /// <summary>Pump types of Utilities.CalculateEfficiency: the pass (1-3) the pump feeds.</summary>
    public enum RO_Booster_Pumps
    {
        ROBoosterPump1 = 2,
        ROBoosterPump2 = 3
    }

    /// <summary>The single ERDLocator column: the ERD type, 1 work exchanger, 2 pressure exchanger.</summary>
    public enum ERDIndex { ERDLocatorValue = 0 }

    public enum Flows4Fields { Item = 0 }

    public enum ERDTypes { WX = 1, PX = 2 }

    /// <summary>Molal-library ids (IonLibraryMolal) of sodium, chloride and the carbonate species.</summary>
    public enum IonLibrary
    {
        Na = 4,
        Cl = 15,
        HCO3 = 32,
        CO2 = 33,
        CO3 = 34
    }

    /// <summary>
    /// Where a unit operation sits, as the locator tables store it: the stream it treats
    /// (treated permeate, first and second split permeate).
    /// </summary>
    public enum eUnitOp
    {
        Product1 = StreamsHelper.STRM_TREATED_PERM,
        Feed = StreamsHelper.STRM_SPLIT_1,
        AfterFeed = StreamsHelper.STRM_SPLIT_2
    }

    /// <summary>Stage slots of an ROData (the six every pass holds).</summary>
    public static class ProductType
    {
        public const int Seawater = 6;
    }

    /// <summary>The pass number of ROData/ROElementData rows.</summary>
    public enum Pass
    {
        Only = 1,
        Pass1 = 1,
        Pass2 = 2,
        Pass3 = 3
    }
    /// <summary>
    /// Rows of the WorkExchanger table the reports read by position: the flow the
    /// high-pressure pump delivers, the seawater side flow of a pressure exchanger and the
    /// booster pump power.
    /// </summary>
    public enum WorkExchanger
    {
        ERD_Feed_Flow = 7,
        ERD_Feed_Flow_SW = 15,
        ERD_Booster_Pump_Power = 28
    }
    /// <summary>Positions in an ROElementData row: the interstage boost and its pump efficiency.</summary>
    public enum RODataColumn
    {
        Dp = 11,
        BoosterPumpEff = 15
    }

    /// <summary>Rack IDs of the UF rack lists; None (-1) is the "no second rack" entry of Rack 2.</summary>
    public enum RacksList { None = -1 }
}
