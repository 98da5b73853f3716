using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Logger.Repository
{
	/// <summary>
	/// The store of the log entries.
	/// </summary>
	public interface ILogRepository
	{
		void StoreEntry(LogMessage logMessage);

		/// <summary>
		/// Removes every entry, unlike ClearOldEntries, whose cutoff the implementation decides.
		/// </summary>
		void ClearAllEntries();

		void ClearOldEntries();

		IEnumerable<LogMessage> GetAllEntries();
	}
}
