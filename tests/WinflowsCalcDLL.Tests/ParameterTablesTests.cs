using System;
using System.Data;
using System.IO;
using WinflowsCalcDLL.Data;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    /// <summary>
    /// The EDI, WorkExchanger and PeltonWheel tables as shipped: their default rows, loaded the
    /// way the program loads them, keep the positions the forms and reports read.
    /// </summary>
    public class ParameterTablesTests
    {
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

            // Pelton wheel: the default rows as its dialog copies them
            DataTable pelton = CalcsHelperTests.FromMasterData(WinflowsData.PeltonWheel, new DAL().GetPeltonWheelData());
            Assert.Equal(17, Convert.ToInt32(pelton.Rows[16]["ParamID"]));
        }
    }
}
