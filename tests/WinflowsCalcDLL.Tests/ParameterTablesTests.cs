using System;
using System.Data;
using System.IO;
using WinflowsCalcDLL.Data;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    /// <summary>
    /// The EDI, WorkExchanger, PressureExchanger and PeltonWheel tables as shipped: their default
    /// rows, loaded the way the program loads them, calculate through CalcsHelper into the rows
    /// the forms and reports read by position.
    /// </summary>
    public class ParameterTablesTests
    {
        private const double Gpm = 6.30902e-5;
        private static readonly string TempFile = Path.Combine(Path.GetTempPath(), "winflows-tables-" + Guid.NewGuid().ToString("N") + ".prd");

        public ParameterTablesTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            Globals.cmbLanguage = "English";
        }

        private static double Value(DataTable table, int row)
        {
            return Convert.ToDouble(table.Rows[row]["Value"]);
        }

        [Fact]
        public void DefaultRowsCalculateIntoTheRowsTheReportsRead()
        {
            // EDI: the default rows as Dosing's project conversion adds them, MK-3 on an RO permeate
            Globals.EDI_MK3 = true;
            Globals.EDI_Ecell = Globals.EDI_MK7 = Globals.EDI_MK_Pharm = Globals.EDI_MK_Mini = Globals.EDI_MK3_Mini_Pharm = false;
            WinflowsData.EDI.Rows.Clear();
            foreach (DataRow row in new DAL().GetEDIData().Rows)
                WinflowsData.EDI.Rows.Add(new object[] { row["EDIID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Range"], row["Unit"], row["Value"] });
            Assert.Equal(36, WinflowsData.EDI.Rows.Count);
            for (int row = 0; row < 36; row++)
            {
                Assert.Equal(row + 1, Convert.ToInt32(WinflowsData.EDI.Rows[row]["ParamID"]));
                Assert.Equal(row < 17 ? 1 : 2, Convert.ToInt32(WinflowsData.EDI.Rows[row]["ParamType"]));
            }
            StreamsHelper.ZeroStream(32);
            WinflowsData.streams[32].Flow = (float)(38 * Gpm);
            WinflowsData.streams[32].Pressure = 5f;
            WinflowsData.streams[32].Temperature = 25f;
            WinflowsData.streams[32].Ions[3] = 8.5e-5;   // Na+
            WinflowsData.streams[32].Ions[14] = 8.5e-5;  // Cl-
            WinflowsData.streams[32].Ions[27] = 5e-6;    // H4SiO4, 300 ppb as SiO2
            Assert.Equal(0, CalcsHelper.CalculateEDI(WinflowsData.EDI, 32));
            foreach (int row in new[] { 17, 18, 21, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35 })
                Assert.True(Value(WinflowsData.EDI, row) > 0, "EDI row " + row);
            Assert.Equal(2, Value(WinflowsData.EDI, 26));
            Assert.InRange(Value(WinflowsData.EDI, 21), 95, 99);

            // work exchanger: the default rows as ERI writes its four grids back; 40 gpm of brine
            // suits the default model
            WinflowsData.Pump.Rows.Clear();
            WinflowsData.streams[43].Flow = 0.0025f;
            WinflowsData.streams[43].Pressure = 60f;
            WinflowsData.streams[6].Flow = 0.005f;
            WinflowsData.streams[6].Pressure = 62f;
            WinflowsData.WorkExchanger.Rows.Clear();
            DataView workExchanger = new DAL().GetWorkExchangerData();
            for (int type = 1; type <= 4; type++)
            {
                workExchanger.RowFilter = "ParamType = " + type;
                foreach (DataRowView row in workExchanger)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], row["Value"]);
            }
            Assert.Equal(12, WinflowsData.WorkExchanger.Select("ParamType = 1").Length);
            CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
            Assert.Equal(8, Convert.ToInt32(WinflowsData.WorkExchanger.Rows[7]["ParamID"]));
            Assert.True(Value(WinflowsData.WorkExchanger, 7) > 0);
            Assert.True(Value(WinflowsData.WorkExchanger, 15) > 0);
            Assert.True(Value(WinflowsData.WorkExchanger, 28) > 0);
            // the twin-ERD readers add the HP pump flow and the ERD outlet flow: the whole feed
            Assert.Equal(0.005, Value(WinflowsData.WorkExchanger, 7) + Value(WinflowsData.WorkExchanger, 15), 6);

            // turbocharger and Pelton wheel: the default rows as their dialogs copy them
            Globals.TurboOnStage = 1;
            WinflowsData.streams[8].Flow = 0.0025f;
            WinflowsData.streams[8].Pressure = 60f;
            DataTable turbo = CalcsHelperTests.FromMasterData(WinflowsData.PressureExchanger, new DAL().GetPressureExchangerData());
            CalcsHelper.CalculateTurbo(turbo);
            foreach (DataRow row in turbo.Select("ParamType = 2"))
                Assert.True(Convert.ToDouble(row["Value"]) > 0, "turbo ParamID " + row["ParamID"]);

            DataTable pelton = CalcsHelperTests.FromMasterData(WinflowsData.PeltonWheel, new DAL().GetPeltonWheelData());
            CalcsHelper.CalculatePelton(pelton);
            Assert.Equal(17, Convert.ToInt32(pelton.Rows[16]["ParamID"]));
            Assert.True(Value(pelton, 16) > 0 && Value(pelton, 16) < Value(pelton, 15));
        }
    }
}
