using System;
using System.Linq;
using System.Text;


namespace Foundation.Core.BusinessLayer.DataStructures.D10.V2
{
    #region Configuration File and Registers

    /// <summary>
    /// Simple D10 configuration File D10 V3
    /// </summary>
    public class ConfigFile : D09.ConfigFile
    {
        /// <summary>
        /// Gets or sets a value indicating whether ARC interface should apply boost.
        /// </summary>
        /// <value>
        ///   <c>true</c> if ARC interface should apply boost; otherwise, <c>false</c>.
        /// </value>
        public virtual bool BoostRequested { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether hearing instrument local user access to control should be locked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if hearing instrument local user access to control should be locked; otherwise, <c>false</c>.
        /// </value>
        public virtual bool LockHiUserControl { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether PC fitting software forces decoupled standby.
        /// </summary>
        /// <value>
        ///   <c>true</c> if PC fitting software forces decoupled standby; otherwise, <c>false</c>.
        /// </value>
        public virtual bool StandbyDecoupled { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether device supports streaming.
        /// </summary>
        /// <value>
        ///   <c>true</c> if device supports streaming; otherwise, <c>false</c>.
        /// </value>
        public virtual bool CrosStreamingDevice { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether device is fitted in a cluster.
        /// </summary>
        /// <value>
        ///   <c>true</c> if device is fitted in a cluster; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ClusterFittedDevice { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether device can switch to desktop microphone.
        /// </summary>
        /// <value>
        ///   <c>true</c> if device can switch to desktop microphone; otherwise, <c>false</c>.
        /// </value>
        public virtual bool DesktopMicEnabled { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether arc pairing acoustically is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if ARC pairing over acoustic communication is disabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ArcPairingAcousticallyDisabled { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether arc pairing over RF is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if ARC pairing over RF is disabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ArcPairingOverRfDisabled { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether arc pairing over mi is disabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if ARC pairing over M is disabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ArcPairingOverMiDisabled { set; get; }

        /// <summary>
        /// Gets or sets the static arc address left.
        /// </summary>
        /// <value>
        /// The static arc address left.
        /// </value>
        public virtual int StaticArcAddressLeft { set; get; }

        /// <summary>
        /// Gets or sets the static arc address right.
        /// </summary>
        /// <value>
        /// The static arc address right.
        /// </value>
        public virtual int StaticArcAddressRight { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether program change indication is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if program change indication is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool ProgramChangeInd { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether IZ indication is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if IZ indication is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IZoomInd { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether VC change indication is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if VC change indication is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool VcChangeInd { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether VC limit indication is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if VC limit indication is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool VcLimitInd { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether VC power on indication is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if VC power on indication is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool VcPowerOnPosInd { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether low battery indication is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if low battery indication is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool LowBatteryInd { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether VC is decoupled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if VC is decoupled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool VcDecoupled { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether tinnitusurpessot is decoupled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if tinnitusurpessot is decoupled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool TinnitusDecoupled { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether AAD is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if AAD is enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool Aad { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether FT is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if FT enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool Ftbr { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether FB4H is enabled or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if FB4H enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool Fb4H { set; get; }

        /// <summary>
        /// Gets or sets the battery type on left side.
        /// </summary>
        /// <value>
        /// The battery type on left side.
        /// </value>
        public virtual int BatteryTypeLeft { set; get; }

        /// <summary>
        /// Gets or sets the battery type on right side.
        /// </summary>
        /// <value>
        /// The battery type on right side.
        /// </value>
        public virtual int BatteryTypeRight { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether EQ mode is enabled on main menu enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c>  if EQ mode is enabled on main menu enabled; otherwise, <c>false</c>.
        /// </value>
        public virtual bool EqMode { set; get; }

        /// <summary>
        /// Gets or sets the device type on left side.
        /// </summary>
        /// <value>
        /// The device type on left side.
        /// </value>
        public virtual int DeviceTypeLeft { set; get; }

        /// <summary>
        /// Gets or sets the device type on right side.
        /// </summary>
        /// <value>
        /// The device type on right side.
        /// </value>
        public virtual int DeviceTypeRight { set; get; }

        /// <summary>
        /// Gets or sets a value indicating whether left device is WLS master.
        /// </summary>
        /// <value>
        ///   <c>true</c> if left device is WLS master; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WlsMasterDeviceLeft { set; get; }

        /// <summary>
        /// Gets or sets a values indicating whether right device is WLS master.
        /// </summary>
        /// <value>
        ///   <c>true</c> if right device is WLS master; otherwise, <c>false</c>.
        /// </value>
        public virtual bool WlsMasterDeviceRight { set; get; }

    }


    /// <summary>
    /// Configuration Register 1 class base reference model - D10 V3
    /// </summary>
    public class ConfigRegister1 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets crc.
        /// </summary>
        /// <value>
        /// The crc.
        /// </value>
        public virtual BlockInt Crc { set; get; } = new BlockInt(0, 24);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Every register is 24 bits, and each BlockInt or BlockBool gives a start offset and a
            // length within that bit string. Register 1 is a single field from offset 0 with
            // length 24, so it covers the whole register and no other field can share it. The
            // parser logs this text after each register is parsed.
            StringBuilder b = new StringBuilder();
            b.AppendLine("Configuration Register 1");
            b.AppendLine($"Crc = {Crc.Value}");
            return b.ToString();
        }


    }
    /// <summary>
    /// Configuration Register 2 class included in D10 V3
    /// </summary>
    public class ConfigRegister2 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets the Number of register.
        /// </summary>
        /// <value>
        /// The Num reg.
        /// </value>
        public virtual BlockInt NumReg { set; get; } = new BlockInt(2, 6);

        /// <summary>
        /// Gets or sets the version maj.
        /// </summary>
        /// <value>
        /// The version maj.
        /// </value>
        public virtual BlockInt VerMaj { set; get; } = new BlockInt(8, 8);

        /// <summary>
        /// Gets or sets version min.
        /// </summary>
        /// <value>
        /// The version min.
        /// </value>
        public virtual BlockInt VerMin { set; get; } = new BlockInt(16, 8);


        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Register 2 layout: bits 0 and 1 are not read. NumReg is 6 bits at 2 to 7, which
            // gives 64 distinct values, enough for the 25 registers the parser reads. VerMaj is 8
            // bits at 8 to 15 and VerMin is 8 bits at 16 to 23, each with 256 distinct values.
            StringBuilder b = new StringBuilder();
            b.AppendLine("Configuration Register 2");
            b.AppendLine($"NumReg = {NumReg.Value}");
            b.AppendLine($"VerMaj = {VerMaj}");
            b.AppendLine($"VerMin = {VerMin}");
            return b.ToString();
        }


    }
    /// <summary>
    /// Configuration Register 3 class - added support for Bluetooth 4.0
    /// </summary>
    public class ConfigRegister3 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets firmware version maj.
        /// </summary>
        /// <value>
        /// The firmware version maj.
        /// </value>
        public virtual BlockInt FwVerMaj { set; get; } = new BlockInt(0, 8);

        /// <summary>
        /// Gets or sets firmware version min.
        /// </summary>
        /// <value>
        /// The firmware version min.
        /// </value>
        public virtual BlockInt FwVerMin { set; get; } = new BlockInt(8, 8);

        /// <summary>
        /// Gets or sets a value indicating whether support Bluetooth 4.0.
        /// </summary>
        /// <value>
        /// <c>true</c> if support Bluetooth 4.0; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Brn { set; get; } = new BlockBool(17, 1);

        /// <summary>
        /// Gets or sets br - audio codec used to stream from PC to hearing instrument.
        /// </summary>
        /// <value>
        /// The br.
        /// </value>
        public virtual BlockInt Br { set; get; } = new BlockInt(18, 6);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Register 3 layout: FwVerMaj is at 0 to 7, FwVerMin at 8 to 15, Brn at 17, and Br is
            // 6 bits at 18 to 23. Bit 16 is not read by this class. The V4 register type adds
            // Nele, which the V4 parser reads separately after copying these four fields.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 3");
            t.AppendLine($"FwVerMaj = {FwVerMaj.Value}");
            t.AppendLine($"FwVerMin = {FwVerMin.Value}");
            t.AppendLine("Brn = " + Brn.Value.ToString());
            t.AppendLine($"Br = {Br.Value}");
            return t.ToString();

        }
    }

    /// <summary>
    /// Configuration Register 4 class - added support for WPI
    /// </summary>
    public class ConfigRegister4 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets plt - Product Line Table.
        /// </summary>
        /// <value>
        /// The PLT.
        /// </value>
        public virtual BlockInt Plt { set; get; } = new BlockInt(0, 8);

        /// <summary>
        /// Gets or sets a value indicating whether apmi.
        /// </summary>
        /// <value>
        /// <c>true</c> if apmi; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Apmi { set; get; } = new BlockBool(8, 1);

        /// <summary>
        /// Gets or sets a value indicating whether APRF.
        /// </summary>
        /// <value>
        /// <c>true</c> if aprf; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Aprf { set; get; } = new BlockBool(9, 1);

        /// <summary>
        /// Gets or sets a value indicating whether APAC.
        /// </summary>
        /// <value>
        /// <c>true</c> if apac; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Apac { set; get; } = new BlockBool(10, 1);

        /// <summary>
        /// Gets or sets a value indicating whether SLK.
        /// </summary>
        /// <value>
        /// <c>true</c> if slk; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Slk { set; get; } = new BlockBool(11, 1);

        /// <summary>
        /// Gets or sets a value indicating whether IZ.
        /// </summary>
        /// <value>
        /// <c>true</c> if IZ; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Iz { set; get; } = new BlockBool(12, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ilk - ILK (Locking Indication).
        /// </summary>
        /// <value>
        /// <c>true</c> if ilk; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ilk { set; get; } = new BlockBool(13, 1);

        /// <summary>
        /// Gets or sets a value indicating whether DMI.
        /// </summary>
        /// <value>
        ///   <c>true</c> if DMI; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Dmi { set; get; } = new BlockBool(14, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ARC.
        /// </summary>
        /// <value>
        /// <c>true</c> if ARC; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Arc { set; get; } = new BlockBool(15, 1);

        /// <summary>
        /// Gets or sets a value indicating whether CLU.
        /// </summary>
        /// <value>
        /// <c>true</c> if CLU; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Clu { set; get; } = new BlockBool(16, 1);

        /// <summary>
        /// Gets or sets a value indicating whether CSTR.
        /// </summary>
        /// <value>
        /// <c>true</c> if cstr; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Cstr { set; get; } = new BlockBool(17, 1);

        /// <summary>
        /// Gets or sets a value indicating whether SBDE.
        /// </summary>
        /// <value>
        /// <c>true</c> if sbde; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Sbde { set; get; } = new BlockBool(18, 1);

        /// <summary>
        /// Gets or sets a value indicating whether LOCK.
        /// </summary>
        /// <value>
        /// <c>true</c> if lock; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Lock { set; get; } = new BlockBool(19, 1);

        /// <summary>
        /// Gets or sets a value indicating whether BST - stimulus device support BS parameter for larger gain at higher level.
        /// </summary>
        /// <value>
        /// <c>true</c> if bst; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Bst { set; get; } = new BlockBool(21, 1);

        /// <summary>
        /// Gets or sets a value indicating whether the device supports BINF.
        /// </summary>
        /// <value>
        /// <c>true</c> if binf; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Binf { set; get; } = new BlockBool(22, 1);

        /// <summary>
        /// Gets or sets a value indicating whether sparc - sweep parameters supported for streaming setup.
        /// </summary>
        /// <value>
        /// <c>true</c> if spr; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Spr { set; get; } = new BlockBool(23, 1);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Register 4 layout: Plt is 8 bits at 0 to 7, followed by one-bit flags at 8 to 19 in
            // the order Apmi to Lock. Bit 20 is not read. Bst is at 21, Binf at 22 and Spr at 23.
            // The lines print in offset order. The V4 type adds OVD.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 4");
            t.AppendLine($"Plt = {Plt.Value}");
            t.AppendLine("Apmi = " + Apmi.Value.ToString());
            t.AppendLine("Aprf = " + Aprf.Value.ToString());
            t.AppendLine("Apac = " + Apac.Value.ToString());
            t.AppendLine("Slk = " + Slk.Value.ToString());
            t.AppendLine("Iz = " + Iz.Value.ToString());
            t.AppendLine("Ilk = " + Ilk.Value.ToString());
            t.AppendLine("Dmi = " + Dmi.Value.ToString());
            t.AppendLine("Arc = " + Arc.Value.ToString());
            t.AppendLine("Clu = " + Clu.Value.ToString());
            t.AppendLine("Cstr = " + Cstr.Value.ToString());
            t.AppendLine("Sbde = " + Sbde.Value.ToString());
            t.AppendLine("Lock = " + Lock.Value.ToString());
            t.AppendLine("Bst = " + Bst.Value.ToString());
            t.AppendLine("Binf = " + Binf.Value.ToString());
            t.AppendLine("Spr = " + Spr.Value.ToString());
            return t.ToString();
        }
    }

    /// <summary>
    /// Configuration Register 5 class included in D10 V3
    /// </summary>
    public class ConfigRegister5 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets the arc add.
        /// </summary>
        /// <value>
        /// The arc add.
        /// </value>
        public virtual BlockInt ArcAdd { set; get; } = new BlockInt(0, 4);

        /// <summary>
        /// Gets or sets the iz default of devices.
        /// </summary>
        /// <value>
        /// The iz default of devices.
        /// </value>
        public virtual BlockInt IzDfl { set; get; } = new BlockInt(4, 4);

        /// <summary>
        /// Gets or sets the iz max.
        /// </summary>
        /// <value>
        /// The iz max.
        /// </value>
        public virtual BlockInt IzMax { set; get; } = new BlockInt(8, 4);

        /// <summary>
        /// Gets or sets tvc ss - digital pot for scss.
        /// </summary>
        /// <value>
        /// The TVC ss.
        /// </value>
        public virtual BlockInt TvcSs { set; get; } = new BlockInt(12, 4);

        /// <summary>
        /// Gets or sets the SC ss.
        /// </summary>
        /// <value>
        /// The sc ss.
        /// </value>
        public virtual BlockInt ScSs { set; get; } = new BlockInt(16, 4);

        /// <summary>
        /// Gets or sets the VC ss.
        /// </summary>
        /// <value>
        /// The vc ss.
        /// </value>
        public virtual BlockInt VcSs { set; get; } = new BlockInt(20, 4);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Register 5 is six 4-bit fields that fill all 24 bits with no gap, each with 16
            // distinct values: ArcAdd 0 to 3, IzDfl 4 to 7, IzMax 8 to 11, TvcSs 12 to 15, ScSs 16
            // to 19 and VcSs 20 to 23. Widening any one field makes it overlap its neighbour.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 5");
            t.AppendLine($"ArcAdd = {ArcAdd.Value}");
            t.AppendLine($"IzDfl = {IzDfl.Value}");
            t.AppendLine($"IzMax = {IzMax.Value}");
            t.AppendLine($"TvcSs = {TvcSs.Value}");
            t.AppendLine($"ScSs = {ScSs.Value}");
            t.AppendLine($"VcSs = {VcSs.Value}");
            return t.ToString();
        }
    }
    /// <summary>
    /// Configuration Register 6 class - D10 V3
    /// </summary>
    public class ConfigRegister6 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets a value indicating whether eqm.
        /// </summary>
        /// <value>
        /// <c>true</c> if EQM; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Eqm { set; get; } = new BlockBool(0, 1);

        /// <summary>
        /// Gets or sets bat - battery type.
        /// </summary>
        /// <value>
        /// The bat.
        /// </value>
        public virtual BlockInt Bat { set; get; } = new BlockInt(1, 2);

        /// <summary>
        /// Gets or sets a value indicating whether FB4H.
        /// </summary>
        /// <value>
        /// <c>true</c> if fb4h; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Fb4H { set; get; } = new BlockBool(3, 1);

        /// <summary>
        /// Gets or sets a value indicating whether FT.
        /// </summary>
        /// <value>
        /// <c>true</c> if FT; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ft { set; get; } = new BlockBool(4, 1);

        /// <summary>
        /// Gets or sets a value indicating whether add.
        /// </summary>
        /// <value>
        /// <c>true</c> if add; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Aad { set; get; } = new BlockBool(5, 1);

        /// <summary>
        /// Gets or sets a value indicating whether TDEC.
        /// </summary>
        /// <value>
        /// <c>true</c> if TDEC; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool TDec { set; get; } = new BlockBool(6, 1);

        /// <summary>
        /// Gets or sets a value indicating whether VDEC.
        /// </summary>
        /// <value>
        /// <c>true</c> if VDEC; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool VDec { set; get; } = new BlockBool(7, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind16.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind16; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind16 { set; get; } = new BlockBool(8, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind15.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind15; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind15 { set; get; } = new BlockBool(9, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind14.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind14; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind14 { set; get; } = new BlockBool(10, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind13.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind13; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind13 { set; get; } = new BlockBool(11, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind12.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind12; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind12 { set; get; } = new BlockBool(12, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind11.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind11; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind11 { set; get; } = new BlockBool(13, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind10.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind10; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind10 { set; get; } = new BlockBool(14, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind9.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind9; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind9 { set; get; } = new BlockBool(15, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind8.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind8; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind8 { set; get; } = new BlockBool(16, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind7.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind7; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ind7 { set; get; } = new BlockBool(17, 1);

        /// <summary>
        /// Gets or sets a value indicating whether indicator program change.
        /// </summary>
        /// <value>
        ///   <c>true</c> if indicator program change; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool IndProgramChange { set; get; } = new BlockBool(23, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind izoom.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind_izoom; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool IndIZoom { set; get; } = new BlockBool(22, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind VC change.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind vc_change; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool IndVcChange { set; get; } = new BlockBool(21, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind VC limit.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind vc_limit; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool IndVcLimit { set; get; } = new BlockBool(20, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind VC power on pos.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind vc_power_on_pos; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool IndVcPowerOnPos { set; get; } = new BlockBool(19, 1);

        /// <summary>
        /// Gets or sets a value indicating whether ind low battery.
        /// </summary>
        /// <value>
        /// <c>true</c> if ind low_battery; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool IndLowBattery { set; get; } = new BlockBool(18, 1);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Register 6 layout: Eqm is at 0, Bat is 2 bits at 1 to 2 (4 distinct values), then
            // Fb4H at 3, Ft at 4, Aad at 5, TDec at 6 and VDec at 7. Indicator bits fill 8 to 23.
            // The V4 type adds IndRfOff.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 6");
            t.AppendLine("Eqm = " + Eqm.Value.ToString());
            t.AppendLine($"Bat = {Bat.Value}");
            t.AppendLine("Fb4h = " + Fb4H.Value.ToString());
            t.AppendLine("Ft = " + Ft.Value.ToString());
            t.AppendLine("Add = " + Aad.Value.ToString());
            t.AppendLine("TDec = " + TDec.Value.ToString());
            t.AppendLine("VDec = " + VDec.Value.ToString());
            // IndN sits at offset 24 − N, so Ind16 is at 8 and Ind7 is at 17. The named indicators
            // take 18 to 23: IndLowBattery is at 18 and IndProgramChange at 23. These are the
            // offsets the same rule gives for N = 6 down to 1.
            t.AppendLine("Ind16 = " + Ind16.Value.ToString());
            t.AppendLine("Ind15 = " + Ind15.Value.ToString());
            t.AppendLine("Ind14 = " + Ind14.Value.ToString());
            t.AppendLine("Ind13 = " + Ind13.Value.ToString());
            t.AppendLine("Ind12 = " + Ind12.Value.ToString());
            t.AppendLine("Ind11 = " + Ind11.Value.ToString());
            t.AppendLine("Ind10 = " + Ind10.Value.ToString());
            t.AppendLine("Ind9 = " + Ind9.Value.ToString());
            t.AppendLine("Ind8 = " + Ind8.Value.ToString());
            t.AppendLine("Ind7 = " + Ind7.Value.ToString());
            // The lines print in declaration order, not bit order. IndProgramChange has the
            // highest offset, 23, yet prints first of the named indicators.
            t.AppendLine("IndProgramChange = " + IndProgramChange.Value.ToString());
            t.AppendLine("IndIZoom = " + IndIZoom.Value.ToString());
            t.AppendLine("IndVcChange = " + IndVcChange.Value.ToString());
            t.AppendLine("IndVCLimit = " + IndVcLimit.Value.ToString());
            t.AppendLine("IndVcPowerOnPos = " + IndVcPowerOnPos.Value.ToString());
            t.AppendLine("IndLowBattery = " + IndLowBattery.Value.ToString());

            return t.ToString();
        }
    }



    /// <summary>
    /// Configuration register 7 Class - D10 V3
    /// </summary>
    public class ConfigRegister7 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets a value indicating whether EQ.
        /// </summary>
        /// <value>
        /// <c>true</c> if EQ; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Eq { set; get; } = new BlockBool(0, 1);

        /// <summary>
        /// Gets or sets a value indicating whether TCLH Turn key controlled limiter hardware Indicate if device is hardware TCLH controlled .
        /// </summary>
        /// <value>
        /// <c>true</c> if tclh; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Tclh { set; get; } = new BlockBool(1, 1);

        /// <summary>
        /// Gets or sets a value indicating whether as - AutoStream Supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if as; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool As { set; get; } = new BlockBool(2, 1);

        /// <summary>
        /// Gets or sets a value indicating whether WPI - Supported Wireless Personal Interaction.
        /// </summary>
        /// <value>
        /// <c>true</c> if wpi; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Wpi { set; get; } = new BlockBool(3, 1);

        /// <summary>
        /// Gets or sets pnl - Pairing Name Length.
        /// </summary>
        /// <value>
        /// The PNL.
        /// </value>
        public virtual BlockInt Pnl { set; get; } = new BlockInt(4, 6);

        /// <summary>
        /// Gets or sets a value indicating whether TVC wireless audio streamingktror exists.
        /// </summary>
        /// <value>
        /// <c>true</c> if tvc; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Tvc { set; get; } = new BlockBool(10, 1);

        /// <summary>
        /// Gets or sets the scsh - indicates if hardware controlled gain setup is supported.
        /// </summary>
        /// <value>
        /// The SCSH.
        /// </value>
        public virtual BlockInt Scsh { set; get; } = new BlockInt(11, 3);

        /// <summary>
        /// Gets or sets a value indicating whether SC.
        /// </summary>
        /// <value>
        /// <c>true</c> if SC; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Sc { set; get; } = new BlockBool(14, 1);

        /// <summary>
        /// Gets or sets a value indicating whether VC.
        /// </summary>
        /// <value>
        /// <c>true</c> if VC; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Vc { set; get; } = new BlockBool(15, 1);

        /// <summary>
        /// Gets or sets a value indicating whether CRVC - Control of VC Level.
        /// </summary>
        /// <value>
        /// <c>true</c> if ControlVCLevel; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Crvc { set; get; } = new BlockBool(18, 1);

        /// <summary>
        /// Gets or sets a value indicating whether device supports streaming .
        /// </summary>
        /// <value>
        /// <c>true</c> if supports streaming; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Cros { set; get; } = new BlockBool(19, 1);

        /// <summary>
        /// Gets or sets a value indicating whether MLXR - MLX Range Flag.
        /// </summary>
        /// <value>
        /// <c>true</c> if mlx_extended_range; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Mlxr { set; get; } = new BlockBool(20, 1);

        /// <summary>
        /// Gets or sets a value indicating whether device has extended attack time for SabreSkull platform Extended attack time.
        /// </summary>
        /// <value>
        /// <c>true</c> if exa; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Exa { set; get; } = new BlockBool(21, 1);

        /// <summary>
        /// Gets or sets a value indicating whether streaming Indication Supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if is; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Is { set; get; } = new BlockBool(22, 1);

        /// <summary>
        /// Gets or sets a value indicating whether standby Indication supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if ia; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ia { set; get; } = new BlockBool(23, 1);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // The register 7 layout is shared by registers 7 to 12, one per program position 0 to
            // 5. Eq is at 0, Tclh at 1, As at 2, Wpi at 3, Pnl at 4 to 9, Tvc at 10, Scsh at 11 to
            // 13, Sc at 14 and Vc at 15. Bits 16 and 17 are not read. Crvc is at 18, Cros at 19,
            // Mlxr at 20, Exa at 21, Is at 22 and Ia at 23.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 7/8/9/10/11/12");
            t.AppendLine("Eq = " + Eq.Value.ToString());
            t.AppendLine("Tclh = " + Tclh.Value.ToString());
            t.AppendLine("As = " + As.Value.ToString());
            t.AppendLine("Wpi = " + Wpi.Value.ToString());
            // Pnl is a 6-bit field, so it has 64 distinct values.
            t.AppendLine($"Pnl = {Pnl.Value}");
            t.AppendLine("Tvc = " + Tvc.Value.ToString());
            // Scsh is a 3-bit number with 8 distinct values, not a single flag.
            t.AppendLine($"Scsh = {Scsh.Value}");
            t.AppendLine("Sc = " + Sc.Value.ToString());
            t.AppendLine("Vc = " + Vc.Value.ToString());
            t.AppendLine("Crvc = " + Crvc.Value.ToString());
            t.AppendLine("Cros = " + Cros.Value.ToString());
            t.AppendLine("Mlxr = " + Mlxr.Value.ToString());
            t.AppendLine("Exa = " + Exa.Value.ToString());
            t.AppendLine("Is = " + Is.Value.ToString());
            t.AppendLine("Ia = " + Ia.Value.ToString());
            return t.ToString();
        }
    }

    /// <summary>
    /// Configuration Register 13 class - D10 V3
    /// </summary>
    public class ConfigRegister13 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets a value indicating whether MA - Auto Modes support.
        /// </summary>
        /// <value>
        /// <c>true</c> if modes support; otherwise, <c>false</c>.
        /// </value>
        public virtual BlockBool Ma { set; get; } = new BlockBool(13, 1);

        /// <summary>
        /// Gets or sets dev - Defines type of device.
        /// </summary>
        /// <value>
        /// The DEV.
        /// </value>
        public virtual BlockInt Dev { set; get; } = new BlockInt(14, 2);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Register 13 reads only bits 13 to 15: Ma at 13 and Dev as 2 bits at 14 to 15, which
            // gives 4 distinct values. Bits 0 to 12 and 16 to 23 are not read.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 13");
            t.AppendLine("Ma = " + Ma.Value.ToString());
            t.AppendLine($"Dev = {Dev.Value}");
            return t.ToString();
        }
    }

    /// <summary>
    /// Configuration Register 14 class - D10 V3
    /// </summary>
    public class ConfigRegister14 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets the reserved.
        /// </summary>
        /// <value>
        /// The reserved.
        /// </value>
        public virtual BlockInt Reserved { set; get; } = new BlockInt(0, 24);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // This reserved layout covers all 24 bits and is used for registers 14 to 18. Its
            // value is printed to the log, and the class has no other members.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 14/15/16/17/18");
            t.AppendLine($"Reserved = {Reserved.Value}");
            return t.ToString();
        }
    }


    /// <summary>
    /// Configuration Register 19 class  - representing name of product - D10 V3
    /// </summary>
    public class ConfigRegister19 : ConfigRegisterBaseBlock
    {
        /// <summary>
        /// Gets or sets name char 1.
        /// </summary>
        /// <value>
        /// The name char1.
        /// </value>
        public virtual BlockInt NameChar1 { set; get; } = new BlockInt(16, 8);

        /// <summary>
        /// Gets or sets name char 2.
        /// </summary>
        /// <value>
        /// The name char2.
        /// </value>
        public virtual BlockInt NameChar2 { set; get; } = new BlockInt(8, 8);

        /// <summary>
        /// Gets or sets name char 3.
        /// </summary>
        /// <value>
        /// The name char3.
        /// </value>
        public virtual BlockInt NameChar3 { set; get; } = new BlockInt(0, 8);

        /// <summary>
        /// Prepare description of this object
        /// </summary>
        /// <returns>Description string of this object</returns>
        public override string ToString()
        {
            // Name registers 19 to 25 each carry three 8-bit characters at descending offsets:
            // NameChar1 at 16 to 23, NameChar2 at 8 to 15 and NameChar3 at 0 to 7. The first
            // character is therefore in the last eight bits. Seven registers × 3 gives 21
            // character fields in total.
            StringBuilder t = new StringBuilder();
            t.AppendLine("Configuration Register 19/20/21/22/23/24");
            t.AppendLine($"NameChar1 = {NameChar1.Value}");
            t.AppendLine($"NumChar2 = {NameChar2.Value}");
            t.AppendLine($"NameChar3 = {NameChar3}");
            return t.ToString();
        }
    }


    #endregion Configuration File and Registers
}
