/*
 * Merges the per-side ConfigFile objects into one ConfigFile and reports an
 * EnumConfigFileMergeStatus. Config-level fields are merged by the V2 processor, and three more
 * flags are ORed on top here. The program lists are then merged through ProgramListProcessor,
 * which also receives the merged IntelliLook setting.
 */
#region Namespace Inclusions
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.AnswerParser.D09;
using Foundation.Core.BusinessLayer.DataStructures;
#endregion Namespace Inclusions
namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V4
{
  public class ConfigFileProcessor : IConfigFileProcessor
  {
    #region Private Properties

    /// <summary>
    /// Performs the base config field merge; created once per instance in the constructor.
    /// </summary>
    private V2.ConfigFileProcessor _configFieProcessorV2;
    #endregion

    #region Construction
    public ConfigFileProcessor()
    {
      _configFieProcessorV2 = new V2.ConfigFileProcessor();
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Fails with ConfigMergeFailed on a null or empty dictionary and whenever an exception escapes
    /// the merge. One example is a missing Left or Right entry when there are two or more entries,
    /// because that null side is then dereferenced.
    /// </summary>
    public virtual EnumConfigFileMergeStatus MergeConfigFiles(IDictionary<EnumEarSide, ConfigFile> configFileDictionary, out ConfigFile configFile)
    {
      EnumConfigFileMergeStatus enumConfigFileMergeStatus = EnumConfigFileMergeStatus.ConfigMergeSuccess;

      configFile = null;

      if (configFileDictionary == null || configFileDictionary.Count == 0)
      {
        enumConfigFileMergeStatus = EnumConfigFileMergeStatus.ConfigMergeFailed;
        return enumConfigFileMergeStatus;
      }

      try
      {
        ProgramListProcessor programListProcessor = new ProgramListProcessor();

        IList<Program> mergedProgramList = null;

        bool intelliLookFlag = false;

        if (1 == configFileDictionary.Count)
        {
          // A single entry is used as-is: the dictionary's own object is returned and its
          // ProgramList is replaced below, so the caller's entry changes too.
          configFile = configFileDictionary.Single().Value;

          // The one-sided case passes no right list and keeps IntelliLook off.
          enumConfigFileMergeStatus = programListProcessor.MergeProgramList(configFile.ProgramList, null, out mergedProgramList, intelliLookFlag);
        }
        else
        {
          ConfigFile leftConfigFile;
          configFileDictionary.TryGetValue(EnumEarSide.Left, out leftConfigFile);

          ConfigFile rightConfigFile;
          configFileDictionary.TryGetValue(EnumEarSide.Right, out rightConfigFile);

          // Config fields are merged before the programs because the merged IntelliLookAvailable
          // value feeds the program merge. A failure here skips the program merge.
          enumConfigFileMergeStatus = GetMergedConfigFile(leftConfigFile, rightConfigFile, out configFile);
          if (EnumConfigFileMergeStatus.ConfigMergeSuccess != enumConfigFileMergeStatus)
          {
            return enumConfigFileMergeStatus;
          }
          intelliLookFlag = configFile.IntelliLookAvailable;
          enumConfigFileMergeStatus = programListProcessor.MergeProgramList(leftConfigFile.ProgramList, rightConfigFile.ProgramList, out mergedProgramList, intelliLookFlag);
        }

        if (EnumConfigFileMergeStatus.ConfigMergeSuccess != enumConfigFileMergeStatus)
        {
          return enumConfigFileMergeStatus;
        }

        // Only reached on success, so a failed program merge leaves the config file's existing
        // program list in place.
        configFile.ProgramList = mergedProgramList;

        return enumConfigFileMergeStatus;
      }
      catch (Exception)
      {
        enumConfigFileMergeStatus = EnumConfigFileMergeStatus.ConfigMergeFailed;
        return enumConfigFileMergeStatus;
      }
    }

    /// <summary>
    /// Runs the V2 merge, then ORs NeleAvailable, OwnVoiceDetectionTraining and RfOffInd onto its
    /// result whatever status it returned. The V2 status is passed back unchanged, and both inputs
    /// are dereferenced, so neither may be null.
    /// </summary>
    public EnumConfigFileMergeStatus GetMergedConfigFile(ConfigFile leftConfigFile, ConfigFile rightConfigFile, out ConfigFile mergedConfigFile)
    {
      EnumConfigFileMergeStatus enumConfigFileMergeStatus = _configFieProcessorV2.GetMergedConfigFile(leftConfigFile, rightConfigFile, out mergedConfigFile);

      if (leftConfigFile.NeleAvailable || rightConfigFile.NeleAvailable)
      {
        mergedConfigFile.NeleAvailable = true;
      }
      else
      {
        mergedConfigFile.NeleAvailable = false;
      }

      if (leftConfigFile.OwnVoiceDetectionTraining || rightConfigFile.OwnVoiceDetectionTraining)
      {
        mergedConfigFile.OwnVoiceDetectionTraining = true;
      }
      else
      {
        mergedConfigFile.OwnVoiceDetectionTraining = false;
      }

      if (leftConfigFile.RfOffInd || rightConfigFile.RfOffInd)
      {
        mergedConfigFile.RfOffInd = true;
      }
      else
      {
        mergedConfigFile.RfOffInd = false;
      }

      return enumConfigFileMergeStatus;
    }
    #endregion
  }
}
