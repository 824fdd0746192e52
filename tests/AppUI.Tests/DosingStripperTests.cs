using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AppUI;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using Xunit;

namespace AppUI.Tests
{
    /// <summary>
    /// Product dose and stripper locations, the stripper's inputs and what the library does with
    /// a stripper.
    /// </summary>
    public class DosingStripperTests
    {
        private static readonly string TempFile = Path.Combine(Path.GetTempPath(), "winflows-dose-" + Guid.NewGuid().ToString("N") + ".prd");

        public DosingStripperTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
            Globals.cmbLanguage = "English";
            if (WinflowsData.streams == null)
            {
                WinflowsData.streams = new StreamType[77];
                for (int i = 0; i < 77; i++)
                    WinflowsData.streams[i] = new StreamType(34);
            }
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(Form form, string button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A brackish water at the stated pH (mol/kg: NaCl 0.0257, NaHCO3 0.00197, the carbonate
        /// species in equilibrium), 10 m³/h at 25 °C, in stream 'id'.
        /// </summary>
        private static void SetStream(int id, double pH)
        {
            double h = Math.Pow(10, -pH), hco3 = 0.00197;
            StreamType s = new StreamType(34) { Flow = 10 / 3600f, Temperature = 25, PH = (float)pH, Pressure = 1 };
            s.Ions[0] = h;
            s.Ions[3] = 0.0257 + 0.00197;
            s.Ions[11] = 1e-14 / h;
            s.Ions[14] = 0.0257;
            s.Ions[31] = hco3;
            s.Ions[32] = hco3 * h / 4.47e-7;
            s.Ions[33] = hco3 * 4.68e-11 / h;
            WinflowsData.streams[id] = s;
            Globals.Temperature = 25;
        }

        [Fact]
        public void LocatorsKeepTheChosenPlaceInTheirTables()
        {
            WinflowsData.DoseLocator.Rows.Clear();
            FlowsheetData.Product = 2;
            using (DoseLocator dose = new DoseLocator())
            {
                // Outside a shown window the radio group does not clear its other buttons.
                Field<RadioButton>(dose, "optFinal").Checked = false;
                Field<RadioButton>(dose, "optFirst").Checked = true;
                Click(dose, "btnOK");
                Assert.Equal(DialogResult.OK, dose.DialogResult);
            }
            DataRow row = WinflowsData.DoseLocator.Rows.Find(2);
            Assert.Equal(StreamsHelper.STRM_SPLIT_1, Convert.ToInt32(row["Location"]));
            Assert.Equal(2, Convert.ToInt32(row["Owner"]));

            // A bypass location is offered only when the flowsheet has that bypass.
            FlowsheetData.IsByPassPerm1 = false;
            using (StripperLocator stripper = new StripperLocator())
            {
                Assert.False(Field<RadioButton>(stripper, "optByPass1").Enabled);
                Field<RadioButton>(stripper, "optFinal").Checked = false;
                Field<RadioButton>(stripper, "optSecond").Checked = true;
                Click(stripper, "btnOK");
            }
            DataRow strip = WinflowsData.StripperLocator.Rows[0];
            Assert.Equal(StreamsHelper.STRM_SPLIT_2, Convert.ToInt32(strip["Location"]));
            Assert.Equal(1, WinflowsData.StripperLocator.Rows.Count);
        }

        [Fact]
        public void CausticRaisesAndHydrochloricAcidLowersThePH()
        {
            // The chemicals as the dosing dialog lists them from the master data, by name.
            Func<string, int> id = name => Convert.ToInt32(MasterData.Chemicals.Select("ChemicalName = '" + name + "'")[0]["ChemicalID"]);
            SetStream(StreamsHelper.STRM_NET_FEED, 7.5);
            double naOH = ChemicalTreatment.DoseStream(StreamsHelper.STRM_NET_FEED, StreamsHelper.STRM_TEMP_1, id("NaOH"), 1, 8.5f, 0, 0, 0, out double kgPerS, 1);
            // Up to pH 8.5 about a tenth of the bicarbonate's 1.97 mmol/kg takes sodium: about 7 mg/l NaOH.
            Assert.InRange(naOH, 0.006, 0.009);
            Assert.Equal(8.5f, WinflowsData.streams[StreamsHelper.STRM_TEMP_1].PH);
            Assert.True(WinflowsData.streams[StreamsHelper.STRM_TEMP_1].Ions[3] > WinflowsData.streams[StreamsHelper.STRM_NET_FEED].Ions[3]);
            double hCl = ChemicalTreatment.DoseStream(StreamsHelper.STRM_NET_FEED, StreamsHelper.STRM_TEMP_1, id("HCl"), 1, 6.5f, 0, 0, 0, out kgPerS, 1);
            // Down to pH 6.5 CO2/HCO3 goes from 0.071 to 0.71; with the activity coefficients that is
            // about 0.65 mmol/kg, 24 mg/l HCl.
            Assert.InRange(hCl, 0.020, 0.028);
            Assert.True(WinflowsData.streams[StreamsHelper.STRM_TEMP_1].Ions[14] > WinflowsData.streams[StreamsHelper.STRM_NET_FEED].Ions[14]);
        }

        [Fact]
        public void ReopenedDosingKeepsEachPagesHardnessTarget()
        {
            // Feed pre-dosing: sulfuric acid to pH 6.5; after-feed: a softener to 2 ppm hardness.
            WinflowsData.Dosing.Rows.Clear();
            WinflowsData.Dosing.Rows.Add(1, 1, 1, 6.5, 0, 0, 0, 0, 0);
            WinflowsData.Dosing.Rows.Add(2, 10, 2, 7, 2, 0, 0, 0, 0);
            using (Dosing form = new Dosing(1, "SinglePass", 0))
            {
                form.Show();
                Assert.False(Field<TextBox>(form, "txtPreHard").Enabled);
                Assert.Equal("0", Field<TextBox>(form, "txtPreHard").Text);
                Assert.True(Field<TextBox>(form, "txtAfterHard").Enabled);
                Assert.Equal("2", Field<TextBox>(form, "txtAfterHard").Text);
            }
        }

        [Fact]
        public void ProductStripperLowersCO2AndRaisesPH()
        {
            WinflowsData.Stripping.Rows.Clear();
            using (Stripper form = new Stripper(1, "SinglePass", 3))
            {
                CheckBox[,] gas = Field<CheckBox[,]>(form, "chkGas");
                TextBox[,] target = Field<TextBox[,]>(form, "txtTarget");
                target[3, 0].Text = "-1";
                gas[3, 0].Checked = true;
                List<string> messages = TestProject.Answering(() => Click(form, "btnOK"));
                // A negative target is refused by the form's own check; nothing is written.
                Assert.Single(messages);
                Assert.Equal(0, WinflowsData.Stripping.Rows.Count);
                target[3, 0].Text = "2";
                Click(form, "btnOK");
            }
            DataRow row = WinflowsData.Stripping.Rows.Find(4);
            Assert.True(Convert.ToBoolean(row["isCO2"]));
            Assert.Equal(2.0, Convert.ToDouble(row["CO2Concentration"]));

            SetStream(StreamsHelper.STRM_TREATED_PERM, 6.0);
            double co2Before = WinflowsData.streams[32].Ions[32];
            ChemicalTreatment.StripStream(32, 31, 4, Convert.ToDouble(row["CO2Concentration"]), 0, 0);
            Assert.True(WinflowsData.streams[31].Ions[32] < co2Before / 10);
            Assert.True(WinflowsData.streams[31].PH > 6.5);
        }
    }
}
