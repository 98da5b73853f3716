/*
 * Turns a configuration answer of 25 three-byte registers into a generic ConfigFile. The answer
 * can come as a 150-character hex string or as a 75-byte array. Each block is numbered by its
 * position and converted to a binary string. ParseConfigBlock then decodes it into a typed
 * register object using the GetConfigRegister reader for its layout, and SetConfigBlock writes it
 * into a D10 V2 ConfigFile through the matching SetConfigRegister method. Registers 7 to 12 each
 * add one program, and registers 19 to 25 append name characters in order. GetGenericConfigFile
 * then copies the V2 result into the base ConfigFile type, and merging per-ear files is handed to
 * ConfigFileProcessor.
 */
using System;
using System.Collections.Generic;

using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.D10.V2;
using Foundation.Core.BusinessLayer.Logger;

using ConfigFile = Foundation.Core.BusinessLayer.DataStructures.ConfigFile;
using Program = Foundation.Core.BusinessLayer.DataStructures.Program;

namespace Foundation.Core.BusinessLayer.AnswerParser.D10.V2
{
	/// <summary>
	/// Parses all D10 V2 config registers.
	/// </summary>
	public class ConfigFileParser : D09.ConfigFileParser
	{
		/// <summary>
		/// Prefix for each logged register line. The byte-array parser also writes the same text
		/// directly in two of its messages.
		/// </summary>
		private const string LogTag = "ConfigRegistersParser";

		/// <summary>
		/// Supplies the hex-to-binary and byte-to-binary string conversions and the bit-field
		/// readers used by every GetConfigRegister method.
		/// </summary>
		private readonly AnswerParserUtils _answerParserUtils;

		/// <summary>
		/// Only stores the helper. No base arguments are passed, so the base D09 parser is built
		/// through its parameterless constructor.
		/// </summary>
		public ConfigFileParser (AnswerParserUtils answerParserUtils)
		{
			_answerParserUtils = answerParserUtils;
		}

		/// <summary>
		/// Parse an ASCII hex (e.g. "00FFFF...") configRegister string into a list of configRegister blocks (one for each register answer).
		/// </summary>
		/// <param name="answerData">A string of ASCII hex values (2 per byte of config data).</param>
		/// <returns>ConfigFile object containing information parsed from configRegister answers.</returns>
		public override ConfigFile ParseConfigRegisters(string answerData)
		{
			// Built as the D10 V2 type so the SetConfigRegister methods can fill its fields. It is
			// converted to the base ConfigFile only at the end.
			var configFileV2 = new Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile();
			// The list must exist before the loop, because SetConfigRegister7 reads its Count and
			// adds programs to it for registers 7 to 12.
			configFileV2.ProgramList = new List<Program>();

			// Six hex characters make one three-byte register.
			const int ArraySize = 6;
			// Running register number. It is incremented before use, so the first block is 1 and
			// the last of the 25 is 25.
			var nb = 0;

			// Only exactly 25 registers of 6 characters are accepted. Any other length, an empty
			// string included, gives null rather than a partial file, and a null string throws
			// here when Length is read.
			if (answerData.Length == 150)
			{
				// On parcours la chaine pour reconstituer les informations. On traite les données 3 octets par 3.
				for (var index = 0; index < 150;)
				{
					// 3 octets correspondent a 6 caractères.
					var blockAsHex = answerData.Substring(index, ArraySize);

					// The index advances inside the body instead of in the for header. With index
					// 144, the last substring covers characters 144 to 149.
					index += ArraySize;

					var configRegisterBaseBlock = new ConfigRegisterBaseBlock();
					// The position is cast to EnumConfigRegisters, so dispatch relies on register
					// N having the numeric value N. A block at position 8, for example, is read
					// with the ConfigRegister7 layout and stored as program 1.
					configRegisterBaseBlock.ConfigRegisterType =(EnumConfigRegisters) (++nb);

					// Unlike the byte-array overload, the hex characters are converted in the
					// order received, with no byte reversal.
					var blockAsBinary = _answerParserUtils.HexStringToBinaryString(blockAsHex);
					configRegisterBaseBlock = ParseConfigBlock(blockAsBinary, configRegisterBaseBlock);
					// ParseConfigBlock hands back a new block object instead of filling the one
					// passed in, so the type is written again. SetConfigBlock switches on this
					// type and casts the block to the matching class.
					configRegisterBaseBlock.ConfigRegisterType = (EnumConfigRegisters)nb;

					// Logs the decoded block after its type has been restored, so the entry shows
					// which register it came from.
					Logger.Log.Message(string.Format("{0} {1}", LogTag, configRegisterBaseBlock), LogChannels.None);
					// Blocks are applied in ascending order, which is what makes the name
					// characters of registers 19 to 25 join up in sequence.
					configFileV2 = SetConfigBlock(configRegisterBaseBlock, configFileV2);
				}

				// Only a fully processed answer is converted; the V2 object itself is not
				// returned.
				return GetGenericConfigFile(configFileV2);
			}

			// Signals a wrongly sized answer. The caller must check for null before using the
			// result.
			return null;

		}

		/// <summary>
		/// Parse a byte[] configRegister string into a list of configRegister blocks (one for each register answer).
		/// </summary>
		/// <param name="answerData">Byte array of 3 byte blocks.</param>
		/// <returns>ConfigFile object containing information parsed from configRegister answers.</returns>
		public override ConfigFile ParseConfigRegisters (byte[] answerData)
		{
			var configFileV2 = new Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile ();
			configFileV2.ProgramList = new List<Program> ();
			// Nb Parcours de la réponse
			var nb = 0;

			// 75 bytes is 25 registers of 3 bytes; any other length returns null. The loop bound
			// uses Length, which is always 75 inside this branch.
			if (answerData.Length == 75)
			{
				// On parcours la chaine pour reconstituer les informations. On traite les données 3 octets par 3.
				for (var index = 0; index < answerData.Length; index += 3)
				{
					// On extrait de la réponse les 3 octets
					var octet = new byte[3];
					// Copies the three bytes of the current register out of the answer, starting
					// at index 0, 3, 6 and so on up to 72.
					Array.Copy (answerData, index, octet, 0, 3);

					// On inverse les bytes pour avoir MSB
					var octetReverse = new byte[3];
					// Reverses the byte order, so bytes 0x01 0x02 0x03 become 0x03 0x02 0x01 and
					// the binary string starts with the most significant byte.
					octetReverse [0] = octet [2];
					octetReverse [1] = octet [1];
					octetReverse [2] = octet [0];

					var configRegisterBaseBlock = new ConfigRegisterBaseBlock();
					configRegisterBaseBlock.ConfigRegisterType = (EnumConfigRegisters)(++nb);

					// Gives 24 bit characters per register, the same form the string overload
					// builds from its six hex characters.
					var blockAsBinary = _answerParserUtils.ByteArrayToBinaryString(octetReverse);
					configRegisterBaseBlock = ParseConfigBlock(blockAsBinary, configRegisterBaseBlock);
					configRegisterBaseBlock.ConfigRegisterType = (EnumConfigRegisters)nb;

					// Logs the reversed bytes and their bit string before the decoded block, so a
					// register's raw bits can be checked against its parsed fields.
					Logger.Log.Message("ConfigRegistersParser " + BitConverter.ToString(octetReverse), LogChannels.None);
					Logger.Log.Message("ConfigRegistersParser " + blockAsBinary, LogChannels.None);
					Logger.Log.Message(string.Format("{0} {1}", LogTag, configRegisterBaseBlock), LogChannels.None);

					configFileV2 = SetConfigBlock(configRegisterBaseBlock, configFileV2);
				}

				return GetGenericConfigFile(configFileV2);
			}

			return null;

		}
			
		/// <summary>
		/// Copies every V2 field into a new base ConfigFile, partly through the initializer and
		/// partly by assignment. The program list is assigned by reference, so the returned file
		/// and the V2 object share the same List instance. Virtual, so a derived parser can change
		/// the mapping.
		/// </summary>
		public virtual ConfigFile GetGenericConfigFile(Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFileV2)
		{
			var configFile = new ConfigFile() {
				CrcLeft = configFileV2.CrcLeft,
				CrcRight = configFileV2.CrcRight,
				TemplateMinorVersionLeft = configFileV2.TemplateMinorVersionLeft,
				TemplateMinorVersionRight = configFileV2.TemplateMinorVersionRight,
				TemplateMajorVersion = configFileV2.TemplateMajorVersion,
				ConfigRegisterCount = configFileV2.ConfigRegisterCount,
				BrandCode = configFileV2.BrandCode,
				NeutralBrandFlag = configFileV2.NeutralBrandFlag,
				FirmwareMinorVersionLeft = configFileV2.FirmwareMinorVersionLeft,
				FirmwareMinorVersionRight = configFileV2.FirmwareMinorVersionRight,
				FirmwareMajorVersionLeft = configFileV2.FirmwareMajorVersionLeft,
				FirmwareMajorVersionRight = configFileV2.FirmwareMajorVersionRight,
				SmartPairingEnabled = configFileV2.SmartPairingEnabled,
				BinuaralFitted = configFileV2.BinuaralFitted,
				BoostRequested = configFileV2.BoostRequested,
			};

			// The single lock flag from register 4 feeds both LockHiUserControl and
			// StandbyAppControl in the generic file.
			configFile.LockHiUserControl = configFile.StandbyAppControl = configFileV2.LockHiUserControl;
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
			configFile.ProgramList = configFileV2.ProgramList;
			configFile.DeviceTypeLeft = configFileV2.DeviceTypeLeft;
			configFile.DeviceTypeRight = configFileV2.DeviceTypeRight;
			configFile.WlsMasterDeviceLeft = configFileV2.WlsMasterDeviceLeft;
			configFile.WlsMasterDeviceRight = configFileV2.WlsMasterDeviceRight;
			configFile.HiNameLeft = configFileV2.HiNameLeft;
			configFile.HiNameRight = configFileV2.HiNameRight;

			return configFile;

		}

		/// <summary>
		/// Each GetConfigRegister method creates an empty register object and passes each field,
		/// with the binary string, to GetBlockInt or GetBlockBool, keeping the returned value. The
		/// SetConfigRegister methods later read the Value of these fields. Register 1 holds only
		/// the CRC.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister1(string answerData)
		{
			var block = new ConfigRegister1();

			block.Crc = _answerParserUtils.GetBlockInt(block.Crc, answerData);

			return block;
		}

		/// <summary>
		/// Register 2 carries the register count and the major and minor template version.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister2(string answerData)
		{
			var block = new ConfigRegister2();

			block.NumReg = _answerParserUtils.GetBlockInt(block.NumReg, answerData);
			block.VerMaj = _answerParserUtils.GetBlockInt(block.VerMaj, answerData);
			block.VerMin = _answerParserUtils.GetBlockInt(block.VerMin, answerData);

			return block;
		}

		/// <summary>
		/// Virtual so a derived parser can read register 3 differently. It holds the firmware
		/// versions, the neutral-brand flag and the brand code.
		/// </summary>
		public virtual ConfigRegisterBaseBlock GetConfigRegister3(string answerData)
		{
			var block = new ConfigRegister3();

			block.FwVerMaj = _answerParserUtils.GetBlockInt(block.FwVerMaj, answerData);
			block.FwVerMin = _answerParserUtils.GetBlockInt(block.FwVerMin, answerData);
			block.Brn = _answerParserUtils.GetBlockBool(block.Brn, answerData);
			block.Br = _answerParserUtils.GetBlockInt(block.Br, answerData);

			return block;
		}

		/// <summary>
		/// Register 4 packs the platform number and fifteen feature and pairing flags into one
		/// block.
		/// </summary>
		public virtual ConfigRegisterBaseBlock GetConfigRegister4(string answerData)
		{
			var block = new ConfigRegister4();

			block.Plt = _answerParserUtils.GetBlockInt(block.Plt, answerData);
			block.Apmi = _answerParserUtils.GetBlockBool(block.Apmi, answerData);
			block.Aprf = _answerParserUtils.GetBlockBool(block.Aprf, answerData);
			block.Apac = _answerParserUtils.GetBlockBool(block.Apac, answerData);
			block.Slk = _answerParserUtils.GetBlockBool(block.Slk, answerData);
			block.Iz = _answerParserUtils.GetBlockBool(block.Iz, answerData);
			block.Ilk = _answerParserUtils.GetBlockBool(block.Ilk, answerData);
			block.Dmi = _answerParserUtils.GetBlockBool(block.Dmi, answerData);
			block.Arc = _answerParserUtils.GetBlockBool(block.Arc, answerData);
			block.Clu = _answerParserUtils.GetBlockBool(block.Clu, answerData);
			block.Cstr = _answerParserUtils.GetBlockBool(block.Cstr, answerData);
			block.Sbde = _answerParserUtils.GetBlockBool(block.Sbde, answerData);
			block.Lock = _answerParserUtils.GetBlockBool(block.Lock, answerData);
			block.Bst = _answerParserUtils.GetBlockBool(block.Bst, answerData);
			block.Binf = _answerParserUtils.GetBlockBool(block.Binf, answerData);
			block.Spr = _answerParserUtils.GetBlockBool(block.Spr, answerData);

			return block;
		}

		/// <summary>
		/// Register 5 holds step sizes, the zoom default and maximum, and one arc address that is
		/// later used for both sides.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister5(string answerData)
		{
			var block = new ConfigRegister5();
			block.ArcAdd = _answerParserUtils.GetBlockInt(block.ArcAdd, answerData);
			block.IzDfl = _answerParserUtils.GetBlockInt(block.IzDfl, answerData);
			block.IzMax = _answerParserUtils.GetBlockInt(block.IzMax, answerData);
			block.TvcSs = _answerParserUtils.GetBlockInt(block.TvcSs, answerData);
			block.ScSs = _answerParserUtils.GetBlockInt(block.ScSs, answerData);
			block.VcSs = _answerParserUtils.GetBlockInt(block.VcSs, answerData);

			return block;
		}


		/// <summary>
		/// Register 6 holds the EQ mode, the battery type, several feature flags and the indicator
		/// flags.
		/// </summary>
		public virtual ConfigRegisterBaseBlock GetConfigRegister6(string answerData)
		{
			var block = new ConfigRegister6();

			block.Eqm = _answerParserUtils.GetBlockBool(block.Eqm, answerData);
			block.Bat = _answerParserUtils.GetBlockInt(block.Bat, answerData);
			block.Fb4H = _answerParserUtils.GetBlockBool(block.Fb4H, answerData);
			block.Ft = _answerParserUtils.GetBlockBool(block.Ft, answerData);
			block.Aad = _answerParserUtils.GetBlockBool(block.Aad, answerData);
			block.TDec = _answerParserUtils.GetBlockBool(block.TDec, answerData);
			block.VDec = _answerParserUtils.GetBlockBool(block.VDec, answerData);
			block.Ind16 = _answerParserUtils.GetBlockBool(block.Ind16, answerData);
			block.Ind15 = _answerParserUtils.GetBlockBool(block.Ind15, answerData);
			block.Ind14 = _answerParserUtils.GetBlockBool(block.Ind14, answerData);
			block.Ind13 = _answerParserUtils.GetBlockBool(block.Ind13, answerData);
			block.Ind12 = _answerParserUtils.GetBlockBool(block.Ind12, answerData);
			block.Ind11 = _answerParserUtils.GetBlockBool(block.Ind11, answerData);
			block.Ind10 = _answerParserUtils.GetBlockBool(block.Ind10, answerData);
			block.Ind9 = _answerParserUtils.GetBlockBool(block.Ind9, answerData);
			block.Ind8 = _answerParserUtils.GetBlockBool(block.Ind8, answerData);
			block.Ind7 = _answerParserUtils.GetBlockBool(block.Ind7, answerData);
			block.IndLowBattery = _answerParserUtils.GetBlockBool(block.IndLowBattery, answerData);
			block.IndVcPowerOnPos = _answerParserUtils.GetBlockBool(block.IndVcPowerOnPos, answerData);
			block.IndVcLimit = _answerParserUtils.GetBlockBool(block.IndVcLimit, answerData);
			block.IndVcChange = _answerParserUtils.GetBlockBool(block.IndVcChange, answerData);
			block.IndIZoom = _answerParserUtils.GetBlockBool(block.IndIZoom, answerData);
			block.IndProgramChange = _answerParserUtils.GetBlockBool(block.IndProgramChange, answerData);

			return block;
		}

		/// <summary>
		/// Layout shared by registers 7 to 12, one per program. Pnl is read as an integer and
		/// decides in SetConfigRegister7 whether the program is kept.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister7(string answerData)
		{
			var block = new ConfigRegister7();

			block.Eq = _answerParserUtils.GetBlockBool(block.Eq, answerData);
			block.Tclh = _answerParserUtils.GetBlockBool(block.Tclh, answerData);
			block.As = _answerParserUtils.GetBlockBool(block.As, answerData);
			block.Wpi = _answerParserUtils.GetBlockBool(block.Wpi, answerData);
			block.Pnl = _answerParserUtils.GetBlockInt(block.Pnl, answerData);
			block.Tvc = _answerParserUtils.GetBlockBool(block.Tvc, answerData);
			block.Scsh = _answerParserUtils.GetBlockInt(block.Scsh, answerData);
			block.Sc = _answerParserUtils.GetBlockBool(block.Sc, answerData);
			block.Vc = _answerParserUtils.GetBlockBool(block.Vc, answerData);
			block.Crvc = _answerParserUtils.GetBlockBool(block.Crvc, answerData);
			block.Cros = _answerParserUtils.GetBlockBool(block.Cros, answerData);
			block.Mlxr = _answerParserUtils.GetBlockBool(block.Mlxr, answerData);
			block.Exa = _answerParserUtils.GetBlockBool(block.Exa, answerData);
			block.Is = _answerParserUtils.GetBlockBool(block.Is, answerData);
			block.Ia = _answerParserUtils.GetBlockBool(block.Ia, answerData);

			return block;
		}

		/// <summary>
		/// Register 13 holds the device type and the master-device flag.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister13(string answerData)
		{
			var block = new ConfigRegister13();

			block.Ma = _answerParserUtils.GetBlockBool(block.Ma, answerData);
			block.Dev = _answerParserUtils.GetBlockInt(block.Dev, answerData);

			return block;
		}

		/// <summary>
		/// Registers 14 to 18 are read as one reserved integer, and nothing from them reaches the
		/// config file.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister14(string answerData)
		{
			var block = new ConfigRegister14();

			block.Reserved = _answerParserUtils.GetBlockInt(block.Reserved, answerData);

			return block;
		}

		/// <summary>
		/// Registers 19 to 25 each hold three name characters as integers.
		/// </summary>
		public ConfigRegisterBaseBlock GetConfigRegister19(string answerData)
		{
			var block = new ConfigRegister19();

			block.NameChar3 = _answerParserUtils.GetBlockInt(block.NameChar3, answerData);
			block.NameChar2 = _answerParserUtils.GetBlockInt(block.NameChar2, answerData);
			block.NameChar1 = _answerParserUtils.GetBlockInt(block.NameChar1, answerData);

			return block;
		}

		/// <summary>
		/// Each SetConfigRegister method copies values from one decoded register into the V2 file
		/// and returns the same object it was given. The answer carries a single CRC, so the same
		/// value is stored in both the left and right fields.
		/// </summary>
		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister1(ConfigRegister1 configRegister1, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			configFile.CrcLeft = configFile.CrcRight = configRegister1.Crc.Value;

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister2(ConfigRegister2 configRegister2, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			// One template minor version is stored for both sides; the major version and register
			// count have a single field each.
			configFile.TemplateMinorVersionLeft = configFile.TemplateMinorVersionRight = configRegister2.VerMin.Value;
			configFile.TemplateMajorVersion = configRegister2.VerMaj.Value;
			configFile.ConfigRegisterCount = configRegister2.NumReg.Value;

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister3(ConfigRegister3 configRegister3, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			configFile.BrandCode = configRegister3.Br.Value;
			configFile.NeutralBrandFlag = configRegister3.Brn.Value;
			// The firmware versions from one register are written to both the left and right
			// fields.
			configFile.FirmwareMinorVersionLeft = configFile.FirmwareMinorVersionRight = configRegister3.FwVerMin.Value;
			configFile.FirmwareMajorVersionLeft = configFile.FirmwareMajorVersionRight = configRegister3.FwVerMaj.Value;

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister4(ConfigRegister4 configRegister4, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			// Maps each register 4 flag onto its named property. Platform comes from Plt.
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
			configFile.Platform = configRegister4.Plt.Value;

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister5(ConfigRegister5 configRegister5, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			configFile.VcStepSize = configRegister5.VcSs.Value;
			configFile.ScStepSize = configRegister5.ScSs.Value;
			configFile.TinnitusStepSize = configRegister5.TvcSs.Value;
			configFile.IntelliZoomMaxPos = configRegister5.IzMax.Value;
			configFile.IntelliZoomDefaultPos = configRegister5.IzDfl.Value;
			// The one arc address read from register 5 fills both static address fields.
			configFile.StaticArcAddressLeft = configFile.StaticArcAddressRight = configRegister5.ArcAdd.Value;

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister6(ConfigRegister6 configRegister6, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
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
			// One battery type value is written for both sides.
			configFile.BatteryTypeLeft = configFile.BatteryTypeRight = configRegister6.Bat.Value;
			configFile.EqMode = configRegister6.Eqm.Value;

			return configFile;
		}

		/// <summary>
		/// Builds one program from the register 7 layout. SetConfigBlock passes programId as 0 for
		/// register 7 up to 5 for register 12, and it is used for both Id and ProgramID.
		/// </summary>
		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister7(ConfigRegister7 configRegister7, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile, int programId)
		{
			var program = new Program();
			program.Id = programId;
			program.ProgramID = programId;
			program.IsActive = configRegister7.Ia.Value;
			program.IsSelectable = configRegister7.Is.Value;
			program.ExtAudioInput = configRegister7.Exa.Value;
			program.RcuMlx = configRegister7.Mlxr.Value;
			// The CROS flags from the register are copied to both the left and right program
			// fields.
			program.CrosEnabledLeft = program.CrosEnabledRight = configRegister7.Cros.Value;
			program.CrosVcAvailableLeft = program.CrosVcAvailableRight = configRegister7.Crvc.Value;
			program.VcAvailable = configRegister7.Vc.Value;
			program.ScAvailable = configRegister7.Sc.Value;
			program.SoundControlShape = configRegister7.Scsh.Value;
			program.TinitusMaskerVcAvailable = configRegister7.Tvc.Value;
			program.ProgramNameLabel = configRegister7.Pnl.Value;
			program.WlPhoneInput = configRegister7.Wpi.Value;
			program.HiAudioShoe = configRegister7.As.Value;
			program.HiTelecoil = configRegister7.Tclh.Value;
			program.EqEnable = configRegister7.Eq.Value;
			// Every parsed program is marked Real and starts with volume, sound and tinnitus
			// values of 7 on both sides. None of the register fields sets these values.
			program.ProgramType = ProgramType.Real;
			program.VcValueLeft = program.VcValueRight = 7;
			program.ScValue = 7;
			program.TinnitusValueLeft = program.TinnitusValueRight = 7;

			// Add the program only if no program with the same id is in the list yet and it has a name label.
			bool found = false;
			// The loop scans the whole list without stopping at the first match, and a program
			// whose ID is already present is dropped. Within one parse each ID from 0 to 5 arrives
			// once, so in practice only a zero name label excludes a program.
			if (configFile.ProgramList.Count > 0)
			{
				foreach (var c in configFile.ProgramList)
				{
					if (c.ProgramID == program.ProgramID)
					{
						found = true;
					}
				}
			}
			// A program whose name label is 0 is left out, so the list can hold fewer than six
			// entries. For example, labels 3, 0 and 5 on registers 7 to 9 give programs 0 and 2.
			if (!found && program.ProgramNameLabel != 0)
			{
				configFile.ProgramList.Add(program);
			}

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister13(ConfigRegister13 configRegister13, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			// Device type and master flag are single values applied to both sides.
			configFile.DeviceTypeLeft = configFile.DeviceTypeRight = configRegister13.Dev.Value;
			configFile.WlsMasterDeviceLeft = configFile.WlsMasterDeviceRight = configRegister13.Ma.Value;

			return configFile;
		}

		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister14(ConfigRegister14 configRegister14, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{
			// We dont need old device name register in 10 V2

			return configFile;
		}

		/// <summary>
		/// Registers 19 to 25 call this in ascending order, each appending NameChar1, NameChar2 and
		/// then NameChar3, so seven registers build up to 21 characters. Each integer is cast
		/// straight to a char, so 65 becomes 'A', and a zero value adds a '\0' character rather
		/// than ending the string. If the name starts out null, C# concatenation treats it as
		/// empty.
		/// </summary>
		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigRegister19(ConfigRegister19 configRegister19, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{	
			// The left and right names receive identical characters from the same register.
			configFile.HiNameLeft = configFile.HiNameLeft
				+ ((char)configRegister19.NameChar1.Value).ToString() 
				+ ((char)configRegister19.NameChar2.Value).ToString() 
				+ ((char)configRegister19.NameChar3.Value).ToString();
			configFile.HiNameRight = configFile.HiNameRight
				+ ((char)configRegister19.NameChar1.Value).ToString()
				+ ((char)configRegister19.NameChar2.Value).ToString()
				+ ((char)configRegister19.NameChar3.Value).ToString();

			return configFile;
		}

		/// <summary>
		/// Picks the reader whose layout matches the register type set by the caller and returns
		/// the new typed block it produces. A type outside ConfigRegister1 to 25 matches no case,
		/// so the placeholder comes back unchanged, and SetConfigBlock then leaves the file
		/// unchanged for it too.
		/// </summary>
		public virtual ConfigRegisterBaseBlock ParseConfigBlock(string answerData, ConfigRegisterBaseBlock configRegister)
		{
			switch (configRegister.ConfigRegisterType)
			{
				case EnumConfigRegisters.ConfigRegister1:
				{
					configRegister = GetConfigRegister1(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister2:
				{
					configRegister = GetConfigRegister2(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister3:
				{
					configRegister = GetConfigRegister3(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister4:
				{
					configRegister = GetConfigRegister4(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister5:
				{
					configRegister = GetConfigRegister5(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister6:
				{
					configRegister = GetConfigRegister6(answerData);
					break;
				}
				// Six program registers share one layout. Their program number is assigned later
				// in SetConfigBlock, not here.
				case EnumConfigRegisters.ConfigRegister7:
				case EnumConfigRegisters.ConfigRegister8:
				case EnumConfigRegisters.ConfigRegister9:
				case EnumConfigRegisters.ConfigRegister10:
				case EnumConfigRegisters.ConfigRegister11:
				case EnumConfigRegisters.ConfigRegister12:
				{
					configRegister = GetConfigRegister7(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister13:
				{
					configRegister = GetConfigRegister13(answerData);
					break;
				}
				// Five registers share the reserved layout so that their casts in SetConfigBlock
				// succeed.
				case EnumConfigRegisters.ConfigRegister14:
				case EnumConfigRegisters.ConfigRegister15:
				case EnumConfigRegisters.ConfigRegister16:
				case EnumConfigRegisters.ConfigRegister17:
				case EnumConfigRegisters.ConfigRegister18:
				{
					configRegister = GetConfigRegister14(answerData);
					break;
				}
				case EnumConfigRegisters.ConfigRegister19:
				case EnumConfigRegisters.ConfigRegister20:
				case EnumConfigRegisters.ConfigRegister21:
				case EnumConfigRegisters.ConfigRegister22:
				case EnumConfigRegisters.ConfigRegister23:
				case EnumConfigRegisters.ConfigRegister24:
				{
					configRegister = GetConfigRegister19(answerData);
					break;
				}
				// Register 25 has its own case but uses the same name-character layout as
				// registers 19 to 24.
				case EnumConfigRegisters.ConfigRegister25:
				{
					configRegister = GetConfigRegister19(answerData);
					break;
				}
			}

			return configRegister;
		}

		/// <summary>
		/// Inserts appropriate values into the ConfigFile object based on the ConfigRegister type.
		/// </summary>
		/// <param name="block"></param>
		/// <param name="configFile"></param>
		/// <returns></returns>
		public Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile SetConfigBlock(ConfigRegisterBaseBlock block, Foundation.Core.BusinessLayer.DataStructures.D10.V2.ConfigFile configFile)
		{

			// Each case casts the block to the class that ParseConfigBlock created for the same
			// type. A block whose class does not match its type would throw InvalidCastException.
			switch (block.ConfigRegisterType)
			{
				case EnumConfigRegisters.ConfigRegister1:
				{
					configFile = SetConfigRegister1((ConfigRegister1)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister2:
				{
					configFile = SetConfigRegister2((ConfigRegister2)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister3:
				{
					configFile = SetConfigRegister3((ConfigRegister3)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister4:
				{
					configFile = SetConfigRegister4((ConfigRegister4)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister5:
				{
					configFile = SetConfigRegister5((ConfigRegister5)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister6:
				{
					configFile = SetConfigRegister6((ConfigRegister6)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister7:
				{
					// Register 7 becomes program 0, and each following register one higher, up to
					// program 5 for register 12.
					configFile = SetConfigRegister7((ConfigRegister7)block, configFile, 0);
					break;
				}
				case EnumConfigRegisters.ConfigRegister8:
				{
					configFile = SetConfigRegister7((ConfigRegister7)block, configFile, 1);
					break;
				}
				case EnumConfigRegisters.ConfigRegister9:
				{
					configFile = SetConfigRegister7((ConfigRegister7)block, configFile, 2);
					break;
				}
				case EnumConfigRegisters.ConfigRegister10:
				{
					configFile = SetConfigRegister7((ConfigRegister7)block, configFile, 3);
					break;
				}
				case EnumConfigRegisters.ConfigRegister11:
				{
					configFile = SetConfigRegister7((ConfigRegister7)block, configFile, 4);
					break;
				}										
				case EnumConfigRegisters.ConfigRegister12:
				{
					configFile = SetConfigRegister7((ConfigRegister7)block, configFile, 5);
					break;
				}
				case EnumConfigRegisters.ConfigRegister13:
				{
					configFile = SetConfigRegister13((ConfigRegister13)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister14:
				case EnumConfigRegisters.ConfigRegister15:
				case EnumConfigRegisters.ConfigRegister16:
				case EnumConfigRegisters.ConfigRegister17:
				case EnumConfigRegisters.ConfigRegister18:
				{
					// The five reserved registers pass through without changing the file.
					configFile = SetConfigRegister14((ConfigRegister14)block, configFile);
					break;
				}
				case EnumConfigRegisters.ConfigRegister19:
				case EnumConfigRegisters.ConfigRegister20:
				case EnumConfigRegisters.ConfigRegister21:
				case EnumConfigRegisters.ConfigRegister22:
				case EnumConfigRegisters.ConfigRegister23:
				case EnumConfigRegisters.ConfigRegister24:
				// All seven name registers go through the same appender, so the order in which
				// they arrive fixes the character order.
				case EnumConfigRegisters.ConfigRegister25:
				{
					configFile = SetConfigRegister19((ConfigRegister19)block, configFile);
					break;
				}

			}
			return configFile;
		}

		/// <summary>
		/// Combines per-ear config files by delegating to a new ConfigFileProcessor. This parser
		/// adds no merge rules of its own, and the status and merged file come from the processor.
		/// </summary>
		public override EnumConfigFileMergeStatus MergeConfigFiles (IDictionary<EnumEarSide, ConfigFile> configFileDictionary, out ConfigFile configFile)
		{
			configFile = null;
			var configFileProcessor = new ConfigFileProcessor ();
			return configFileProcessor.MergeConfigFiles (configFileDictionary, out configFile);
		}
	}
}
