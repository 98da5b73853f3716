/*
 * Translates a ProgramName to an int; the optional firmware revision defaults to null.
 */
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.PnlMapping
{
    public interface IProgramNameToPnlTranslator
    {
        int TranslateNameToPnl(ProgramName programName, string firmwareRevision = null);
    }
}
