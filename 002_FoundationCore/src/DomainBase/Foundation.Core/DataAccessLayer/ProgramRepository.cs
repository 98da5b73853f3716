/*
 * Passes every repository call straight to FoundationDatabase, so ids and return codes are
 * whatever the database defines, and no program state is kept here.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.DataLayer;

namespace Foundation.Core.DataAccessLayer
{
    public class ProgramRepository : IProgramRepository
    {
        private readonly FoundationDatabase _database;

        public ProgramRepository(FoundationDatabase database)
        {
            _database = database;
        }

        public Program GetProgram(int id)
        {
            return _database.GetProgram(id);
        }

        public IList<Program> GetPrograms()
        {
            // Copies the results into a new list, so callers can change it without touching the
            // sequence the database returned.
            return new List<Program>(_database.GetPrograms());
        }

        public int SaveProgram(Program item, bool defaultItem = false)
        {
            if (defaultItem)
            {
                return _database.SaveProgram(item, true);
            }
            return _database.SaveProgram(item, false);
        }

        public int DeleteProgram(int id)
        {
            return _database.DeleteProgram(id);
        }


        public int DeleteAllPrograms()
        {
            return _database.DeleteAllPrograms();
        }
    }
}
