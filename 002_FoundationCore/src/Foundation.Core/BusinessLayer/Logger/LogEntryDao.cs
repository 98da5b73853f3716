/*
 * SQLite row for one log entry in table LogEntryDao; the database assigns Id on insert, and Type
 * stores the message type as text.
 */
using System;

using SQLite;



namespace Foundation.Core.BusinessLayer.Logger
{
	
	[Table ("LogEntryDao")]
	public class LogEntryDao
	{
		
		[PrimaryKey, AutoIncrement]
		public int Id {
			get;
			set;
		}

		
		public DateTime Timestamp {
			get;
			set;
		}

		
		public string Type {
			get;
			set;
		}

		
		public string Content {
			get;
			set;
		}


		
		public LogEntryDao ()
		{
			
		}
	}
}
