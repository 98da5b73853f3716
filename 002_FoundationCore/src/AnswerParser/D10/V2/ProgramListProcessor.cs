/*
 * Merges a left and a right program list by passing both to a D09 ProgramListProcessor, which the
 * constructor creates and the instance keeps.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V2
{
    public class ProgramListProcessor
    {
        private D09.ProgramListProcessor programListProcessor;

        public ProgramListProcessor()
        {
            this.programListProcessor = new D09.ProgramListProcessor();
        }

        public EnumConfigFileMergeStatus MergeProgramList(IList<Program> leftProgramList, IList<Program> rightProgramList, out IList<Program> mergedProgramList)
        {
            // The status and the out list are whatever the D09 processor produces; nothing is
            // checked or changed here.
            return this.programListProcessor.MergeProgramList(leftProgramList, rightProgramList, out mergedProgramList);
        }
    }
}
