using System;
using System.Collections.Generic;
using System.Text;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// Device settings. The defaults mark values that have not been read yet: checksum -1, Unknown
    /// enums, firmware 0.0 and an empty program list.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Sentinel meaning no checksum has been set. A real checksum must never be -1, or it would
        /// read as unset.
        /// </summary>
        public static readonly int InvalidChecksum = -1;

        public int Checksum { get; set; } = InvalidChecksum;

        public Brand Brand { get; set; } = Brand.Unknown;

        public Version FirmwareVersion { get; set; }

        public bool NeleAvailable { get; set; }

        public bool BinauralFitted { get; set; }

        public bool ArcEnabled { get; set; }

        public bool IntelliLookAvailable { get; set; }

        public bool IntelliZoomAvailable { get; set; }

        public bool SideLookAvailable { get; set; }

        public bool ArcPairingOverRfDisabled { get; set; }

        public Platform Platform { get; set; } = Platform.Unknown;

        public int VcStepSize { get; set; }

        public int ScStepSize { get; set; }

        public int TinnitusVcStepSize { get; set; }

        public bool HearingProgramChangeIndicatorEnabled { get; set; }

        public bool VcChangeIndicatorEnabled { get; set; }

        public bool VcLimitIndicatorEnabled { get; set; }

        public bool VcPowerOnPosIndicatorEnabled { get; set; }

        public bool LowBatteryIndicatorEnabled { get; set; }

        public bool VolumeControlDecoupled { get; set; }

        public bool TinnitusVolumeControlDecoupled { get; set; }

        public bool AutomaticActivityDetectionEnabled { get; set; }

        public BatteryType BatteryType { get; set; } = BatteryType.Unknown;

        public DeviceType DeviceType { get; set; } = DeviceType.Unknown;

        public HiCrosType HiCrosType { get; set; } = HiCrosType.Unknown;

        public IList<Program> Programs { get; set; } = new List<Program>();

        /// <summary>
        /// Use this method to check if the Hearing program is present in the configuration.
        /// </summary>
        /// <param name="id">Program ID of the Hearing program. Expected ProgramId.P0, ProgramId.P1, ProgramId.P2 or ProgramId.P3.</param>
        public bool HasProgram(ProgramId id)
        {
            return CheckIfProgramIsAvailable(id);
        }

        /// <summary>
        /// This function checks if a the program defined by the program id is present in the device.
        /// For a standard device, the maximum program is P3.
        /// More programs (e.g P4, P5, P6), could be created in the Hearing Aid during the fitting process
        /// according to the number program slots available over various brands.
        /// In this regard, we must be flexible and not make fixed assumptions
        /// </summary>
        /// <param name="id">Program ID of the Hearing program. Expected ProgramId.P0, ProgramId.P1, ProgramId.P2, ProgramId.P3 ...</param>
        /// <returns true if program Id is available in the HIT device>
        private bool CheckIfProgramIsAvailable(ProgramId id)
        {
            // Presence is decided by position, not by the entries' Id values. With 3 entries, P0
            // to P2 are present and P3 is not. This relies on Programs being ordered from P0 with
            // no gaps. Programs must not be null.
            return (int)id < Programs.Count;
        }

        public Configuration()
        {
            // Gives a non-null default so ToString and version checks work before a firmware
            // version has been read. The setter can still assign null.
            FirmwareVersion = new Version(0, 0);
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            s.Append("Configuration:");
            s.Append($"{nameof(Checksum)}: {Checksum}; ");
            s.Append($"{nameof(FirmwareVersion)}: {FirmwareVersion}; ");
            s.Append($"{nameof(Brand)}: {Brand}; ");
            s.Append($"{nameof(NeleAvailable)}: {NeleAvailable}; ");
            s.Append($"{nameof(BinauralFitted)}: {BinauralFitted}; ");
            s.Append($"{nameof(ArcEnabled)}: {ArcEnabled}; ");
            s.Append($"{nameof(IntelliLookAvailable)}: {IntelliLookAvailable}; ");
            s.Append($"{nameof(IntelliZoomAvailable)}: {IntelliZoomAvailable}; ");
            s.Append($"{nameof(SideLookAvailable)}: {SideLookAvailable}; ");
            s.Append($"{nameof(ArcPairingOverRfDisabled)}: {ArcPairingOverRfDisabled}; ");
            s.Append($"{nameof(Platform)}: {Platform}; ");
            s.Append($"{nameof(VcStepSize)}: {VcStepSize}; ");
            s.Append($"{nameof(ScStepSize)}: {ScStepSize}; ");
            s.Append($"{nameof(TinnitusVcStepSize)}: {TinnitusVcStepSize}; ");
            s.Append($"{nameof(HearingProgramChangeIndicatorEnabled)}: {HearingProgramChangeIndicatorEnabled}; ");
            s.Append($"{nameof(VcChangeIndicatorEnabled)}: {VcChangeIndicatorEnabled}; ");
            s.Append($"{nameof(VcLimitIndicatorEnabled)}: {VcLimitIndicatorEnabled}; ");
            s.Append($"{nameof(VcPowerOnPosIndicatorEnabled)}: {VcPowerOnPosIndicatorEnabled}; ");
            s.Append($"{nameof(LowBatteryIndicatorEnabled)}: {LowBatteryIndicatorEnabled}; ");
            s.Append($"{nameof(VolumeControlDecoupled)}: {VolumeControlDecoupled}; ");
            s.Append($"{nameof(TinnitusVolumeControlDecoupled)}: {TinnitusVolumeControlDecoupled}; ");
            s.Append($"{nameof(AutomaticActivityDetectionEnabled)}: {AutomaticActivityDetectionEnabled}; ");
            s.Append($"{nameof(BatteryType)}: {BatteryType}; ");
            s.Append($"{nameof(DeviceType)}: {DeviceType}; ");
            s.Append($"{nameof(HiCrosType)}: {HiCrosType}; ");
            s.Append($"nNumber of programs : {Programs.Count}; ");


            // The entries are appended directly after one another, relying on Program.ToString
            // ending with a separator.
            foreach (var program in Programs)
            {
                s.Append(program);
            }

            return s.ToString();
        }
    }
}
