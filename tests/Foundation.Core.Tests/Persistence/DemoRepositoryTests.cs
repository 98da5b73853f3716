/*
 * Checks that the demo program repository serves a different fixed set of programs for each app
 * brand, and that the demo config file copies some fields from the stored config file. The brand
 * is read from the static AppData.ApplicationBrand and from the configuration passed to the name
 * translator, so the first test sets both and restores the static value afterwards.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.PnlMapping;
using Foundation.Core.DataAccessLayer;
using Xunit;

namespace Foundation.Core.Tests.Persistence
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which keeps the static brand from
    /// being changed by another test mid-run.
    /// </summary>
    [Collection("Log")]
    public class DemoRepositoryTests
    {
        [Fact]
        public void DemoProgramsFollowTheAppBrand()
        {
            using var setup = new PersistenceSetup();
            var configuration = setup.NewConfigurationManager();
            var brand = AppData.ApplicationBrand;
            try
            {
                // The static brand and the configuration's brand are set together so the
                // repository and its translator pick the same brand.
                AppData.ApplicationBrand = configuration.AppBrand = EnumBrand.Torronix;
                var torronix = new ProgramDemoRepository(new ProgramNameToPnlTranslator(configuration));
                Assert.Equal(8, torronix.GetPrograms().Count);
                Assert.Equal(new D10TorronixProgramNameToPnlTranslator().TranslateNameToPnl(ProgramName.MusicPlusHd),
                    torronix.GetProgram(3).ProgramNameLabel);
                // Torronix has eight demo programs, and id 8 lies just past them, so the lookup
                // finds nothing.
                Assert.Null(torronix.GetProgram(8));
                torronix.DeleteAllPrograms();

                AppData.ApplicationBrand = configuration.AppBrand = EnumBrand.Brivivia;
                var brivivia = new ProgramDemoRepository(new ProgramNameToPnlTranslator(configuration));
                Assert.Equal(9, brivivia.GetPrograms().Count);
                Assert.Equal(new D10BriviviaProgramNameToPnlTranslator().TranslateNameToPnl(ProgramName.HomeListening),
                    brivivia.GetProgram(3).ProgramNameLabel);
                Assert.Equal(ProgramType.Generic, brivivia.GetProgram(8).ProgramType);
                // A fresh repository for the same brand again reports nine programs.
                Assert.Equal(9, new ProgramDemoRepository(new ProgramNameToPnlTranslator(configuration)).GetPrograms().Count);
                // Saving id 9 adds a tenth program beside the nine demo ones.
                brivivia.SaveProgram(new Program { Id = 9 });
                Assert.Equal(9, brivivia.GetProgram(9).Id);
                // DeleteProgram returns the number of programs removed: one here.
                Assert.Equal(1, brivivia.DeleteProgram(3));
                Assert.Null(brivivia.GetProgram(3));
                // Deleting program 3 leaves program 8 in place, and the saved program 9 can be
                // deleted like a demo one.
                Assert.Equal((8, 1), (brivivia.GetProgram(8).Id, brivivia.DeleteProgram(9)));
                brivivia.DeleteAllPrograms();
            }
            finally
            {
                // Restoring the brand in finally keeps a failed assertion from leaving another
                // brand for later tests.
                AppData.ApplicationBrand = brand;
            }
        }

        [Fact]
        public void TheDemoConfigFileTakesArcAndCrcFromTheStoredOne()
        {
            using var setup = new PersistenceSetup();
            var repository = new ConfigFileRepository(setup.Database);
            var demo = new ConfigFileDemoRepository(repository);
            // With no stored file, the demo config still reports IntelliLook as available.
            Assert.True(demo.GetConfigFile(0).IntelliLookAvailable);

            repository.SaveConfigFile(new ConfigFile { CrcLeft = 7, ArcEnabled = true, HiNameLeft = "real" });
            var demoFile = demo.GetConfigFile(0);
            // CrcLeft and ArcEnabled come from the stored file, but HiNameLeft stays null rather
            // than taking "real".
            Assert.Equal((7, true, null), (demoFile.CrcLeft, demoFile.ArcEnabled, demoFile.HiNameLeft));
        }
    }
}
