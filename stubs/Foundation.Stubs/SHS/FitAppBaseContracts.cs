// Stand-in for the DTOs of the SHS fitting-app SDK (SHS.SAT.FittingApps.FitAppBaseContracts), which can't be had here.
// Only the members that Foundation's QR code path (QrCodeProcessor, InvalidQrCodeConfigurationException) uses.
namespace SHS.SAT.FittingApps.FitAppBaseContracts
{
    using System.Collections.Generic;

    /// <summary>The configuration of one hearing aid (one side) as read from a QR code.</summary>
    public class AppSmartRelayConfigDto
    {
        public int Checksum { get; set; }
        public int PricePoint { get; set; }
        public int Platform { get; set; }
        public int HiSide { get; set; }
        public int AppType { get; set; }
        public int MinorVersion { get; set; }
        public int MajorVersion { get; set; }
        public int RegCount { get; set; }
        public int BrandCode { get; set; }
        public bool BrandNeutral { get; set; }
        public int FirmwareMajorVersion { get; set; }
        public int FirmwareMinorVersion { get; set; }
        public bool SmartPairing { get; set; }
        public bool UseArc { get; set; }
        public bool Binaural { get; set; }
        public int NumberActivePrograms { get; set; }
        public int MaximumIntelliZoomPosition { get; set; }
        public int IntelliZoomDefaultPosition { get; set; }
        public bool SideLookAvailable { get; set; }
        public bool IntelliLookAvailable { get; set; }
        public bool IntelliZoomAvailable { get; set; }
        public int VolumeControlSize { get; set; }
        public int SoundControlSize { get; set; }
        public int TinnitusMaskerVolumeControl { get; set; }
        public string HiName { get; set; }
        public int QrCheckSum { get; set; }
        public IList<ProgramSlotConfigDto> ProgramSlotConfig { get; set; } = new List<ProgramSlotConfigDto>();
    }

    /// <summary>One program slot of a hearing aid as read from a QR code.</summary>
    public class ProgramSlotConfigDto
    {
        public bool ProgramSelectableByUser { get; set; }
        public bool ExternalAudio { get; set; }
        public bool RcuOperation { get; set; }
        public bool CrosActive { get; set; }
        public bool CrosVcAvailable { get; set; }
        public bool VolumeControlAvailable { get; set; }
        public bool SoundControlAvailable { get; set; }
        public int ScShapeParameter { get; set; }
        public bool TinitusMasker { get; set; }
        public int CodingHpNames { get; set; }
        public bool BluetoothPhone { get; set; }
        public bool AudioshoeOperation { get; set; }
        public bool TelecoilOperation { get; set; }
        public bool EqualizerEnabled { get; set; }
    }
}
