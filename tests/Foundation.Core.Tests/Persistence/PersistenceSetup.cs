/*
 * Creates a real SQLite database in its own temporary folder and builds repositories and managers
 * on it the way the tests need them. Every manager made by one setup shares the same Database and
 * ConfigurationDemo, so they all see the same state. Dispose closes the connection first and then
 * deletes the folder with the database file in it.
 */
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Execution;
using Foundation.Core.BusinessLayer.PnlMapping;
using Foundation.Core.DataAccessLayer;
using Foundation.Core.DataLayer;
using SQLite;

namespace Foundation.Core.Tests.Persistence
{
    /// <summary>A real SQLite file in a temporary folder, joined as the bootstrapper registers it.</summary>
    internal sealed class PersistenceSetup : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each setup gets its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "foundation-db-" + Guid.NewGuid().ToString("N"));

        public PersistenceSetup()
        {
            Directory.CreateDirectory(_folder);
            // The folder must exist before the database file can be opened. storeDateTimeAsTicks
            // makes sqlite-net store DateTime values as ticks.
            Connection = new SQLiteConnection(Path.Combine(_folder, "foundation.db3"), storeDateTimeAsTicks: true);
            // Property initializers run before the constructor body, so Execution is already set
            // when it is passed here.
            Database = new FoundationDatabase(Connection, Execution);
        }

        public SQLiteConnection Connection { get; }
        public ActionExecutionManager Execution { get; } = new ActionExecutionManager();
        public FoundationDatabase Database { get; }
        public FoundationConfigurationDemoRepository ConfigurationDemo { get; } = new FoundationConfigurationDemoRepository();

        /// <summary>
        /// Managers share ConfigurationDemo, so demo-mode settings written through one manager can
        /// be read through another or through the property.
        /// </summary>
        public FoundationConfigurationManager NewConfigurationManager() =>
            new FoundationConfigurationManager(new FoundationConfigurationRepository(Database), ConfigurationDemo);

        public ConfigFileManager NewConfigFileManager(IFoundationConfigurationManager configuration)
        {
            var repository = new ConfigFileRepository(Database);
            // The demo repository wraps the same repository, so it can read fields from the stored
            // config file.
            return new ConfigFileManager(repository, configuration, new ConfigFileDemoRepository(repository));
        }

        public ProgramManager NewProgramManager(IFoundationConfigurationManager configuration) =>
            new ProgramManager(configuration, new ProgramRepository(Database),
                new ProgramDemoRepository(new ProgramNameToPnlTranslator(configuration)));

        public void Dispose()
        {
            // The connection is closed first, because an open database file can stop the folder
            // from being deleted.
            Connection.Close();
            Directory.Delete(_folder, true);
        }
    }
}
