namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Microphone Mute State
    /// </summary>
    public enum EnumMicMuteState
    {
        /// <summary>
        /// Values start at 0x03, so an unset field (0) matches neither member.
        /// </summary>
        Mute = 0x03,
        UnMute = 0x04
    }

    /// <summary>
    /// Proprietary Audio Stream flag
    /// </summary>
    public enum EnumNeleStream : byte
    {
        /// <summary>
        /// Byte-backed, so a value converts to a single byte without narrowing.
        /// </summary>
        Off = 0,
        On = 1,
    }

    /// <summary>
    /// OBLE Mute State
    /// </summary>
    public enum EnumObleMuteState
    {
        /// <summary>
        /// Implicit values Mute = 0 and UnMute = 1, so an unset field reads as Mute. In
        /// EnumMicMuteState and EnumRecMuteState, 0 matches no member.
        /// </summary>
        Mute,
        UnMute
    }

    /// <summary>
    /// Invisible HI - EMC support
    /// </summary>
    public enum EnumOmniState
    {
        OmniDirectional1 = 0, // (CaN 486)
        OmniDirectional2 = 1 // (CaN 487)
    }

    /// <summary>
    /// tPCR remote mic state
    /// </summary>
    public enum EnumPhoneClipRemoteMicState
    {
        /// <summary>
        /// Activate is 1 and Deactivate is 0 although they are listed in the other order; an unset
        /// field reads as Deactivate.
        /// </summary>
        Activate = 0x01,
        Deactivate = 0x00
    }

    /// <summary>
    /// Microphone Mute State
    /// </summary>
    public enum EnumRecMuteState
    {
        /// <summary>
        /// Mute = 0x01 and UnMute = 0x02; 0 matches neither.
        /// </summary>
        Mute = 0x01,
        UnMute = 0x02
    }

    /// <summary>
    /// Possible HI state definitions (rf_state)
    /// </summary>
    public enum EnumRfOpMode
    {
        Off = 0x00, // (rf = radio frequency)
        On = 0x01
    }

    /// <summary>
    /// Seek bar types of HA
    /// </summary>
    public enum EnumSeekBars
    {
        /// <summary>
        /// Volume Seek Bar
        /// </summary>
        VolumeSeekBar = 1,

        /// <summary>
        /// Tinnitus Seek Bar
        /// </summary>
        TinnitusSeekBar,

        /// <summary>
        /// Sound balance seek bar
        /// </summary>
        SoundBalanceSeekBar,

        /// Cros volume seek bar
        CrosVolumeSeekBar = 3,
    }

    /// <summary>
    /// State definitions of SLnF
    /// </summary>
    public enum EnumSlnfState
    {
        // ---- not supported ----
        // Off (CaN 483) or the inverted Both signs the default value
        Off = 0x02,

        // --------- HI-1 ---------
        // ==> Off = 0000 0010 binary
        // ==> On = 0101 0000 binary

        Front = 0x05, // Front (CaN 484)

        Back = 0x06, // Back (CaN 485)

        Left = 0x07, // Left

        Right = 0x08 // Right
    }

    /// <summary>
    /// Definitions of System sound attributes
    /// </summary>
    public enum EnumSystemSoundEnable
    {
        /// <summary>
        /// Audible signals are disabled
        /// </summary>
        Disable = 0,

        /// <summary>
        /// Audible signals are enabled
        /// </summary>
        Enable = 1
    }

    /// <summary>
    /// System sounds 
    /// </summary>
    public enum EnumSystemSoundsPlay
    {
        /// <summary>
        /// Values are not contiguous and differ from EnumSystemSoundsState, e.g. PowerOnOff is 21
        /// here but 1 there, so a cast between the two enums gives the wrong sound.
        /// </summary>
        HpChange = 0,

        IzoomUpDownLimit = 11,

        VcScChange = 6,
        
        VcScUpDownLimit = 8,

        VcScDefault = 10,

        PowerOnOff = 21,

        LowBattery = 23
    }

    /// <summary>
    /// System sounds off/on indicators
    /// </summary>
    public enum EnumSystemSoundsState
    {
        /// <summary>
        /// HP change
        /// </summary>
        HpChange = 0,

        /// <summary>
        /// Power on/off
        /// </summary>
        PowerOnOff,

        /// <summary>
        /// IZoom up/down limit
        /// </summary>
        IzoomUpDownLimit,

        /// <summary>
        /// Vc/Sc change
        /// </summary>
        VcScChange,

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Vc/Sc Up/Down limit
        /// </summary>
        VcScUpDownLimit,

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Vc/Sc Default Position
        /// </summary>
        VcScDefault,

        /// <summary>
        /// Low battery
        /// </summary>
        LowBattery
    }

    /// <summary>
    /// Tv box buttons triggering a volume up/down command
    /// </summary>
    public enum EnumTrigger : byte
    {
        /// <summary>
        /// Bit flags in one byte: Both is LeftHi | RightHi (0x80 | 0x40 = 0xC0), and None has
        /// neither bit set.
        /// </summary>
        Both = 0xC0,
        LeftHi = 0x80,
        RightHi = 0x40,
        None = 0x00
    }

    /// <summary>
    /// Tv box stream flag
    /// </summary>
    public enum EnumTvStream : byte
    {
        /// <summary>
        /// On takes the implicit value 1.
        /// </summary>
        Off = 0,
        On
    }

    /// <summary>
    /// Indicators for sound indicator commands (SOUND_INDICATOR_CHANGE)
    /// </summary>
    public enum Indicator
    {
        /// <summary>
        /// Battery Low
        /// </summary>
        LowBattery = 0x00,

        /// <summary>
        /// Change hearing program
        /// </summary>
        ProgramChange,

        /// <summary>
        /// Change volume
        /// </summary>
        VolumeChange,

        /// <summary>
        /// Volume change upper limit
        /// </summary>
        VolumeChangeLimit,

        /// <summary>
        /// Volume power On position
        /// </summary>
        VolumeControlPowerOnPosition,

        /// <summary>
        /// RF On/Off
        /// </summary>
        RfOnOff
    }

    /// <summary>
    /// Low battery interval options
    /// </summary>
    public enum IndicatorBatteryInterval
    {
        /// <summary>
        /// 15 min interval with 1 short beeps
        /// </summary>
        Min15Min1,

        /// <summary>
        /// 20 min interval with 3 short beeps
        /// </summary>
        Min20Min3,

        /// <summary>
        /// 25 min interval with 5 short beeps
        /// </summary>
        Min25Min5,

        /// <summary>
        /// 30 min interval with 7 short beeps
        /// </summary>
        Min30Min7
    }

    /// <summary>
    /// Indicator ids (and bytes) for hearing instrument sounds
    /// </summary>
    public enum IndicatorId
    {
        /// <summary>
        /// HpChange1 to HpChange6 are 0x00 to 0x05 and the rest follow on, e.g. PowerOn = 0x06 and
        /// BluetoothOn = 0x0B; inserting a member shifts every later value.
        /// </summary>
        HpChange1 = 0x00,
        HpChange2,
        HpChange3,
        HpChange4,
        HpChange5,
        HpChange6,
        PowerOn,
        VcChangeUp,
        VcUpperLimit,
        VcPowerOnPosition,
        LowBatteryHighPrio,
        BluetoothOn
    }

    /// <summary>
    /// Loudness levels of HI sound indicators
    /// </summary>
    public enum IndicatorLoudness
    {
        /// <summary>
        /// Very Soft
        /// </summary>
        VerySoft = 0,

        /// <summary>
        /// Soft
        /// </summary>
        Soft,

        /// <summary>
        /// Average
        /// </summary>
        Average,

        /// <summary>
        /// Loud
        /// </summary>
        Loud,

        /// <summary>
        /// Very Loud
        /// </summary>
        VeryLoud,

        /// <summary>
        /// Extremely Loud
        /// </summary>
        ExtraLoud
    }

    /// <summary>
    /// IntelliZoom strength (rely of features on Program)
    /// </summary>
    public enum IntelliZoom
    {
        /// <summary>
        /// Implicit values 0 to 10 in the order listed, e.g. DirMicAdaptive1 = 6 and NarrowFocus2 =
        /// 10.
        /// </summary>
        OmniDirectional1 = 0,
        OmniDirectional2,
        DirMicStatic1,
        DirMicStatic2,
        DirMicStatic3,
        DirMicStaticAdaptive,
        DirMicAdaptive1,
        DirMicAdaptive2,
        DirMicAdaptive3,
        NarrowFocus1,
        NarrowFocus2
    }

    /// <summary>
    /// Value n stands for 6 × n seconds, e.g. Seconds12 = 2; Disable = 0 is also the default.
    /// </summary>
    public enum PowerOnDelay
    {
        Disable = 0,
        Seconds6,
        Seconds12,
        Seconds18
    }

    /// <summary>
    /// Defines the range where no sound is sent toggled by a timer
    /// </summary>
    public enum RfKeepAlive : uint
    {
        /// <summary>
        /// Value n stands for n × 30 seconds, e.g. Sec300 = 0x0A (10 × 30); the largest value,
        /// Sec450 = 0x0F, still fits in four bits.
        /// </summary>
        KeepAliveOff = 0x00,

        // values
        Sec30 = 0x01,

        Sec60 = 0x02,

        Sec90 = 0x03,

        Sec120 = 0x04,

        Sec150 = 0x05,

        Sec180 = 0x06,

        Sec210 = 0x07,

        Sec240 = 0x08,

        Sec270 = 0x09,

        Sec300 = 0x0A,

        Sec330 = 0x0B,

        Sec360 = 0x0C,

        Sec390 = 0x0D,

        Sec420 = 0x0E,

        Sec450 = 0x0F
    }
}
