/*
 * Merges the per-ear ConfigFiles from a dictionary into one ConfigFile. With one entry, that
 * entry's ConfigFile is used as the result and its program list is merged against null. With two
 * entries, GetMergedConfigFile builds a new ConfigFile from both headers. Only if that succeeds
 * does ProgramListProcessor merge both program lists. The merged list is written into the result's
 * ProgramList only when the program merge reports success. Any exception inside the merge turns
 * into ConfigMergeFailed instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser.D09
{
    public class ConfigFileProcessor : IConfigFileProcessor
    {

        public virtual EnumConfigFileMergeStatus MergeConfigFiles(
            IDictionary<EnumEarSide, ConfigFile> configFileDictionary, out ConfigFile configFile)
        {
            // Overwritten by each merge step. It stays ConfigMergeSuccess only if every step
            // reports success.
            EnumConfigFileMergeStatus result = EnumConfigFileMergeStatus.ConfigMergeSuccess;
            configFile = null;

            // A null or empty dictionary fails at once with configFile still null.
            if (configFileDictionary == null || configFileDictionary.Count == 0)
            {
                result = EnumConfigFileMergeStatus.ConfigMergeFailed;
                return result;
            }

            // Among other things, this catch covers a two-entry dictionary missing a Left or Right
            // key. TryGetValue then yields null, and the dereference in GetMergedConfigFile throws
            // here, giving ConfigMergeFailed.
            try
            {
                ProgramListProcessor programListProcessor = new ProgramListProcessor();

                IList<Program> mergedProgramList;
                // Exactly one entry makes Single() below safe. Two or more entries take the
                // left/right branch.
                if (1 == configFileDictionary.Count)
                {
                    //Only one ear side was fitted
                    configFile = configFileDictionary.Single().Value;
                    // null stands for the absent second side, so the program-list merge sees a
                    // one-sided fitting.
                    result = programListProcessor.MergeProgramList(configFile.ProgramList, null, out mergedProgramList);

                }
                else
                {
                    //Left and right configFiles must be merged
                    ConfigFile leftConfigFile;
                    configFileDictionary.TryGetValue(EnumEarSide.Left, out leftConfigFile);
                    ConfigFile rightConfigFile;
                    configFileDictionary.TryGetValue(EnumEarSide.Right, out rightConfigFile);

                    // On a mismatch, configFile already holds the partly filled new object, not
                    // null. Callers must therefore test the returned status rather than the out
                    // value.
                    result = GetMergedConfigFile(leftConfigFile, rightConfigFile, out configFile);
                    if (EnumConfigFileMergeStatus.ConfigMergeSuccess != result)
                    {
                        return result;
                    }

                    // Reached only after the headers agreed, so the program lists are merged only
                    // for compatible sides.
                    result = programListProcessor.MergeProgramList(leftConfigFile.ProgramList,
                                                                   rightConfigFile.ProgramList,
                                                                   out mergedProgramList);
                }

                // A failed program-list merge returns before ProgramList is set. The out value
                // keeps whatever program list it had.
                if (EnumConfigFileMergeStatus.ConfigMergeSuccess != result)
                {
                    return result;
                }

                // Runs for both branches, so the result always leaves with the merged list on
                // success.
                configFile.ProgramList = mergedProgramList;

                return result;
            }
            catch (Exception)
            {
                result = EnumConfigFileMergeStatus.ConfigMergeFailed;
                return result;
            }
        }


        /// <summary>
        /// Builds the merged header. Per-side fields are copied from their own side: CRC, template
        /// minor version, firmware versions and HiName. PricePoint, AppType and QrCheckSum come
        /// from the left. TemplateMajorVersion, ConfigRegisterCount, BrandCode, NeutralBrandFlag
        /// and Platform must be equal on both sides, checked in that order, and the first
        /// difference returns its mismatch status. Feature flags are OR-ed, and step sizes and
        /// IntelliZoom positions take the larger value. Both inputs must be non-null.
        /// </summary>
        public EnumConfigFileMergeStatus GetMergedConfigFile(ConfigFile leftConfigFile, ConfigFile rightConfigFile,
                                                             out ConfigFile mergedConfigFile)
        {
            // Created before any check, so the caller receives this object even when a mismatch
            // status is returned.
            mergedConfigFile = new ConfigFile();

            //Some content is not relevant for the final configFile store in the App and SQL DB
            mergedConfigFile.Id = 0;
            mergedConfigFile.CrcLeft = leftConfigFile.CrcLeft;
            mergedConfigFile.CrcRight = rightConfigFile.CrcRight;
            mergedConfigFile.TemplateMinorVersionLeft = leftConfigFile.TemplateMinorVersionLeft;
            mergedConfigFile.TemplateMinorVersionRight = rightConfigFile.TemplateMinorVersionRight;
            mergedConfigFile.PricePoint = leftConfigFile.PricePoint;
            // Set to 2 for every merged file, whatever the inputs hold.
            mergedConfigFile.HiSide = 2;
            mergedConfigFile.AppType = leftConfigFile.AppType;
            mergedConfigFile.QrCheckSum = leftConfigFile.QrCheckSum;

            //Chose the program with the longest memories
            if (leftConfigFile.NumberActivePrograms >= rightConfigFile.NumberActivePrograms)
            {
                // Ties go to the left side. Example: left 3, right 5 gives 5. Left 4, right 4
                // gives 4 taken from the left.
                mergedConfigFile.NumberActivePrograms = leftConfigFile.NumberActivePrograms;
            }
            else
            {
                mergedConfigFile.NumberActivePrograms = rightConfigFile.NumberActivePrograms;
            }

            if (leftConfigFile.TemplateMajorVersion != rightConfigFile.TemplateMajorVersion)
            {
                // Returns before NumberActivePrograms is copied any further, and before any later
                // field is set.
                return EnumConfigFileMergeStatus.TemplateVersionMajorMismatch;
            }
            mergedConfigFile.TemplateMajorVersion = leftConfigFile.TemplateMajorVersion;
            if (leftConfigFile.ConfigRegisterCount != rightConfigFile.ConfigRegisterCount)
            {
                return EnumConfigFileMergeStatus.ConfigRegisterCountMismatch;
            }
            // Set only after the equality check, so on a mismatch this and every later field keep
            // ConfigFile's defaults.
            mergedConfigFile.ConfigRegisterCount = leftConfigFile.ConfigRegisterCount;
            if (leftConfigFile.BrandCode != rightConfigFile.BrandCode)
            {
                return EnumConfigFileMergeStatus.BrandCodeMismatch;
            }
            mergedConfigFile.BrandCode = leftConfigFile.BrandCode;
            if (leftConfigFile.NeutralBrandFlag != rightConfigFile.NeutralBrandFlag)
            {
                return EnumConfigFileMergeStatus.NeutralBrandFlagMismatch;
            }
            mergedConfigFile.NeutralBrandFlag = leftConfigFile.NeutralBrandFlag;
            mergedConfigFile.FirmwareMinorVersionLeft = leftConfigFile.FirmwareMinorVersionLeft;
            mergedConfigFile.FirmwareMinorVersionRight = rightConfigFile.FirmwareMinorVersionRight;
            mergedConfigFile.FirmwareMajorVersionLeft = leftConfigFile.FirmwareMajorVersionLeft;
            mergedConfigFile.FirmwareMajorVersionRight = rightConfigFile.FirmwareMajorVersionRight;

            //If one of the configFiles is enabled, enable the mergedConfigFile too
            if (leftConfigFile.SmartPairingEnabled || rightConfigFile.SmartPairingEnabled)
            {
                // Example: left true, right false gives true. Only false on both sides gives
                // false.
                mergedConfigFile.SmartPairingEnabled = true;
            }
            else
            {
                mergedConfigFile.SmartPairingEnabled = false;
            }

            //If one of the configFiles is enabled, enable the mergedConfigFile too
            if (leftConfigFile.BinuaralFitted || rightConfigFile.BinuaralFitted)
            {
                mergedConfigFile.BinuaralFitted = true;
            }
            else
            {
                mergedConfigFile.BinuaralFitted = false;
            }

            //If one of the configFiles is enabled, enable the mergedConfigFile too
            if (leftConfigFile.ArcEnabled || rightConfigFile.ArcEnabled)
            {
                mergedConfigFile.ArcEnabled = true;
            }
            else
            {
                mergedConfigFile.ArcEnabled = false;
            }

            //If one of the configFiles is enabled, enable the mergedConfigFile too
            if (leftConfigFile.IntelliLookAvailable || rightConfigFile.IntelliLookAvailable)
            {
                mergedConfigFile.IntelliLookAvailable = true;
            }
            else
            {
                mergedConfigFile.IntelliLookAvailable = false;
            }

            //If one of the configFiles is enabled, enable the mergedConfigFile too
            if (leftConfigFile.IntelliZoomAvailable || rightConfigFile.IntelliZoomAvailable)
            {
                mergedConfigFile.IntelliZoomAvailable = true;
            }
            else
            {
                mergedConfigFile.IntelliZoomAvailable = false;
            }

            //If one of the configFiles is enabled, enable the mergedConfigFile too
            if (leftConfigFile.SideLookAvailable || rightConfigFile.SideLookAvailable)
            {
                mergedConfigFile.SideLookAvailable = true;
            }
            else
            {
                mergedConfigFile.SideLookAvailable = false;
            }

            // Checked after the feature flags are set. On PlatformMismatch the returned object
            // already carries those flags and the fields before them.
            if (leftConfigFile.Platform != rightConfigFile.Platform)
            {
                return EnumConfigFileMergeStatus.PlatformMismatch;
            }
            mergedConfigFile.Platform = leftConfigFile.Platform;

            //Chose volume-control StepSize with the larger value (-> to consider the MPO values of both cfgs)
            if (leftConfigFile.VcStepSize > rightConfigFile.VcStepSize)
            {
                // Strict comparison: on a tie the right value is taken, which is the same number.
                // Example: left 2, right 3 gives 3.
                mergedConfigFile.VcStepSize = leftConfigFile.VcStepSize;
            }
            else
            {
                mergedConfigFile.VcStepSize = rightConfigFile.VcStepSize;
            }

            //Chose smart level StepSize with the larger value (-> to consider the Overall Gain values of both cfgs)
            if (leftConfigFile.ScStepSize > rightConfigFile.ScStepSize)
            {
                mergedConfigFile.ScStepSize = leftConfigFile.ScStepSize;
            }
            else
            {
                mergedConfigFile.ScStepSize = rightConfigFile.ScStepSize;
            }

            //Chose tinnitus StepSize with the larger value (-> to consider the Overall Gain values of both cfgs)
            if (leftConfigFile.TinnitusStepSize > rightConfigFile.TinnitusStepSize)
            {
                mergedConfigFile.TinnitusStepSize = leftConfigFile.TinnitusStepSize;
            }
            else
            {
                mergedConfigFile.TinnitusStepSize = rightConfigFile.TinnitusStepSize;
            }

            //Chose IztMaxPosition with the larger value
            if (leftConfigFile.IntelliZoomMaxPos > rightConfigFile.IntelliZoomMaxPos)
            {
                // Maximum and default positions are chosen independently, so they can come from
                // different sides. Example: left max 6 default 2, right max 4 default 3 gives max
                // 6 with default 3.
                mergedConfigFile.IntelliZoomMaxPos = leftConfigFile.IntelliZoomMaxPos;
            }
            else
            {
                mergedConfigFile.IntelliZoomMaxPos = rightConfigFile.IntelliZoomMaxPos;
            }

            //Chose IztDefaultPosition with the larger value
            if (leftConfigFile.IntelliZoomDefaultPos > rightConfigFile.IntelliZoomDefaultPos)
            {
                mergedConfigFile.IntelliZoomDefaultPos = leftConfigFile.IntelliZoomDefaultPos;
            }
            else
            {
                mergedConfigFile.IntelliZoomDefaultPos = rightConfigFile.IntelliZoomDefaultPos;
            }

            // Each name comes from its own side, as with the CRC and version fields above.
            mergedConfigFile.HiNameLeft = leftConfigFile.HiNameLeft;
            mergedConfigFile.HiNameRight = rightConfigFile.HiNameRight;

            // Reached only when all five equality checks passed.
            return EnumConfigFileMergeStatus.ConfigMergeSuccess;
        }
    }
}
