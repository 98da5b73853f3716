using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Text;
using Foundation.Core.BusinessLayer.Utilities;
using SQLite;

namespace Foundation.Core.BusinessLayer.DataStructures
{
    /// <summary>
    /// Config file.
    /// </summary>
    [Table(nameof(ConfigFile))]
    public class ConfigFile
	{
		#region public properties
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
		[PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// CRC of the left instrument's configuration. It pairs with CrcRight, so each side is
        /// stored and compared on its own.
        /// </summary>
        public int CrcLeft { get; set; }

        /// <summary>
        /// CRC of the right instrument's configuration. It is independent of CrcLeft, and the two
        /// may differ.
        /// </summary>
        public int CrcRight { get; set; }

		/// <summary>
		///     Template minor version for left hearing instrument
		/// </summary>
		public int TemplateMinorVersionLeft { get; set; }

		/// <summary>
		///     Template minor version for right hearing instrument
		/// </summary>
		public int TemplateMinorVersionRight { get; set; }

		/// <summary>
		/// Gets or sets the template major version.
		/// </summary>
		public int TemplateMajorVersion { get; set; }

        /// <summary>
        /// Stored as a plain integer column. No range is enforced here, so any value the filling
        /// code supplies is persisted as is.
        /// </summary>
        public int ConfigRegisterCount { get; set; }

        /// <summary>
        /// Held as a raw integer code. This class does not map it to a brand, so interpret it where
        /// it is parsed.
        /// </summary>
        public int BrandCode { get; set; }

        /// <summary>
        /// Persisted next to BrandCode as its own column. Nothing here ties the two values
        /// together.
        /// </summary>
        public bool NeutralBrandFlag { get; set; }

		/// <summary>
		/// Gets or sets the nele available.
		/// </summary>
		public bool NeleAvailable { get; set; }

		/// <summary>
		/// Firmware minor version for the left side. The major version is also kept per side,
		/// unlike TemplateMajorVersion, which is shared by both sides.
		/// </summary>
		public int FirmwareMinorVersionLeft { get; set; }

		/// <summary>
		/// Firmware minor version for the right side. Read it together with
		/// FirmwareMajorVersionRight, not with the left major version.
		/// </summary>
		public int FirmwareMinorVersionRight { get; set; }

		/// <summary>
		/// Gets or sets the firmware major version left.
		/// </summary>
		public int FirmwareMajorVersionLeft { get; set; }

		/// <summary>
		/// Gets or sets the firmware major version right.
		/// </summary>
		public int FirmwareMajorVersionRight { get; set; }

		/// <summary>
		/// Gets or sets the smart pairing enabled.
		/// </summary>
		public bool SmartPairingEnabled { get; set; }

		/// <summary>
		/// Gets or sets the binuaral fitted.
		/// </summary>
		public bool BinuaralFitted { get; set; }

		/// <summary>
		/// Gets or sets the boost requested.
		/// </summary>
		public bool BoostRequested { get; set; }

		/// <summary>
		/// Gets or sets the state of the own voice detection.
		/// </summary>
		public bool OwnVoiceDetectionTraining { get; set; }

		/// <summary>
		/// Gets or sets the lock hi user control.
		/// </summary>
		public bool LockHiUserControl { get; set; }

		/// <summary>
		/// Gets or sets the state of the standby decoupled.
		/// </summary>
		public bool StandbyDecoupled { get; set; }

		/// <summary>
		/// Gets or sets the cros streaming device.
		/// </summary>
		public bool CrosStreamingDevice { get; set; }

		/// <summary>
		/// Gets or sets the cluster fitted device.
		/// </summary>
		public bool ClusterFittedDevice { get; set; }

		/// <summary>
		/// Gets or sets the arc enabled.
		/// </summary>
		public bool ArcEnabled { get; set; }

		/// <summary>
		/// Gets or sets the desktop microphone enabled.
		/// </summary>
		public bool DesktopMicEnabled { get; set; }

		/// <summary>
		/// Gets or sets the intelli look available.
		/// </summary>
		public bool IntelliLookAvailable { get; set; }

		/// <summary>
		/// Gets or sets the intelli zoom available.
		/// </summary>
		public bool IntelliZoomAvailable { get; set; }

		/// <summary>
		/// Gets or sets the side look available.
		/// </summary>
		public bool SideLookAvailable { get; set; }

		/// <summary>
		/// Gets or sets the arc pairing acoustically disabled.
		/// </summary>
		public bool ArcPairingAcousticallyDisabled { get; set; }

		/// <summary>
		/// Gets or sets the arc pairing over rf disabled.
		/// </summary>
		public bool ArcPairingOverRfDisabled { get; set; }

		/// <summary>
		/// Gets or sets the arc pairing over mi disabled.
		/// </summary>
		public bool ArcPairingOverMiDisabled { get; set; }

		/// <summary>
		/// Gets or sets the platform.
		/// </summary>
		public int Platform { get; set; }

		/// <summary>
		/// Gets or sets the standby app control.
		/// </summary>
		public bool StandbyAppControl { get; set; }

		/// <summary>
		/// Gets or sets the size of the vc step.
		/// </summary>
		public int VcStepSize { get; set; }

		/// <summary>
		/// Gets or sets the size of the sc step.
		/// </summary>
		public int ScStepSize { get; set; }

		/// <summary>
		/// Gets or sets the size of the tinnitus step.
		/// </summary>
		public int TinnitusStepSize { get; set; }

		/// <summary>
		/// Gets or sets the intelli zoom max position.
		/// </summary>
		public int IntelliZoomMaxPos { get; set; }

		/// <summary>
		/// Gets or sets the intelli zoom default position.
		/// </summary>
		public int IntelliZoomDefaultPos { get; set; }

		/// <summary>
		/// Gets or sets the static arc address left.
		/// </summary>
		public int StaticArcAddressLeft { get; set; }

		/// <summary>
		/// Gets or sets the static arc address right.
		/// </summary>
		public int StaticArcAddressRight { get; set; }

		/// <summary>
		///     Program change on standby indication enabled
		/// </summary>
		public bool ProgramChangeInd { get; set; }

		/// <summary>
		///     Intelli zoom on standby indication enabled
		/// </summary>
		public bool IZoomInd { get; set; }

		/// <summary>
		///     Volume change indication on standby enabled
		/// </summary>
		public bool VcChangeInd { get; set; }

		/// <summary>
		///     Volume limit indicatio on standby enabled
		/// </summary>
		public bool VcLimitInd { get; set; }

		/// <summary>
		///     Volume at power on position indication at standby enabled
		/// </summary>
		public bool VcPowerOnPosInd { get; set; }

		/// <summary>
		///     Low battery indication at standby enabled
		/// </summary>
		public bool LowBatteryInd { get; set; }

		/// <summary>
		/// Gets or sets the rf off ind.
		/// </summary>
		public bool RfOffInd { get; set; }

		/// <summary>
		///     Volume control decoupled from standby
		/// </summary>
		public bool VcDecoupled { get; set; }

		/// <summary>
		///     Tinnitus control decoupled from standby
		/// </summary>
		public bool TinnitusDecoupled { get; set; }

		/// <summary>
		///     Adaptive Audio Directionality enabled
		/// </summary>
		public bool Aad { get; set; }

		/// <summary>
		///     Feedback Tracking Broad Range enabled
		/// </summary>
		public bool Ftbr { get; set; }

		/// <summary>
		///     Simulation of Open Ear For High Gain available
		/// </summary>
		public bool Fb4H { get; set; }

		/// <summary>
		/// Gets or sets the battery type left.
		/// </summary>
		public int BatteryTypeLeft { get; set; }

		/// <summary>
		/// Gets or sets the battery type right.
		/// </summary>
		public int BatteryTypeRight { get; set; }

		/// <summary>
		/// Gets or sets the eq mode.
		/// </summary>
		public bool EqMode { get; set; }

		/// <summary>
		///     Gets or sets the program list.
		/// </summary>
		/// <value>The program list.</value>
		[Ignore]
		public IList<Program> ProgramList { get; set; }

		/// <summary>
		/// Gets or sets the type of the device.
		/// </summary>
		public int DeviceTypeLeft { get; set; }

		/// <summary>
		/// Gets or sets the type of the device.
		/// </summary>
		public int DeviceTypeRight { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is wls master device left.
		/// </summary>
		public bool WlsMasterDeviceLeft { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is wls master device right.
		/// </summary>
		public bool WlsMasterDeviceRight { get; set; }

		/// <summary>
		/// Gets or sets the HI name left.
		/// </summary>
		public string HiNameLeft { get; set; }

		/// <summary>
		/// Gets or sets the HI name right.
		/// </summary>
		public string HiNameRight { get; set; }

		/// <summary>
		/// Gets or sets the price point.
		/// </summary>
		public int PricePoint { get; set; }

		/// <summary>
		/// Gets or sets the hi side.
		/// </summary>
		public int HiSide { get; set; }

		/// <summary>
		/// Gets or sets the type of the app.
		/// </summary>
		public int AppType { get; set; }

		/// <summary>
		/// Gets or sets the number of active programs.
		/// </summary>
		public int NumberActivePrograms { get; set; }

		/// <summary>
		/// Gets or sets the quick reference code checksum.
		/// </summary>
		public int QrCheckSum { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="Foundation.Core.BusinessLayer.DataStructures.ConfigFile"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="Foundation.Core.BusinessLayer.DataStructures.ConfigFile"/>.</returns>
		public override string ToString()
		{
			// Builds a multi-line text dump with one "Name = value" line per listed property.
			// Bools print as True/False and ints in decimal through string concatenation. Lines
			// are written in the order below, not in declaration order: major firmware comes
			// before minor, and VcLimitInd comes before VcChangeInd.
			StringBuilder strBuilder = new StringBuilder ();

			// A new property must be appended here explicitly to appear in the dump, because
			// nothing enumerates the properties automatically.
			strBuilder.AppendLine("CrcLeft = " + CrcLeft);
			strBuilder.AppendLine("CrcRight = " + CrcRight);

			strBuilder.AppendLine("TemplateMinorVersionLeft = " + TemplateMinorVersionLeft);
			strBuilder.AppendLine("TemplateMinorVersionRight = " + TemplateMinorVersionRight);

			strBuilder.AppendLine("BrandCode = " + BrandCode);

			strBuilder.AppendLine("FirmwareMajorVersionLeft = " + FirmwareMajorVersionLeft);
			strBuilder.AppendLine("FirmwareMajorVersionRight = " + FirmwareMajorVersionRight);

			strBuilder.AppendLine("FirmwareMinorVersionLeft = " + FirmwareMinorVersionLeft);
			strBuilder.AppendLine("FirmwareMinorVersionRight = " + FirmwareMinorVersionRight);

			strBuilder.AppendLine("SmartPairingEnabled = " + SmartPairingEnabled);

			strBuilder.AppendLine("BinuaralFitted = " + BinuaralFitted);

			strBuilder.AppendLine("BoostRequested = " + BoostRequested);

			strBuilder.AppendLine("LockHiUserControl = " + LockHiUserControl);

			strBuilder.AppendLine("StandbyDecoupled = " + StandbyDecoupled);

			strBuilder.AppendLine("CrosStreamingDevice = " + CrosStreamingDevice);

			strBuilder.AppendLine("ClusterFittedDevice = " + ClusterFittedDevice);

			strBuilder.AppendLine("ArcEnabled = " + ArcEnabled);

			strBuilder.AppendLine("DesktopMicEnabled = " + DesktopMicEnabled);

			strBuilder.AppendLine("IntelliLookAvailable = " + IntelliLookAvailable);

			strBuilder.AppendLine("IntelliZoomAvailable = " + IntelliZoomAvailable);

			strBuilder.AppendLine("SideLookAvailable = " + SideLookAvailable);

			strBuilder.AppendLine("ArcPairingAcousticallyDisabled = " + ArcPairingAcousticallyDisabled);

			strBuilder.AppendLine("ArcPairingOverRfDisabled = " + ArcPairingOverRfDisabled);

			strBuilder.AppendLine("ArcPairingOverMiDisabled = " + ArcPairingOverMiDisabled);

			strBuilder.AppendLine("Platform = " + Platform);

			strBuilder.AppendLine("StandbyAppControl = " + StandbyAppControl);

			strBuilder.AppendLine("VcStepSize = " + VcStepSize);

			strBuilder.AppendLine("ScStepSize = " + ScStepSize);

			strBuilder.AppendLine("TinnitusStepSize = " + TinnitusStepSize);

			strBuilder.AppendLine("IntelliZoomMaxPos = " + IntelliZoomMaxPos);

			strBuilder.AppendLine("IntelliZoomDefaultPos = " + IntelliZoomDefaultPos);

			strBuilder.AppendLine("StaticArcAddressLeft = " + StaticArcAddressLeft);

			strBuilder.AppendLine("StaticArcAddressRight = " + StaticArcAddressRight);

			strBuilder.AppendLine("ProgramChangeInd = " + ProgramChangeInd);

			strBuilder.AppendLine("IZoomInd = " + IZoomInd);

			strBuilder.AppendLine("VcLimitInd = " + VcLimitInd);

			strBuilder.AppendLine("VcChangeInd = " + VcChangeInd);

			strBuilder.AppendLine("VcPowerOnPosInd = " + VcPowerOnPosInd);

			strBuilder.AppendLine("LowBatteryInd = " + LowBatteryInd);

			strBuilder.AppendLine("VcDecoupled = " + VcDecoupled);

			strBuilder.AppendLine("TinnitusDecoupled = " + TinnitusDecoupled);

			strBuilder.AppendLine("Aad = " + Aad);

			strBuilder.AppendLine("Ftbr = " + Ftbr);

			strBuilder.AppendLine("Fb4H = " + Fb4H);

			strBuilder.AppendLine("BatteryTypeLeft = " + BatteryTypeLeft);

			strBuilder.AppendLine("BatteryTypeRight = " + BatteryTypeRight);

			strBuilder.AppendLine("EqMode = " + EqMode);

			// The "Programs" header is always written, even when there is no list, so a dump can
			// be split at this line.
			strBuilder.AppendLine("Programs");
			// ProgramList is marked Ignore, so SQLite never stores or loads it. It has no
			// initializer, so it is null unless the caller fills it, and in that case only the
			// header appears.
			if (ProgramList != null)
			{
				// An empty list prints "Number of programs : 0" and no program blocks.
				strBuilder.AppendLine("Number of programs : " + ProgramList.Count);
                foreach (var program in ProgramList)
                {
					// Each program prints five lines followed by a "-----" separator. A null entry
					// in the list would throw a NullReferenceException here.
					strBuilder.AppendLine("Pnl : " + program.ProgramNameLabel);
					strBuilder.AppendLine("Name : " + program.Name);
					strBuilder.AppendLine("VCAvailable : " + program.VcAvailable);
					strBuilder.AppendLine("TinitusMaskerVcAvailable : " + program.TinitusMaskerVcAvailable);
                    strBuilder.AppendLine("ScAvailable : " + program.ScAvailable);
					strBuilder.AppendLine("-----");
         		}
			}

			// Device type and WLS flags come after the program blocks, so they print even when
			// ProgramList is null.
			strBuilder.AppendLine("DeviceTypeLeft = " + DeviceTypeLeft);
			strBuilder.AppendLine("DeviceTypeRight = " + DeviceTypeRight);
			strBuilder.AppendLine("WlsMasterDeviceLeft = " + WlsMasterDeviceLeft);
			strBuilder.AppendLine("WlsMasterDeviceRight = " + WlsMasterDeviceRight);

			// A null name concatenates as an empty string, which gives "HiNameLeft = " with
			// nothing after it.
			strBuilder.AppendLine("HiNameLeft = " + HiNameLeft);
			strBuilder.AppendLine("HiNameRight = " + HiNameRight);

			// Every line, including the last one, ends with Environment.NewLine from AppendLine.
			return strBuilder.ToString();
		}
		#endregion

	}
}
