/*
 * Outcomes of comparing, merging and brand-checking config files, numbered consecutively from 31
 * to 45 so that each mismatch, failure or success has a distinct code.
 */
namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public enum EnumConfigFileMergeStatus
    {
        TemplateVersionMajorMismatch = 31,
        ConfigRegisterCountMismatch = 32,
        BrandCodeMismatch = 33,
        NeutralBrandFlagMismatch = 34,
        SmartPairingMismatch = 35,
        BinauralFittingMismatch = 36,
        BoostRequestMismatch = 37,
        PlatformMismatch = 38,
        NoProgramsFound = 39,
        ProgramCountMismatch = 40,
        ProgramActiveMismatch = 41,
        ConfigMergeFailed = 42,
        /// <summary>
        /// ConfigMergeSuccess is 43; ProgramListProcessor.MergeProgramList returns values of this
        /// type.
        /// </summary>
        ConfigMergeSuccess = 43,
        BrandAuthenticationFailed = 44,
        BrandAuthenticationSuccess = 45
    }
}
