/*
 * Turns a device's 25-register configuration answer into one flat configuration object, taking the
 * answer either as 150 hex characters or as 75 raw bytes. Both entry points cut the input into 25
 * fixed-size blocks, turn each block into a binary string and tag it with its 1-based position.
 * ParseConfigBlock then decodes the block and SetConfigBlock folds it into a shared V4
 * configuration file. Most register layouts are handled by an inner V2 parser. This class adds one
 * extra flag to registers 3, 4 and 6 and copies it into the file. The finished V4 file is finally
 * copied into the generic ConfigFile type that callers receive.
 */
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using Foundation.Core.BusinessLayer.Logger;
using System;
using System.Collections.Generic;
using Convert = System.Convert;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V4
{
    public class ConfigRegistersParser : IConfigRegisterParser
    {
        private const string LogTag = "ConfigRegistersParser";
        private AnswerParserUtils _answerParserUtils;
        private readonly ILogger _logger;
        /// <summary>
        /// Inner V2 parser that does the decoding and file updates for every register; the V4
        /// methods below either forward to it or wrap its result and add one field.
        /// </summary>
        private V2.ConfigRegistersParser _configRegistersParserV2;

        public ConfigRegistersParser(AnswerParserUtils answerParserUtils, ILogger logger)
        {
            _answerParserUtils = answerParserUtils;
            _logger = logger;
            // The V2 parser gets the same utility and logger instances this object was given, so
            // both levels convert and log through shared objects.
            _configRegistersParserV2 = new V2.ConfigRegistersParser(_answerParserUtils, _logger);
        }

        /// <summary>
        /// Parses the hex-text form of the answer and returns null when the length is wrong; a null
        /// string throws a NullReferenceException at the Length read instead of returning null.
        /// </summary>
        public DataStructures.ConfigFile ParseConfigRegisters(string answerData)
        {
            DataStructures.D10.V4.ConfigFile configFile = new DataStructures.D10.V4.ConfigFile {ProgramList = new List<DataStructures.Program>()};
            // Each register is 6 hex characters, which is 3 bytes, so the required 150 characters
            // hold exactly 25 registers (25 × 6 = 150).
            const int blockLength = 6;
            int currentBlockIndex = 0;
            int i = 0;
            int answerDataLength = answerData.Length;
            if (answerDataLength != 150) return null;
            // The loop walks offsets 0, 6, 12, … 144 and stops once the offset reaches 150, so it
            // runs 25 times and never reads past the length checked above.
            for (; currentBlockIndex < 150;)
            {
                string data = answerData.Substring(currentBlockIndex, blockLength);
                currentBlockIndex += blockLength;

                ConfigRegisterBaseBlock config = new ConfigRegisterBaseBlock();
                // The counter is pre-incremented, so the first block is tagged with value 1, the
                // second with 2, and the last with 25; the numeric value is cast straight to
                // EnumConfigRegisters.
                config.ConfigRegisterType = (EnumConfigRegisters) (++i);

                string block = _answerParserUtils.HexStringToBinaryString(data);

                // ParseConfigBlock can hand back a different object built by a register getter, so
                // the type set before the call is not guaranteed to survive it.
                config = ParseConfigBlock(block, config);
                // The type is written again on the returned object so that SetConfigBlock
                // dispatches on the block's position in the answer. Without this line it would
                // depend on whatever the getter had stored.
                config.ConfigRegisterType = (EnumConfigRegisters) i;

                _logger.Log(LogTag, config.ToString());

                // The same V4 file object is threaded through all 25 calls, and each register adds
                // its fields to it. The file is only complete after the last block.
                configFile = SetConfigBlock(config, configFile);
            }
            // Only after all 25 registers have been applied is the V4 file copied into the generic
            // return type.
            return GetGenericConfigFile(configFile);
        }

        /// <summary>
        /// Parses the raw-byte form of the answer. A wrong length yields null, and a null array
        /// throws on the Length read.
        /// </summary>
        public DataStructures.ConfigFile ParseConfigRegisters(byte[] answerData)
        {
            DataStructures.D10.V4.ConfigFile configFile = new DataStructures.D10.V4.ConfigFile {ProgramList = new List<DataStructures.Program>()};
            const int blockLength = 3;
            int j = 0;
            // 25 registers of 3 bytes each make 75 bytes. Any other size is rejected before any
            // block is read.
            if (answerData.Length != 75)
            {
                return null;
            }
            for (int i = 0; i < answerData.Length; i += blockLength)
            {
                // A new 3-byte buffer is taken for each register, so no bytes from the previous
                // block can leak into this one.
                byte[] tempBlock = new byte[blockLength];
                Array.Copy(answerData, i, tempBlock, 0, blockLength);

                // The three bytes are reversed before conversion; for example, received bytes
                // 0x01, 0x02, 0x03 become 0x03, 0x02, 0x01, so the last byte received becomes the
                // most significant part of the binary string.
                byte[] block = { tempBlock[2], tempBlock[1], tempBlock[0] };

                ConfigRegisterBaseBlock config = new ConfigRegisterBaseBlock();
                config.ConfigRegisterType = (EnumConfigRegisters) (++j);

                string configRegisterBinaryString =
                    _answerParserUtils.ByteArrayToBinaryString(block);

                // As in the text path, the parsed block may be a new object, so its register type
                // is restored on the next line before dispatch.
                config = ParseConfigBlock(configRegisterBinaryString, config);
                config.ConfigRegisterType = (EnumConfigRegisters) j;

                // Logs the reversed bytes as dash-separated hex (for the example above,
                // "03-02-01"), then the binary string, then the decoded block. This makes each
                // conversion step visible in the log.
                _logger.Log(LogTag, BitConverter.ToString(block));
                _logger.Log(LogTag, configRegisterBinaryString);
                _logger.Log(LogTag, config.ToString());

                configFile = SetConfigBlock(config, configFile);
            }
            return GetGenericConfigFile(configFile);
        }

        /// <summary>
        /// Builds a new generic ConfigFile from the V4 file by copying each listed property.
        /// Anything the V4 type holds beyond this list does not reach the caller.
        /// </summary>
        private DataStructures.ConfigFile GetGenericConfigFile(DataStructures.D10.V4.ConfigFile configFileV4)
        {
            // ProgramList is a reference assignment, so the returned object and the V4 file share
            // the same list instance rather than holding separate copies.
            return new DataStructures.ConfigFile
            {
                CrcLeft = configFileV4.CrcLeft,
                CrcRight = configFileV4.CrcRight,

                TemplateMinorVersionLeft = configFileV4.TemplateMinorVersionLeft,
                TemplateMinorVersionRight = configFileV4.TemplateMinorVersionRight,
                TemplateMajorVersion = configFileV4.TemplateMajorVersion,
                ConfigRegisterCount = configFileV4.ConfigRegisterCount,

                BrandCode = configFileV4.BrandCode,
                NeutralBrandFlag = configFileV4.NeutralBrandFlag,
                NeleAvailable = configFileV4.NeleAvailable,

                FirmwareMinorVersionLeft = configFileV4.FirmwareMinorVersionLeft,
                FirmwareMinorVersionRight = configFileV4.FirmwareMinorVersionRight,
                FirmwareMajorVersionLeft = configFileV4.FirmwareMajorVersionLeft,
                FirmwareMajorVersionRight = configFileV4.FirmwareMajorVersionRight,
                SmartPairingEnabled = configFileV4.SmartPairingEnabled,
                BinuaralFitted = configFileV4.BinuaralFitted,
                BoostRequested = configFileV4.BoostRequested,
                OwnVoiceDetectionTraining = configFileV4.OwnVoiceDetectionTraining,
                LockHiUserControl = configFileV4.LockHiUserControl,
                StandbyDecoupled = configFileV4.StandbyDecoupled,
                CrosStreamingDevice = configFileV4.CrosStreamingDevice,
                ClusterFittedDevice = configFileV4.ClusterFittedDevice,
                ArcEnabled = configFileV4.ArcEnabled,
                DesktopMicEnabled = configFileV4.DesktopMicEnabled,
                IntelliLookAvailable = configFileV4.IntelliLookAvailable,
                IntelliZoomAvailable = configFileV4.IntelliZoomAvailable,
                SideLookAvailable = configFileV4.SideLookAvailable,
                ArcPairingAcousticallyDisabled = configFileV4.ArcPairingAcousticallyDisabled,
                ArcPairingOverRfDisabled = configFileV4.ArcPairingOverRfDisabled,
                ArcPairingOverMiDisabled = configFileV4.ArcPairingOverMiDisabled,
                Platform = configFileV4.Platform,

                VcStepSize = configFileV4.VcStepSize,
                ScStepSize = configFileV4.ScStepSize,
                TinnitusStepSize = configFileV4.TinnitusStepSize,
                IntelliZoomMaxPos = configFileV4.IntelliZoomMaxPos,
                IntelliZoomDefaultPos = configFileV4.IntelliZoomDefaultPos,
                StaticArcAddressLeft = configFileV4.StaticArcAddressLeft,
                StaticArcAddressRight = configFileV4.StaticArcAddressRight,

                ProgramChangeInd = configFileV4.ProgramChangeInd,
                IZoomInd = configFileV4.IZoomInd,
                VcChangeInd = configFileV4.VcChangeInd,
                VcLimitInd = configFileV4.VcLimitInd,
                VcPowerOnPosInd = configFileV4.VcPowerOnPosInd,
                LowBatteryInd = configFileV4.LowBatteryInd,
                RfOffInd = configFileV4.RfOffInd,

                VcDecoupled = configFileV4.VcDecoupled,
                TinnitusDecoupled = configFileV4.TinnitusDecoupled,
                Aad = configFileV4.Aad,
                Ftbr = configFileV4.Ftbr,
                Fb4H = configFileV4.Fb4H,
                BatteryTypeLeft = configFileV4.BatteryTypeLeft,
                BatteryTypeRight = configFileV4.BatteryTypeRight,
                EqMode = configFileV4.EqMode,
                ProgramList = configFileV4.ProgramList,

                DeviceTypeLeft = configFileV4.DeviceTypeLeft,
                DeviceTypeRight = configFileV4.DeviceTypeRight,
                WlsMasterDeviceLeft = configFileV4.WlsMasterDeviceLeft,
                WlsMasterDeviceRight = configFileV4.WlsMasterDeviceRight,

                HiNameLeft = configFileV4.HiNameLeft,
                HiNameRight = configFileV4.HiNameRight
            };
        }

        /// <summary>
        /// Decodes register 3 by letting the V2 parser read the fields common to both versions,
        /// then moving them into a V4 block and reading the Nele flag on top.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister3(string answerData)
        {
            // The V2 getter's result is cast to the V2 register type; if it returned any other
            // block type this cast would throw InvalidCastException.
            ConfigRegister3 configRegister3V2 = (ConfigRegister3)_configRegistersParserV2.GetConfigRegister3(answerData);
            DataStructures.D10.V4.ConfigRegister3 configRegister3V4 =
                new DataStructures.D10.V4.ConfigRegister3();
            configRegister3V4.FwVerMaj = configRegister3V2.FwVerMaj;
            configRegister3V4.FwVerMin = configRegister3V2.FwVerMin;
            configRegister3V4.Br = configRegister3V2.Br;
            configRegister3V4.Brn = configRegister3V2.Brn;
            // The new block's own Nele field is passed to GetBlockBool together with the binary
            // string, and the result replaces it. This field exists only on the V4 block, so the
            // V2 step could not have filled it.
            configRegister3V4.Nele = _answerParserUtils.GetBlockBool(configRegister3V4.Nele, answerData);
            return configRegister3V4;
        }

        /// <summary>
        /// Same pattern as register 3: the V2 fields are copied one by one into a V4 block, and
        /// then the OVD flag is read from the same binary string.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister4(string answerData)
        {
            ConfigRegister4 configRegister4V2 = (ConfigRegister4)_configRegistersParserV2.GetConfigRegister4(answerData);
            DataStructures.D10.V4.ConfigRegister4 configRegister4V4 = new DataStructures.D10.V4.ConfigRegister4();
            configRegister4V4.Plt = configRegister4V2.Plt;
            configRegister4V4.Apmi = configRegister4V2.Apmi;
            configRegister4V4.Aprf = configRegister4V2.Aprf;
            configRegister4V4.Apac = configRegister4V2.Apac;
            configRegister4V4.Slk = configRegister4V2.Slk;
            configRegister4V4.Iz = configRegister4V2.Iz;
            configRegister4V4.Ilk = configRegister4V2.Ilk;
            configRegister4V4.Dmi = configRegister4V2.Dmi;
            configRegister4V4.Arc = configRegister4V2.Arc;
            configRegister4V4.Clu = configRegister4V2.Clu;
            configRegister4V4.Cstr = configRegister4V2.Cstr;
            configRegister4V4.Sbde = configRegister4V2.Sbde;
            configRegister4V4.Lock = configRegister4V2.Lock;
            configRegister4V4.Bst = configRegister4V2.Bst;
            configRegister4V4.Binf = configRegister4V2.Binf;
            configRegister4V4.Spr = configRegister4V2.Spr;

            // OVD is the only register-4 field the V2 parser does not supply. SetConfigRegister4
            // later reads its Value into OwnVoiceDetectionTraining.
            configRegister4V4.OVD = _answerParserUtils.GetBlockBool(configRegister4V4.OVD, answerData);

            return configRegister4V4;
        }

        /// <summary>
        /// Register 6 follows the same pattern; the V2 equipment, battery, decoupling and indicator
        /// fields are copied across before the V4-only RF-off indicator is read.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister6(string answerData)
        {
            ConfigRegister6 configRegister6V2 = (ConfigRegister6) _configRegistersParserV2.GetConfigRegister6(answerData);
            DataStructures.D10.V4.ConfigRegister6 configRegister6V4 = new DataStructures.D10.V4.ConfigRegister6();
            configRegister6V4.Eqm = configRegister6V2.Eqm;
            configRegister6V4.Bat = configRegister6V2.Bat;
            configRegister6V4.Fb4H = configRegister6V2.Fb4H;
            configRegister6V4.Ft = configRegister6V2.Ft;
            configRegister6V4.Aad = configRegister6V2.Aad;
            configRegister6V4.TDec = configRegister6V2.TDec;
            configRegister6V4.VDec = configRegister6V2.VDec;
            configRegister6V4.Ind16 = configRegister6V2.Ind16;
            configRegister6V4.Ind15 = configRegister6V2.Ind15;
            configRegister6V4.Ind14 = configRegister6V2.Ind14;
            configRegister6V4.Ind13 = configRegister6V2.Ind13;
            configRegister6V4.Ind12 = configRegister6V2.Ind12;
            configRegister6V4.Ind11 = configRegister6V2.Ind11;
            configRegister6V4.Ind10 = configRegister6V2.Ind10;
            configRegister6V4.Ind9 = configRegister6V2.Ind9;
            configRegister6V4.Ind8 = configRegister6V2.Ind8;
            configRegister6V4.Ind7 = configRegister6V2.Ind7;
            configRegister6V4.IndLowBattery = configRegister6V2.IndLowBattery;
            configRegister6V4.IndVcPowerOnPos = configRegister6V2.IndVcPowerOnPos;
            configRegister6V4.IndVcLimit = configRegister6V2.IndVcLimit;
            configRegister6V4.IndVcChange = configRegister6V2.IndVcChange;
            configRegister6V4.IndIZoom = configRegister6V2.IndIZoom;
            configRegister6V4.IndProgramChange = configRegister6V2.IndProgramChange;
            // IndRfOff is read last from the same binary string, and SetConfigRegister6 later
            // copies its Value into RfOffInd.
            configRegister6V4.IndRfOff = _answerParserUtils.GetBlockBool(configRegister6V4.IndRfOff, answerData);

            return configRegister6V4;
        }

        /// <summary>
        /// Picks the decoder for a block from its register type and returns the decoded block.
        /// Registers 3, 4 and 6 go to the V4 wrappers above, and every other listed register goes
        /// straight to the V2 parser.
        /// </summary>
        public ConfigRegisterBaseBlock ParseConfigBlock(string answerData, ConfigRegisterBaseBlock configRegister)
        {
            switch (configRegister.ConfigRegisterType)
            {
                case EnumConfigRegisters.ConfigRegister1:
                    configRegister = _configRegistersParserV2.GetConfigRegister1(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister2:
                    configRegister = _configRegistersParserV2.GetConfigRegister2(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister3:
                    configRegister = GetConfigRegister3(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister4:
                    configRegister = GetConfigRegister4(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister5:
                    configRegister = _configRegistersParserV2.GetConfigRegister5(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister6:
                    configRegister = GetConfigRegister6(answerData);
                    break;
                // Registers 7 to 12 share one layout and are all decoded by the register-7 getter.
                // Which of the six they are only matters later, in SetConfigBlock.
                case EnumConfigRegisters.ConfigRegister7:
                case EnumConfigRegisters.ConfigRegister8:
                case EnumConfigRegisters.ConfigRegister9:
                case EnumConfigRegisters.ConfigRegister10:
                case EnumConfigRegisters.ConfigRegister11:
                case EnumConfigRegisters.ConfigRegister12:
                    configRegister = _configRegistersParserV2.GetConfigRegister7(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister13:
                    configRegister = _configRegistersParserV2.GetConfigRegister13(answerData);
                    break;
                // Registers 14 to 18 all use the register-14 layout.
                case EnumConfigRegisters.ConfigRegister14:
                case EnumConfigRegisters.ConfigRegister15:
                case EnumConfigRegisters.ConfigRegister16:
                case EnumConfigRegisters.ConfigRegister17:
                case EnumConfigRegisters.ConfigRegister18:
                    configRegister = _configRegistersParserV2.GetConfigRegister14(answerData);
                    break;
                // Registers 19 to 24 all use the register-19 layout.
                case EnumConfigRegisters.ConfigRegister19:
                case EnumConfigRegisters.ConfigRegister20:
                case EnumConfigRegisters.ConfigRegister21:
                case EnumConfigRegisters.ConfigRegister22:
                case EnumConfigRegisters.ConfigRegister23:
                case EnumConfigRegisters.ConfigRegister24:
                    configRegister = _configRegistersParserV2.GetConfigRegister19(answerData);
                    break;
                // Register 25 is also decoded with the register-19 layout, even though it has its
                // own case.
                case EnumConfigRegisters.ConfigRegister25:
                    configRegister = _configRegistersParserV2.GetConfigRegister19(answerData);
                    break;
            }
            // If the type matches no case, the block passed in is returned unchanged. For the
            // loops above that is the empty base block with only its type set.
            return configRegister;
        }

        /// <summary>
        /// Each SetConfigRegisterN method passes the V4 file to the matching V2 setter and casts
        /// the result back to the V4 type.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister1(ConfigRegisterBaseBlock configRegister1, DataStructures.D10.V4.ConfigFile configFile)
        {
            // The V4 file can be assigned to a V2 variable without a cast, so the V2 setter
            // receives the same object.
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            // The cast back succeeds only if the V2 setter returns a V4 instance, such as the file
            // it was given. Any other type would throw InvalidCastException here.
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister1((ConfigRegister1) configRegister1, configFileV2);
            return configFile;
        }

        public DataStructures.D10.V4.ConfigFile SetConfigRegister2(ConfigRegisterBaseBlock configRegister2, DataStructures.D10.V4.ConfigFile configFile)
        {
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister2((ConfigRegister2) configRegister2, configFileV2);
            return configFile;
        }

        /// <summary>
        /// Applies the V2 part of register 3 to the file, then also sets NeleAvailable, which only
        /// the V4 block carries.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister3(ConfigRegisterBaseBlock configRegister3, DataStructures.D10.V4.ConfigFile configFile)
        {
            ConfigRegister3 registerV2 = (ConfigRegister3)configRegister3;
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile =
                (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister3((ConfigRegister3) configRegister3, configFileV2);
            // The block must be the V4 subtype built by GetConfigRegister3. A plain V2 register-3
            // block would pass the earlier cast but throw InvalidCastException here.
            DataStructures.D10.V4.ConfigRegister3 registerV4 = (DataStructures.D10.V4.ConfigRegister3) registerV2;
            // Reading Nele.Value assumes GetConfigRegister3 already filled the flag. A block built
            // any other way would not have it set.
            configFile.NeleAvailable = registerV4.Nele.Value;
            return configFile;
        }

        /// <summary>
        /// Same two-stage update for register 4: the V2 setter fills the shared fields, and then
        /// OwnVoiceDetectionTraining is set from the V4-only OVD flag.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister4(ConfigRegisterBaseBlock configRegister4, DataStructures.D10.V4.ConfigFile configFile)
        {
            ConfigRegister4 registerV2 = (ConfigRegister4)configRegister4;
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister4((ConfigRegister4) configRegister4, configFileV2);
            // As with register 3, only a block created by GetConfigRegister4 passes this downcast.
            DataStructures.D10.V4.ConfigRegister4 registerV4 = (DataStructures.D10.V4.ConfigRegister4)registerV2;
            configFile.OwnVoiceDetectionTraining = registerV4.OVD.Value;
            return configFile;
        }

        public DataStructures.D10.V4.ConfigFile SetConfigRegister5(ConfigRegisterBaseBlock configRegister5, DataStructures.D10.V4.ConfigFile configFile)
        {
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister5((ConfigRegister5) configRegister5, configFileV2);
            return configFile;
        }

        /// <summary>
        /// Register 6 gets the same treatment: the V2 setter applies the indicator and device
        /// fields, and then RfOffInd is copied from the V4 block.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister6(ConfigRegisterBaseBlock configRegister6, DataStructures.D10.V4.ConfigFile configFile)
        {
            ConfigRegister6 registerV2 = (ConfigRegister6) configRegister6;
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister6((ConfigRegister6) configRegister6, configFileV2);
            DataStructures.D10.V4.ConfigRegister6 registerV4 = (DataStructures.D10.V4.ConfigRegister6) registerV2;
            configFile.RfOffInd = registerV4.IndRfOff.Value;
            return configFile;
        }

        /// <summary>
        /// Shared setter for registers 7 to 12. programId tells the V2 setter which of the six
        /// program slots the block fills.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister7(ConfigRegisterBaseBlock configRegister7, DataStructures.D10.V4.ConfigFile configFile,
            int programId)
        {
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile =
                (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister7((ConfigRegister7) configRegister7, configFileV2, programId);
            return configFile;
        }

        /// <summary>
        /// Register 13 has no V4-specific field, so it is passed straight through to the V2 setter.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister13(ConfigRegisterBaseBlock configRegister13, DataStructures.D10.V4.ConfigFile configFile)
        {
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister13((ConfigRegister13) configRegister13, configFileV2);
            return configFile;
        }

        /// <summary>
        /// Used for all of registers 14 to 18. No position is passed, so each of the five blocks
        /// goes through the same V2 call.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister14(ConfigRegisterBaseBlock configRegister14, DataStructures.D10.V4.ConfigFile configFile)
        {
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister14((ConfigRegister14)configRegister14, configFileV2);
            return configFile;
        }

        /// <summary>
        /// Used for all of registers 19 to 25, again without a position argument.
        /// </summary>
        public DataStructures.D10.V4.ConfigFile SetConfigRegister19(ConfigRegisterBaseBlock configRegister19, DataStructures.D10.V4.ConfigFile configFile)
        {
            DataStructures.D10.V2.ConfigFile configFileV2 = configFile;
            configFile = (DataStructures.D10.V4.ConfigFile) _configRegistersParserV2.SetConfigRegister19((ConfigRegister19) configRegister19, configFileV2);
            return configFile;
        }

    /// <summary>
    /// Routes a decoded block to the setter for its register type and returns the updated file. A
    /// type with no case returns the file unchanged.
    /// </summary>
    public DataStructures.D10.V4.ConfigFile SetConfigBlock(ConfigRegisterBaseBlock block, DataStructures.D10.V4.ConfigFile configFile)
        {
            switch (block.ConfigRegisterType)
            {
                case EnumConfigRegisters.ConfigRegister1:
                    configFile = SetConfigRegister1(block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister2:
                    configFile = SetConfigRegister2(block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister3:
                    configFile = SetConfigRegister3(block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister4:
                    configFile = SetConfigRegister4(block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister5:
                    configFile = SetConfigRegister5(block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister6:
                    configFile = SetConfigRegister6(block, configFile);
                    break;
                // Registers 7 to 12 map to program slots 0 to 5; for example, the ninth block is
                // ConfigRegister9 and gets programId 2.
                case EnumConfigRegisters.ConfigRegister7:
                    configFile = SetConfigRegister7(block, configFile, 0);
                    break;
                case EnumConfigRegisters.ConfigRegister8:
                    configFile = SetConfigRegister7(block, configFile, 1);
                    break;
                case EnumConfigRegisters.ConfigRegister9:
                    configFile = SetConfigRegister7(block, configFile, 2);
                    break;
                case EnumConfigRegisters.ConfigRegister10:
                    configFile = SetConfigRegister7(block, configFile, 3);
                    break;
                case EnumConfigRegisters.ConfigRegister11:
                    configFile = SetConfigRegister7(block, configFile, 4);
                    break;
                case EnumConfigRegisters.ConfigRegister12:
                    configFile = SetConfigRegister7(block, configFile, 5);
                    break;
                case EnumConfigRegisters.ConfigRegister13:
                    configFile = SetConfigRegister13(block, configFile);
                    break;
                // Registers 14 to 18 all use SetConfigRegister14, matching the shared register-14
                // layout in ParseConfigBlock.
                case EnumConfigRegisters.ConfigRegister14:
                case EnumConfigRegisters.ConfigRegister15:
                case EnumConfigRegisters.ConfigRegister16:
                case EnumConfigRegisters.ConfigRegister17:
                case EnumConfigRegisters.ConfigRegister18:
                    configFile = SetConfigRegister14(block, configFile);
                    break;
                // Registers 19 to 25 all go to SetConfigRegister19. That includes 25, which
                // ParseConfigBlock also decoded with the register-19 layout.
                case EnumConfigRegisters.ConfigRegister19:
                case EnumConfigRegisters.ConfigRegister20:
                case EnumConfigRegisters.ConfigRegister21:
                case EnumConfigRegisters.ConfigRegister22:
                case EnumConfigRegisters.ConfigRegister23:
                case EnumConfigRegisters.ConfigRegister24:
                case EnumConfigRegisters.ConfigRegister25:
                    configFile = SetConfigRegister19(block, configFile);
                    break;
            }
            return configFile;
        }
    }
}
