/*
 * Contract for Program records: fetch one by id or all as a list, save one with an optional
 * default flag, and delete one or all.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.DataAccessLayer
{
    public interface IProgramRepository
    {
        Program GetProgram(int id);

        IList<Program> GetPrograms();

        int SaveProgram(Program item, bool defaultItem = false);

        int DeleteProgram(int id);

        int DeleteAllPrograms();
    }
}
