/*
 * Runs the config-file, program and app-settings managers against a real SQLite file created by
 * PersistenceSetup, with a fresh database for each test. Save and delete methods are expected to
 * return the number of rows affected. Saving a config file or a program with an existing ProgramID
 * replaces the stored row. In DemoMode, the managers are expected to read and write the in-memory
 * demo repositories and leave the database rows untouched.
 */
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Xunit;

namespace Foundation.Core.Tests.Persistence
{
    /// <summary>
    /// Classes in the same xUnit collection never run in parallel with each other.
    /// </summary>
    [Collection("Log")]
    public class DatabaseTests
    {
        [Fact]
        public void ConfigFileAndProgramListAreSavedReadUpdatedAndDeleted()
        {
            using var setup = new PersistenceSetup();
            var configuration = setup.NewConfigurationManager();
            // BtMode is set before the managers are built, because a fresh settings row starts in
            // DemoMode, which would send everything to the demo repositories.
            configuration.AppMode = EnumAppMode.BtMode;
            var configFiles = setup.NewConfigFileManager(configuration);
            var programs = setup.NewProgramManager(configuration);
            var parsed = new ConfigFile
            {
                CrcLeft = 11,
                HiNameLeft = "left",
                ProgramList = new List<Program> { new Program { ProgramID = 0, VcValueLeft = 3 }, new Program { ProgramID = 1, VcValueLeft = 4 } }
            };

            // SaveConfigFile writes one row. SavePrograms writes one row per program, giving 2
            // here.
            Assert.Equal(1, configFiles.SaveConfigFile(parsed));
            Assert.Equal(2, programs.SavePrograms(parsed.ProgramList));
            var stored = configFiles.GetConfigFile();
            // Programs live in their own rows, so ProgramList is filled from the program manager.
            stored.ProgramList = programs.GetPrograms();
            Assert.Equal(("left", 11), (stored.HiNameLeft, stored.CrcLeft));
            Assert.Equal(new[] { 3, 4 }, stored.ProgramList.Select(p => p.VcValueLeft));

            // a newly parsed config file and program replace the stored rows
            Assert.Equal(1, configFiles.SaveConfigFile(new ConfigFile { CrcLeft = 12 }));
            // ProgramID 1 already exists, so this overwrites that row. The list becomes [3, 9]
            // rather than gaining a third entry.
            Assert.Equal(1, programs.SaveProgram(new Program { ProgramID = 1, VcValueLeft = 9 }));
            Assert.Equal(12, configFiles.GetConfigFile().CrcLeft);
            Assert.Equal(new[] { 3, 9 }, programs.GetPrograms().Select(p => p.VcValueLeft));

            // GetProgram looks up by ProgramID. DeleteProgram takes the row Id, which is why the
            // Id is read first.
            Assert.Equal(1, programs.DeleteProgram(programs.GetProgram(0).Id));
            Assert.Null(programs.GetProgram(0));
            // Only ProgramID 1 is left at this point, so DeleteAllPrograms reports 1 deleted row.
            Assert.Equal(1, programs.DeleteAllPrograms());
            Assert.Equal(1, configFiles.DeleteConfigFile());
            Assert.Null(configFiles.GetConfigFile());
            Assert.Empty(programs.GetPrograms());
        }

        [Fact]
        public void ADefaultProgramIsOnlyInsertedWhenMissing()
        {
            using var setup = new PersistenceSetup();
            // Passing true inserts only when no program with that ProgramID exists. The second
            // save returns 0 and keeps VcValueLeft 1, and deleting an unknown id returns 0.
            Assert.Equal(1, setup.Database.SaveProgram(new Program { ProgramID = 2, VcValueLeft = 1 }, true));
            Assert.Equal(0, setup.Database.SaveProgram(new Program { ProgramID = 2, VcValueLeft = 5 }, true));
            Assert.Equal(1, setup.Database.GetProgram(2).VcValueLeft);
            Assert.Equal(0, setup.Database.DeleteProgram(99));
        }

        [Fact]
        public void AppSettingsAreCreatedOnFirstUseAndPersisted()
        {
            using var setup = new PersistenceSetup();
            var first = setup.NewConfigurationManager();
            // On an empty database, the first manager creates the settings row with DemoMode and a
            // "Version Check" message title.
            Assert.Equal(EnumAppMode.DemoMode, first.AppMode);
            Assert.Equal("Version Check", first.MessageTitle);

            first.AppMode = EnumAppMode.RfMode;
            first.IsMicMuted = true;
            first.AppBrand = EnumBrand.Torronix;
            first.RfAddressLeft = "AA:BB";
            first.LowBatteryInterval = 7;
            first.PowerOnDelay = 4;

            // A second manager reads back the same values. Assert.Single shows that all the
            // setters updated one FoundationConfiguration row instead of adding rows.
            var second = setup.NewConfigurationManager();
            Assert.Equal((EnumAppMode.RfMode, true, EnumBrand.Torronix, "AA:BB", 7, 4),
                (second.AppMode, second.IsMicMuted, second.AppBrand, second.RfAddressLeft, second.LowBatteryInterval, second.PowerOnDelay));
            Assert.Single(setup.Connection.Table<FoundationConfiguration>().ToList());
        }

        [Fact]
        public void DemoModeKeepsItsOwnSettingsAndDataAndLeavesTheStoredOnesUntouched()
        {
            using var setup = new PersistenceSetup();
            var configuration = setup.NewConfigurationManager();
            Assert.Equal(EnumAppMode.DemoMode, configuration.AppMode);

            // In DemoMode, these values and the config file go to the demo repositories. The
            // stored settings keep false/0, the database holds no config file, and the manager
            // still reads CrcLeft 5 from the demo copy.
            configuration.IsMicMuted = true;
            configuration.CurrentProgram = 3;
            var configFiles = setup.NewConfigFileManager(configuration);
            configFiles.SaveConfigFile(new ConfigFile { CrcLeft = 5 });

            Assert.True(configuration.IsMicMuted);
            Assert.Equal(3, setup.ConfigurationDemo.GetConfiguration(0).CurrentProgram);
            Assert.True(setup.ConfigurationDemo.GetConfiguration(0).IsAcousticPairingDone);
            var stored = setup.Database.GetConfiguration(0);
            Assert.Equal((false, 0), (stored.IsMicMuted, stored.CurrentProgram));
            Assert.Null(setup.Database.GetConfigFile(0));
            Assert.Equal(5, configFiles.GetConfigFile().CrcLeft);
        }
    }
}
