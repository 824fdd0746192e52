/*
 * xUnit tests for the numeric helpers: value parsing, temperature conversion, TDS sums, charge
 * balancing and the three-pass stream list. Tests that touch unit or master data first point
 * Connection.PathSetting at a fresh temporary .prd path. Tests that change shared static state
 * (Globals.isNACL, an ion-library row, FlowsheetData flags, WinflowsData.WinflowsDataBase) restore
 * it in a finally block so later tests start clean.
 */
using System;
using System.Data;
using System.IO;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.DataSources;
using WinflowsCalcDLL.Utility;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void GetValueParsesNumbersAndGivesZeroForBlankOrBadInput()
        {
            // GetValue returns float, and a null, DBNull, empty or non-numeric input yields 0
            // rather than throwing.
            Assert.Equal(12.5f, Utilities.GetValue("12.5"));
            Assert.Equal(3f, Utilities.GetValue(3));
            Assert.Equal(2.25f, Utilities.GetValue(2.25));
            Assert.Equal(0f, Utilities.GetValue(null));
            Assert.Equal(0f, Utilities.GetValue(DBNull.Value));
            Assert.Equal(0f, Utilities.GetValue(""));
            Assert.Equal(0f, Utilities.GetValue("abc"));
            // Validate returns an int, so "4" compares equal to the integer 4.
            Assert.Equal(4, Utilities.Validate("4"));
        }

        [Fact]
        public void TemperatureConvertsToRankineAndKelvin()
        {
            // A GUID in the file name gives each run its own path, so no run sees a file left by
            // another.
            Environment.SetEnvironmentVariable(Connection.PathSetting, Path.Combine(Path.GetTempPath(), "winflows-units-" + Guid.NewGuid().ToString("N") + ".prd"));
            // 25 °C is 77 °F: 536.67 °R and 298.15 K
            Assert.Equal(536.67, UnitHelper.ConvertTemperature(25, UnitHelper.UNIT_DEGC, UnitHelper.UNIT_DEGR), 6);
            // Kelvin is 25 + 273.15 = 298.15; both checks allow six decimal places.
            Assert.Equal(298.15, UnitHelper.ConvertTemperature(25, UnitHelper.UNIT_DEGC, UnitHelper.UNIT_DEGK), 6);
        }

        [Fact]
        public void TdsSumsIonRowsWithoutTotalsAndCO2()
        {
            DataTable ions = new DataTable();
            ions.Columns.Add("IonID", typeof(int));
            ions.Columns.Add("Ion", typeof(string));
            ions.Columns.Add("mg/l", typeof(double));
            ions.Rows.Add(3, "Sodium", 400.0);
            ions.Rows.Add(10, "Cation total", 400.0);
            ions.Rows.Add(12, "Chloride", 600.0);
            ions.Rows.Add(20, "Bicarbonate", 100.0);
            ions.Rows.Add(21, "CO2", 30.0);
            ions.Rows.Add(22, "Carbonate", 5.0);
            ions.Rows.Add(23, "Anion total", 705.0);

            // Only Sodium, Chloride, Bicarbonate and Carbonate count: 400 + 600 + 100 + 5 = 1105.
            // The total rows (IonID 10 and 23) and CO2 (IonID 21) are skipped. The call without
            // the second argument gives the same sum.
            Assert.Equal(1105.0, Utilities.CalculateTDS(ions, 2), 6);
            Assert.Equal(1105.0, Utilities.CalculateTDS(ions), 6);
            // With carbonate left out, the sum is 1105 - 5 = 1100.
            Assert.Equal(1100.0, Utilities.CalculateTDS_withCO3_Zero(ions, 2), 6);
        }

        [Fact]
        public void BalanceTakesAnOvershootOffTheChosenIonAtThatIonsMolarMass()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, Path.Combine(Path.GetTempPath(), "winflows-balance-" + Guid.NewGuid().ToString("N") + ".prd"));
            DataTable ions = new DataTable();
            ions.Columns.Add("IonID", typeof(int));
            ions.Columns.Add("mg/l", typeof(double));
            ions.Columns.Add("meq/l", typeof(double));
            ions.Columns.Add("ppm as CaCO3", typeof(double));
            ions.Columns.Add("molal", typeof(double));
            ions.Rows.Add(3, 100.0, 0.0, 0.0, 0.0);
            ions.Rows.Add(12, 100.0, 0.0, 0.0, 0.0);
            // The row keyed 35 carries the ChargeBalance value the update reads. Both branches
            // write to it, and the finally block resets it.
            DataRow imbalance = MasterData.IonLibraryMolal.Rows.Find(35);
            try
            {
                // Chloride balanced an earlier pass; this pass is 0.001 mol short of cations.
                Globals.isNACL = "CL";
                // A balance of -0.001 mol on chloride at 35.453 g/mol removes 35.453 mg/l, taking
                // the row from 100 to 64.547.
                imbalance["ChargeBalance"] = -0.001;
                Utilities.UpdateIonMeqAndCaCO3Values(ions, 1.0, 1, out double tds);
                Assert.Equal(100 - 35.453, Convert.ToDouble(ions.Rows[1][1]), 2);

                // Sodium balanced an earlier pass; this pass is 0.001 mol short of anions.
                Globals.isNACL = "NA";
                // A balance of +0.001 mol on sodium at 22.99 g/mol removes 22.99 mg/l, taking the
                // row from 100 to 77.01.
                imbalance["ChargeBalance"] = 0.001;
                Utilities.UpdateIonMeqAndCaCO3Values(ions, 1.0, 1, out tds);
                Assert.Equal(100 - 22.99, Convert.ToDouble(ions.Rows[0][1]), 2);
            }
            finally
            {
                Globals.isNACL = string.Empty;
                imbalance["ChargeBalance"] = 0.0;
            }
        }

        [Fact]
        public void ThreePassStreamListKeepsTheEnergyRecoveryStreamBesidePermeateRecycle()
        {
            DataSet2 project = WinflowsData.WinflowsDataBase;
            try
            {
                // The flowsheet is reset against a fresh DataSet2, so the project saved above is
                // not altered.
                WinflowsData.WinflowsDataBase = new DataSet2();
                FlowsheetData.ResetFlowSheet();
                FlowsheetData.isSingleStage = false;
                FlowsheetData.isThreePass = true;
                FlowsheetData.isERI = true;
                FlowsheetData.isPermeateRecycle = true;

                // With ERI and permeate recycle both on in three-pass mode, streams 38 and 54 must
                // both be listed.
                int[] streams = Utilities.FindStreams();
                Assert.Contains(38, streams);
                Assert.Contains(54, streams);
            }
            finally
            {
                // The flags are reset before the saved project is put back.
                FlowsheetData.ResetFlowSheet();
                WinflowsData.WinflowsDataBase = project;
            }
        }
    }
}
