/*
 * Combines the left and right ear ConfigFile objects into one ConfigFile and reports the outcome
 * as an EnumConfigFileMergeStatus. MergeConfigFiles checks the input dictionary and then takes one
 * of two paths. With a single side, that side's file is used directly. With two sides, it calls
 * GetMergedConfigFile, which first lets the D09 ConfigFileProcessor merge the generic fields and
 * then applies this version's rules: some flags must match, most flags are OR'd, one is AND'd, and
 * per-side values come from their own side. The program lists are merged last and written onto the
 * merged file, and any exception along the way becomes ConfigMergeFailed.
 */
namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Foundation.Core.BusinessLayer.Configuration;
    using Foundation.Core.BusinessLayer.DataStructures;

    /// <summary>
    /// Config File Processor
    /// </summary>
    public class ConfigFileProcessor : IConfigFileProcessor
    {
        /// <summary>
        /// Merges the given ear side config files and returns the final one
        /// </summary>
        /// <param name="configFileDictionary">config file dictionary contains pair of ear side and corresponding config file</param>
        /// <param name="configFile">merged config file(out parameter)</param>
        /// <returns>merge status</returns>
        public virtual EnumConfigFileMergeStatus MergeConfigFiles(
            IDictionary<EnumEarSide, ConfigFile> configFileDictionary, out ConfigFile configFile)
        {
            // Every later step overwrites this value, so it only stays as success if no step
            // changes it.
            EnumConfigFileMergeStatus result = EnumConfigFileMergeStatus.ConfigMergeSuccess;
            // The out value must be assigned before any return. Callers get null on the early
            // failure below, but a later failure can leave a partly merged file here, so callers
            // should rely on the returned status rather than on null.
            configFile = null;
            // A null or empty dictionary fails at once without entering the try block.
            if (null == configFileDictionary || 0 == configFileDictionary.Count)
            {
                result = EnumConfigFileMergeStatus.ConfigMergeFailed;
                return result;
            }

            // Any exception thrown by the merge steps below is turned into ConfigMergeFailed by
            // the catch at the end.
            try
            {
                //// get the program list for left and right side separately
                ProgramListProcessor programListProcessor = new ProgramListProcessor();
                // Receives the merged program list, which is only used once the merge status is
                // success.
                IList<Program> dPrograms;

                // With one entry the file is taken by reference, not copied. Setting ProgramList
                // further down therefore changes the caller's own input object.
                if (1 == configFileDictionary.Count)
                {
                    //// Only one set of ear side config file is available. 
                    //// Return the available program list
                    configFile = configFileDictionary.Single().Value;
                    // The single side's list is passed with null as the second list, so both cases
                    // go through the same program-list merge.
                    result = programListProcessor.MergeProgramList(configFile.ProgramList, null, out dPrograms);
                }
                else
                {
                    // Both set of ear side config file is available. 
                    // Merge the config file
                    ConfigFile leftConfigFile;
                    // TryGetValue leaves the variable null when that side's key is absent. It is
                    // read without a check, so a missing side shows up in the later calls.
                    configFileDictionary.TryGetValue(EnumEarSide.Left, out leftConfigFile);
                    ConfigFile rightConfigFile;
                    configFileDictionary.TryGetValue(EnumEarSide.Right, out rightConfigFile);
                    // Builds the combined file from the generic fields and the cross-side checks
                    // before the program lists are touched.
                    result = GetMergedConfigFile(leftConfigFile, rightConfigFile, out configFile);
                    
                    // A mismatch status stops the process here, so program lists are never merged
                    // for files that fail the cross-side checks.
                    if (EnumConfigFileMergeStatus.ConfigMergeSuccess != result)
                    {
                        return result;
                    }
                    
                    // Merge the program list
                    result = programListProcessor.MergeProgramList(leftConfigFile.ProgramList, rightConfigFile.ProgramList, out dPrograms);
                }

                // Shared by both branches, so a failed program-list merge leaves configFile
                // without the merged list.
                if (EnumConfigFileMergeStatus.ConfigMergeSuccess != result)
                {
                    return result;
                }
                
                // assign the merged program list in the config file
                configFile.ProgramList = dPrograms;
                // The merged list replaces whatever program list the config file held before, from
                // the input or from GetMergedConfigFile.
                return result;
            }
            catch (Exception)
            {
                // The exception is swallowed and reported only as a status, so its details are not
                // passed on to the caller.
                result = EnumConfigFileMergeStatus.ConfigMergeFailed;
                return result;
            }
        }

        /// <summary>
        /// Gets the merged config file which is not containing the device specific info. Refer to FAPI-140 (EP40v5.6.1)
        /// </summary>
        /// <param name="leftConfigFile">left side config file.</param>
        /// <param name="rightConfigFile">right side config file.</param>
        /// <param name="mergedConfigFile">the merged config file(out param).</param>
        /// <returns>merged status</returns>
        public EnumConfigFileMergeStatus GetMergedConfigFile(ConfigFile leftConfigFile, ConfigFile rightConfigFile, out ConfigFile mergedConfigFile)
        {
            // A new D09 processor is created on every call and handles the fields that are not
            // specific to this version.
            AnswerParser.D09.ConfigFileProcessor commonProcessor = new AnswerParser.D09.ConfigFileProcessor();

            // get the merged config file(generic info)
            EnumConfigFileMergeStatus commonResult = commonProcessor.GetMergedConfigFile(leftConfigFile, rightConfigFile, out mergedConfigFile);
            // A failure from the common merge is returned unchanged, and none of the checks below
            // run.
            if (EnumConfigFileMergeStatus.ConfigMergeSuccess != commonResult)
            {
                return commonResult;
            }

            // merge the config file as per cross exam check in EP40v5.6.1(FAPI-140)
            if (leftConfigFile.SmartPairingEnabled != rightConfigFile.SmartPairingEnabled)
            {
                // The three must-match flags are checked in a fixed order and the first mismatch
                // wins. For example, if smart pairing and boost both differ, only
                // SmartPairingMismatch is reported.
                return EnumConfigFileMergeStatus.SmartPairingMismatch;
            }

            // Both sides are equal at this point, so copying from the left side is enough.
            mergedConfigFile.SmartPairingEnabled = leftConfigFile.SmartPairingEnabled;

            if (leftConfigFile.BinuaralFitted != rightConfigFile.BinuaralFitted)
            {
                return EnumConfigFileMergeStatus.BinauralFittingMismatch;
            }

            mergedConfigFile.BinuaralFitted = leftConfigFile.BinuaralFitted;

            if (leftConfigFile.BoostRequested != rightConfigFile.BoostRequested)
            {
                return EnumConfigFileMergeStatus.BoostRequestMismatch;
            }

            mergedConfigFile.BoostRequested = leftConfigFile.BoostRequested;

            // OR rule: the merged value is true when either side is true. For example, left true
            // and right false gives true. The same rule is used for the flags that follow, apart
            // from IntelliLookAvailable.
            if (leftConfigFile.LockHiUserControl || rightConfigFile.LockHiUserControl)
            {
                mergedConfigFile.LockHiUserControl = true;
            }
            else
            {
                mergedConfigFile.LockHiUserControl = false;
            }

            if (leftConfigFile.StandbyDecoupled || rightConfigFile.StandbyDecoupled)
            {
                mergedConfigFile.StandbyDecoupled = true;
            }
            else
            {
                mergedConfigFile.StandbyDecoupled = false;
            }

            if (leftConfigFile.CrosStreamingDevice || rightConfigFile.CrosStreamingDevice)
            {
                mergedConfigFile.CrosStreamingDevice = true;
            }
            else
            {
                mergedConfigFile.CrosStreamingDevice = false;
            }

            if (leftConfigFile.ClusterFittedDevice || rightConfigFile.ClusterFittedDevice)
            {
                mergedConfigFile.ClusterFittedDevice = true;
            }
            else
            {
                mergedConfigFile.ClusterFittedDevice = false;
            }

            if (leftConfigFile.DesktopMicEnabled || rightConfigFile.DesktopMicEnabled)
            {
                mergedConfigFile.DesktopMicEnabled = true;
            }
            else
            {
                mergedConfigFile.DesktopMicEnabled = false;
            }

            // AND rule: the feature counts as available only when both sides report it. For
            // example, left true and right false gives false.
            if (!leftConfigFile.IntelliLookAvailable || !rightConfigFile.IntelliLookAvailable)
            {
                mergedConfigFile.IntelliLookAvailable = false;
            }
            else
            {
                mergedConfigFile.IntelliLookAvailable = true;
            }

            // Under the OR rule, acoustic pairing ends up disabled in the merged file if either
            // side disables it. The RF and MI variants below follow the same rule.
            if (leftConfigFile.ArcPairingAcousticallyDisabled || rightConfigFile.ArcPairingAcousticallyDisabled)
            {
                mergedConfigFile.ArcPairingAcousticallyDisabled = true;
            }
            else
            {
                mergedConfigFile.ArcPairingAcousticallyDisabled = false;
            }

            if (leftConfigFile.ArcPairingOverRfDisabled || rightConfigFile.ArcPairingOverRfDisabled)
            {
                mergedConfigFile.ArcPairingOverRfDisabled = true;
            }
            else
            {
                mergedConfigFile.ArcPairingOverRfDisabled = false;
            }

            if (leftConfigFile.ArcPairingOverMiDisabled || rightConfigFile.ArcPairingOverMiDisabled)
            {
                mergedConfigFile.ArcPairingOverMiDisabled = true;
            }
            else
            {
                mergedConfigFile.ArcPairingOverMiDisabled = false;
            }

            // Per-side values come from their own side's file, so the left file's right-side
            // address and the right file's left-side address are ignored.
            mergedConfigFile.StaticArcAddressLeft = leftConfigFile.StaticArcAddressLeft;
            mergedConfigFile.StaticArcAddressRight = rightConfigFile.StaticArcAddressRight;

            if (leftConfigFile.ProgramChangeInd || rightConfigFile.ProgramChangeInd)
            {
                mergedConfigFile.ProgramChangeInd = true;
            }
            else
            {
                mergedConfigFile.ProgramChangeInd = false;
            }

            if (leftConfigFile.IZoomInd || rightConfigFile.IZoomInd)
            {
                mergedConfigFile.IZoomInd = true;
            }
            else
            {
                mergedConfigFile.IZoomInd = false;
            }

            if (leftConfigFile.VcChangeInd || rightConfigFile.VcChangeInd)
            {
                mergedConfigFile.VcChangeInd = true;
            }
            else
            {
                mergedConfigFile.VcChangeInd = false;
            }

            if (leftConfigFile.VcLimitInd || rightConfigFile.VcLimitInd)
            {
                mergedConfigFile.VcLimitInd = true;
            }
            else
            {
                mergedConfigFile.VcLimitInd = false;
            }

            if (leftConfigFile.VcPowerOnPosInd || rightConfigFile.VcPowerOnPosInd)
            {
                mergedConfigFile.VcPowerOnPosInd = true;
            }
            else
            {
                mergedConfigFile.VcPowerOnPosInd = false;
            }

            if (leftConfigFile.LowBatteryInd || rightConfigFile.LowBatteryInd)
            {
                mergedConfigFile.LowBatteryInd = true;
            }
            else
            {
                mergedConfigFile.LowBatteryInd = false;
            }

            // The decoupling flags follow the OR rule, so one side marked decoupled is enough to
            // mark the merged file decoupled.
            if (leftConfigFile.VcDecoupled || rightConfigFile.VcDecoupled)
            {
                mergedConfigFile.VcDecoupled = true;
            }
            else
            {
                mergedConfigFile.VcDecoupled = false;
            }

            if (leftConfigFile.TinnitusDecoupled || rightConfigFile.TinnitusDecoupled)
            {
                mergedConfigFile.TinnitusDecoupled = true;
            }
            else
            {
                mergedConfigFile.TinnitusDecoupled = false;
            }

            if (leftConfigFile.Aad || rightConfigFile.Aad)
            {
                mergedConfigFile.Aad = true;
            }
            else
            {
                mergedConfigFile.Aad = false;
            }

            if (leftConfigFile.Ftbr || rightConfigFile.Ftbr)
            {
                mergedConfigFile.Ftbr = true;
            }
            else
            {
                mergedConfigFile.Ftbr = false;
            }

            if (leftConfigFile.Fb4H || rightConfigFile.Fb4H)
            {
                mergedConfigFile.Fb4H = true;
            }
            else
            {
                mergedConfigFile.Fb4H = false;
            }

            // Battery types are taken per side, in the same way as the static ARC addresses.
            mergedConfigFile.BatteryTypeLeft = leftConfigFile.BatteryTypeLeft;
            mergedConfigFile.BatteryTypeRight = rightConfigFile.BatteryTypeRight;

            if (leftConfigFile.EqMode || rightConfigFile.EqMode)
            {
                mergedConfigFile.EqMode = true;
            }
            else
            {
                mergedConfigFile.EqMode = false;
            }

            // Device type, wireless master and name are also taken from each side's own file and
            // are never compared across sides.
            mergedConfigFile.DeviceTypeLeft = leftConfigFile.DeviceTypeLeft;
            mergedConfigFile.DeviceTypeRight = rightConfigFile.DeviceTypeRight;
            mergedConfigFile.WlsMasterDeviceLeft = leftConfigFile.WlsMasterDeviceLeft;
            mergedConfigFile.WlsMasterDeviceRight = rightConfigFile.WlsMasterDeviceRight;
            mergedConfigFile.HiNameLeft = leftConfigFile.HiNameLeft;
            mergedConfigFile.HiNameRight = rightConfigFile.HiNameRight;
            // Success is returned without touching the program list. MergeConfigFiles sets that
            // list after this method returns.
            return EnumConfigFileMergeStatus.ConfigMergeSuccess;
        }
    }
}
