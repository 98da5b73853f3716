/*
 * Program storage by int id: get one or all, save one or a list, and delete one or all, with every
 * write returning an int.
 */
using Foundation.Core.BusinessLayer.DataStructures;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DBManager
{
    public interface IProgramManager
    {
        Program GetProgram(int id);

        IList<Program> GetPrograms();

        int SaveProgram(Program item);

        int SavePrograms(IList<Program> items);

        int DeleteProgram(int id);

        int DeleteAllPrograms();
    }
}
