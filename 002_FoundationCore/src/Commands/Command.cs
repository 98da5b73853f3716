/*
 * Data object for one app-level command. The constructors differ only in which payload fields they
 * fill, and every field not given keeps its zero or null default. HiSide is Both unless a side is
 * passed. ForceCommandMode is DemoMode unless passed, which CommandQueue executes as a no-op,
 * while Default makes the queue use the configured mode. CommandType and HiSide together form the
 * key CommandQueue uses to overwrite a pending command.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.Commands
{
    public class Command : ICommand
    {
        public byte BondRequest;

        public EnumCommand CommandType;
        public byte DeviceHandle;
        public EnumObleMuteState MuteState;
        public byte Value1;
        public byte Value2;
        public byte Value3;
        /// <summary>
        /// Null unless one of the two equalizer constructors was used.
        /// </summary>
        public IDictionary<EnumFourBandEqualizer, int> FourBandEqualizer;
        public byte VolumeLevel;

        public Command(EnumCommand commandType,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            HiSide = EnumEarSide.Both;
            ForceCommandMode = forceCommandMode;
        }

        public Command(EnumCommand commandType, byte value,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            Value1 = value;
            HiSide = EnumEarSide.Both;
            ForceCommandMode = forceCommandMode;
        }

        public Command(EnumCommand commandType, byte value1, byte value2,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            Value1 = value1;
            Value2 = value2;
            HiSide = EnumEarSide.Both;
            ForceCommandMode = forceCommandMode;
        }

        /// <summary>
        /// Overloads of the form (EnumCommand, byte, X) are chosen by the type of X. A
        /// SoundIndicator, EnumEarSide or EnumObleMuteState argument reaches a different
        /// constructor and fills a different field.
        /// </summary>
        public Command(EnumCommand commandType, byte value, SoundIndicator soundIndicator,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            Value1 = value;
            this.SoundIndicator = soundIndicator;
            HiSide = EnumEarSide.Both;
            ForceCommandMode = forceCommandMode;
        }

        public Command(EnumCommand commandType, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer, EnumEarSide hiSide,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            FourBandEqualizer = fourBandEqualizer;
            HiSide = hiSide;
            ForceCommandMode = forceCommandMode;
        }

        public Command(EnumCommand commandType, byte value1, byte value2, byte value3, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer, EnumEarSide hiSide,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            FourBandEqualizer = fourBandEqualizer;
            HiSide = hiSide;
            ForceCommandMode = forceCommandMode;
        }

        public Command(EnumCommand commandType, byte value, EnumEarSide hiSide,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            Value1 = value;
            HiSide = hiSide;
            ForceCommandMode = forceCommandMode;
        }
        
        /// <summary>
        /// Here the byte comes first and sets CommandId, not Value1. Swapping the argument order
        /// against the (EnumCommand, byte) overload changes which field is filled.
        /// </summary>
        public Command(byte cmdId, EnumCommand commandType,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            CommandId = cmdId;
            HiSide = EnumEarSide.Both;
            ForceCommandMode = forceCommandMode;
        }

        public Command(byte cmdId, EnumEarSide hiSide, EnumCommand commandType,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            CommandId = cmdId;
            HiSide = hiSide;
            ForceCommandMode = forceCommandMode;
        }

        /// <summary>
        /// The two bytes go to BondRequest and DeviceHandle rather than Value1 and Value2. The
        /// EnumEarSide argument is what separates this overload from the two-byte one.
        /// </summary>
        public Command(EnumCommand commandType, byte bondRequest, byte deviceHandle, EnumEarSide hiSide,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            BondRequest = bondRequest;
            DeviceHandle = deviceHandle;
            HiSide = hiSide;
            ForceCommandMode = forceCommandMode;
        }

        /// <summary>
        /// volumeLevel goes to VolumeLevel, not Value1, unlike the other single-byte overloads.
        /// </summary>
        public Command(EnumCommand commandType, byte volumeLevel, EnumObleMuteState muteState,
            EnumAppMode forceCommandMode = EnumAppMode.DemoMode)
        {
            CommandType = commandType;
            VolumeLevel = volumeLevel;
            MuteState = muteState;
            HiSide = EnumEarSide.Both;
            ForceCommandMode = forceCommandMode;
        }

        /// <summary>
        /// Settable after construction, so a built command can be given another route before it is
        /// enqueued.
        /// </summary>
        public EnumAppMode ForceCommandMode { get; set; }

        public byte CommandId { get; set; }

        /// <summary>
        /// No constructor sets Classifier, so it keeps the enum default unless assigned.
        /// </summary>
        public EnumCommandClassifier Classifier { get; set; }

        public EnumEarSide HiSide { get; set; }

        /// <summary>
        /// Filled only by the SoundIndicator overload; otherwise it is the enum default.
        /// </summary>
        public SoundIndicator SoundIndicator { get; set; }
    }
}
