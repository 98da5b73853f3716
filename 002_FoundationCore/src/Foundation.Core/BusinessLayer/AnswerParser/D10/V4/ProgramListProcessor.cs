/*
 * Merges left and right program lists through the V2 processor and, on request, appends the
 * generic programs to the merged list.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V4
{
    public class ProgramListProcessor
    {
        private V2.ProgramListProcessor _programListProcessor;

        public ProgramListProcessor()
        {
            _programListProcessor = new V2.ProgramListProcessor();
        }

        /// <summary>
        /// Returns the V2 merge status as soon as it is not success. The merged list is set by the
        /// V2 processor in every case.
        /// </summary>
        public EnumConfigFileMergeStatus MergeProgramList(IList<Program> leftProgramList, IList<Program> rightProgramList,
                                                        out IList<Program> mergedProgramList, bool addGenericPrograms)
        {
            var result = _programListProcessor.MergeProgramList(leftProgramList, rightProgramList, out mergedProgramList);

            if (EnumConfigFileMergeStatus.ConfigMergeSuccess != result)
                return result;

            // Generic programs are added only when requested and only when both input lists hold
            // entries.
            if (addGenericPrograms && leftProgramList != null && leftProgramList.Count > 0 && rightProgramList != null && rightProgramList.Count > 0)
            {
                var gpProcessor = new GenericProgramListProcessor();

                result = gpProcessor.AddGenericPrograms(ref mergedProgramList);

                // If adding fails, the failure status is returned, and mergedProgramList still
                // holds the merged list without the generic programs.
                if (EnumConfigFileMergeStatus.ConfigMergeSuccess != result)
                    return result;
            }

            return EnumConfigFileMergeStatus.ConfigMergeSuccess;
        }
    }
}
