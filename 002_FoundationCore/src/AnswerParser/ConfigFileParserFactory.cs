/*
 * Picks the parser for a pairing type. QR/acoustic pairing gets the D09 parser. BLE pairing gets
 * the D10 V4 parser when the firmware version string starts with "6." or "7.", and the D10 V2
 * parser otherwise. Any other pairing type returns null. The shared AnswerParserUtils goes only to
 * the two D10 parsers.
 */
using Foundation.Core.BusinessLayer.AnswerParser.D09;
using Foundation.Core.BusinessLayer.AnswerParser.D10.V2;
using Foundation.Core.BusinessLayer.AnswerParser.D10.V4;
using Foundation.Core.BusinessLayer.Configuration;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public class ConfigFileParserFactory
    {
        readonly AnswerParserUtils _answerParserUtils;

        //fw version
        private const string _fwVersion6 = "6.";
        private const string _fwVersion7 = "7.";

        public ConfigFileParserFactory(AnswerParserUtils answerParserUtils)
        {
            _answerParserUtils = answerParserUtils;
        }

        public IConfigFileParser GetConfigFileParser(PairingType pairingType, string fwVersion = "")
        {
            // Stays null when no case below matches, so callers must check the result before using
            // it.
            IConfigFileParser parser = null;
            switch (pairingType)
            {
                case PairingType.QrAcousticPairing:
                    parser = new Foundation.Core.BusinessLayer.AnswerParser.D09.ConfigFileParser();
                    break;
                case PairingType.BlePairing:
                    // fwVersion must not be null, since StartsWith is called on it. The default
                    // empty string matches neither prefix and falls to V2. For example, "7.2"
                    // gives V4, while "6" (no dot) and "10.1" give V2.
                    if (fwVersion.StartsWith(_fwVersion6) || fwVersion.StartsWith(_fwVersion7))
                    {
                        parser = new Foundation.Core.BusinessLayer.AnswerParser.D10.V4.ConfigFileParser(_answerParserUtils);
                    }
                    else
                    {
                        parser = new Foundation.Core.BusinessLayer.AnswerParser.D10.V2.ConfigFileParser(_answerParserUtils);
                    }
                    break;
            }
            return parser;
        }
    }
}
