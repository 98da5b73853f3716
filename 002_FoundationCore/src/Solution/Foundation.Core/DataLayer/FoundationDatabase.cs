using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.DataStructures;
using SQLite;
using Foundation.Core.DataAccessLayer;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Execution;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.DataLayer
{
    /// <summary>
    /// The access to the database tables (using the repository pattern)
    /// </summary>
    public class FoundationDatabase : IProgramRepository, IConfigFileRepository, IFoundationConfigurationRepository
    {
        /// <summary>
        /// The database connection
        /// </summary>
        private readonly SQLiteConnection _dababaseConnection;
        /// <summary>
        /// Every operation below is queued on this manager under the same Database key, so
        /// connection access goes through that queue.
        /// </summary>
        private IActionExecutionManager _actionExecutionManager;
        /// <summary>
        /// Initializes a new instance of the <see cref="FoundationDatabase"/> class.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        /// <param name="actionExecutionManager">The manager that runs the database actions.</param>
        public FoundationDatabase(SQLiteConnection connection, IActionExecutionManager actionExecutionManager)
        {
            _actionExecutionManager = actionExecutionManager;
            // store the database connection
            _dababaseConnection = connection;

            // create / update the tables in the database
            CreateTables();
        }

        /// <summary>
        /// Creates the configuration table, and the program and config file tables
        /// </summary>
        void CreateTables()
        {

            // This runs on the constructor's thread, outside the queue. SQLite-net's CreateTable
            // creates a missing table and adds new columns to an existing one, so it can run on
            // every start.
            _dababaseConnection.CreateTable<FoundationConfiguration>();

            if (EnumApplication.MfApps_Basic != AppData.ApplicationName || EnumApplication.KioskApp != AppData.ApplicationName)
            {
                _dababaseConnection.CreateTable<Program>();
                _dababaseConnection.CreateTable<ConfigFile>();
            }

        }

        /// <summary>
        /// Disconnects the connection to the database
        /// </summary>
        public void Disconnect()
        {
            // Close and Dispose are queued under the Database key like any other action. The
            // returned task is not awaited, so Disconnect can return before the connection is
            // closed.
            IEnqueableAction action = new EnqueableActionBuilder()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBody(() =>
                {
                    _dababaseConnection.Close();
                    _dababaseConnection.Dispose();
                }).Build();
            _actionExecutionManager.EnqueueAsync(action);
        }

        /// <summary>
        /// Gets a single program from the database
        /// </summary>
        /// <returns>A single Program object.</returns>
        public Program GetProgram(int id)
        {
            var task = new EnqueableActionWithResultBuilder<Program>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    try
                    {
                        // Returns null when no program has that ProgramID. ArgumentNullException
                        // is also turned into null.
                        return _dababaseConnection.Table<Program>().FirstOrDefault(v => v.ProgramID == id);
                    }
                    catch (ArgumentNullException)
                    {
                        return null;
                    }

                }).Build();
            // .Result blocks the calling thread until the queued body has produced its value. The
            // other methods below wait the same way.
            return _actionExecutionManager.EnqueueWithResultAsync<Program>(task).Result;
        }

        /// <summary>
        /// Gets all programs in the database
        /// </summary>
        /// <returns>A list of all Programs in the database.</returns>
        public IList<Program> GetPrograms()
        {
            var task = new EnqueableActionWithResultBuilder<IList<Program>>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    try
                    {
                        // An empty table gives an empty list. ArgumentNullException also yields an
                        // empty list, never null.
                        return _dababaseConnection.Table<Program>().Select(i => i).ToList();
                    }
                    catch (ArgumentNullException)
                    {
                        return new List<Program>();
                    }

                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<IList<Program>>(task).Result;
        }

        /// <summary>
        /// Saves the specified program
        /// </summary>
        /// <param name="record">The program.</param>
        /// <param name="defaultRecord">if this is true then the record is only inserted if missing, otherwise it is also updated.</param>
        /// <returns>The number of rows updated. This should always be 1 unless defaultRecord is true and the record was already saved.</returns>
        public int SaveProgram(Program record, bool defaultRecord = false)
        {
            var task = new EnqueableActionWithResultBuilder<int>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    // Stays 0 when defaultRecord is true and a row with this ProgramID already
                    // exists, so nothing is written.
                    int retValue = 0;

                    // NOTE: The first time a record is saved it does an insert to create the row, from then on it updates that row
                    //       the rows are found by their program ID
                    if (_dababaseConnection.Table<Program>().Count(v => v.ProgramID == record.ProgramID) == 0)
                    {
                        // create the record
                        retValue = _dababaseConnection.Insert(record);
                    }
                    else if (!defaultRecord)
                    {
                        // update the record
                        record.Id = _dababaseConnection.Table<Program>().First(v => v.ProgramID == record.ProgramID).Id;
                        // Rows are matched by ProgramID, but Update targets the primary key, so
                        // the stored row's Id is copied onto record first. Example: a record with
                        // ProgramID 5 and Id 0 updates the row stored with ProgramID 5.
                        retValue = _dababaseConnection.Update(record);
                    }

                    return retValue;
                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<int>(task).Result;
        }

        /// <summary>
        /// Deletes the program specified
        /// </summary>
        /// <param name="id">The identifier of the program to delete.</param>
        /// <returns>How many programs were deleted (1 if record was found, 0 if not)</returns>
        public int DeleteProgram(int id)
        {
            var task = new EnqueableActionWithResultBuilder<int>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    // id is matched against the table's primary key, not looked up by ProgramID as
                    // in GetProgram and SaveProgram.
                    return _dababaseConnection.Delete<Program>(id);
                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<int>(task).Result;
        }

        /// <summary>
        /// Deletes all stored programs
        /// </summary>
        /// <returns>How many programs were deleted</returns>
        public int DeleteAllPrograms()
        {
            var task = new EnqueableActionWithResultBuilder<int>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    // Returns the number of rows removed; 0 for an empty table.
                    return _dababaseConnection.DeleteAll<Program>();
                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<int>(task).Result;
        }

        /// <summary>
        /// Gets the configuration file
        /// </summary>
        /// <returns>An instance of ConfigFile or null if no config file exists</returns>
        public ConfigFile GetConfigFile(int id)
        {
            var task = new EnqueableActionWithResultBuilder<ConfigFile>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    // The table is treated as holding one row. id is ignored, and the first row or
                    // null is returned.
                    return _dababaseConnection.Table<ConfigFile>().FirstOrDefault();

                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<ConfigFile>(task).Result;
        }

        /// <summary>
        /// Saves the configuration file
        /// </summary>
        /// <param name="configFile">The configuration file.</param>
        public int SaveConfigFile(ConfigFile configFile)
        {
            var task = new EnqueableActionWithResultBuilder<int>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    try
                    {
                        // This keeps the table to a single row: the first save inserts, and later
                        // saves overwrite that row.
                        if (!_dababaseConnection.Table<ConfigFile>().Any())
                        {
                            //If there's no items to update, insert it
                            return _dababaseConnection.Insert(configFile);
                        }
                        else
                        {
                            //if there is an item, update the single row
                            configFile.Id = _dababaseConnection.Table<ConfigFile>().First().Id;
                            // The Id comes from the existing row so Update replaces it. Any Id
                            // already set on configFile is overwritten.
                            return _dababaseConnection.Update(configFile);
                        }
                    }
                    catch (ArgumentNullException)
                    {
                        // ArgumentNullException is reported as 0 rows written.
                        return 0;
                    }
                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<int>(task).Result;
        }

        /// <summary>
        /// Deletes the configuration file
        /// </summary>
        public int DeleteConfigFile()
        {
            var task = new EnqueableActionWithResultBuilder<int>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    // Removes every row, so the next SaveConfigFile inserts again.
                    return _dababaseConnection.DeleteAll<ConfigFile>();
                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<int>(task).Result;
        }

        /// <summary>
        /// Same single-row read as GetConfigFile: id is not used, and null means the table is
        /// empty.
        /// </summary>
        public FoundationConfiguration GetConfiguration(int id)
        {
            var task = new EnqueableActionWithResultBuilder<FoundationConfiguration>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    return _dababaseConnection.Table<FoundationConfiguration>().FirstOrDefault();
                }).Build();
            return _actionExecutionManager.EnqueueWithResultAsync<FoundationConfiguration>(task).Result;
        }

        /// <summary>
        /// With defaultRecord true, a record is only inserted into an empty table. Otherwise
        /// nothing is written and 0 is returned.
        /// </summary>
        public int SaveConfiguration(FoundationConfiguration record, bool defaultRecord = false)
        {
            var task = new EnqueableActionWithResultBuilder<int>()
                .WithKey(ServiceThreadId.Database.ToString())
                .WithBodyWithResult(() =>
                {
                    // Stays 0 when defaultRecord is true and a row already exists, and when
                    // ArgumentNullException is caught.
                    int retValue = 0;
                    try
                    {
            

                    // NOTE: The first time a record is saved it does an insert to create the row, from then on it updates that row
                    if (!_dababaseConnection.Table<FoundationConfiguration>().Any())
                    {
                        // create the record
                        retValue = _dababaseConnection.Insert(record);
                    }
                    else if (!defaultRecord)
                    {
                        // update the record
                        retValue = _dababaseConnection.Update(record);
                    }
                    }
                    catch (ArgumentNullException)
                    {
                        retValue = 0;
                    }
                    return retValue;
                }).Build();
                // Unlike the other methods, a failure while waiting for the result is logged and
                // reported as 0 instead of thrown.
                try
                {
                    return _actionExecutionManager.EnqueueWithResultAsync<int>(task).Result;
                }
                catch (Exception e)
                {
                    // Only the message is logged. When no logger or output is set, the exception
                    // is dropped without a trace.
                    Log.Instance?.Output?.Write((LogMessage)e.Message);
                }
                return 0;
        }
    }

}
