using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AppUI;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Xunit;

namespace AppUI.Tests
{
    public class WaterAnalysisTests
    {
        private static readonly string TempFile = UseTempMasterData();

        private static string UseTempMasterData()
        {
            string path = Path.Combine(Path.GetTempPath(), "winflows-md-" + Guid.NewGuid().ToString("N") + ".prd");
            Environment.SetEnvironmentVariable(Connection.PathSetting, path);
            return path;
        }

        public WaterAnalysisTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            WinflowsData.WinflowsDataBase.Clear();
            WinflowsData.FlowSpecification.Rows.Add(100, 0, 0, 0, 0, false, 0, true, 75, 80, 75, 0, 100, 0, 100);
        }

        private static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        private static void Dump(WaterAnalysisForm form)
        {
            DataTable grid = (DataTable)Get<DataGridView>(form, "dgrdWater").DataSource;
            foreach (DataRow r in grid.Rows) Console.WriteLine(string.Join(" | ", r.ItemArray));
            Console.WriteLine("TDS " + Get<TextBox>(form, "txtTDS").Text + " alk " + Get<TextBox>(form, "txtTotalAlkalinity").Text + " pH " + Get<TextBox>(form, "txtPh").Text
                + " addNa " + Get<Button>(form, "btnAddNa").Enabled + " addCl " + Get<Button>(form, "btnAddCl").Enabled + " ok " + Get<Button>(form, "btnOK").Enabled
                + " LSI " + Get<Label>(form, "lblLSI").Text + " CaSO4 " + Get<Label>(form, "lblCaSO4").Text + " cond " + Get<Label>(form, "lblConductivity").Text);
        }

        private static void Enter(WaterAnalysisForm form, int ionId, double mgl)
        {
            DataGridView grid = Get<DataGridView>(form, "dgrdWater");
            int row = ionId - 1;
            grid.Rows[row].Cells["mg/l"].Value = mgl;
            Call(form, "dgrdWater_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["mg/l"].Index, row));
        }

        [Fact]
        public void Explore()
        {
            WaterAnalysisForm form = new WaterAnalysisForm(1, true, false);
            form.Show();
            Enter(form, 1, 80); Enter(form, 2, 25); Enter(form, 3, 200); Enter(form, 11, 150); Enter(form, 12, 300);
            Get<TextBox>(form, "txtTotalAlkalinity").Text = "120";
            Get<TextBox>(form, "txtPh").Text = "7.5";
            Dump(form);
            Call(form, "btnBalance_Click", null, EventArgs.Empty);
            Dump(form);
            Call(form, "btnAddCl_Click", null, EventArgs.Empty);
            Call(form, "btnAddNa_Click", null, EventArgs.Empty);
            Dump(form);
            form.Close();
        }
    }
}
