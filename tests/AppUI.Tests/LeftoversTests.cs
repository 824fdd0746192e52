/*
 * Checks two forms against the master data: the element info panel of ROElementData and the
 * StepupFunction ageing curves. Each test first rebuilds the shared static project state, either
 * by hand (language, flowsheet reset, a new DataSet2, units) or through SimulationTests. It then
 * opens a form, drives it and reads back the statics the form wrote. The static constructor points
 * the master data path at a file for this class before any test runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.DataSources;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// Element fact sheet and the step-up function, through the program's forms on the shipped
    /// master data (a temporary copy).
    /// </summary>
    public class LeftoversTests
    {
        static LeftoversTests()
        {
            // A new GUID in "N" format (32 hex digits, no dashes) gives this class its own master
            // data file, so test classes in the same process do not share one.
            Environment.SetEnvironmentVariable(Connection.PathSetting,
                Path.Combine(Path.GetTempPath(), "winflows-left-" + Guid.NewGuid().ToString("N") + ".prd"));
        }

        [Fact]
        public void ElementInfoShowsTheTestPressureAndTheSeawaterBFitStillApplies()
        {
            Globals.cmbLanguage = "English";
            FlowsheetData.ResetFlowSheet();
            WinflowsData.WinflowsDataBase = new DataSet2();
            DataRow flowSheet = WinflowsData.FlowSheet.NewRow();
            flowSheet["FlowSheetID"] = 1;
            WinflowsData.FlowSheet.Rows.Add(flowSheet);
            WinflowsData.FlowSpecification.Rows.Add(100, 0, 0, 1, 0, false, 0, true, 75, 75, 75, 0, 100, 0, 100);
            UnitHelper.PresUnit = UnitHelper.INT_PRES_UNIT;
            // Single throws unless the master data holds exactly one AG-400 row.
            DataRow element = MasterData.Elements.Select("strModel = 'AG-400'").Single();
            using (ROElementData form = new ROElementData(1, true, false, 1, 0))
            {
                form.Show();
                DataGridView grid = (DataGridView)form.Controls.Find("dgvPass1", true).Single();
                grid[3, 0].Value = element["nElementNumber"];
                // ShowElementInfo is private, so it is invoked by reflection with the grid and row
                // 0, the row whose column 3 was just set. 225 / 14.6959 is 15.31, so the pressure
                // label must begin with "15.31".
                typeof(ROElementData).GetMethod("ShowElementInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { grid, 0 });
                // the fact sheet's 225 psi
                Assert.StartsWith((225 / 14.6959).ToString("0.00"), ((Label)typeof(ROElementData).GetField("lblPressure", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text);
                form.Close();
            }
            // the seawater element's B pressure fit 1.8·P^-0.15 whatever its test pressure
            DataRow sw = MasterData.Elements.Select("strModel = 'AD-400,34'").Single();
            // The expected 1.8·60^-0.15 is about 0.974, compared to 4 decimals; the element's own
            // Nano(0) value is passed in beside the fitted constants.
            Assert.Equal(1.8 * Math.Pow(60, -0.15), CalcsHelper.BValueTMP(60f, Convert.ToSingle(sw["Nano(0)"]), 1.8f, -0.15f, 0f), 4);
        }

        [Fact]
        public void StepupFeedPressureRisesAsTheElementsAgeAndTheDesignIsLeftAsItWas()
        {
            SimulationTests.NewProject(SimulationTests.Layout.SingleStage, 10, new double[] { 75 }, new[] { new[] { 2, 6, 1, 6 } });
            Assert.Equal(DialogResult.OK, SimulationTests.RunSimulator());
            // The design's feed pressure is read before the form opens, to compare with year 0 now
            // and with the design after the form is gone.
            float designPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);

            using (StepupFunction form = new StepupFunction())
            {
                // Creating the form fills the curve, with one key per year from 0 up to and
                // including Years.
                Assert.Equal(Enumerable.Range(0, StepupFunction.Years + 1).Select(a => (double)a), Globals.StepUpFeedPress1.Keys.OrderBy(a => a));
                double[] press = Globals.StepUpFeedPress1.OrderBy(p => p.Key).Select(p => p.Value).ToArray();
                Assert.Equal(designPress, press[0], 2);
                for (int age = 1; age < press.Length; age++)
                    Assert.True(press[age] > press[age - 1], "feed pressure at " + age + " years: " + string.Join(", ", press));
                Assert.Empty(Globals.StepUpFeedPress2);
                Assert.Single(StepupFunction.Curves());
            }
            // After the form is disposed, every element's age is back to 0 and the stage feed
            // pressure matches the design to 3 decimals.
            Assert.All(WinflowsData.ROElementData.Rows.Cast<DataRow>(), r => Assert.Equal(0.0, Convert.ToDouble(r["Age"])));
            Assert.Equal(designPress, RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0), 3);
            // StepUpFeedPress1 is static; it is cleared so later tests start with it empty.
            Globals.StepUpFeedPress1.Clear();
        }
    }
}
