/*
 * Checks that the master-data catalogue is built into a temporary file, read back, and loaded into
 * the static tables the engine and reports index. A static field points the path setting at a
 * fresh temporary file before the first test runs. The constructor sets it again for every test,
 * because xUnit makes a new instance per test and other test classes set the same variable to
 * their own files. Test parallelization is off for the assembly, so setting the variable one test
 * at a time is enough. Tests that change shared globals restore them in finally blocks, since the
 * statics outlive each test.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using WinflowsCalcDLL.Data;
using Xunit;

namespace WinflowsCalcDLL.Tests
{
    /// <summary>
    /// The master-data file, built on first use from the shipped XML into a temporary copy named
    /// by the MasterDataPath setting, so the user's own file is never written.
    /// </summary>
    public class MasterDataTests
    {
        private static readonly string TempFile = UseTempMasterData();

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each run gets a file name no
        /// earlier run used.
        /// </summary>
        private static string UseTempMasterData()
        {
            string path = Path.Combine(Path.GetTempPath(), "winflows-md-" + Guid.NewGuid().ToString("N") + ".prd");
            Environment.SetEnvironmentVariable(Connection.PathSetting, path);
            return path;
        }

        public MasterDataTests()
        {
            Environment.SetEnvironmentVariable(Connection.PathSetting, TempFile);
        }

        [Fact]
        public void FileIsCreatedFromTheShippedSourceAndReadBackRaw()
        {
            // By this point the file must exist at exactly the path the setting names.
            Assert.Equal(TempFile, Connection.GetPRDPath());
            Assert.True(File.Exists(TempFile));
            DataSet data = Connection.DecryptAndDeserialize(TempFile);
            // The raw decrypted DataSet and the one DAL returns must hold the same number of
            // tables, so both readers see the same file.
            Assert.Equal(35, data.Tables["IonLibraryMolal"].Rows.Count);
            Assert.Equal(data.Tables.Count, new DAL().GetPRDDataSet().Tables.Count);
        }

        [Fact]
        public void MasterDataLoadsTheCataloguesTheJobsUse()
        {
            // Single throws unless exactly one row matches, so the model must appear once in the
            // catalogue. FindElement then maps the element number to an index into
            // ArrayCalculation.elementInfo.
            DataRow element = MasterData.Elements.Select("strModel = 'AG-400'").Single();
            int index = MasterData.FindElement(Convert.ToInt32(element["nElementNumber"]));
            Assert.True(index >= 0);
            Assert.Equal("AG-400", ArrayCalculation.elementInfo[index].model);
            Assert.True(ArrayCalculation.elementInfo[index].Area > 0 && ArrayCalculation.elementInfo[index].AValue > 0);
            // This model name contains a comma inside the quoted filter literal, so the whole name
            // must still match one row.
            Assert.Single(MasterData.Elements.Select("strModel = 'AD-400,34'"));

            Assert.True(MasterData.TotalROMachine > 0);
            // Each RO machine's first-pass element model must also resolve to exactly one
            // catalogue row.
            foreach (ROMachineMaster machine in MasterData.ROMachData)
                Assert.Single(MasterData.Elements.Select("strModel = '" + machine.Pass1ElementModel + "'"));

            // Rows.Find(1) searches by primary key, so the Chemicals table must carry one.
            Assert.Equal("H2SO4", MasterData.Chemicals.Rows.Find(1)["ChemicalName"]);
            Assert.Equal(98.079, Convert.ToDouble(MasterData.Chemicals.Rows.Find(1)["Mass"]), 3);
            Assert.Contains(new DAL().GetCartridgeFilters().Rows.Cast<DataRow>(), r => (string)r["Filter"] == "CF-5-40");
            Assert.Contains(new DAL().GetEDIData().Rows.Cast<DataRow>(), r => (string)r["StackModel"] == "MK-3");
        }

        [Fact]
        public void FeedSourceDefaultsDoNotDependOnTheLanguage()
        {
            try
            {
                Globals.cmbLanguage = "English";
                MasterData.InitFeedSource();
                // Only the ID, A and B columns are compared, because display names may differ by
                // language. Assert.Equal compares the jagged arrays element by element.
                object[][] english = MasterData.FeedSource.Rows.Cast<DataRow>().Select(r => new[] { r["ID"], r["A"], r["B"] }).ToArray();
                Globals.cmbLanguage = "Chinese";
                MasterData.InitFeedSource();
                object[][] chinese = MasterData.FeedSource.Rows.Cast<DataRow>().Select(r => new[] { r["ID"], r["A"], r["B"] }).ToArray();
                Assert.Equal(english, chinese);
            }
            finally
            {
                Globals.cmbLanguage = "English";
                MasterData.InitFeedSource();
            }
        }

        [Fact]
        public void EveryCatalogueReaderReturnsRows()
        {
            DAL dal = new DAL();
            DataTable[] tables =
            {
                dal.GetMultipleFeedComposition(), dal.GetROMachineData(), dal.GetDosingChemcicals(),
                dal.GetSelectionBElements("Sea Water", "8 inch", 0), dal.GetElements(0), dal.GetIPDiffusion(),
                dal.GetIPBValue(), dal.GetIonLibrary(), dal.GetUnitData(), dal.GetEDIData(), dal.GetAntiscalants(),
                dal.GetAnIon(), dal.GetCatIon(), dal.GetNeutralIonH(), dal.GetNeutralIonOH(), dal.GetWorkExchModels(),
                dal.GetMembraneTypes(), dal.GetIonLibraryMolal(), dal.FillIonCompositionEDI(0), dal.GetCartridgeFilters(),
                dal.GetRacks(), dal.GetPKE_ModuleDB(), dal.GetDistinctWaterSourceFluxTable(), dal.GetFluxTable(),
                dal.FillIonLibraryCombo(2), dal.GetFeedBleedTables("SolutePassage"),
                dal.GetWorkExchangerData().ToTable(), dal.GetPressureExchangerData().ToTable(), dal.GetPeltonWheelData().ToTable(),
            };
            Assert.All(tables, t => Assert.NotEmpty(t.Rows));
            // The version string read from the file must begin with "1-".
            Assert.StartsWith("1-", dal.GetDBVersion());
        }

        [Fact]
        public void AProfileThatCannotBeSavedOrDeletedLeavesTheMasterDataFileWhole()
        {
            DAL dal = new DAL();
            // A failed save or delete must leave the number of tables in the file unchanged.
            int tables = dal.GetPRDDataSet().Tables.Count;
            Assert.False(dal.SaveCustomLibrary(new DataTable(), "No such profile", false, 5));
            Assert.False(dal.DeleteCustomLibrary("No such profile"));
            Assert.Equal(tables, dal.GetPRDDataSet().Tables.Count);
        }

        [Fact]
        public void IonTablesMatchHowTheEngineIndexesThem()
        {
            // Key constants at 25 C: water, carbonic acid K1 and K2.
            Assert.Equal(14.0, -Math.Log10(MasterData.PrincipalSpecies[0, 4]), 6);
            // Column 4 holds the constants at 25 °C. Row 0 gives -log Kw = 14, rows 31 and 33 give
            // pK1 and pK2 of carbonic acid.
            Assert.Equal(6.35, -Math.Log10(MasterData.PrincipalSpecies[31, 4]), 2);
            Assert.Equal(10.33, -Math.Log10(MasterData.PrincipalSpecies[33, 4]), 2);
            Assert.InRange(MasterData.catIons, 1, 9);
            Assert.InRange(MasterData.anIons, 1, 15);
            // Every cation pairs with every anion, plus the neutral H and OH species. For example,
            // 9 cations and 15 anions with 2 neutral species each would give 139 pairs.
            Assert.Equal(MasterData.catIons * MasterData.anIons + MasterData.neutralH + MasterData.neutralOH, MasterData.maxIonPair);
            Assert.Equal(MasterData.ElementTypes.Rows.Count, MasterData.BValue_BRatio.GetLength(0));
            // IPDiffusion has one column more than there are ion pairs.
            Assert.Equal(MasterData.maxIonPair + 1, MasterData.IPDiffusion.Columns.Count);
            Assert.Equal(23, MasterData.Ions.Rows.Count);
            Assert.Equal(40.078f, MasterData.OutputIonsMass[0], 3);
        }

        [Fact]
        public void PasswordsAreRefused()
        {
            DAL dal = new DAL();
            // The screen setting is saved here and restored in the finally block.
            int screen = Globals.passwordScreen;
            try
            {
                Globals.passwordScreen = 0;
                // With screen 0, any password, empty included, gives -1. With screen 3, both
                // checks throw.
                Assert.Equal(-1, dal.CheckValidPwd("secret"));
                Assert.Equal(-1, dal.CheckValidPwd(""));
                Globals.passwordScreen = 3;
                Assert.Throws<ApplicationException>(() => dal.CheckValidPwd("secret"));
                Assert.Throws<ApplicationException>(() => dal.CheckMembranePwd("secret"));
            }
            finally
            {
                Globals.passwordScreen = screen;
            }
        }

        [Fact]
        public void UnitConversionsUseTheShippedFactors()
        {
            Assert.Equal(1.0, UnitHelper.ConvertPressure(14.5037738, UnitHelper.UNIT_PSI, UnitHelper.UNIT_BAR), 6);
            // 14.6959488 psi is one atmosphere, so ToExtPres turns an internal pressure of 1.0
            // into that many psi.
            Assert.Equal(14.6959488, UnitHelper.ToExtPres(1.0, UnitHelper.UNIT_PSI), 6);
            Assert.Equal(77.0, UnitHelper.ConvertTemperature(25, UnitHelper.UNIT_DEGC, UnitHelper.UNIT_DEGF), 9);
            // One gallon is 3.785411784 l, or 0.003785411784 m³. Spread over 60 s, that divides by
            // 60000 to give m³/s.
            Assert.Equal(3.785411784 / 60000, UnitHelper.ToIntFlow(1.0, UnitHelper.UNIT_GPM), 12);
            Assert.Equal(1.697743, UnitHelper.ConvertFlux(1.0, UnitHelper.UNIT_GFD, UnitHelper.UNIT_LMH), 6);
            Assert.Equal("bar", UnitHelper.GetUnitName(UnitHelper.UNIT_PRES, UnitHelper.UNIT_BAR));
        }
    }
}
