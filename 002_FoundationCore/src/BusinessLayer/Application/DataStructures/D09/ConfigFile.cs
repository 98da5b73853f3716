using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.D09
{
    /// <summary>
    /// A plain model with no SQLite attributes. Almost every member is virtual so derived types can
    /// override it, but ID and ProgramList are not.
    /// </summary>
    public class ConfigFile
    {
        #region public properties
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Int32 ID { get; set; }

        /// <summary>
        /// CRC for config file for left hearing instrument
        /// </summary>
        public virtual Int32 CrcLeft { get; set; }

        /// <summary>
        ///     CRC for config file for right hearing instrument
        /// </summary>
        public virtual Int32 CrcRight { get; set; }

        /// <summary>
        ///     Resell price point of hearing instrument
        /// </summary>
        public virtual Int32 PricePoint { get; set; }

        /// <summary>
        /// Platform
        /// </summary>
        public virtual Int32 Platform { get; set; }

        /// <summary>
        ///     Hearing instruments hi side
        /// </summary>
        public virtual Int32 HiSide { get; set; }

        /// <summary>
        ///     app type
        /// </summary>
        public virtual Int32 AppType { get; set; }

        /// <summary>
        ///     Template minor version for left hearing instrument
        /// </summary>
        public virtual Int32 TemplateMinorVersionLeft { get; set; }

        /// <summary>
        ///     Template minor version for right hearing instrument
        /// </summary>
        public virtual Int32 TemplateMinorVersionRight { get; set; }

        /// <summary>
        /// Gets or sets the template major version.
        /// </summary>
        /// <value>The template major version.</value>
        public virtual Int32 TemplateMajorVersion { get; set; }


        /// <summary>
        /// Stored as given. This class does not check it against the number of registers actually
        /// parsed.
        /// </summary>
        public virtual Int32 ConfigRegisterCount { get; set; }

        /// <summary>
        /// Raw brand code. NeutralBrandFlag is a separate value and is not derived from it.
        /// </summary>
        public virtual Int32 BrandCode { get; set; }

        public virtual Boolean NeutralBrandFlag { get; set; }

        /// <summary>
        /// Gets or sets the firmware major version left.
        /// </summary>
        /// <value>The firmware major version left.</value>
        public virtual Int32 FirmwareMajorVersionLeft { get; set; }

        /// <summary>
        /// Gets or sets the firmware major version right.
        /// </summary>
        /// <value>The firmware major version right.</value>
        public virtual Int32 FirmwareMajorVersionRight { get; set; }

        /// <summary>
        /// Gets or sets the firmware minor version left.
        /// </summary>
        /// <value>The firmware minor version left.</value>
        public virtual Int32 FirmwareMinorVersionLeft { get; set; }

        /// <summary>
        /// Gets or sets the firmware minor version right.
        /// </summary>
        /// <value>The firmware minor version right.</value>
        public virtual Int32 FirmwareMinorVersionRight { get; set; }

        /// <summary>
        ///     True if self-pairing enabled
        /// </summary>
        public virtual Boolean SmartPairingEnabled { get; set; }

        /// <summary>
        ///     True if EM can be paired via AcousticTest-Frame
        /// </summary>
        public virtual Boolean ArcEnabled { get; set; }

        /// <summary>
        /// Persisted alongside HiSide. Nothing here keeps the two consistent, for example a
        /// binaural fit with a single-side HiSide.
        /// </summary>
        public virtual Boolean BinuaralFitted { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates how many programs of the configured
        /// program are active and pairable
        /// </summary>
        /// <value>The number of active programs.</value>
        public virtual Int32 NumberActivePrograms { get; set; }

        /// <summary>
        /// No relation to IntelliZoomDefaultPos is enforced, so a default above the maximum is
        /// accepted.
        /// </summary>
        public virtual Int32 IntelliZoomMaxPos { get; set; }

        /// <summary>
        /// Expected to lie within 0..IntelliZoomMaxPos by the callers that use it. This type does
        /// not clamp it.
        /// </summary>
        public virtual Int32 IntelliZoomDefaultPos { get; set; }

        #region o8 stuff

        /// <summary>
        /// Virtual like its neighbours, so a derived config can compute the value instead of
        /// storing it.
        /// </summary>
        public virtual Boolean SideLookAvailable { get; set; }

        /// <summary>
        /// Gets or sets the intelli look available.
        /// </summary>
        /// <value>The intelli look available.</value>
        public virtual Boolean IntelliLookAvailable { get; set; }

        /// <summary>
        /// Gets or sets the intelli zoom available.
        /// </summary>
        /// <value>The intelli zoom available.</value>
        public virtual Boolean IntelliZoomAvailable { get; set; }

        /// <summary>
        /// Gets or sets the VC step size.
        /// </summary>
        /// <value>The size of the vc step.</value>
        public virtual Int32 VcStepSize { get; set; }

        /// <summary>
        /// Gets or sets the SC step size.
        /// </summary>
        /// <value>The size of the sc step.</value>
        public virtual Int32 ScStepSize { get; set; }

        /// <summary>
        /// Gets or sets the tinnitus step size.
        /// </summary>
        /// <value>The size of the tinnitus step.</value>
        public virtual Int32 TinnitusStepSize { get; set; }

        /// <summary>
        /// Gets or sets the name of the hi.
        /// </summary>
        /// <value>The name of the hi.</value>
        public virtual string HiNameLeft { get; set; }

        /// <summary>
        /// Gets or sets the name of the hi.
        /// </summary>
        /// <value>The name of the hi.</value>
        public virtual string HiNameRight { get; set; }

        #endregion

        /// <summary>
        /// A plain integer. Its relation to the CRCs or the programs is not computed in this type.
        /// </summary>
        public virtual Int32 QrCheckSum { get; set; }
        #endregion

        #region Subconfig

        /// <summary>
        /// Not virtual and not initialized, so it is null until assigned. Callers must check before
        /// they enumerate it.
        /// </summary>
        public IList<Program> ProgramList { get; set; }
        #endregion
    }
}
