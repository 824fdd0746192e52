using System;
using System.Data;
using System.IO;
using System.Linq;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.DataSources;
using WinflowsCalcDLL.Utility;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    public class ProjectDataTests
    {
        // Legacy ion slot x is ion library row x, IonID x + 1: sodium 3, chloride 12, bicarbonate 20.
        private const int SodiumSlot = 2, ChlorideSlot = 11, BicarbonateSlot = 19;

        /// <summary>Legacy feed ions in the order ProjectConverter.ReadStreamData reads them (slot numbers).</summary>
        private static readonly int[] LegacyIonSlots = { 5, 0, 7, 3, 1, 8, 2, 4, 6, 14, 11, 12, 19, 13, 10, 15, 17, 21, 20 };

        private static void Chars(BinaryWriter w, string text, int width)
        {
            // Fixed-width text fields, padded with blanks as the legacy program wrote them.
            w.Write(text.PadRight(width).Substring(0, width).ToCharArray());
        }

        private static void Doubles(BinaryWriter w, int count, double value = 0)
        {
            for (int i = 0; i < count; i++)
                w.Write(value);
        }

        private static void Shorts(BinaryWriter w, int count, short value = 0)
        {
            for (int i = 0; i < count; i++)
                w.Write(value);
        }

        /// <summary>
        /// Writes a legacy project in the layout ProjectConverter.ReadFile reads: a single-stage,
        /// one-pass design with feed ions given by legacy slot.
        /// </summary>
        private static void WriteLegacyProject(string file, double[] feedIonsBySlot)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write(3.2);                                   // version
                Chars(w, "feed.wat", 64);
                Chars(w, "Old Plant", 66);
                Chars(w, "Client", 24);
                Chars(w, "Pune", 24);
                Chars(w, "Engineer", 24);
                Chars(w, "converted", 255);
                Chars(w, "Well", 30);
                Shorts(w, 4);                                   // units
                Shorts(w, 17);                                  // error flags
                Shorts(w, 1, -1); Shorts(w, 11);                // props: feed pre-dose on
                Shorts(w, 15);                                  // print flags
                Shorts(w, 2);                                   // two-pass, two-stage off

                for (int s = 0; s < 27; s++)
                {
                    // flow, temperature, pressure, pH, fouling, SDI
                    if (s == 0)
                    { w.Write(100.0); w.Write(25.0); w.Write(1.5); w.Write(7.5); w.Write(0.85); w.Write(3.0); }
                    else
                        Doubles(w, 6);
                    foreach (int slot in LegacyIonSlots)
                        w.Write(s == 0 ? feedIonsBySlot[slot] : 0.0);
                    Chars(w, "Feed", 30);
                }
                Shorts(w, 4, -1);                               // feed, array, flow spec OK; recalc
                w.Write((short)6); Shorts(w, 3);                // dosing chemicals: 6 is the CaCO3 code
                Doubles(w, 4);                                  // target pH
                w.Write(80.0); Doubles(w, 3);                   // target hardness
                Doubles(w, 4);                                  // requirement
                w.Write(5.0); Doubles(w, 2);                    // CO2 levels

                for (int pass = 0; pass < 2; pass++)
                {
                    w.Write((short)(pass == 0 ? 2 : 0));       // stages
                    w.Write((short)0); w.Write((short)1); w.Write((short)2);
                    w.Write(0.0); Doubles(w, 2);                // flux decline, flux, area
                    w.Write(pass == 0 ? 0.75 : 0.0);            // recovery
                    w.Write(pass == 0 ? 75.0 : 0.0);            // permeate flow
                    w.Write(0.0);                               // feed pressure
                    for (int stage = 0; stage < 6; stage++)
                    {
                        w.Write((short)(pass == 0 && stage < 2 ? 4 - stage * 2 : 0));   // vessels
                        w.Write((short)(pass == 0 && stage < 2 ? 6 : 0));               // elements
                        Doubles(w, 9 + 3 + 3 * 19);
                        w.Write((short)(pass == 0 && stage < 2 ? 42 : 0));              // element ID
                        Shorts(w, 3); Chars(w, "", 18); Chars(w, "", 36); Chars(w, "", 10);
                        Doubles(w, 2 + 14 + 24 + 4); Shorts(w, 1); Doubles(w, 4 + 24 + 5);
                        Doubles(w, 8 * (11 + 3 * 19));                                   // modules
                    }
                }
                w.Write(0.0);                                   // decline
                Chars(w, "Well", 30);
                w.Write((short)0); w.Write(75.0);               // flow spec: permeate 75
                w.Write((short)0); w.Write(0.0);                // recycle
                w.Write((short)1); w.Write(10.0);               // bypass
                Shorts(w, 2);
                Chars(w, "", 64); Chars(w, "", 64);
            }
        }

        [Fact]
        public void LegacyProjectConvertsToWaterAnalysisAndFlows()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "old.dat");
            string converted = string.Empty;
            try
            {
                // A balanced feed: 12 meq/l sodium against 10 meq/l chloride and 2 meq/l bicarbonate.
                double[] ions = new double[23];
                ions[SodiumSlot] = 275.88;
                ions[ChlorideSlot] = 354.5;
                ions[BicarbonateSlot] = 122.04;
                WriteLegacyProject(file, ions);
                // The flags follow the version, 487 text bytes, 50 shorts and 27 streams of 230
                // bytes: feed OK at 6805, array OK at 6807, flow spec OK at 6809. Array OK is
                // cleared.
                byte[] all = File.ReadAllBytes(file);
                all[6807] = all[6808] = 0;
                File.WriteAllBytes(file, all);

                Assert.True(new ProjectConverter().ConvertProject(file, out converted));

                DataSet2 project = new DataSet2();
                using (FileStream win = File.OpenRead(converted))
                    project.ReadXml(win);

                DataRow water = project.WaterAnalysis.Rows[0];
                Assert.Equal(25.0, (double)water["Temperature"]);
                Assert.Equal(7.5, (double)water["pH"]);
                Assert.Equal(100.0, (double)water["Flow"]);
                Assert.Equal(3.0, (double)water["SDI"]);
                Assert.Equal(100.1, (double)water["Alkalinity"], 1);  // 122.04 mg/l HCO3 = 2 meq/l x 50.04 as CaCO3
                DataRow sodium = project.WAComposition.Select("IonID = " + (SodiumSlot + 1))[0];
                Assert.Equal(275.88, (double)sodium["mg/l"], 2);
                Assert.Equal(12.0, (double)sodium["meq/l"], 2);        // 275.88 / 22.99 x 1
                DataRow chloride = project.WAComposition.Select("IonID = " + (ChlorideSlot + 1))[0];
                Assert.Equal(10.0, (double)chloride["meq/l"], 2);      // 354.5 / 35.45 x 1
                // stream 1, which opening the project reads for the feed: 12 mmol/kg sodium
                Assert.Equal(0.012, project.StreamsComposition.FindByStreamIDIonID(1, 4).molal, 3);

                DataRow flows = project.FlowSpecification.Rows[0];
                Assert.Equal(75.0, (double)flows["Product"]);
                Assert.Equal(10.0, (double)flows["ByPass"]);
                Assert.True((bool)flows["isByPassPercent"]);
                Assert.Equal(75.0, (double)flows["Recovery1"], 3);
                Assert.Equal(2, (int)project.ROData.Rows.Find(1)["NumBanks"]);
                Assert.Equal(2, (int)project.ROElementData.Rows.Find(new object[] { 1, 2 })["Vessel"]);
                Assert.Equal(2, (int)project.Dosing.Rows.Find(1)["DosingOption"]);
                DataRow flowSheet = project.FlowSheet.Rows.Find(1);
                Assert.True((bool)flowSheet["issinglestage"]);
                Assert.True((bool)flowSheet["isFeedOK"]);
                Assert.True((bool)flowSheet["isFlowRateOK"]);
                Assert.False((bool)flowSheet["isArrayOK"]);
            }
            finally
            {
                if (converted != string.Empty)
                    File.Delete(converted);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TruncatedLegacyFileGivesReadError()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
            try
            {
                WriteLegacyProject(file, new double[23]);
                byte[] all = File.ReadAllBytes(file);
                File.WriteAllBytes(file, all.Take(all.Length / 2).ToArray());

                string converted;
                ApplicationException ex = Assert.Throws<ApplicationException>(() => new ProjectConverter().ConvertProject(file, out converted));
                Assert.Null(ex.InnerException);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
