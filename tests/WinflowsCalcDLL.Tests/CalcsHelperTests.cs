/*
 * Tests the calculation library's helpers: temperature and pressure correction factors, the
 * viscosity–Reynolds–Sherwood chain, the cartridge-filter pressure drop, and three energy-recovery
 * devices. The device tests share static state in WinflowsData.streams, Globals, UnitHelper and
 * ErrorHelper.boolError. Each sets the streams it needs, copies a device's master-data rows into
 * an empty project table, and writes inputs by ParamID with Set. It then calls the device's
 * Calculate method and reads outputs by ParamID with Result. Expected powers are worked by hand as
 * pressure × flow × 101.325.
 */
using System;
using System.Data;
using System.IO;
using WinflowsCalcDLL.Data;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    public class CalcsHelperTests
    {
        /// <summary>
        /// 1 atm × 1 m³/s is 101 325 W, so atm·m³/s times this gives kW.
        /// </summary>
        private const double KwPerAtmM3s = 101.325;

        /// <summary>
        /// This is static, so every test in the class uses the same file name.
        /// </summary>
        private static readonly string TempFile = Path.Combine(Path.GetTempPath(), "winflows-calcs-" + Guid.NewGuid().ToString("N") + ".prd");

        public CalcsHelperTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
        }

        /// <summary>A device's master-data rows in a copy of its project table, as the ERD dialogs start them.</summary>
        internal static DataTable FromMasterData(DataTable project, DataView master)
        {
            // Clone copies only the schema, so the table holds nothing but the master-data rows
            // added next.
            DataTable table = project.Clone();
            DataHelper.AddMasterDataRows(table, master);
            return table;
        }

        private static void Set(DataTable table, int id, double value)
        {
            // This throws if no row has the ParamID, and it sets only the first match.
            table.Select("ParamID = " + id)[0]["Value"] = value;
        }

        private static double Result(DataTable table, int id)
        {
            return Convert.ToDouble(table.Select("ParamID = " + id)[0]["Value"]);
        }

        private static void SetStream(int id, double flow, double pressure)
        {
            // Stream fields are float, which is why the asserts on these values use tolerances.
            WinflowsData.streams[id].Flow = (float)flow;
            WinflowsData.streams[id].Pressure = (float)pressure;
        }

        [Fact]
        public void TemperatureCorrectionIsNeutralAt25AndRisesWithTemperature()
        {
            // At T = 35 °C, 2640 × (1/298.15 − 1/308.15) = 0.2873, and e^0.2873 = 1.3329.
            Assert.Equal(1.0, CalcsHelper.AValueTemperature(2640f, 25f), 6);
            Assert.True(CalcsHelper.AValueTemperature(2640f, 35f) > 1.0);
            Assert.True(CalcsHelper.AValueTemperature(2640f, 15f) < 1.0);
            // exp(2640·(1/298.15 − 1/308.15)) by hand
            Assert.Equal(1.3329, CalcsHelper.AValueTemperature(2640f, 35f), 3);
        }

        [Fact]
        public void PressureCorrectionPicksTheBranchByPressureAndTemperature()
        {
            // linear loss above the break: 1 − 0.01·(40 − 20)
            Assert.Equal(0.8, CalcsHelper.AValueP(0.01f, 20f, 0f, 40f, 25f, 0f, 0, 0, 0, 0, 0, 0, 0, 0), 5);
            // A pressure of 10, below the break at 20, gives no loss: a factor of 1.
            Assert.Equal(1.0, CalcsHelper.AValueP(0.01f, 20f, 0f, 10f, 25f, 0f, 0, 0, 0, 0, 0, 0, 0, 0), 5);
            // exponential form: high pressure, high temperature pair (co = 0.1, c1 = −0.002)
            double expected = Math.Exp(0.1 - 0.002 * 60);
            Assert.Equal(expected, CalcsHelper.AValueP(0f, 40f, 0f, 60f, 30f, 0f, 1, 1, 1, 1, 1, 1, 0.1f, -0.002f), 5);
            // the minimum pressure holds the low-pressure, low-temperature pair at P = 5
            Assert.Equal(Math.Exp(0.2 * 5), CalcsHelper.AValueP(0f, 40f, 0f, 1f, 20f, 5f, 0, 0.2f, 9, 9, 9, 9, 9, 9), 4);
            // no permeate-side constant: no series resistance
            Assert.True(float.IsPositiveInfinity(CalcsHelper.AValueISPermeate(25f, 0.5f, 0f, -0.3f, 0.1f)));
        }

        [Fact]
        public void ReynoldsSherwoodChainOnAnEightInchElement()
        {
            // hydraulic diameter 0.95 mm, feed channel 0.0145 m², average flow 2.5 kg/s at 25 °C
            double viscosity = CalcsHelper.Viscosity(0f, 25f);
            Assert.Equal(8.90e-4, viscosity, 5);
            // Dissolved solids raise viscosity, while a higher temperature lowers it.
            Assert.True(CalcsHelper.Viscosity(3.5f, 25f) > viscosity);
            Assert.True(CalcsHelper.Viscosity(0f, 35f) < viscosity);

            double reynolds = CalcsHelper.CalcReynold(0.00095, 2.5, 0.0145, viscosity);
            // Re = d·flow/(area·μ) = 0.002375/(0.0145 × 8.90e-4) ≈ 184.
            Assert.Equal(0.00095 * 2.5 / (0.0145 * viscosity), reynolds, 6);
            Assert.InRange(reynolds, 180, 190);
            Assert.Equal(1.61e-9, CalcsHelper.DiffusivityNumber((float)viscosity, 25f), 14);

            // Sc = μ/(ρ·D), with water density taken as 997 kg/m³.
            double schmidt = viscosity / (997 * CalcsHelper.DiffusivityNumber((float)viscosity, 25f));
            double sherwood = CalcsHelper.SherwoodNumber(0.065f, 0.875f, (float)reynolds, (float)schmidt);
            // Sh = a·Re^b·Sc^(1/3), with a = 0.065 and b = 0.875.
            Assert.Equal(0.065 * Math.Pow(reynolds, 0.875) * Math.Pow(schmidt, 1.0 / 3.0), sherwood, 2);
        }

        [Fact]
        public void CartridgeFilterDropAtTheDesignFlow()
        {
            // CF-10-40: four 10-inch equivalents at 5 gpm, 0.0102 atm per gpm for water at 25 °C.
            // 60 gpm on three cartridges is 5 gpm each: 0.051 atm, 0.75 psi.
            UnitHelper.PresUnit = UnitHelper.UNIT_PSI;
            UnitHelper.FlowUnit = UnitHelper.UNIT_GPM;
            Globals.Temperature = 25;
            Globals.streamID = 0;
            // Stream 0 is replaced with a fresh StreamType before CFCalculation reads it.
            WinflowsData.streams[0] = new StreamType(34);
            Assert.Equal(3, Calculation.CFCalculation(9, 60, out float dp, out float flowPerTIE, false));
            Assert.Equal(0.75, dp, 2);
        }

        [Fact]
        public void WorkExchangerReturnsBrineEnergyLessLeakageWithinItsModelsFlowRange()
        {
            // The Pump table is shared static data, so the test empties it first.
            WinflowsData.Pump.Rows.Clear();
            SetStream(43, 0.01, 60);
            SetStream(6, 0.02, 62);
            DataTable we = FromMasterData(WinflowsData.WorkExchanger, new DAL().GetWorkExchangerData());
            // 0.01 m³/s is 158.5 gpm: over model 1's 50 gpm, under model 4's 400 gpm. Either
            // raises its warning and suggestion, and nothing is calculated.
            CalcsHelper.CalculateWorkExchanger(we);
            Assert.True(ErrorHelper.boolError[ErrorHelper.ERROR_HI_FLOW_WX] && ErrorHelper.boolError[ErrorHelper.ERROR_LOWER_FLOW_WX]);
            Assert.Equal(0, Result(we, 33));
            // ParamID 13 selects the model. Model 4 clears the high-flow warning but raises both
            // system-flow flags.
            Set(we, 13, 4);
            CalcsHelper.CalculateWorkExchanger(we);
            Assert.False(ErrorHelper.boolError[ErrorHelper.ERROR_HI_FLOW_WX]);
            Assert.True(ErrorHelper.boolError[ErrorHelper.ERROR_LOW_SYS_FLOW_WX] && ErrorHelper.boolError[ErrorHelper.ERROR_INC_SYS_FLOW_WX]);
            // Four units of model 1 take 39.6 gpm each, within its 20 to 50 gpm.
            Set(we, 13, 1);
            // ParamID 14 is the unit count: 158.5 gpm / 4 ≈ 39.6 gpm per unit.
            Set(we, 14, 4);

            // LP discharge at 2 atm, 5 % leakage, booster 80 %, motor 95 %, VFD 97 %
            Set(we, 2, 2);
            Set(we, 3, 5);
            Set(we, 5, 80);
            Set(we, 6, 95);
            Set(we, 7, 97);
            CalcsHelper.CalculateWorkExchanger(we);

            double erdFlow = Result(we, 16);
            // ERD flow = 0.01 × (1 − 0.05) = 0.0095. The HP pump takes the rest: 0.02 − 0.0095 =
            // 0.0105.
            Assert.Equal(0.0095, erdFlow, 6);
            Assert.Equal(0.0105, Result(we, 8), 6);
            // energy out = energy in × (1 − leakage)
            Assert.Equal(0.95 * 0.01 * (60 - 2), erdFlow * (Result(we, 10) - 2), 6);
            Assert.Equal(95, Result(we, 18), 3);
            Assert.Equal(2, Result(we, 12), 4);
            // 0.0095 × 2 × 101.325 / 0.7372 ≈ 2.611 kW.
            double booster = 0.0095 * 2 * KwPerAtmM3s / (0.8 * 0.95 * 0.97);
            Assert.Equal(booster, Result(we, 29), 4);
            // the HP pump lifts only 0.0105 of the 0.02 m³/s from 2 to 62 atm: saving by hand
            double saved = 0.0095 * 60 * KwPerAtmM3s - booster;
            // 0.02 × 60 × 101.325 ≈ 121.59 kW.
            Assert.Equal(0.02 * 60 * KwPerAtmM3s, Result(we, 31), 3);
            // 0.0095 × 60 × 101.325 − 2.611 ≈ 55.14 kW.
            Assert.Equal(saved, Result(we, 33), 3);
            Assert.False(ErrorHelper.boolError[ErrorHelper.ERROR_LOW_SYS_FLOW_WX]);
        }

        [Fact]
        public void TurboBoostCarriesBrineEnergyTimesBothEfficiencies()
        {
            Globals.TurboOnStage = 1;
            SetStream(43, 0.01, 60);
            SetStream(6, 0.02, 62);
            DataTable turbo = FromMasterData(WinflowsData.PressureExchanger, new DAL().GetPressureExchangerData());
            Set(turbo, 1, 80);
            Set(turbo, 2, 80);
            // ParamID 3 is the brine outlet pressure of 1 atm, so the brine gives up 60 − 1 = 59
            // atm.
            Set(turbo, 3, 1);
            CalcsHelper.CalculateTurbo(turbo);

            double boost = Result(turbo, 4);
            // feed energy gained = 0.8 · 0.8 · brine energy given up
            Assert.Equal(0.64 * 0.01 * (60 - 1), boost * 0.02, 6);
            Assert.Equal(64, Result(turbo, 19), 4);
            // The boost is also written to Globals.TurboBoostPressure.
            Assert.Equal(boost, Globals.TurboBoostPressure, 6);
            // The feed pump then only needs 62 − 18.88 ≈ 43.12 atm.
            Assert.Equal(62 - boost, Result(turbo, 6), 4);
            Assert.Equal(0.8 * 0.01 * 59 * KwPerAtmM3s, Result(turbo, 5), 3);
        }

        [Fact]
        public void PeltonReturnsBrineEnergyAsShaftPower()
        {
            WinflowsData.Pump.Rows.Clear();
            SetStream(8, 0.01, 60);
            SetStream(6, 0.02, 62);
            DataTable pelton = FromMasterData(WinflowsData.PeltonWheel, new DAL().GetPeltonWheelData());
            Set(pelton, 1, 90);
            CalcsHelper.CalculatePelton(pelton);

            // 0.9 × 0.01 × 60 × 101.325 ≈ 54.72 kW.
            double recovered = 0.9 * 0.01 * 60 * KwPerAtmM3s;
            Assert.Equal(recovered, Result(pelton, 15), 2);
            Assert.Equal(0.02 * 62 * KwPerAtmM3s, Result(pelton, 16), 2);
            // Net power = 0.02 × 62 × 101.325 − 54.72 ≈ 125.64 − 54.72 = 70.92 kW.
            Assert.Equal(Result(pelton, 16) - Result(pelton, 15), Result(pelton, 17), 6);
            Assert.Equal(Result(pelton, 11) - Result(pelton, 17), Result(pelton, 12), 6);
        }
    }
}
