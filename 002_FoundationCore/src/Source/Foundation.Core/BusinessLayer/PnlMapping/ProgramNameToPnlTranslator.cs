/*
 * Chooses a brand- and firmware-specific translator and hands the lookup to it. A null revision,
 * or one below 7.0, selects a D10 table according to the brand, and 7.0 or higher selects the D11
 * table. The chosen translator is cached in one field and replaced only when a call needs a
 * different type, so calls that alternate between device kinds recreate it at each switch.
 */
using System;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DBManager;

namespace Foundation.Core.BusinessLayer.PnlMapping
{
    public class ProgramNameToPnlTranslator : IProgramNameToPnlTranslator
    {
        private readonly IFoundationConfigurationManager _configurationManager;
        /// <summary>
        /// Holds the last translator used, whichever its type.
        /// </summary>
        private IProgramNameToPnlTranslator _programNameToPnlTranslator;
        private readonly Version _d11FirmwareVersion;
        private const string D11Version = "7.0";

        public ProgramNameToPnlTranslator(IFoundationConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
            _d11FirmwareVersion = new Version(D11Version);
        }

        /// <summary>
        /// The firmware revision only decides which translator is used and is not passed on.
        /// AppBrand is read again on every call.
        /// </summary>
        public int TranslateNameToPnl(ProgramName programName, string firmwareRevision = null)
        {
            var translator = GetProgramNameTranslator(_configurationManager.AppBrand, firmwareRevision);

            return translator.TranslateNameToPnl(programName);
        }

        private IProgramNameToPnlTranslator GetProgramNameTranslator(EnumBrand appBrand, string firmwareRevision)
        {
            // if no firmware revision is passed at least assume that the connected device
            // is a D10 device
            if (firmwareRevision == null)
            {
                return GetD10Pnl(appBrand);
            }

            // Parsing throws for strings such as "7" or "abc", and the exception is not caught
            // here. "6.9.3" selects D10, while "7.0" and "7.0.1" both select D11 because they are
            // not below 7.0.
            var deviceFirmwareVersion = new Version(firmwareRevision);
            if (deviceFirmwareVersion < _d11FirmwareVersion)
            {
                return GetD10Pnl(appBrand);
            }
            return GetD11Pnl();
        }

        private IProgramNameToPnlTranslator GetD10Pnl(EnumBrand appBrand)
        {
            // Torronix and AudioService share the Torronix D10 table; every other brand uses the
            // Brivivia D10 table.
            if (appBrand == EnumBrand.Torronix || appBrand == EnumBrand.AudioService)
            {
                if (!(_programNameToPnlTranslator is D10TorronixProgramNameToPnlTranslator))
                {
                    _programNameToPnlTranslator = new D10TorronixProgramNameToPnlTranslator();
                }
                return _programNameToPnlTranslator;
            }

            if (!(_programNameToPnlTranslator is D10BriviviaProgramNameToPnlTranslator))
            {
                _programNameToPnlTranslator = new D10BriviviaProgramNameToPnlTranslator();
            }
            return _programNameToPnlTranslator;
        }

        private IProgramNameToPnlTranslator GetD11Pnl()
        {
            if (!(_programNameToPnlTranslator is D11ProgramNameToPnlTranslator))
            {
                _programNameToPnlTranslator = new D11ProgramNameToPnlTranslator();
            }
            return _programNameToPnlTranslator;
        }
    }
}
