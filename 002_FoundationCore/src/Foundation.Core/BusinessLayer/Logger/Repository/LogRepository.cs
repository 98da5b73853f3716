/*
 * Stores log messages in a SQLite table and reads them back, running every database call as an
 * action queued on the execution manager under the Database thread key. The constructor queues
 * table creation before any other work is queued. Storing and clearing return as soon as the
 * action is queued; reading all entries is the one call that waits for its queued query. Errors
 * inside the queued bodies are swallowed rather than logged, so a failure never re-enters logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation.Core.BusinessLayer.Execution;

using SQLite;


namespace Foundation.Core.BusinessLayer.Logger.Repository
{
    
	public class LogRepository : ILogRepository
	{
		/// <summary>
		/// ClearOldEntries removes entries whose Timestamp is older than this many days before now.
		/// </summary>
		private const int DaysToStore = 7;

		private static readonly string LogRepoCommandKey = "LogRepository";

		private IActionExecutionManager _actionExecutionManager;

		private readonly SQLiteConnection _db;

        
		public LogRepository(SQLiteConnection database, IActionExecutionManager actionExecutionManager)
		{
			this._db = database;
			this._actionExecutionManager = actionExecutionManager;
			 
			CreateLogEntryTable();
		}

        
		private void CreateLogEntryTable()
		{
			IEnqueableAction action = new EnqueableActionBuilder().WithKey(ServiceThreadId.Database.ToString())
																  .WithBody(() => {
				                                                        _db.CreateTable<LogEntryDao>();
				                                                      })
				.Build();

			_actionExecutionManager.EnqueueAsync(action);
		}

        
		/// <summary>
		/// Each read builds a new query over the log table; the callers in this class use it only
		/// inside queued actions.
		/// </summary>
		private SQLite.TableQuery<LogEntryDao> Table { get { return _db.Table<LogEntryDao>(); } }

        
		public void StoreEntry(LogMessage logMessage)
		{
		    // The message type is stored in its string form; GetAllEntries turns it back into a
		    // type with LogMessageTypeFromString.
		    var dao = new LogEntryDao()
			{
					Timestamp = logMessage.Timestamp,
					Type = logMessage.Type.ToString(),
					Content = logMessage.Content
			};

  
			// Same Database key as the other actions, built through the key and body builders
			// rather than from a plain string and lambda.
			var enqueableActionKey = new EnqueableActionKeyBuilder().WithValue(ServiceThreadId.Database.ToString()).Build();
			var enqueableActionBody = new EnqueableActionBodyBuilder().WithActionToExecute(() => InsertLogMessage(dao)).Build();
			var action = new EnqueableActionBuilder().WithKey(enqueableActionKey).WithBody(enqueableActionBody).Build();

			_actionExecutionManager.EnqueueAsync(action);
			
		}

        
		private void InsertLogMessage(LogEntryDao dao)
		{
			try {
				_db.Insert(dao);
			}
			catch (Exception) {
				// consciously no logger to break recursion.
			}
		}

        
		public void ClearAllEntries()
		{
		    var action = new EnqueableActionBuilder().WithKey(ServiceThreadId.Database.ToString()).WithBody(DeleteAllEntriesActionBody).Build();

			_actionExecutionManager.EnqueueAsync(action);
        }

		private void DeleteAllEntriesActionBody()
		{
			try
			{
				
				// Dropping and recreating the table removes every row in one step and also
				// restarts the auto-increment Id.
				_db.DropTable<LogEntryDao>();
				
				_db.CreateTable<LogEntryDao>();

			}
			catch (Exception)
			{
				// consciously no logger to break recursion.
			}
		}

		public void ClearOldEntries() {
		    var action = new EnqueableActionBuilder().WithKey(ServiceThreadId.Database.ToString()).WithBody(DeleteOldEntriesActionBody).Build();

			_actionExecutionManager.EnqueueAsync(action);
		}

		private void DeleteOldEntriesActionBody()
		{
			try
			{
                var timeThreshold = DateTime.Now.AddDays(-DaysToStore);
                // The matches are copied with ToList before deleting, so no row is deleted while
                // the query is still reading. Example: a run at noon on the 10th deletes rows
                // stamped before noon on the 3rd.
                foreach (LogEntryDao dao in Table.Where(dao => dao.Timestamp < timeThreshold).ToList()) {
					_db.Delete(dao);
				}
			}
			catch (Exception)
			{
				// consciously no logger to break recursion.
			}
		}

        
		public IEnumerable<LogMessage> GetAllEntries()
		{
			var action = new EnqueableActionWithResultBuilder<IEnumerable<LogEntryDao>>()
				.WithKey(ServiceThreadId.Database.ToString())
				.WithBodyWithResult(() => Table.ToList())
				.Build();

			// Blocks the caller until the queued query has run, unlike the other public methods,
			// which only enqueue.
			var result = _actionExecutionManager.EnqueueWithResultAsync(action).Result;
			// The Select is lazy: LogMessage objects are created from the loaded list each time
			// the returned sequence is enumerated.
			return result.Select(dao => new LogMessage() { Timestamp = dao.Timestamp, Content = dao.Content, Type = LogMessage.LogMessageTypeFromString(dao.Type) });
		}
	}
}
