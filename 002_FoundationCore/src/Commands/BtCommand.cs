/*
 * Base for commands sent as text. GetCommandString writes, in hex after the WC+CMD= prefix, a
 * classifier byte, a trigger byte and three bytes that each pack two 4-bit values. That gives ten
 * hex digits in total. Public fields also hold response state, a retry count, a wait period and an
 * AutoResetEvent.
 */
using System.Threading;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.Commands
{
    public abstract class BtCommand : ICommand
    {
        public const string PrefixWirelessCommand = "WC+CMD=";
        public const string PrefixRcu = "RC+";

        private CommandUtils _commandUtils = new CommandUtils();
        public EnumAck Ack;

        public AutoResetEvent Are;

        public bool IsResponseReceived;
        public string Response;
        public EnumCommandError ResponseErrorCode;
        public int RetryCount;
        public EnumTrigger Trigger;
        public byte Value1;
        public byte Value2;
        public byte Value3;
        public byte Value4;
        public byte Value5;
        public byte Value6;
        public int WaitPeriod;

        /// <summary>
        /// Value1 comes from the caller and the other five values start at zero. Are starts
        /// unsignalled, WaitPeriod at 2000 and RetryCount at 1.
        /// </summary>
        protected BtCommand(byte value, EnumAck ack)
        {
            Value1 = value;
            Ack = ack;

            // Default values
            Value2 = Value3 = Value4 = Value5 = Value6 = 0;
            Trigger = _commandUtils.EnumEarSideToEnumTrigger(HiSide);

            WaitPeriod = 2000;
            RetryCount = 1;
            Are = new AutoResetEvent(false);

            ResponseErrorCode = EnumCommandError.NoError;
        }

        public byte CommandId { get; set; }

        public EnumCommandClassifier Classifier { get; set; }

        public EnumEarSide HiSide { get; set; }

        public virtual string GetCommandString()
        {
            var classifier = (byte) Classifier;

            byte trigger;
            // The Ack bits are ORed into the trigger only when Ack equals EnumAck.Ack. CommandId
            // shares this byte, and any bits it shares with the trigger are merged by the OR.
            if (EnumAck.Ack == Ack)
            {
                trigger = (byte) ((byte) Trigger | (byte) Ack | CommandId);
            }
            else
            {
                trigger = (byte) ((byte) Trigger | CommandId);
            }

            // Each byte puts the higher-numbered value in its upper nibble: Value2 = 0x1 and
            // Value1 = 0x3 give 0x13. The bytes are written value3, value2, value1, so Value6
            // comes first in the string. A value above 15 spills into the other nibble through the
            // OR.
            var value3 = (byte) ((Value6 << 4) | Value5);
            var value2 = (byte) ((Value4 << 4) | Value3);
            var value1 = (byte) ((Value2 << 4) | Value1);

            var commandString = _commandUtils.ByteToHexString(classifier) + _commandUtils.ByteToHexString(trigger) +
                                _commandUtils.ByteToHexString(value3) + _commandUtils.ByteToHexString(value2) +
                                _commandUtils.ByteToHexString(value1);

            return PrefixWirelessCommand + commandString;
        }
    }
}
