using System;
using System.Data;
using System.Configuration;
using System.Globalization;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Converts values between the display units chosen for the project and the internal units the
    /// calculations use. Each unit is identified by a unit type code and a unit number within that
    /// type.
    /// </summary>
    public static class UnitHelper
    {
        public static DataTable Units;
        public static IFormatProvider NumberFormat = CultureInfo.CurrentCulture.NumberFormat;
        /// <summary>
        /// These display-unit codes are set by the static constructor: first from the application
        /// config, then from the project's ProjectUnits row when there is one.
        /// </summary>
        public static short PresUnit;       // Pressure display unit  1 - psi    2 - lb/ft2  3 - Atm    4 - In H2O  5 - Ft H2O   6 - In Hg    7 - mm Hg   8 - kg/cm2  9 - Bar   10 - kPa   11 - mPa 12 - kg/m2
        public static short TempUnit;       // Temperature Display Unit  1 - Deg F   2 - Deg C    3 - Deg R    4 - Deg K
        public static short FlowUnit;       // flow display unit     1 - cfm   2 - cfs     3 - cfh      4 - cfd       5 - gpm     6 - gph     7 - gpd     8 - bph      9 - bpd     10 - lps  11 - lpm 12 - lph 13 - cms 14 - cmh 15 - cmd
        public static short FluxUnit;       // flux display unit    1 - gfd   2 - lmh     3 - lmd      4 - mps       5 - mph
        public static short PowerUnit;      // Power Display unit  1 - KW   2 - HP    3 - MW    4 - WATT
        public static short VolumeUnit;     // Volume Display Unit  1 - M3   2 - L   3 - Gal    4 - Ft3

        public const short MAX_PRES_UNITS = 12;     // Max number of pressure measurement units
        public const short MAX_TEMP_UNITS = 4;      // Max number of temperature measurement units
        public const short MAX_FLOW_UNITS = 15;     // Max number of flow measurement units
        public const short MAX_FLUX_UNITS = 5;      // Max number of flux measurement units
        public const short MAX_POWER_UNITS = 4;     // Max number of power measurement units
        public const short MAX_Volume_UNITS = 4;        // Max number of Volume measurement units

        /// <summary>
        /// One entry per unit. A value converts to the base unit of its array as value *
        /// floatConversion + floatScale.
        /// </summary>
        struct UnitType
        {
            public string strUnitName;
            public double floatConversion;
            public double floatScale;
        };
        private static UnitType[] PresUnits = new UnitType[MAX_PRES_UNITS + 1];      // Pressure Measurement Units
        /// <summary>
        /// Sized by literal rather than by MAX_TEMP_UNITS, so that all four temperature codes
        /// (1..4) fit. Index 0 is unused in every array, because entries are indexed by unit code.
        /// </summary>
        private static UnitType[] TempUnits = new UnitType[5];      // Temperature Measurement Units
        private static UnitType[] FlowUnits = new UnitType[MAX_FLOW_UNITS + 1];      // Flow Measurement Units
        private static UnitType[] FluxUnits = new UnitType[MAX_FLUX_UNITS];      // Flux Measurement Units
        private static UnitType[] PowerUnits = new UnitType[MAX_POWER_UNITS];        // Power Measurement Units

        /// <summary>
        /// Unit type codes. These are the first key column (unitid) when looking up a row in the
        /// Units table.
        /// </summary>
        public const short UNIT_PRES = 2;     // Pressure is measurement unit 2
        public const short UNIT_TEMP = 1;     // Temperature is measurement unit 1
        public const short UNIT_FLOW = 3;     // Flow is measurement unit 3
        public const short UNIT_FLUX = 4;     // Flux is measurement unit 4
        public const short UNIT_POWER = 5;        // Power is measurement unit 5
        public const short UNIT_Volume = 6;       // Volume is Measurement Unit 6

        /// <summary>
        /// The measurement types as an enum, with the UNIT_* type numbers.
        /// </summary>
        public enum UnitTypes
        {
            Temp = UNIT_TEMP,
            Pressure = UNIT_PRES,
            Flow = UNIT_FLOW,
            Flux = UNIT_FLUX,
            Volume = UNIT_Volume
        }

        /// <summary>
        /// Measurement types the reports ask unit names for.
        /// </summary>
        public enum MEASReport
        {
            Flow = UNIT_FLOW
        }

        /// <summary>
        /// Flow units compared with FlowUnit directly.
        /// </summary>
        public static class FlowUnitOptions
        {
            public const short m3pDay = UNIT_CMD;
        }

        public const short UNIT_PSI = 1;      // Pounds per Square Inch is pressure unit 1
        public const short UNIT_LBFT2 = 2;        // Pounds per Square Foot is pressure unit 2
        public const short UNIT_ATM = 3;      // Atmosphere is pressure unit 3
        public const short UNIT_INH2O = 4;        // Inches of Water is pressure unit 4
        public const short UNIT_FTH2O = 5;        // Feet of Water is pressure unit 5
        public const short UNIT_INHG = 6;     // Inches of Mercury is pressure unit 6
        public const short UNIT_MMHG = 7;     // Millimeters of Mercury is pressure unit 7
        public const short UNIT_KGCM2 = 8;        // Kilograms per Square Centimeter is pressure unit 8
        public const short UNIT_BAR = 9;      // Bar is pressure unit 9
        public const short UNIT_KPA = 10;     // Kilo-Pascal is pressure unit 10
        public const short UNIT_MPA = 11;     // Mega-Pascal is pressure unit 11
        public const short UNIT_KGM2 = 12;        // Kilograms per Square Meter is pressure unit 12

        public const short UNIT_DEGF = 1;     // Degrees Fahrenheit is temperature unit 1
        public const short UNIT_DEGC = 2;     // Degrees Celsius is temperature unit 2
        public const short UNIT_DEGR = 3;     // Degrees Rankin is temperature unit 3
        public const short UNIT_DEGK = 4;     // Degrees Kelvin is temperature unit 4

        public const short UNIT_CFM = 1;      // Cubic Feet Per Min is flow unit 1
        public const short UNIT_CFS = 2;      // Cubic Feet Per Sec is flow unit 2
        public const short UNIT_CFH = 3;      // Cubic Feet Per Hour is flow unit 3
        public const short UNIT_CFD = 4;      // Cubic Feet Per Day is flow unit 4
        public const short UNIT_GPM = 5;      // Gallons per minute is flow unit 5
        public const short UNIT_GPH = 6;      // Gallons per hour is flow unit 6
        public const short UNIT_GPD = 7;      // Gallons per day is flow unit 7
        public const short UNIT_BPH = 8;      // Barrels per hour is flow unit 8
        public const short UNIT_BPD = 9;      // Barrels per day is flow unit 9
        public const short UNIT_LPS = 10;     // Liters per second is flow unit 10
        public const short UNIT_LPM = 11;     // Liters per minute is flow unit 11
        public const short UNIT_LPH = 12;     // Liters per hour is flow unit 12
        public const short UNIT_CMS = 13;     // Cubic Meters per Sec is flow unit 13
        public const short UNIT_CMH = 14;     // Cubic Meters per Hour is flow unit 14
        public const short UNIT_CMD = 15;     // Cubic Meters per Day is flow unit 15

        public const short UNIT_GFD = 1;      // Gallons per Square Foot per Day is flux unit 1
        public const short UNIT_LMH = 2;      // Liters per Square Meter per Hour is flux unit 2
        public const short UNIT_LMD = 3;      // Liters per Square Meter per Day is flux unit 3
        public const short UNIT_MPS = 4;      // Cubic Meters per Square Meter per Second is flux unit 4
        public const short UNIT_MPH = 5;      // Flux in Economics Units is Unit 5

        public const short UNIT_KW = 1;       // KiloWatt is Power unit 1
        public const short UNIT_HP = 2;       // HorsePower is Power unit 2
        public const short UNIT_MW = 3;       // MegaWatt is Power unit 3
        public const short UNIT_WATT = 4;     // Watt is Power unit 4

        public const short UNIT_M3 = 1;       // M3 is Volume unit 1
        public const short UNIT_L = 2;        // Liters is Volume unit 2
        public const short UNIT_GAL = 3;      // Gallons is Volume unit 3
        public const short UNIT_FT3 = 4;      // Cubic Feet is Volume unit 4

        /// <summary>
        /// Internal units. ToInt* converts into these and ToExt* converts out of them, so stored
        /// stream values are always in these units.
        /// </summary>
        public const short INT_PRES_UNIT = 3;     // Atmosphere is the internal Pressure unit
        public const short INT_TEMP_UNIT = 2;     // Degrees Celsius is the internal Temperature unit
        public const short INT_FLOW_UNIT = 13;        // Cubic Meters per Sec is the internal Flow unit
        public const short INT_FLUX_UNIT = 4;     // Cubic Meters/Square Meter/Sec is the internal flux unit
        public const short INT_POWER_UNIT = 1;        // KiloWatts is the internal Power unit
        public const short INT_Volume_UNIT = 1;       // M3 is the internal Volume unit

        public static string strDecimal;
        public static string strDecimalReplace;
        public static short nDecimalAscii;

        /// <summary>
        /// Order matters. The config file gives machine-wide defaults, then a saved project row
        /// overrides them. If the project has no row yet, one is written from whichever values won.
        /// </summary>
        static UnitHelper()
        {
            DAL objDAL = new DAL();

            Units = objDAL.GetUnitData();

            // Rows.Find in ConvertUnits and GetUnitName needs this two-column key (unit type, unit
            // number). Without it, Find throws.
            if (Units != null)
                Units.PrimaryKey = new DataColumn[] {Units.Columns["unitid"], Units.Columns["subunitID"] };

            // A missing key or a non-numeric value in the config throws. All units then fall back
            // to the hard-coded defaults in the catch block below.
            try
            {
                System.Configuration.Configuration objConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                PresUnit = Convert.ToInt16(objConfig.AppSettings.Settings["Pressure"].Value);
                TempUnit = Convert.ToInt16(objConfig.AppSettings.Settings["Temperature"].Value);
                FlowUnit = Convert.ToInt16(objConfig.AppSettings.Settings["Flow"].Value);
                FluxUnit = Convert.ToInt16(objConfig.AppSettings.Settings["Flux"].Value);
                PowerUnit = Convert.ToInt16(objConfig.AppSettings.Settings["Power"].Value);
                VolumeUnit = Convert.ToInt16(objConfig.AppSettings.Settings["Volume"].Value);
                objDAL = null;
                objConfig = null;
            }
            catch
            {
                PresUnit = 1;
                TempUnit = 2;
                FlowUnit = 5;
                FluxUnit = 1;
                PowerUnit = 1;
                VolumeUnit = 3;
                objDAL = null;
            }

            // Records the current culture's decimal separator, so that numbers typed or shown in
            // this culture can be handled consistently.
            Globals.DecimalChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            try
            {
                // If ProjectUnits is null or one of its columns is missing, the empty catch keeps
                // the units already chosen above.
                if (WinflowsData.ProjectUnits.Rows.Count > 0)
                {
                    PresUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PressUnit"]);
                    TempUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["TempUnit"]);
                    FlowUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FlowUnit"]);
                    FluxUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["FluxUnit"]);
                    PowerUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["PowerUnit"]);
                    VolumeUnit = Convert.ToInt16(WinflowsData.ProjectUnits.Rows[0]["VolumeUnit"]);
                }
                else
                {
                    WinflowsData.ProjectUnits.Clear();
                    // The argument order follows the ProjectUnits column order, with temperature
                    // first. It does not follow the order of the fields in this class.
                    WinflowsData.ProjectUnits.Rows.Add(TempUnit, PresUnit, FlowUnit, FluxUnit, PowerUnit, VolumeUnit);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Convert Pressure to another unit
        /// </summary>
        /// <param name="floatPIn">Pressure value</param>
        /// <param name="nInUnits">Units of the value</param>
        /// <param name="nOutunits">Required Units</param>
        /// <returns></returns>
        public static double ConvertPressure(double floatPIn, short nInUnits, short nOutunits)
        {
            return ConvertUnits(floatPIn, nInUnits, nOutunits, UNIT_PRES, MAX_PRES_UNITS);
        }
        /// <summary>
        /// Convert Temperature to another unit
        /// </summary>
        /// <param name="floatTIn">Temperature value</param>
        /// <param name="nInUnits">Units of the value</param>
        /// <param name="nOutunits">Required Units</param>
        /// <returns></returns>
        public static double ConvertTemperature(double floatTIn, short nInUnits, short nOutunits)
        {
            return ConvertUnits(floatTIn, nInUnits, nOutunits, UNIT_TEMP, MAX_TEMP_UNITS);
        }
        /// <summary>
        /// Convert Flow to another unit
        /// </summary>
        /// <param name="floatVFIn">Flow value</param>
        /// <param name="nInUnits">Units of the value</param>
        /// <param name="nOutunits">Required Units</param>
        /// <returns></returns>
        public static double ConvertFlow(double floatVFIn, short nInUnits, short nOutunits)
        {            
            return ConvertUnits(floatVFIn, nInUnits, nOutunits, UNIT_FLOW, MAX_FLOW_UNITS);
        }
        /// <summary>
        /// Convert Flux to another unit
        /// </summary>
        /// <param name="floatFluxIn">Flux value</param>
        /// <param name="nInUnits">Units of the value</param>
        /// <param name="nOutunits">Required Units</param>
        /// <returns></returns>
        public static double ConvertFlux(double floatFluxIn, short nInUnits, short nOutunits)
        {
            return ConvertUnits(floatFluxIn, nInUnits, nOutunits, UNIT_FLUX, MAX_FLUX_UNITS);
        }
        /// <summary>
        /// Convert Power to another unit
        /// </summary>
        /// <param name="floatPowerIn">Power value</param>
        /// <param name="nInUnits">Units of the value</param>
        /// <param name="nOutunits">Required Units</param>
        /// <returns></returns>
        public static double ConvertPower(double floatPowerIn, short nInUnits, short nOutunits)
        {
            return ConvertUnits(floatPowerIn, nInUnits, nOutunits, UNIT_POWER, MAX_POWER_UNITS);
        }

        /// <summary>
        /// Convert Units to another unit
        /// </summary>
        /// <param name="floatIn">Unit value</param>
        /// <param name="nInUnits">Units of the value</param>
        /// <param name="nOutunits">Required Units</param>
        /// <returns></returns>
        public static double ConvertUnits(double floatIn, short nInUnits, short nOutunits, int unitID, short nMaxUnits)
        {
            double floatAMT = 0;
            double floatTotalAMT = 0;

            floatAMT = floatIn;

            // A unit number outside 1..nMaxUnits returns 0, not the input value.
            if ((nInUnits < 1) | (nInUnits > nMaxUnits))
                return floatTotalAMT;

            if ((nOutunits < 1) | (nOutunits > nMaxUnits))
                return floatTotalAMT;

            // When the in and out units are equal, the input is returned unchanged, even if no
            // table row exists for that unit.
            if (!(nInUnits == nOutunits))
            {
                // A row that is not found contributes a Multiplier of 0. For the output unit, that
                // makes the division yield NaN or infinity, which the check below turns into 0.
                floatTotalAMT = (floatIn * Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nInUnits }) != null ? Units.Rows.Find(new object[] { unitID, nInUnits })["Multiplier"] : 0) + 
                                 Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nInUnits }) != null ? Units.Rows.Find(new object[] { unitID, nInUnits })["Constant"] : 0));

                floatTotalAMT = (floatTotalAMT - (Convert.ToDouble(Units.Rows.Find(new object[] { unitID, nOutunits }) != null ? Units.Rows.Find(new object[] { unitID, nOutunits })["Constant"] : 0))) /
                                  Convert.ToDouble((Units.Rows.Find(new object[] { unitID, nOutunits }) != null ? Units.Rows.Find(new object[] { unitID, nOutunits })["Multiplier"] : 0));
                floatAMT = floatTotalAMT;
            }

            // Any result that is not a finite number is reported as 0, so callers cannot tell it
            // apart from a true zero.
            if ((Double.IsNaN(floatAMT)) || (Double.IsInfinity(floatAMT)))
                return 0;
            
            return floatAMT;
        }

        public static double GetAtmPres()
        {
            return 0;
        }

        /// <summary>
        /// Maps a unit type code to its internal unit number. Types not listed, including
        /// UNIT_Volume, return 0.
        /// </summary>
        public static short GetInternalUnit(short nUnitType)
        {
            //Returns the internal code of the unit type passed

            short nUnit = 0;

            switch (nUnitType)
            {
                case UNIT_PRES:
                    {
                        nUnit = INT_PRES_UNIT;
                        break;
                    }
                case UNIT_TEMP:
                    {
                        nUnit = INT_TEMP_UNIT;
                        break;
                    }
                case UNIT_FLOW:
                    {
                        nUnit = INT_FLOW_UNIT;
                        break;
                    }
                case UNIT_FLUX:
                    {
                        nUnit = INT_FLUX_UNIT;
                        break;
                    }
                case UNIT_POWER:
                    {
                        nUnit = INT_POWER_UNIT;
                        break;
                    }
            }
            //------------------ End Select
            return nUnit;
        }
        
        public static void SetAtmPres(double floatPressure)
        {
        }

        /// <summary>
        /// Returns the symbol column for the unit. If no row matches, it returns an empty string.
        /// </summary>
        public static string GetUnitName(short nUnitType, short nUnitNumber)
        {
            DataRow dr = Units.Rows.Find(new object[] { nUnitType, nUnitNumber });
            return (dr!=null) ? Convert.ToString(dr["symbol"]) : string.Empty;
            
        }
        /// <summary>
        /// Factors convert to Gal/ft²/day, which is entry 1 with factor 1. For example, 1 m3/m²/sec
        /// = 7.48052 * 86400 / 3.2808399² ≈ 60,045 gfd.
        /// </summary>
        private static void InitializeFluxUnits()
        {
            FluxUnits[1].strUnitName = "Gal/ft²/day";
            FluxUnits[1].floatConversion = 1;
            FluxUnits[1].floatScale = 0;

            FluxUnits[2].strUnitName = "Liter/m²/hr";
            FluxUnits[2].floatConversion = (0.14194/ (0.602806096*Math.Pow(12,3)))*1000;
            FluxUnits[2].floatScale = 0;

            FluxUnits[3].strUnitName = "Liter/m²/day";
            FluxUnits[3].floatConversion = 0.14194/Math.Pow(12,3)*1000;
            FluxUnits[3].floatScale = 0;
            
            FluxUnits[4].strUnitName = "m3/m²/sec";
            FluxUnits[4].floatConversion = 7.48052*24*60*60*(1.0/3.2808399)*(1.0/3.2808399);
            FluxUnits[4].floatScale = 0;
            
        }
        /// <summary>
        /// Factors convert to psi. For example, 1 Atm = 14.6960 psi and 1 Bar = 14.5038 psi.
        /// </summary>
        private static void InitializePresUnits()
        {
            PresUnits[1].strUnitName = "Psi";
            PresUnits[1].floatConversion = 1;
            PresUnits[1].floatScale = 0;

            PresUnits[2].strUnitName = "Lb/ft²";
            PresUnits[2].floatConversion = 0.0069445;
            PresUnits[2].floatScale = 0;

            PresUnits[3].strUnitName = "Atm";
            PresUnits[3].floatConversion = 14.6960;
            PresUnits[3].floatScale = 0;

            PresUnits[5].strUnitName = "Ft H2O";
            PresUnits[5].floatConversion = 0.4327810;
            PresUnits[5].floatScale = 0;

            PresUnits[4].strUnitName = "In H2O";
            PresUnits[4].floatConversion = 0.0360920;
            PresUnits[4].floatScale = 0;

            PresUnits[6].strUnitName = "In Hg";
            PresUnits[6].floatConversion = 0.4911540;
            PresUnits[6].floatScale = 0;

            PresUnits[7].strUnitName = "mm Hg";
            PresUnits[7].floatConversion = 0.0193368;
            PresUnits[7].floatScale = 0;

            PresUnits[8].strUnitName = "Kg/cm²";
            PresUnits[8].floatConversion = 14.2233;
            PresUnits[8].floatScale = 0;

            PresUnits[9].strUnitName = "Bar";
            PresUnits[9].floatConversion = 14.5038;
            PresUnits[9].floatScale = 0;

            PresUnits[10].strUnitName = "KPa";
            PresUnits[10].floatConversion = 0.1450380;
            PresUnits[10].floatScale = 0;

            PresUnits[11].strUnitName = "MPa";
            PresUnits[11].floatConversion = 145.0380000;
            PresUnits[11].floatScale = 0;

            PresUnits[12].strUnitName = "Kg/m²";
            PresUnits[12].floatConversion = 0.001422;
            PresUnits[12].floatScale = 0;
        }
        /// <summary>
        /// Converts to °F as value * floatConversion + floatScale. For example, 100 °C * 1.8 + 32 =
        /// 212 °F. Rankine and Kelvin use -460 as an approximate offset.
        /// </summary>
        private static void InitializeTempUnits()
        {
            TempUnits[1].strUnitName = "ºF";
            TempUnits[1].floatConversion = 1;
            TempUnits[1].floatScale = 0;

            TempUnits[2].strUnitName = "ºC";
            TempUnits[2].floatConversion = 1.8;
            TempUnits[2].floatScale = 32;

            TempUnits[3].strUnitName = "Deg R";
            TempUnits[3].floatConversion = 1;
            TempUnits[3].floatScale = -460;

            TempUnits[4].strUnitName = "Deg K";
            TempUnits[4].floatConversion = 1.8;
            TempUnits[4].floatScale = -460;

        }
        /// <summary>
        /// Detects the culture's decimal separator by formatting 1/3 and checking it for a comma.
        /// 44 and 46 are the ASCII codes for ',' and '.'. The method then resets the display units
        /// to GPM, °C, psi, gfd and gallons; PowerUnit is left as it was.
        /// </summary>
        public static void InitializeUnitData()
        {
            
            double floatTempNum = 0;
            string strTempText = null;

            floatTempNum = 0.3333333333;
            strTempText = string.Format("{0:G}", floatTempNum);

            if (strTempText.Contains(","))
            {
                strDecimal = ",";
                strDecimalReplace = ".";
                nDecimalAscii = 44;
            }
            else
            {
                strDecimal = ".";
                strDecimalReplace = ",";
                nDecimalAscii = 46;
            }
                
            InitializePresUnits();
            InitializeTempUnits();
            InitializeFluxUnits();
            InitializeFlowUnits();

            FlowUnit = UnitHelper.UNIT_GPM;
            TempUnit = UnitHelper.UNIT_DEGC;
            PresUnit = UnitHelper.UNIT_PSI;
            FluxUnit = UnitHelper.UNIT_GFD;
            VolumeUnit = UnitHelper.UNIT_GAL;

        }
        /// <summary>
        /// Factors convert to Ft3/min. For example, 1 m3/sec = 2.1189 * 1000 = 2118.9 cfm. Barrels
        /// use 42 gallons each.
        /// </summary>
        private static void InitializeFlowUnits()
        {
            FlowUnits[1].strUnitName = "Ft3/min";
            FlowUnits[1].floatConversion = 1;
            FlowUnits[1].floatScale = 0;

            FlowUnits[2].strUnitName = "Ft3/sec";
            FlowUnits[2].floatConversion = 60;
            FlowUnits[2].floatScale = 0;

            FlowUnits[3].strUnitName = "Ft3/hr";
            FlowUnits[3].floatConversion = 1.0/60;
            FlowUnits[3].floatScale = 0;

            FlowUnits[4].strUnitName = "Ft3/day";
            FlowUnits[4].floatConversion = 1/(60.0*24);
            FlowUnits[4].floatScale = 0;

            FlowUnits[5].strUnitName = "Gal/min";
            FlowUnits[5].floatConversion = 0.1336800;
            FlowUnits[5].floatScale = 0;

            FlowUnits[6].strUnitName = "Gal/hr";
            FlowUnits[6].floatConversion = 0.0022280;
            FlowUnits[6].floatScale = 0;
            
            FlowUnits[7].strUnitName = "Gal/day";
            FlowUnits[7].floatConversion = 0.0000928333;
            FlowUnits[7].floatScale = 0;

            FlowUnits[8].strUnitName = "Bbl/hr";
            FlowUnits[8].floatConversion = 0.1336800 * 42 /60.0;
            FlowUnits[8].floatScale = 0;

            FlowUnits[9].strUnitName = "Bbl/day";
            FlowUnits[9].floatConversion = 0.1336800 * 42 /(60 * 24.0);
            FlowUnits[9].floatScale = 0;

            FlowUnits[10].strUnitName = "Liter/sec";
            FlowUnits[10].floatConversion = 2.1192;
            FlowUnits[10].floatScale = 0;

            FlowUnits[11].strUnitName = "Liter/min";
            FlowUnits[11].floatConversion = 0.035320;
            FlowUnits[11].floatScale = 0;

            FlowUnits[12].strUnitName = "Liter/hr";
            FlowUnits[12].floatConversion = 0.000588666666666667;
            FlowUnits[12].floatScale = 0;

            FlowUnits[13].strUnitName = "m3/sec";
            FlowUnits[13].floatConversion = 2.1189 * 1000;
            FlowUnits[13].floatScale = 0;

            FlowUnits[14].strUnitName = "m3/hr";
            FlowUnits[14].floatConversion = 0.588583333333333;
            FlowUnits[14].floatScale = 0;

            FlowUnits[15].strUnitName = "m3/day";
            FlowUnits[15].floatConversion = 0.0245243055555556;
            FlowUnits[15].floatScale = 0;
        }

        // Conversion functions from Winflows Internal to External Units

        public static double ToExtTemp(double floatTemp, short nOutunits)
        {
           return ConvertTemperature(floatTemp, INT_TEMP_UNIT, nOutunits);
        }
        /// <summary>
        /// Converts the Flow rate into the specified units
        /// </summary>
        /// <param name="floatVolFlow">Flow Rate</param>
        /// <param name="nOutunits">Required Units</param>
        public static double ToExtFlow(double floatVolFlow, short nOutunits)
        {
            return ConvertFlow(floatVolFlow, INT_FLOW_UNIT, nOutunits);
        }


        /// <summary>
        /// Converts the Flux into the specified units
        /// </summary>
        /// <param name="floatFlux">Flux</param>
        /// <param name="nOutunits">Required Units</param>
        public static double ToExtFlux(double floatFlux, short nOutunits)
        {
            return ConvertFlux(floatFlux, INT_FLUX_UNIT, nOutunits);
        }

        public static double ToExtPres(double floatPressure, short nOutunits)
        {
            return ConvertPressure(floatPressure, INT_PRES_UNIT, nOutunits);
        }
        public static double ToExtPower(double floatPower, short nOutunits)
        {
            return ConvertPower(floatPower, INT_POWER_UNIT , nOutunits);
        }
        // Conversion functions from Winflows External to internal Units

        public static double ToIntFlow(double floatFlow, short nInUnits)
        {
            return ConvertFlow(floatFlow, nInUnits, INT_FLOW_UNIT);
        }
        public static double ToIntFlux(double floatFlux, short nInUnits)
        {
            return ConvertFlux(floatFlux, nInUnits, INT_FLUX_UNIT);
        }
        public static double ToIntPres(double floatPressure, short nInUnits)
        {
            return ConvertPressure(floatPressure, nInUnits, INT_PRES_UNIT);
        }
        public static double ToIntTemp(double floatTemp, short nInUnits)
        {
            return ConvertTemperature(floatTemp, nInUnits, INT_TEMP_UNIT);
        }
        public static double ToIntPower(double floatPower, short nInUnits)
        {
            return ConvertPower(floatPower, nInUnits, INT_POWER_UNIT);
        }

        public static double ToIntVolume(double floatVolume, short nInUnits)
        {
            return ConvertVolume(floatVolume, nInUnits, INT_Volume_UNIT);
        }
        public static double ToExtVolume(double floatVolume, short nOutunits)
        {
            return ConvertVolume(floatVolume, INT_Volume_UNIT, nOutunits);
        }

        public static double ConvertVolume(double floatVolumeIn, short nInUnits, short nOutunits)
        {
            return ConvertUnits(floatVolumeIn, nInUnits, nOutunits, UNIT_Volume, MAX_Volume_UNITS);
        }


    }
}
