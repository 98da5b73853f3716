/*
 * Turns a device's 25-register configuration answer into a generic ConfigFile. The answer arrives
 * either as a 150-character hex string or as 75 bytes, and each is cut into 25 three-byte
 * registers. Each register's binary string goes to ParseConfigBlock, which picks a
 * register-specific reader and fills a typed block through AnswerParserUtils. SetConfigBlock then
 * copies that block into a shared D10 V2 ConfigFile that builds up across all 25 steps, and
 * GetGenericConfigFile copies the result into the returned ConfigFile. The order matters:
 * ParseConfigBlock needs ConfigRegisterType set beforehand, and SetConfigBlock needs it set again
 * on the block ParseConfigBlock returns.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V2
{
    /// <summary>
    /// Implements IConfigRegisterParser for the D10 V2 register layout: two public entry points,
    /// plus per-register readers, per-register setters and the two dispatch switches that join
    /// them.
    /// </summary>
    public class ConfigRegistersParser : IConfigRegisterParser
    {
        /// <summary>
        /// Tag passed to every _logger.Log call in both parse paths, so their output can be told
        /// apart from other parsers.
        /// </summary>
        private const string LogTag = "ConfigRegistersParser";

        /// <summary>
        /// Converts the hex string or byte triplets into binary strings and pulls int and bool
        /// fields out of those strings for every register reader.
        /// </summary>
        private readonly AnswerParserUtils _answerParserUtils;
        /// <summary>
        /// Receives per-register trace output during parsing: one line per register in the string
        /// path, three in the byte path.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Stores the two collaborators that every parse call uses; the parser keeps no other
        /// state, so one instance can handle any number of answers.
        /// </summary>
        public ConfigRegistersParser(AnswerParserUtils answerParserUtils, ILogger logger)
        {
            _answerParserUtils = answerParserUtils;
            _logger = logger;
        }

        #region parse

        /// <summary>
        /// This method receives the answer data and transforms it into a 
        /// Config Registers file associated with the template 
        /// that has been sent to the device. 
        /// </summary>
        public ConfigFile ParseConfigRegisters(string answerData)
        {
            // Accumulator that every SetConfigRegisterN call updates in turn; it is local, so
            // nothing carries over between calls.
            var configFileV2 = new DataStructures.D10.V2.ConfigFile();
            // Starts empty, so the duplicate-ProgramID check in SetConfigRegister7 only ever
            // compares against programs added earlier in this same parse.
            configFileV2.ProgramList = new List<Program>();

            // Read position in the hex string; it advances by 6 characters, which is 3 bytes, per
            // register.
            int hexStringIndex = 0;
            // Register number, raised before each register, so the first register gets 1 and the
            // last gets 25.
            int count = 0;

            // Only an exact 150-character answer is parsed: 150 / 6 = 25 registers. Any other
            // length returns null at once without logging, and a null answerData throws when
            // Length is read.
            if (answerData.Length == 150)
            {
                // Runs 25 times, at offsets 0, 6, ..., 144, so Substring always has six characters
                // available.
                while (hexStringIndex < 150)
                {
                    // Takes one register's six hex digits. For example, the third pass reads
                    // characters 12 to 17 and then moves hexStringIndex to 18.
                    string actualRegisterString = answerData.Substring(hexStringIndex, 6);
                    hexStringIndex = hexStringIndex + 6;
                    ConfigRegisterBaseBlock configRegister = new ConfigRegisterBaseBlock();
                    // ParseConfigBlock chooses its reader from this type, so it must be set before
                    // the call. count 1 to 25 maps the nth register to the enum member whose
                    // underlying value is n.
                    configRegister.ConfigRegisterType = (EnumConfigRegisters)(++count);
                    // The hex digits are used in the order they arrive; only the byte-array path
                    // below reverses byte order.
                    string answerBinaryData = _answerParserUtils.HexStringToBinaryString(actualRegisterString);
                    // Replaces the placeholder with the new typed block built by the matching
                    // GetConfigRegisterN method.
                    configRegister = ParseConfigBlock(answerBinaryData, configRegister);
                    // The GetConfigRegisterN methods shown never set ConfigRegisterType on the
                    // block they create. The type is assigned again here so that SetConfigBlock
                    // can choose the right setter and cast.
                    configRegister.ConfigRegisterType = (EnumConfigRegisters)count;
                    // Logs only the parsed block; the byte path also logs the raw bytes and the
                    // binary string.
                    _logger.Log(LogTag, configRegister.ToString());
                   

                    // Merges this register into the accumulator; later registers see what earlier
                    // ones wrote, for example SetConfigRegister19 appending to HiNameLeft.
                    configFileV2 = SetConfigBlock(configRegister, configFileV2);
                }
                // Only reached after all 25 registers are merged; the V2 object itself is never
                // returned.
                return GetGenericConfigFile(configFileV2);
            }
            else
            {
                // A wrong-length answer gives null rather than a partly filled file, so callers
                // must check for null.
                return null;
            }
        }

        /// <summary>
        /// This method receives the answer data and transforms it into a 
        /// Config Registers file associated with the template 
        /// that has been sent to the device. 
        /// </summary>
        public ConfigFile ParseConfigRegisters(byte[] answerData)
        {
            // Same accumulator set-up as the string overload, with an empty program list for this
            // parse only.
            var configFileV2 = new DataStructures.D10.V2.ConfigFile();
            configFileV2.ProgramList = new List<Program>();

            // Register counter, raised before each triplet so the registers are numbered 1 to 25.
            int count = 0;

            // 75 bytes is 25 registers of 3 bytes each; any other length returns null, and a null
            // array throws when Length is read.
            if (answerData.Length == 75)
            {
                // Steps through the array at i = 0, 3, ..., 72, copying one three-byte register
                // per pass.
                for (var i = 0; i < answerData.Length; i = i + 3)
                {
                    var byteRegister = new byte[3];
                    // Copies bytes i to i+2 into a fresh buffer, so the reversal below never
                    // changes the caller's array.
                    Array.Copy(answerData, i, byteRegister, 0, 3);

                    // Swaps the first and last byte of the register before conversion. For
                    // example, bytes 0A 0B 0C become 0C 0B 0A, so the binary string starts with
                    // the byte that arrived last.
                    var byteRegisterReversed = new byte[3];
                    byteRegisterReversed[0] = byteRegister[2];
                    byteRegisterReversed[1] = byteRegister[1];
                    byteRegisterReversed[2] = byteRegister[0];

                    ConfigRegisterBaseBlock configRegister = new ConfigRegisterBaseBlock();
                    // Must be set before ParseConfigBlock, because its switch chooses the reader
                    // from this value.
                    configRegister.ConfigRegisterType = (EnumConfigRegisters)(++count);
                    // After this step, the rest of the loop matches the string path: binary
                    // string, typed block, merge.
                    var binaryString = _answerParserUtils.ByteArrayToBinaryString(byteRegisterReversed);
                    configRegister = ParseConfigBlock(binaryString, configRegister);
                    // Assigns the type again on the block ParseConfigBlock returned, since
                    // SetConfigBlock dispatches and casts on it.
                    configRegister.ConfigRegisterType = (EnumConfigRegisters)count;
                    // Logs the reversed bytes in BitConverter's dash-separated hex form, then the
                    // binary string and the parsed block, giving three trace lines per register.
                    _logger.Log(LogTag, BitConverter.ToString(byteRegisterReversed));
                    _logger.Log(LogTag, binaryString);
                    _logger.Log(LogTag, configRegister.ToString());

                    // Merges the block into the shared accumulator, in register order 1 to 25.
                    configFileV2 = SetConfigBlock(configRegister, configFileV2);
                }

                // Converts the filled V2 accumulator into the generic ConfigFile the interface
                // returns.
                return GetGenericConfigFile(configFileV2);
            }
            else
            {
                // A wrong-length byte answer yields null, matching the string overload.
                return null;
            }
        }

        /// <summary>
        /// Copies every populated property of the V2 file into a new generic ConfigFile, property
        /// by property; the inner braces only group the assignments.
        /// </summary>
        private ConfigFile GetGenericConfigFile(DataStructures.D10.V2.ConfigFile configFileV2)
        {
            ConfigFile configFile = new ConfigFile();
            {
                configFile.CrcLeft = configFileV2.CrcLeft;
                configFile.CrcRight = configFileV2.CrcRight;
                configFile.TemplateMinorVersionLeft = configFileV2.TemplateMinorVersionLeft;
                configFile.TemplateMinorVersionRight = configFileV2.TemplateMinorVersionRight;
                configFile.TemplateMajorVersion = configFileV2.TemplateMajorVersion;
                configFile.ConfigRegisterCount = configFileV2.ConfigRegisterCount;
                configFile.BrandCode = configFileV2.BrandCode;
                configFile.NeutralBrandFlag = configFileV2.NeutralBrandFlag;
                configFile.FirmwareMinorVersionLeft = configFileV2.FirmwareMinorVersionLeft;
                configFile.FirmwareMinorVersionRight = configFileV2.FirmwareMinorVersionRight;
                configFile.FirmwareMajorVersionLeft = configFileV2.FirmwareMajorVersionLeft;
                configFile.FirmwareMajorVersionRight = configFileV2.FirmwareMajorVersionRight;
                configFile.SmartPairingEnabled = configFileV2.SmartPairingEnabled;
                configFile.BinuaralFitted = configFileV2.BinuaralFitted;
                configFile.BoostRequested = configFileV2.BoostRequested;
                configFile.LockHiUserControl = configFileV2.LockHiUserControl;
                configFile.StandbyDecoupled = configFileV2.StandbyDecoupled;
                configFile.CrosStreamingDevice = configFileV2.CrosStreamingDevice;
                configFile.ClusterFittedDevice = configFileV2.ClusterFittedDevice;
                configFile.ArcEnabled = configFileV2.ArcEnabled;
                configFile.DesktopMicEnabled = configFileV2.DesktopMicEnabled;
                configFile.IntelliLookAvailable = configFileV2.IntelliLookAvailable;
                configFile.IntelliZoomAvailable = configFileV2.IntelliZoomAvailable;
                configFile.SideLookAvailable = configFileV2.SideLookAvailable;
                configFile.ArcPairingAcousticallyDisabled = configFileV2.ArcPairingAcousticallyDisabled;
                configFile.ArcPairingOverRfDisabled = configFileV2.ArcPairingOverRfDisabled;
                configFile.ArcPairingOverMiDisabled = configFileV2.ArcPairingOverMiDisabled;
                configFile.Platform = configFileV2.Platform;
                configFile.VcStepSize = configFileV2.VcStepSize;
                configFile.ScStepSize = configFileV2.ScStepSize;
                configFile.TinnitusStepSize = configFileV2.TinnitusStepSize;
                configFile.IntelliZoomMaxPos = configFileV2.IntelliZoomMaxPos;
                configFile.IntelliZoomDefaultPos = configFileV2.IntelliZoomDefaultPos;
                configFile.StaticArcAddressLeft = configFileV2.StaticArcAddressLeft;
                configFile.StaticArcAddressRight = configFileV2.StaticArcAddressRight;
                configFile.ProgramChangeInd = configFileV2.ProgramChangeInd;
                configFile.IZoomInd = configFileV2.IZoomInd;
                configFile.VcChangeInd = configFileV2.VcChangeInd;
                configFile.VcLimitInd = configFileV2.VcLimitInd;
                configFile.VcPowerOnPosInd = configFileV2.VcPowerOnPosInd;
                configFile.LowBatteryInd = configFileV2.LowBatteryInd;
                configFile.VcDecoupled = configFileV2.VcDecoupled;
                configFile.TinnitusDecoupled = configFileV2.TinnitusDecoupled;
                configFile.Aad = configFileV2.Aad;
                configFile.Ftbr = configFileV2.Ftbr;
                configFile.Fb4H = configFileV2.Fb4H;
                configFile.BatteryTypeLeft = configFileV2.BatteryTypeLeft;
                configFile.BatteryTypeRight = configFileV2.BatteryTypeRight;
                configFile.EqMode = configFileV2.EqMode;
                // The list object is handed over as is (List is a reference type), so the returned
                // file and the V2 accumulator share the same program list.
                configFile.ProgramList = configFileV2.ProgramList;
                configFile.DeviceTypeLeft = configFileV2.DeviceTypeLeft;
                configFile.DeviceTypeRight = configFileV2.DeviceTypeRight;
                configFile.WlsMasterDeviceLeft = configFileV2.WlsMasterDeviceLeft;
                configFile.WlsMasterDeviceRight = configFileV2.WlsMasterDeviceRight;
                configFile.HiNameLeft = configFileV2.HiNameLeft;
                configFile.HiNameRight = configFileV2.HiNameRight;
            };

            return configFile;
        }

        #endregion

        #region block parse
        /// <summary>
        /// Register 1 carries a single integer field, which SetConfigRegister1 later writes to both
        /// CrcLeft and CrcRight.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister1(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister1();
            // Each field is passed to GetBlockInt along with the register's binary string and is
            // replaced by the result; the setters later read that result's Value.
            configRegister.Crc = _answerParserUtils.GetBlockInt(configRegister.Crc, answerData);

            return configRegister;
        }

        /// <summary>
        /// Register 2 holds the register count and the template's major and minor version numbers.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister2(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister2();

            // The three reads all draw on the same binary string, one field each, using the fields
            // of a freshly created ConfigRegister2.
            configRegister.NumReg = _answerParserUtils.GetBlockInt(configRegister.NumReg, answerData);
            configRegister.VerMaj = _answerParserUtils.GetBlockInt(configRegister.VerMaj, answerData);
            configRegister.VerMin = _answerParserUtils.GetBlockInt(configRegister.VerMin, answerData);

            return configRegister;
        }

        /// <summary>
        /// Register 3 mixes integer fields (firmware versions, brand) with one boolean flag, so
        /// both GetBlockInt and GetBlockBool are used.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister3(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister3();

            configRegister.FwVerMaj = _answerParserUtils.GetBlockInt(configRegister.FwVerMaj, answerData);
            configRegister.FwVerMin = _answerParserUtils.GetBlockInt(configRegister.FwVerMin, answerData);
            // Brn is read as a boolean and ends up as NeutralBrandFlag; Br is the integer
            // BrandCode.
            configRegister.Brn = _answerParserUtils.GetBlockBool(configRegister.Brn, answerData);
            configRegister.Br = _answerParserUtils.GetBlockInt(configRegister.Br, answerData);

            return configRegister;
        }

        /// <summary>
        /// Register 4 is one integer, Plt, followed by fifteen boolean feature flags, each copied
        /// by SetConfigRegister4 into a named property.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister4(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister4();

            // Plt is the only integer in this register and becomes ConfigFile.Platform.
            configRegister.Plt = _answerParserUtils.GetBlockInt(configRegister.Plt, answerData);
            configRegister.Apmi = _answerParserUtils.GetBlockBool(configRegister.Apmi, answerData);
            configRegister.Aprf = _answerParserUtils.GetBlockBool(configRegister.Aprf, answerData);
            configRegister.Apac = _answerParserUtils.GetBlockBool(configRegister.Apac, answerData);
            configRegister.Slk = _answerParserUtils.GetBlockBool(configRegister.Slk, answerData);
            configRegister.Iz = _answerParserUtils.GetBlockBool(configRegister.Iz, answerData);
            configRegister.Ilk = _answerParserUtils.GetBlockBool(configRegister.Ilk, answerData);
            configRegister.Dmi = _answerParserUtils.GetBlockBool(configRegister.Dmi, answerData);
            configRegister.Arc = _answerParserUtils.GetBlockBool(configRegister.Arc, answerData);
            configRegister.Clu = _answerParserUtils.GetBlockBool(configRegister.Clu, answerData);
            configRegister.Cstr = _answerParserUtils.GetBlockBool(configRegister.Cstr, answerData);
            configRegister.Sbde = _answerParserUtils.GetBlockBool(configRegister.Sbde, answerData);
            configRegister.Lock = _answerParserUtils.GetBlockBool(configRegister.Lock, answerData);
            configRegister.Bst = _answerParserUtils.GetBlockBool(configRegister.Bst, answerData);
            configRegister.Binf = _answerParserUtils.GetBlockBool(configRegister.Binf, answerData);
            configRegister.Spr = _answerParserUtils.GetBlockBool(configRegister.Spr, answerData);

            return configRegister;
        }

        /// <summary>
        /// Register 5 holds six integers: step sizes, IntelliZoom positions and an address that
        /// SetConfigRegister5 copies to both sides.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister5(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister5();

            configRegister.ArcAdd = _answerParserUtils.GetBlockInt(configRegister.ArcAdd, answerData);
            configRegister.IzDfl = _answerParserUtils.GetBlockInt(configRegister.IzDfl, answerData);
            configRegister.IzMax = _answerParserUtils.GetBlockInt(configRegister.IzMax, answerData);
            configRegister.TvcSs = _answerParserUtils.GetBlockInt(configRegister.TvcSs, answerData);
            configRegister.ScSs = _answerParserUtils.GetBlockInt(configRegister.ScSs, answerData);
            configRegister.VcSs = _answerParserUtils.GetBlockInt(configRegister.VcSs, answerData);

            return configRegister;
        }

        /// <summary>
        /// Register 6 mixes two integer/boolean settings with many one-bit indicator flags; Bat is
        /// the only integer read here.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister6(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister6();

            // Eqm is read as a boolean and becomes EqMode.
            configRegister.Eqm = _answerParserUtils.GetBlockBool(configRegister.Eqm, answerData);
            configRegister.Bat = _answerParserUtils.GetBlockInt(configRegister.Bat, answerData);
            configRegister.Fb4H = _answerParserUtils.GetBlockBool(configRegister.Fb4H, answerData);
            configRegister.Ft = _answerParserUtils.GetBlockBool(configRegister.Ft, answerData);
            configRegister.Aad = _answerParserUtils.GetBlockBool(configRegister.Aad, answerData);
            configRegister.TDec = _answerParserUtils.GetBlockBool(configRegister.TDec, answerData);
            configRegister.VDec = _answerParserUtils.GetBlockBool(configRegister.VDec, answerData);
            // Ind7 to Ind16 are read but SetConfigRegister6 does not copy them into the file; only
            // the named indicators are copied.
            configRegister.Ind16 = _answerParserUtils.GetBlockBool(configRegister.Ind16, answerData);
            configRegister.Ind15 = _answerParserUtils.GetBlockBool(configRegister.Ind15, answerData);
            configRegister.Ind14 = _answerParserUtils.GetBlockBool(configRegister.Ind14, answerData);
            configRegister.Ind13 = _answerParserUtils.GetBlockBool(configRegister.Ind13, answerData);
            configRegister.Ind12 = _answerParserUtils.GetBlockBool(configRegister.Ind12, answerData);
            configRegister.Ind11 = _answerParserUtils.GetBlockBool(configRegister.Ind11, answerData);
            configRegister.Ind10 = _answerParserUtils.GetBlockBool(configRegister.Ind10, answerData);
            configRegister.Ind9 = _answerParserUtils.GetBlockBool(configRegister.Ind9, answerData);
            configRegister.Ind8 = _answerParserUtils.GetBlockBool(configRegister.Ind8, answerData);
            configRegister.Ind7 = _answerParserUtils.GetBlockBool(configRegister.Ind7, answerData);
            configRegister.IndLowBattery = _answerParserUtils.GetBlockBool(configRegister.IndLowBattery, answerData);
            configRegister.IndVcPowerOnPos = _answerParserUtils.GetBlockBool(configRegister.IndVcPowerOnPos, answerData);
            configRegister.IndVcLimit = _answerParserUtils.GetBlockBool(configRegister.IndVcLimit, answerData);
            configRegister.IndVcChange = _answerParserUtils.GetBlockBool(configRegister.IndVcChange, answerData);
            configRegister.IndIZoom = _answerParserUtils.GetBlockBool(configRegister.IndIZoom, answerData);
            configRegister.IndProgramChange = _answerParserUtils.GetBlockBool(configRegister.IndProgramChange, answerData);

            return configRegister;
        }

        /// <summary>
        /// Registers 7 to 12 all use this layout (see ParseConfigBlock), one per program slot, and
        /// are turned into Program entries by SetConfigRegister7.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister7(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister7();

            configRegister.Eq = _answerParserUtils.GetBlockBool(configRegister.Eq, answerData);
            configRegister.Tclh = _answerParserUtils.GetBlockBool(configRegister.Tclh, answerData);
            configRegister.As = _answerParserUtils.GetBlockBool(configRegister.As, answerData);
            configRegister.Wpi = _answerParserUtils.GetBlockBool(configRegister.Wpi, answerData);
            // Pnl is an integer, and SetConfigRegister7 drops the program when it is 0, so this
            // field decides whether the slot produces a Program.
            configRegister.Pnl = _answerParserUtils.GetBlockInt(configRegister.Pnl, answerData);
            configRegister.Tvc = _answerParserUtils.GetBlockBool(configRegister.Tvc, answerData);
            // Scsh is the only other integer in this layout and becomes Program.SoundControlShape.
            configRegister.Scsh = _answerParserUtils.GetBlockInt(configRegister.Scsh, answerData);
            configRegister.Sc = _answerParserUtils.GetBlockBool(configRegister.Sc, answerData);
            configRegister.Vc = _answerParserUtils.GetBlockBool(configRegister.Vc, answerData);
            configRegister.Crvc = _answerParserUtils.GetBlockBool(configRegister.Crvc, answerData);
            configRegister.Cros = _answerParserUtils.GetBlockBool(configRegister.Cros, answerData);
            configRegister.Mlxr = _answerParserUtils.GetBlockBool(configRegister.Mlxr, answerData);
            configRegister.Exa = _answerParserUtils.GetBlockBool(configRegister.Exa, answerData);
            configRegister.Is = _answerParserUtils.GetBlockBool(configRegister.Is, answerData);
            configRegister.Ia = _answerParserUtils.GetBlockBool(configRegister.Ia, answerData);

            return configRegister;
        }

        /// <summary>
        /// Register 13 supplies the device type and a boolean, both written to left and right
        /// properties.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister13(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister13();

            configRegister.Ma = _answerParserUtils.GetBlockBool(configRegister.Ma, answerData);
            configRegister.Dev = _answerParserUtils.GetBlockInt(configRegister.Dev, answerData);

            return configRegister;
        }

        /// <summary>
        /// Registers 14 to 18 all use this layout; the value read is stored in the block, but
        /// SetConfigRegister14 does not copy it into the file.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister14(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister14();

            configRegister.Reserved = _answerParserUtils.GetBlockInt(configRegister.Reserved, answerData);

            return configRegister;
        }


        /// <summary>
        /// Registers 19 to 25 all use this layout, each giving three character codes that
        /// SetConfigRegister19 appends to the device name.
        /// </summary>
        public ConfigRegisterBaseBlock GetConfigRegister19(string answerData)
        {
            var configRegister = new DataStructures.D10.V2.ConfigRegister19();

            // Fields are read in order 3, 2, 1, but only the assignment matters:
            // SetConfigRegister19 appends them as 1, 2, 3.
            configRegister.NameChar3 = _answerParserUtils.GetBlockInt(configRegister.NameChar3, answerData);
            configRegister.NameChar2 = _answerParserUtils.GetBlockInt(configRegister.NameChar2, answerData);
            configRegister.NameChar1 = _answerParserUtils.GetBlockInt(configRegister.NameChar1, answerData);

            return configRegister;
        }

        #endregion

        #region Block Setters

        /// <summary>
        /// Each setter below reads .Value from the parsed fields, copies it onto the V2 file and
        /// returns the same file object for the next register.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister1(DataStructures.D10.V2.ConfigRegister1 configRegister1,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            // The one value read from the register fills both sides, so CrcLeft always equals
            // CrcRight after parsing.
            configFile.CrcLeft = configFile.CrcRight = configRegister1.Crc.Value;
            return configFile;
        }

        /// <summary>
        /// Copies template version and register count; the minor version goes to both sides, the
        /// major version to one property.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister2(DataStructures.D10.V2.ConfigRegister2 configRegister2,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            // Chained assignment: VerMin is stored first in TemplateMinorVersionRight, and that
            // value is then stored in TemplateMinorVersionLeft.
            configFile.TemplateMinorVersionLeft = configFile.TemplateMinorVersionRight = configRegister2.VerMin.Value;
            configFile.TemplateMajorVersion = configRegister2.VerMaj.Value;
            configFile.ConfigRegisterCount = configRegister2.NumReg.Value;

            return configFile;
        }

        /// <summary>
        /// Copies brand data and firmware versions; each firmware version fills both its left and
        /// right properties.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister3(DataStructures.D10.V2.ConfigRegister3 configRegister3,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            // BrandCode comes from the integer Br, NeutralBrandFlag from the boolean Brn.
            configFile.BrandCode = configRegister3.Br.Value;
            configFile.NeutralBrandFlag = configRegister3.Brn.Value;
            configFile.FirmwareMinorVersionLeft = configFile.FirmwareMinorVersionRight = configRegister3.FwVerMin.Value;
            configFile.FirmwareMajorVersionLeft = configFile.FirmwareMajorVersionRight = configRegister3.FwVerMaj.Value;
            return configFile;
        }

        /// <summary>
        /// Copies Plt and fifteen of the register-4 flags one-to-one into named ConfigFile
        /// properties.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister4(DataStructures.D10.V2.ConfigRegister4 configRegister4,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            configFile.SmartPairingEnabled = configRegister4.Spr.Value;
            configFile.BinuaralFitted = configRegister4.Binf.Value;
            configFile.BoostRequested = configRegister4.Bst.Value;
            configFile.LockHiUserControl = configRegister4.Lock.Value;
            configFile.StandbyDecoupled = configRegister4.Sbde.Value;
            configFile.CrosStreamingDevice = configRegister4.Cstr.Value;
            configFile.ClusterFittedDevice = configRegister4.Clu.Value;
            configFile.ArcEnabled = configRegister4.Arc.Value;
            configFile.DesktopMicEnabled = configRegister4.Dmi.Value;
            configFile.IntelliLookAvailable = configRegister4.Ilk.Value;
            configFile.IntelliZoomAvailable = configRegister4.Iz.Value;
            configFile.SideLookAvailable = configRegister4.Slk.Value;
            configFile.ArcPairingAcousticallyDisabled = configRegister4.Apac.Value;
            configFile.ArcPairingOverRfDisabled = configRegister4.Aprf.Value;
            configFile.ArcPairingOverMiDisabled = configRegister4.Apmi.Value;
            // Plt is the only integer copied here; every other line in this setter copies a
            // boolean.
            configFile.Platform = configRegister4.Plt.Value;

            return configFile;
        }

        /// <summary>
        /// Copies the five step-size and IntelliZoom integers unchanged, and puts the address on
        /// both sides.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister5(DataStructures.D10.V2.ConfigRegister5 configRegister5,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            configFile.VcStepSize = configRegister5.VcSs.Value;
            configFile.ScStepSize = configRegister5.ScSs.Value;
            configFile.TinnitusStepSize = configRegister5.TvcSs.Value;
            configFile.IntelliZoomMaxPos = configRegister5.IzMax.Value;
            configFile.IntelliZoomDefaultPos = configRegister5.IzDfl.Value;
            // ArcAdd is written to StaticArcAddressRight and then to StaticArcAddressLeft, so the
            // two are equal.
            configFile.StaticArcAddressLeft = configFile.StaticArcAddressRight = configRegister5.ArcAdd.Value;

            return configFile;
        }

        /// <summary>
        /// Copies the named indicators, the decoupling flags, the audio flags, the battery type and
        /// EqMode; Ind7 to Ind16 are left out.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister6(DataStructures.D10.V2.ConfigRegister6 configRegister6,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            configFile.ProgramChangeInd = configRegister6.IndProgramChange.Value;
            configFile.IZoomInd = configRegister6.IndIZoom.Value;
            configFile.VcChangeInd = configRegister6.IndVcChange.Value;
            configFile.VcLimitInd = configRegister6.IndVcLimit.Value;
            configFile.VcPowerOnPosInd = configRegister6.IndVcPowerOnPos.Value;
            configFile.LowBatteryInd = configRegister6.IndLowBattery.Value;
            configFile.VcDecoupled = configRegister6.VDec.Value;
            configFile.TinnitusDecoupled = configRegister6.TDec.Value;
            configFile.Aad = configRegister6.Aad.Value;
            configFile.Ftbr = configRegister6.Ft.Value;
            configFile.Fb4H = configRegister6.Fb4H.Value;
            // One battery-type value is used for both sides.
            configFile.BatteryTypeLeft = configFile.BatteryTypeRight = configRegister6.Bat.Value;
            configFile.EqMode = configRegister6.Eqm.Value;

            return configFile;
        }

        /// <summary>
        /// Called once for each of registers 7 to 12, with programId 0 to 5 given by
        /// SetConfigBlock, to add a Program to the shared list.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister7(DataStructures.D10.V2.ConfigRegister7 configRegister7,
            DataStructures.D10.V2.ConfigFile configFile, int programId)
        {
            // Id and ProgramID both take programId. Each CROS flag goes to both sides. VC, SC and
            // tinnitus start values are set to 7 here, not read from the register.
            var program = new Program
            {
                Id = programId,
                ProgramID = programId,
                IsActive = configRegister7.Ia.Value,
                IsSelectable = configRegister7.Is.Value,
                ExtAudioInput = configRegister7.Exa.Value,
                RcuMlx = configRegister7.Mlxr.Value,
                CrosEnabledLeft = configRegister7.Cros.Value,
                CrosEnabledRight = configRegister7.Cros.Value,
                CrosVcAvailableLeft = configRegister7.Crvc.Value,
                CrosVcAvailableRight = configRegister7.Crvc.Value,
                VcAvailable = configRegister7.Vc.Value,
                ScAvailable = configRegister7.Sc.Value,
                SoundControlShape = configRegister7.Scsh.Value,
                TinitusMaskerVcAvailable = configRegister7.Tvc.Value,
                ProgramNameLabel = configRegister7.Pnl.Value,
                WlPhoneInput = configRegister7.Wpi.Value,
                HiAudioShoe = configRegister7.As.Value,
                HiTelecoil = configRegister7.Tclh.Value,
                EqEnable = configRegister7.Eq.Value,
                ProgramType = ProgramType.Real,
                VcValueLeft = 7,
                VcValueRight = 7,
                ScValue = 7,
                TinnitusValueLeft = 7,
                TinnitusValueRight = 7
            };

            // Guards against adding a second program with the same ProgramID when the same file
            // object is passed in again.
            bool programIdExists = false;
            // On an empty list the scan is skipped and programIdExists stays false.
            if (configFile.ProgramList.Count > 0)
            {
                // Checks every entry without stopping early; the result is the same, because the
                // flag only ever changes from false to true.
                foreach (var p in configFile.ProgramList)
                {
                    if (p.ProgramID == program.ProgramID)
                    {
                        programIdExists = true;
                    }
                }
            }
                // A program is added only if its ID is new and its name label is not 0. For
                // example, if register 9 (programId 2) has Pnl 0, the list may hold IDs 0, 1, 3,
                // 4, 5 with no entry for 2.
                if (!programIdExists
                    && program.ProgramNameLabel != 0)
                {
                    // Programs are added in register order, so the list stays sorted by ProgramID.
                    configFile.ProgramList.Add(program);
                }
            return configFile;
        }

        /// <summary>
        /// Register 13's device type and boolean each go to both left and right properties.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister13(DataStructures.D10.V2.ConfigRegister13 configRegister13,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            configFile.DeviceTypeLeft = configFile.DeviceTypeRight = configRegister13.Dev.Value;
            configFile.WlsMasterDeviceLeft = configFile.WlsMasterDeviceRight = configRegister13.Ma.Value;

            return configFile;
        }

        /// <summary>
        /// Registers 14 to 18 leave the file unchanged; the block they produce is parsed and logged
        /// but nothing from it is kept.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister14(DataStructures.D10.V2.ConfigRegister14 configRegister14,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            return configFile;
        }

        /// <summary>
        /// Called for each of registers 19 to 25, appending three characters per register, up to 21
        /// characters in total.
        /// </summary>
        public DataStructures.D10.V2.ConfigFile SetConfigRegister19(DataStructures.D10.V2.ConfigRegister19 configRegister19,
            DataStructures.D10.V2.ConfigFile configFile)
        {
            // Appends NameChar1, NameChar2 and NameChar3 as UTF-16 characters in that order, after
            // whatever earlier registers added. No code is filtered, so a 0 value still adds a
            // character to the string.
            configFile.HiNameLeft = configFile.HiNameLeft + ((char)configRegister19.NameChar1.Value) + ((char)configRegister19.NameChar2.Value) + ((char)configRegister19.NameChar3.Value);
            // The right-side name is built the same way, so both names come out identical.
            configFile.HiNameRight = configFile.HiNameRight + ((char)configRegister19.NameChar1.Value) + ((char)configRegister19.NameChar2.Value) + ((char)configRegister19.NameChar3.Value);

            return configFile;
        }

        #endregion

        #region block identifier

        /// <summary>
        /// Method that identifies, based on the config register type, 
        /// how to parse the specific block 
        /// </summary>
        /// <param name="answerData">Actual block respective binary string</param>
        /// <param name="configRegister">Actual block type</param>
        public ConfigRegisterBaseBlock ParseConfigBlock(string answerData, ConfigRegisterBaseBlock configRegister)
        {
            // Uses the register number already set on the placeholder to choose a reader; the
            // returned block is a new object of that reader's type.
            switch (configRegister.ConfigRegisterType)
            {
                case EnumConfigRegisters.ConfigRegister1:
                    configRegister = GetConfigRegister1(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister2:
                    configRegister = GetConfigRegister2(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister3:
                    configRegister = GetConfigRegister3(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister4:
                    configRegister = GetConfigRegister4(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister5:
                    configRegister = GetConfigRegister5(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister6:
                    configRegister = GetConfigRegister6(answerData);
                    break;
                // Registers 7 to 12 share the program-slot layout, so all six use
                // GetConfigRegister7.
                case EnumConfigRegisters.ConfigRegister7:
                case EnumConfigRegisters.ConfigRegister8:
                case EnumConfigRegisters.ConfigRegister9:
                case EnumConfigRegisters.ConfigRegister10:
                case EnumConfigRegisters.ConfigRegister11:
                case EnumConfigRegisters.ConfigRegister12:
                    configRegister = GetConfigRegister7(answerData);
                    break;
                case EnumConfigRegisters.ConfigRegister13:
                    configRegister = GetConfigRegister13(answerData);
                    break;
                // Registers 14 to 18 share a single-integer layout read by GetConfigRegister14.
                case EnumConfigRegisters.ConfigRegister14:
                case EnumConfigRegisters.ConfigRegister15:
                case EnumConfigRegisters.ConfigRegister16:
                case EnumConfigRegisters.ConfigRegister17:
                case EnumConfigRegisters.ConfigRegister18:
                    configRegister = GetConfigRegister14(answerData);
                    break;
                // Registers 19 to 24 are read as three name characters each.
                case EnumConfigRegisters.ConfigRegister19:
                case EnumConfigRegisters.ConfigRegister20:
                case EnumConfigRegisters.ConfigRegister21:
                case EnumConfigRegisters.ConfigRegister22:
                case EnumConfigRegisters.ConfigRegister23:
                case EnumConfigRegisters.ConfigRegister24:
                    configRegister = GetConfigRegister19(answerData);
                    break;
                // Register 25 is read with the same name-character layout as 19 to 24.
                case EnumConfigRegisters.ConfigRegister25:
                    configRegister = GetConfigRegister19(answerData);
                    break;
            }

            // If no case matched, the placeholder passed in is returned unchanged, and
            // SetConfigBlock then leaves the file as it was.
            return configRegister;
        }

        /// <summary>
        /// Method that identifies, based on the config block type, 
        /// how to parse the specific block into the config file
        /// </summary>
        /// <param name="block">Block object already parsed</param>
        /// <param name="configFile">Config File object</param>
        public DataStructures.D10.V2.ConfigFile SetConfigBlock(ConfigRegisterBaseBlock block, DataStructures.D10.V2.ConfigFile configFile)
        {
            // Casts the block to the V2 register type for its number and applies the matching
            // setter; a block of any other runtime type makes the cast throw InvalidCastException.
            switch (block.ConfigRegisterType)
            {
                case EnumConfigRegisters.ConfigRegister1:
                    configFile = SetConfigRegister1((DataStructures.D10.V2.ConfigRegister1)block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister2:
                    configFile = SetConfigRegister2((DataStructures.D10.V2.ConfigRegister2)block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister3:
                    configFile = SetConfigRegister3((DataStructures.D10.V2.ConfigRegister3)block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister4:
                    configFile = SetConfigRegister4((DataStructures.D10.V2.ConfigRegister4)block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister5:
                    configFile = SetConfigRegister5((DataStructures.D10.V2.ConfigRegister5)block, configFile);
                    break;
                case EnumConfigRegisters.ConfigRegister6:
                    configFile = SetConfigRegister6((DataStructures.D10.V2.ConfigRegister6)block, configFile);
                    break;
                // Registers 7 to 12 share one setter, and the third argument gives each one a
                // program ID from 0 (register 7) to 5 (register 12).
                case EnumConfigRegisters.ConfigRegister7:
                    configFile = SetConfigRegister7((DataStructures.D10.V2.ConfigRegister7)block, configFile, 0);
                    break;
                case EnumConfigRegisters.ConfigRegister8:
                    configFile = SetConfigRegister7((DataStructures.D10.V2.ConfigRegister7)block, configFile, 1);
                    break;
                case EnumConfigRegisters.ConfigRegister9:
                    configFile = SetConfigRegister7((DataStructures.D10.V2.ConfigRegister7)block, configFile, 2);
                    break;
                case EnumConfigRegisters.ConfigRegister10:
                    configFile = SetConfigRegister7((DataStructures.D10.V2.ConfigRegister7)block, configFile, 3);
                    break;
                case EnumConfigRegisters.ConfigRegister11:
                    configFile = SetConfigRegister7((DataStructures.D10.V2.ConfigRegister7)block, configFile, 4);
                    break;
                case EnumConfigRegisters.ConfigRegister12:
                    configFile = SetConfigRegister7((DataStructures.D10.V2.ConfigRegister7)block, configFile, 5);
                    break;
                case EnumConfigRegisters.ConfigRegister13:
                    configFile = SetConfigRegister13((DataStructures.D10.V2.ConfigRegister13)block, configFile);
                    break;
                // Registers 14 to 18 go to SetConfigRegister14, which returns the file unchanged.
                case EnumConfigRegisters.ConfigRegister14:
                case EnumConfigRegisters.ConfigRegister15:
                case EnumConfigRegisters.ConfigRegister16:
                case EnumConfigRegisters.ConfigRegister17:
                case EnumConfigRegisters.ConfigRegister18:
                    configFile = SetConfigRegister14((DataStructures.D10.V2.ConfigRegister14)block, configFile);
                    break;
                // Registers 19 to 25 each append three name characters, in register order, to both
                // HiName properties.
                case EnumConfigRegisters.ConfigRegister19:
                case EnumConfigRegisters.ConfigRegister20:
                case EnumConfigRegisters.ConfigRegister21:
                case EnumConfigRegisters.ConfigRegister22:
                case EnumConfigRegisters.ConfigRegister23:
                case EnumConfigRegisters.ConfigRegister24:
                case EnumConfigRegisters.ConfigRegister25:
                    configFile = SetConfigRegister19((DataStructures.D10.V2.ConfigRegister19)block, configFile);
                    break;
            }

            // A type that matches no case leaves configFile as it was passed in.
            return configFile;
        }



        #endregion
    }
}
