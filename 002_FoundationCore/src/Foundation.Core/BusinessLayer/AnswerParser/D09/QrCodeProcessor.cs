/*
 * Turns a QR code string into ConfigFile objects keyed by EnumEarSide. ParseQrString lets
 * QrCodeConfigManager decode the string into AppSmartRelayConfigDto records. ExtractConfigFile
 * maps each record and its program slots into a D09 ConfigFile, and GetGenericConfigFiles then
 * copies those into the generic ConfigFile type. Each record carries single values that are
 * written into both the left and right fields, and its HiSide value decides which dictionary key
 * the result is stored under. The class keeps no state between calls.
 */
#region Namespace Inclusions
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.D09;

using SHS.SAT.FittingApps.FitAppBase;
using SHS.SAT.FittingApps.FitAppBaseContracts;
#endregion Namespace Inclusions

namespace Foundation.Core.BusinessLayer.AnswerParser.D09
{
  public class QrCodeProcessor
  {
    #region Construction
    public QrCodeProcessor()
    {
    }
    #endregion Construction

    #region Public Methods
    /// <summary>
    /// Returns an empty dictionary, never null, when the string yields no records. The result holds
    /// at most one Left and one Right entry, and records whose HiSide is neither 0 nor 1 are
    /// dropped.
    /// </summary>
    public IDictionary<EnumEarSide, Foundation.Core.BusinessLayer.DataStructures.ConfigFile> ParseQrString(string qrString)
    {
      QrCodeConfigManager qrCodeConfigManager = new QrCodeConfigManager();

      IDictionary<EnumEarSide, Foundation.Core.BusinessLayer.DataStructures.ConfigFile> configFileDictionary = new Dictionary<EnumEarSide, Foundation.Core.BusinessLayer.DataStructures.ConfigFile>();

      // Decoding is left entirely to QrCodeConfigManager; a null or empty list from it is treated
      // as nothing found rather than as an error.
      IList<AppSmartRelayConfigDto> parsedQrData = qrCodeConfigManager.TransformStringToAppConfig(qrString);

      if (parsedQrData == null || parsedQrData.Count <= 0)
      {
        return configFileDictionary;
      }

      // Converts in two steps: first to the D09 type with program slots expanded, then to the
      // generic type. The result matches the dictionary shape that
      // ConfigFileProcessor.MergeConfigFiles accepts.
      IList<Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile> configFileList = ExtractConfigFile(parsedQrData);

      IList<Foundation.Core.BusinessLayer.DataStructures.ConfigFile> genericConfigFileList = GetGenericConfigFiles(configFileList);

      if (genericConfigFileList != null && genericConfigFileList.Count > 0)
      {
        foreach (Foundation.Core.BusinessLayer.DataStructures.ConfigFile configFile in genericConfigFileList)
        {
          // HiSide 0 maps to Left and 1 maps to Right, so records with HiSide 0 and 1 give a
          // dictionary with both keys. Two records with the same HiSide make Dictionary.Add throw
          // an ArgumentException, which is not caught here.
          if (configFile.HiSide == 0)
          {
            configFileDictionary.Add(EnumEarSide.Left, configFile);
          }
          else if (1 == configFile.HiSide)
          {
            configFileDictionary.Add(EnumEarSide.Right, configFile);
          }
        }
      }

      return configFileDictionary;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Copies each D09 ConfigFile field by field into a new generic ConfigFile, keeping input
    /// order. ID is not among the copied fields. The source list is enumerated directly, so it must
    /// not be null; ExtractConfigFile always returns a list.
    /// </summary>
    private List<Foundation.Core.BusinessLayer.DataStructures.ConfigFile> GetGenericConfigFiles(IList<Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile> srcfList)
    {
      List<Foundation.Core.BusinessLayer.DataStructures.ConfigFile> destList = new List<Foundation.Core.BusinessLayer.DataStructures.ConfigFile>();

      foreach (Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile d09ConfigFile in srcfList)
      {
        Foundation.Core.BusinessLayer.DataStructures.ConfigFile configFile = new Foundation.Core.BusinessLayer.DataStructures.ConfigFile();

        configFile.CrcLeft = d09ConfigFile.CrcLeft;
        configFile.CrcRight = d09ConfigFile.CrcRight;
        configFile.PricePoint = d09ConfigFile.PricePoint;
        configFile.Platform = d09ConfigFile.Platform;
        configFile.HiSide = d09ConfigFile.HiSide;
        configFile.AppType = d09ConfigFile.AppType;
        configFile.TemplateMinorVersionLeft = d09ConfigFile.TemplateMinorVersionLeft;
        configFile.TemplateMinorVersionRight = d09ConfigFile.TemplateMinorVersionRight;
        configFile.TemplateMajorVersion = d09ConfigFile.TemplateMajorVersion;
        configFile.ConfigRegisterCount = d09ConfigFile.ConfigRegisterCount;
        configFile.BrandCode = d09ConfigFile.BrandCode;
        configFile.NeutralBrandFlag = d09ConfigFile.NeutralBrandFlag;
        configFile.FirmwareMajorVersionLeft = d09ConfigFile.FirmwareMajorVersionLeft;
        configFile.FirmwareMajorVersionRight = d09ConfigFile.FirmwareMajorVersionRight;
        configFile.FirmwareMinorVersionLeft = d09ConfigFile.FirmwareMinorVersionLeft;
        configFile.FirmwareMinorVersionRight = d09ConfigFile.FirmwareMinorVersionRight;
        configFile.SmartPairingEnabled = d09ConfigFile.SmartPairingEnabled;
        configFile.ArcEnabled = d09ConfigFile.ArcEnabled;
        configFile.BinuaralFitted = d09ConfigFile.BinuaralFitted;
        configFile.NumberActivePrograms = d09ConfigFile.NumberActivePrograms;
        configFile.IntelliZoomMaxPos = d09ConfigFile.IntelliZoomMaxPos;
        configFile.IntelliZoomDefaultPos = d09ConfigFile.IntelliZoomDefaultPos;
        configFile.SideLookAvailable = d09ConfigFile.SideLookAvailable;
        configFile.IntelliLookAvailable = d09ConfigFile.IntelliLookAvailable;
        configFile.IntelliZoomAvailable = d09ConfigFile.IntelliZoomAvailable;
        configFile.VcStepSize = d09ConfigFile.VcStepSize;
        configFile.ScStepSize = d09ConfigFile.ScStepSize;
        configFile.TinnitusStepSize = d09ConfigFile.TinnitusStepSize;
        configFile.HiNameLeft = d09ConfigFile.HiNameLeft;
        configFile.HiNameRight = d09ConfigFile.HiNameRight;
        configFile.QrCheckSum = d09ConfigFile.QrCheckSum;
        // ProgramList is assigned by reference, so both objects share one list. It is null when
        // the record had no program slots.
        configFile.ProgramList = d09ConfigFile.ProgramList;
        destList.Add(configFile);
      }
      return destList;
    }

    /// <summary>
    /// Maps each decoded record to a D09 ConfigFile in input order, with ID always set to 0.
    /// </summary>
    private IList<Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile> ExtractConfigFile(IList<AppSmartRelayConfigDto> parsedQrData)
    {
      IList<Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile> configFileList = new List<Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile>();

      foreach (AppSmartRelayConfigDto appSmartRelayConfigDto in parsedQrData)
      {
        Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile configFile = new Foundation.Core.BusinessLayer.DataStructures.D09.ConfigFile();

        configFile.ID = 0;

        // The record carries one checksum, minor version, firmware version and name. Each is
        // written into both the Left and Right fields, so a one-sided file reads the same on
        // either side.
        configFile.CrcLeft = configFile.CrcRight = appSmartRelayConfigDto.Checksum;
        configFile.PricePoint = appSmartRelayConfigDto.PricePoint;
        configFile.Platform = appSmartRelayConfigDto.Platform;
        configFile.HiSide = appSmartRelayConfigDto.HiSide;
        configFile.AppType = appSmartRelayConfigDto.AppType;
        configFile.TemplateMinorVersionLeft = configFile.TemplateMinorVersionRight = appSmartRelayConfigDto.MinorVersion;
        configFile.TemplateMajorVersion = appSmartRelayConfigDto.MajorVersion;
        configFile.ConfigRegisterCount = appSmartRelayConfigDto.RegCount;
        configFile.BrandCode = appSmartRelayConfigDto.BrandCode;
        configFile.NeutralBrandFlag = appSmartRelayConfigDto.BrandNeutral;
        configFile.FirmwareMajorVersionLeft = configFile.FirmwareMajorVersionRight = appSmartRelayConfigDto.FirmwareMajorVersion;
        configFile.FirmwareMinorVersionLeft = configFile.FirmwareMinorVersionRight = appSmartRelayConfigDto.FirmwareMinorVersion;
        configFile.SmartPairingEnabled = appSmartRelayConfigDto.SmartPairing;
        configFile.ArcEnabled = appSmartRelayConfigDto.UseArc;
        configFile.BinuaralFitted = appSmartRelayConfigDto.Binaural;
        configFile.NumberActivePrograms = appSmartRelayConfigDto.NumberActivePrograms;
        configFile.IntelliZoomMaxPos = appSmartRelayConfigDto.MaximumIntelliZoomPosition;
        configFile.IntelliZoomDefaultPos = appSmartRelayConfigDto.IntelliZoomDefaultPosition;
        configFile.SideLookAvailable = appSmartRelayConfigDto.SideLookAvailable;
        configFile.IntelliLookAvailable = appSmartRelayConfigDto.IntelliLookAvailable;
        configFile.IntelliZoomAvailable = appSmartRelayConfigDto.IntelliZoomAvailable;
        configFile.VcStepSize = appSmartRelayConfigDto.VolumeControlSize;
        configFile.ScStepSize = appSmartRelayConfigDto.SoundControlSize;
        configFile.TinnitusStepSize = appSmartRelayConfigDto.TinnitusMaskerVolumeControl;
        configFile.HiNameLeft = configFile.HiNameRight = appSmartRelayConfigDto.HiName;
        configFile.QrCheckSum = appSmartRelayConfigDto.QrCheckSum;
        // Null when the record has no program slots.
        configFile.ProgramList = ExtractProgramList(appSmartRelayConfigDto.ProgramSlotConfig);

        configFileList.Add(configFile);
      }

      return configFileList;
    }

    /// <summary>
    /// Returns null rather than an empty list when there are no slot configs;
    /// ProgramListProcessor.MergeProgramList treats null the same as empty.
    /// </summary>
    private IList<Program> ExtractProgramList(IList<ProgramSlotConfigDto> programSlotConfigList)
    {
      IList<Program> programList = null;

      if (programSlotConfigList != null && programSlotConfigList.Count > 0)
      {
        programList = new List<Program>();

        for (int programSlotConfigDtoIndex = 0; programSlotConfigDtoIndex < programSlotConfigList.Count; programSlotConfigDtoIndex++)
        {
          Program program = new Program();

          // Id and ProgramID both take the slot position, so the third slot gets 2.
          program.Id = programSlotConfigDtoIndex;
          program.ProgramID = programSlotConfigDtoIndex;
          // No DTO field is read for IsActive; every decoded slot is marked active.
          program.IsActive = true;
          program.IsSelectable = programSlotConfigList[programSlotConfigDtoIndex].ProgramSelectableByUser;
          program.ExtAudioInput = programSlotConfigList[programSlotConfigDtoIndex].ExternalAudio;
          program.RcuMlx = programSlotConfigList[programSlotConfigDtoIndex].RcuOperation;

          // The DTO has one Cros value per slot, and it fills both the left and right Cros flags.
          // A later pairwise merge takes the left flag from one side and the right flag from the
          // other.
          program.CrosEnabledLeft = program.CrosEnabledRight = programSlotConfigList[programSlotConfigDtoIndex].CrosActive;
          program.CrosVcAvailableLeft = program.CrosVcAvailableRight = programSlotConfigList[programSlotConfigDtoIndex].CrosVcAvailable;
          program.VcAvailable = programSlotConfigList[programSlotConfigDtoIndex].VolumeControlAvailable;
          program.ScAvailable = programSlotConfigList[programSlotConfigDtoIndex].SoundControlAvailable;
          program.SoundControlShape = programSlotConfigList[programSlotConfigDtoIndex].ScShapeParameter;
          program.TinitusMaskerVcAvailable = programSlotConfigList[programSlotConfigDtoIndex].TinitusMasker;
          program.ProgramNameLabel = programSlotConfigList[programSlotConfigDtoIndex].CodingHpNames;
          program.WlPhoneInput = programSlotConfigList[programSlotConfigDtoIndex].BluetoothPhone;
          program.HiAudioShoe = programSlotConfigList[programSlotConfigDtoIndex].AudioshoeOperation;
          program.HiTelecoil = programSlotConfigList[programSlotConfigDtoIndex].TelecoilOperation;
          program.EqEnable = programSlotConfigList[programSlotConfigDtoIndex].EqualizerEnabled;

          program.ProgramType = ProgramType.Real;

          // These are fixed values, not read from the DTO: volume and tinnitus values of 7 and a
          // sound control value of 0.
          program.VcValueLeft = program.VcValueRight = 7;
          program.ScValue = 0;
          program.TinnitusValueLeft = program.TinnitusValueRight = 7;

          programList.Add(program);
        }
      }

      return programList;
    }

    #endregion
  }
}
