/*
 * Decodes a 75-byte answer into 25 three-byte configuration registers and condenses them into a
 * generic ConfigFile. ParseConfigRegisters walks the buffer, reverses each register's byte order,
 * turns it into a bit string and tags it with its register number. ParseConfigBlock picks a
 * decoder by that number, SetConfigBlock writes the decoded block into a V4 ConfigFile, and
 * GetGenericConfigFile then copies the values into the generic type. Registers 3, 4 and 6 use V4
 * overrides that take the V2 result and read one extra field; all other registers, and the shared
 * part of those three, go to a separate V2 parser instance. Merging the left and right files is
 * passed to ConfigFileProcessor.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.D10.V4;
using Foundation.Core.BusinessLayer.Logger;
using ConfigFile = Foundation.Core.BusinessLayer.DataStructures.ConfigFile;
using ConfigFileV4 = Foundation.Core.BusinessLayer.DataStructures.D10.V4.ConfigFile;
using DataV2 = Foundation.Core.BusinessLayer.DataStructures.D10.V2;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V4
{
    /// <summary>
    ///     Methods to extract parameters from given byte stream
    /// </summary>
    public class ConfigFileParser : V2.ConfigFileParser
    {
        #region Constants and Fields
        /// <summary>
        /// Prefix for the per-register summary that ParseConfigRegisters writes to the log.
        /// </summary>
        private const string LogTag = "ConfigRegistersParser";
        /// <summary>
        /// The same utilities instance the base class receives; used here to build the bit strings
        /// and to read the fields that only V4 registers have.
        /// </summary>
        private readonly AnswerParserUtils _answerParserUtils;
        /// <summary>
        /// Plain V2 parser used for all V2 decoding and setting. Calling through this instance
        /// instead of through this object runs the V2 code and avoids dispatching back into the V4
        /// overrides; GetConfigRegister3 on this object would call itself.
        /// </summary>
        private readonly V2.ConfigFileParser _configRegistersParserV2;
        #endregion
        #region Constructors and Destructors

        /// <summary>
        ///     Constructor
        /// </summary>
        public ConfigFileParser(AnswerParserUtils answerParserUtils) : base(answerParserUtils)
        {
            _answerParserUtils = answerParserUtils;
            // Built once per parser and reused for every register of every answer.
            _configRegistersParserV2 = new V2.ConfigFileParser(_answerParserUtils);
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Produces a generic ConfigFile from one raw answer, or null when the length is wrong.
        /// Registers are decoded and applied strictly in buffer order, each one right after it is
        /// read.
        /// </summary>
        public override ConfigFile ParseConfigRegisters(byte[] answerData)
        {
            ConfigFileV4 configFile = new ConfigFileV4();
            // The list is created before any register is applied. GetGenericConfigFile later hands
            // this same instance to the generic file.
            configFile.ProgramList = new List<Program>();

            // Register number of the chunk being parsed: 1 for the first chunk, up to 25 for the
            // last.
            int configRegisterCount = 0;

            // 75 bytes is exactly 25 registers of 3 bytes. Any other length, including an empty
            // array, is rejected before any decoding happens; a null array throws on the Length
            // read.
            if (answerData.Length != 75)
                return null;

            // Visits offsets 0, 3, ..., 72. The length check guarantees that every chunk is
            // complete, so Array.Copy never reads past the end.
            for (int i = 0; i < answerData.Length; i += 3)
            {
                byte[] tmpConfigRegister = new byte[3];
                Array.Copy(answerData, i, tmpConfigRegister, 0, 3);

                // Reverses the chunk's byte order before conversion. If the chunk starts with
                // bytes 0x01 0x02 0x03, it becomes 0x03 0x02 0x01, so the bit string begins with
                // the last byte received.
                byte[] configRegister = new byte[3];
                configRegister[0] = tmpConfigRegister[2];
                configRegister[1] = tmpConfigRegister[1];
                configRegister[2] = tmpConfigRegister[0];

                ConfigRegisterBaseBlock configRegisterBlockObj = new ConfigRegisterBaseBlock();
                // Pre-increment yields 1 for the first chunk. ParseConfigBlock dispatches on this
                // cast value, so a chunk reaches the right decoder only if ConfigRegisterN has the
                // numeric value N.
                configRegisterBlockObj.ConfigRegisterType = (EnumConfigRegisters)(++configRegisterCount);

                // Every register decoder works on this bit-string form of the three reordered
                // bytes.
                string answerString = _answerParserUtils.ByteArrayToBinaryString(configRegister);

                configRegisterBlockObj = ParseConfigBlock(answerString, configRegisterBlockObj);
                // The decoders build their block from the string alone, so the returned block is
                // not the instance tagged above. The type is stamped again here because
                // SetConfigBlock uses it to choose the setter.
                configRegisterBlockObj.ConfigRegisterType = (EnumConfigRegisters)(configRegisterCount);

                // Logs three lines for every register: the reordered bytes, the bit string and the
                // decoded block.
                Log.Message("ConfigRegistersParser " + BitConverter.ToString(configRegister), LogChannels.None);
                Log.Message("ConfigRegistersParser " + answerString, LogChannels.None);
                Log.Message(string.Format("{0} {1}", LogTag, configRegisterBlockObj), LogChannels.None);

                // Each setter returns the file it updated, and the reassignment keeps the loop
                // working on that instance.
                configFile = SetConfigBlock(configRegisterBlockObj, configFile);
            }

            // Callers receive the generic ConfigFile, not the V4 type that was built while
            // parsing.
            return GetGenericConfigFile(configFile);
        }

        /// <summary>
        /// Gets a generic ConfigFile object with the correct field from a V4 ConfigFile object
        /// </summary>
        private ConfigFile GetGenericConfigFile(ConfigFileV4 configFileV4)
        {
            // The initializer and the assignments after it form one field-by-field copy from the
            // V4 file; any field left out stays at its default in the generic file.
            ConfigFile genericConfigFile = new ConfigFile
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
            };

            // The generic StandbyAppControl mirrors the V4 file's LockHiUserControl. The V4 file's
            // own StandbyAppControl, which SetConfigRegister4 sets from SBCR, is not read here.
            genericConfigFile.LockHiUserControl = genericConfigFile.StandbyAppControl = configFileV4.LockHiUserControl;
            genericConfigFile.StandbyDecoupled = configFileV4.StandbyDecoupled;
            genericConfigFile.CrosStreamingDevice = configFileV4.CrosStreamingDevice;
            genericConfigFile.ClusterFittedDevice = configFileV4.ClusterFittedDevice;
            genericConfigFile.ArcEnabled = configFileV4.ArcEnabled;
            genericConfigFile.DesktopMicEnabled = configFileV4.DesktopMicEnabled;
            genericConfigFile.IntelliLookAvailable = configFileV4.IntelliLookAvailable;
            genericConfigFile.IntelliZoomAvailable = configFileV4.IntelliZoomAvailable;
            genericConfigFile.SideLookAvailable = configFileV4.SideLookAvailable;
            genericConfigFile.ArcPairingAcousticallyDisabled = configFileV4.ArcPairingAcousticallyDisabled;
            genericConfigFile.ArcPairingOverRfDisabled = configFileV4.ArcPairingOverRfDisabled;
            genericConfigFile.ArcPairingOverMiDisabled = configFileV4.ArcPairingOverMiDisabled;
            genericConfigFile.Platform = configFileV4.Platform;
            genericConfigFile.VcStepSize = configFileV4.VcStepSize;
            genericConfigFile.ScStepSize = configFileV4.ScStepSize;
            genericConfigFile.TinnitusStepSize = configFileV4.TinnitusStepSize;
            genericConfigFile.IntelliZoomMaxPos = configFileV4.IntelliZoomMaxPos;
            genericConfigFile.IntelliZoomDefaultPos = configFileV4.IntelliZoomDefaultPos;
            genericConfigFile.StaticArcAddressLeft = configFileV4.StaticArcAddressLeft;
            genericConfigFile.StaticArcAddressRight = configFileV4.StaticArcAddressRight;
            genericConfigFile.ProgramChangeInd = configFileV4.ProgramChangeInd;
            genericConfigFile.IZoomInd = configFileV4.IZoomInd;
            genericConfigFile.VcChangeInd = configFileV4.VcChangeInd;
            genericConfigFile.VcLimitInd = configFileV4.VcLimitInd;
            genericConfigFile.VcPowerOnPosInd = configFileV4.VcPowerOnPosInd;
            genericConfigFile.LowBatteryInd = configFileV4.LowBatteryInd;
            genericConfigFile.RfOffInd = configFileV4.RfOffInd;
            genericConfigFile.VcDecoupled = configFileV4.VcDecoupled;
            genericConfigFile.TinnitusDecoupled = configFileV4.TinnitusDecoupled;
            genericConfigFile.Aad = configFileV4.Aad;
            genericConfigFile.Ftbr = configFileV4.Ftbr;
            genericConfigFile.Fb4H = configFileV4.Fb4H;
            genericConfigFile.BatteryTypeLeft = configFileV4.BatteryTypeLeft;
            genericConfigFile.BatteryTypeRight = configFileV4.BatteryTypeRight;
            genericConfigFile.EqMode = configFileV4.EqMode;
            // Only the reference is assigned, so the V4 file and the generic file share one
            // program list; nothing is copied.
            genericConfigFile.ProgramList = configFileV4.ProgramList;
            genericConfigFile.DeviceTypeLeft = configFileV4.DeviceTypeLeft;
            genericConfigFile.DeviceTypeRight = configFileV4.DeviceTypeRight;
            genericConfigFile.WlsMasterDeviceLeft = configFileV4.WlsMasterDeviceLeft;
            genericConfigFile.WlsMasterDeviceRight = configFileV4.WlsMasterDeviceRight;
            genericConfigFile.HiNameLeft = configFileV4.HiNameLeft;
            genericConfigFile.HiNameRight = configFileV4.HiNameRight;

            return genericConfigFile;
        }

        /// <summary>
        /// Has the V2 parser decode the fields it already knows and copies them into a V4 register
        /// 3 block. Nele, the only field added here, is then read from the same bit string. The
        /// cast throws InvalidCastException if the V2 parser returns any other block type.
        /// </summary>
        public override ConfigRegisterBaseBlock GetConfigRegister3(string answerData)
        {
            DataV2.ConfigRegister3 configRegister3v2 = (DataV2.ConfigRegister3) _configRegistersParserV2.GetConfigRegister3(answerData);
            ConfigRegister3 configRegister3V4 = new ConfigRegister3
            {
                FwVerMaj = configRegister3v2.FwVerMaj,
                FwVerMin = configRegister3v2.FwVerMin,
                Br = configRegister3v2.Br,
                Brn = configRegister3v2.Brn
            };
            // GetBlockBool receives the new block's current Nele value together with the bit
            // string, and its result replaces that value.
            configRegister3V4.Nele = _answerParserUtils.GetBlockBool(configRegister3V4.Nele, answerData);

            return configRegister3V4;
        }

        /// <summary>
        /// Same pattern as GetConfigRegister3: the V2 fields are copied, V2's Lock value is carried
        /// over as SBCR, and OVD is the one field read anew from the bit string.
        /// </summary>
        public override ConfigRegisterBaseBlock GetConfigRegister4(string answerData)
        {
            DataV2.ConfigRegister4 configRegister4V2 = (DataV2.ConfigRegister4) _configRegistersParserV2.GetConfigRegister4(answerData);
            ConfigRegister4 configRegister4V4 = new ConfigRegister4
            {
                Plt = configRegister4V2.Plt,
                Apmi = configRegister4V2.Apmi,
                Aprf = configRegister4V2.Aprf,
                Apac = configRegister4V2.Apac,
                Slk = configRegister4V2.Slk,
                Iz = configRegister4V2.Iz,
                Ilk = configRegister4V2.Ilk,
                Dmi = configRegister4V2.Dmi,
                Arc = configRegister4V2.Arc,
                Clu = configRegister4V2.Clu,
                Cstr = configRegister4V2.Cstr,
                Sbde = configRegister4V2.Sbde,
                SBCR = configRegister4V2.Lock,
                Bst = configRegister4V2.Bst,
                Binf = configRegister4V2.Binf,
                Spr = configRegister4V2.Spr
            };
            // Read only after the V2 fields are copied, so the copy above cannot overwrite it.
            configRegister4V4.OVD = _answerParserUtils.GetBlockBool(configRegister4V4.OVD, answerData);

            return configRegister4V4;
        }

        /// <summary>
        /// Same pattern again for register 6: the V2 indication and mode fields are copied, and
        /// IndRfOff is the one field read from the bit string.
        /// </summary>
        public override ConfigRegisterBaseBlock GetConfigRegister6(string answerData)
        {
            DataV2.ConfigRegister6 configRegister6V2 = (DataV2.ConfigRegister6) _configRegistersParserV2.GetConfigRegister6(answerData);
            ConfigRegister6 configRegister6V4 = new ConfigRegister6
            {
                Eqm = configRegister6V2.Eqm,
                Bat = configRegister6V2.Bat,
                Fb4H = configRegister6V2.Fb4H,
                Ft = configRegister6V2.Ft,
                Aad = configRegister6V2.Aad,
                TDec = configRegister6V2.TDec,
                VDec = configRegister6V2.VDec,
                Ind16 = configRegister6V2.Ind16,
                Ind15 = configRegister6V2.Ind15,
                Ind14 = configRegister6V2.Ind14,
                Ind13 = configRegister6V2.Ind13,
                Ind12 = configRegister6V2.Ind12,
                Ind11 = configRegister6V2.Ind11,
                Ind10 = configRegister6V2.Ind10,
                Ind9 = configRegister6V2.Ind9,
                Ind8 = configRegister6V2.Ind8,
                Ind7 = configRegister6V2.Ind7,
                IndLowBattery = configRegister6V2.IndLowBattery,
                IndVcPowerOnPos = configRegister6V2.IndVcPowerOnPos,
                IndVcLimit = configRegister6V2.IndVcLimit,
                IndVcChange = configRegister6V2.IndVcChange,
                IndIZoom = configRegister6V2.IndIZoom,
                IndProgramChange = configRegister6V2.IndProgramChange
            };
            configRegister6V4.IndRfOff = _answerParserUtils.GetBlockBool(configRegister6V4.IndRfOff, answerData);

            return configRegister6V4;
        }

        /// <summary>
        /// Chooses the decoder for a register number. Registers that share a layout share a
        /// decoder: 7 to 12 use the register 7 decoder, 14 to 18 the register 14 decoder, and 19 to
        /// 25 the register 19 decoder. A type outside 1 to 25 matches no case, and the passed block
        /// comes back unchanged.
        /// </summary>
        public override ConfigRegisterBaseBlock ParseConfigBlock(string answerData, ConfigRegisterBaseBlock configRegister)
        {
            switch (configRegister.ConfigRegisterType)
            {
                case EnumConfigRegisters.ConfigRegister1:
                    // Registers 1 and 2 have no V4 additions, so they go straight to the V2
                    // instance.
                    configRegister = _configRegistersParserV2.GetConfigRegister1(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister2:
                    configRegister = _configRegistersParserV2.GetConfigRegister2(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister3:
                    // Called on this object, so a class that derives from this one and overrides
                    // GetConfigRegister3 is used here.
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
                case EnumConfigRegisters.ConfigRegister7:
                case EnumConfigRegisters.ConfigRegister8:
                case EnumConfigRegisters.ConfigRegister9:
                case EnumConfigRegisters.ConfigRegister10:
                case EnumConfigRegisters.ConfigRegister11:
                case EnumConfigRegisters.ConfigRegister12:
                    // All six registers use the same layout. Which program each one belongs to is
                    // decided later in SetConfigBlock, not here.
                    configRegister = _configRegistersParserV2.GetConfigRegister7(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister13:
                    configRegister = _configRegistersParserV2.GetConfigRegister13(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister14:
                case EnumConfigRegisters.ConfigRegister15:
                case EnumConfigRegisters.ConfigRegister16:
                case EnumConfigRegisters.ConfigRegister17:
                case EnumConfigRegisters.ConfigRegister18:
                    configRegister = _configRegistersParserV2.GetConfigRegister14(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister19:
                case EnumConfigRegisters.ConfigRegister20:
                case EnumConfigRegisters.ConfigRegister21:
                case EnumConfigRegisters.ConfigRegister22:
                case EnumConfigRegisters.ConfigRegister23:
                case EnumConfigRegisters.ConfigRegister24:
                    configRegister = _configRegistersParserV2.GetConfigRegister19(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister25:
                    // Register 25 uses the register 19 layout, the same as registers 19 to 24.
                    configRegister = _configRegistersParserV2.GetConfigRegister19(answerData);
                    break;
            }
            return configRegister;
        }

        /// <summary>
        /// Passes the work to the V2 setter. The argument cast requires a V2 register 1 block. The
        /// cast back to ConfigFileV4 requires the V2 setter to return an object of that runtime
        /// type, such as the file it was given, and throws InvalidCastException otherwise. The
        /// other plain delegating setters below follow the same rules.
        /// </summary>
        public ConfigFileV4 SetConfigRegister1(ConfigRegisterBaseBlock configRegister1, ConfigFileV4 configFile)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister1((DataV2.ConfigRegister1)configRegister1, configFile);
            return configFile;
        }

        public ConfigFileV4 SetConfigRegister2(ConfigRegisterBaseBlock configRegister2, ConfigFileV4 configFile)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister2((DataV2.ConfigRegister2)configRegister2, configFile);
            return configFile;
        }

        /// <summary>
        /// Applies the V2 fields first, then NeleAvailable from the V4 part of the block. The block
        /// must be the V4 register 3 type that GetConfigRegister3 produces, or the second cast
        /// throws.
        /// </summary>
        public ConfigFileV4 SetConfigRegister3(ConfigRegisterBaseBlock configRegister3, ConfigFileV4 configFile)
        {
            DataV2.ConfigRegister3 configReg = (DataV2.ConfigRegister3) configRegister3;
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister3((DataV2.ConfigRegister3)configRegister3, configFile);
            // configReg and configRegister3 refer to the same object; this views it as its V4
            // type.
            ConfigRegister3 configReg3 = (ConfigRegister3) configReg;
            configFile.NeleAvailable = configReg3.Nele.Value;
            return configFile;
        }

        /// <summary>
        /// Applies the V2 fields, then sets OwnVoiceDetectionTraining from OVD and
        /// StandbyAppControl from SBCR, which GetConfigRegister4 filled from the V2 Lock value. The
        /// block must be the V4 register 4 type.
        /// </summary>
        public ConfigFileV4 SetConfigRegister4(ConfigRegisterBaseBlock configRegister4, ConfigFileV4 configFile)
        {
            DataV2.ConfigRegister4 configReg = (DataV2.ConfigRegister4) configRegister4;
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister4((DataV2.ConfigRegister4)configRegister4, configFile);
            ConfigRegister4 configReg4 = (ConfigRegister4) configReg;
            configFile.OwnVoiceDetectionTraining = configReg4.OVD.Value;
            configFile.StandbyAppControl = configReg4.SBCR.Value;
            return configFile;
        }

        public ConfigFileV4 SetConfigRegister5(ConfigRegisterBaseBlock configRegister5, ConfigFileV4 configFile)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister5((DataV2.ConfigRegister5)configRegister5, configFile);
            return configFile;
        }

        /// <summary>
        /// Applies the V2 indication fields, then RfOffInd from IndRfOff. The block must be the V4
        /// register 6 type from GetConfigRegister6.
        /// </summary>
        public ConfigFileV4 SetConfigRegister6(ConfigRegisterBaseBlock configRegister6, ConfigFileV4 configFile)
        {
            DataV2.ConfigRegister6 configReg = (DataV2.ConfigRegister6) configRegister6;
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister6((DataV2.ConfigRegister6)configRegister6, configFile);
            ConfigRegister6 configReg6 = (ConfigRegister6) configReg;
            configFile.RfOffInd = configReg6.IndRfOff.Value;
            return configFile;
        }

        /// <summary>
        /// programId is passed unchanged to the V2 setter. SetConfigBlock passes 0 for register 7
        /// up to 5 for register 12.
        /// </summary>
        public ConfigFileV4 SetConfigRegister7(ConfigRegisterBaseBlock configRegister7, ConfigFileV4 configFile, int programId)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister7((DataV2.ConfigRegister7)configRegister7, configFile, programId);
            return configFile;
        }

        public ConfigFileV4 SetConfigRegister13(ConfigRegisterBaseBlock configRegister13, ConfigFileV4 configFile)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister13((DataV2.ConfigRegister13)configRegister13, configFile);
            return configFile;
        }

        /// <summary>
        /// Used for registers 14 to 18. No index is passed, so any per-register distinction has to
        /// come from the V2 setter itself.
        /// </summary>
        public ConfigFileV4 SetConfigRegister14(ConfigRegisterBaseBlock configRegister14, ConfigFileV4 configFile)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister14((DataV2.ConfigRegister14)configRegister14, configFile);
            return configFile;
        }

        /// <summary>
        /// Used for every register from 19 to 25.
        /// </summary>
        public ConfigFileV4 SetConfigRegister19(ConfigRegisterBaseBlock configRegister19, ConfigFileV4 configFile)
        {
            configFile = (ConfigFileV4)_configRegistersParserV2.SetConfigRegister19((DataV2.ConfigRegister19)configRegister19, configFile);
            return configFile;
        }

        /// <summary>
        /// Writes a decoded block into the file according to its register type. The grouping
        /// mirrors ParseConfigBlock, so a block must arrive carrying the type its decoder expected.
        /// An unmatched type leaves the file unchanged.
        /// </summary>
        public ConfigFileV4 SetConfigBlock(ConfigRegisterBaseBlock block, ConfigFileV4 configFile)
        {
            switch (block.ConfigRegisterType)
            {
                case EnumConfigRegisters.ConfigRegister1:
                    // Registers 1 to 6 each have their own setter. For 3, 4 and 6 these also apply
                    // the V4-only fields.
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
                case EnumConfigRegisters.ConfigRegister7:
                    // The program index is the register number minus 7; for example, register 10
                    // gives index 3.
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
                // Registers 14 to 18 all go to the same setter with no index.
                case EnumConfigRegisters.ConfigRegister14:
                case EnumConfigRegisters.ConfigRegister15:
                case EnumConfigRegisters.ConfigRegister16:
                case EnumConfigRegisters.ConfigRegister17:
                case EnumConfigRegisters.ConfigRegister18:
                    configFile = SetConfigRegister14(block, configFile);
                    break;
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

            // Returns the file the setter returned, which ParseConfigRegisters keeps using for the
            // next register.
            return configFile;
        }

        #endregion

        /// <summary>
        /// Merges the per-ear files with a new ConfigFileProcessor and returns its status and
        /// output as they are; no V4-specific work happens here.
        /// </summary>
        public override EnumConfigFileMergeStatus MergeConfigFiles(IDictionary<Configuration.EnumEarSide, ConfigFile> configFileDictionary,
                                                                 out ConfigFile configFile)
        {
            configFile = null;
            var mergeProcessor = new ConfigFileProcessor();
            return mergeProcessor.MergeConfigFiles(configFileDictionary, out configFile);
        }
    }
}
