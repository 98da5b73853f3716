/*
 * Chooses which generation of config-register parser and config-file processor to build for a
 * device, based on the leading characters of its firmware version string. Both factory methods
 * apply the same prefix test, so a caller asking each with the same version gets either a matching
 * V4 pair or a matching V2 pair. The parser receives the utilities and logger passed to the
 * constructor, while the file processor is built with no arguments.
 */
using Foundation.Core.BusinessLayer.AnswerParser.D10.V2;
using Foundation.Core.BusinessLayer.AnswerParser.D10.V4;
using Foundation.Core.BusinessLayer.Logger;
using System;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public class ConfigRegisterParserFactory
    {
        private readonly AnswerParserUtils _answerParserUtils;
        private readonly ILogger _logger;
        /// <summary>
        /// The _fw version6.
        /// </summary>
        private const string _fwVersion6 = "6.";

        /// <summary>
        /// The _fw version7.
        /// </summary>
        private const string _fwVersion7 = "7.";

        public ConfigRegisterParserFactory(AnswerParserUtils answerParserUtils, ILogger logger)
        {
            _answerParserUtils = answerParserUtils;
            _logger = logger;
        }

        public IConfigRegisterParser GetConfigRegistersParser(string fwVersion)
        {
            IConfigRegisterParser configRegisterParser;
            // Only the prefix is tested: "6.1" or "7.0.3" select V4, while "5.2", "8.0" or "16.0"
            // select V2. A null version throws before any parser is created.
            if (fwVersion.StartsWith(_fwVersion6) || fwVersion.StartsWith(_fwVersion7))
            {
                configRegisterParser = new Foundation.Core.BusinessLayer.AnswerParser.D10.V4.ConfigRegistersParser(_answerParserUtils, _logger);

            }
            else
            {
                configRegisterParser = new Foundation.Core.BusinessLayer.AnswerParser.D10.V2.ConfigRegistersParser(_answerParserUtils, _logger);
            }

            return configRegisterParser;
        }

        public IConfigFileProcessor GetConfigFileProcessor(string fwVersion)
        {
            IConfigFileProcessor configFileProcessor;
            if (fwVersion.StartsWith(_fwVersion6)|| fwVersion.StartsWith(_fwVersion7))
            {
                configFileProcessor = new Foundation.Core.BusinessLayer.AnswerParser.D10.V4.ConfigFileProcessor();
            }
            else
            {
                configFileProcessor = new Foundation.Core.BusinessLayer.AnswerParser.D10.V2.ConfigFileProcessor();
            }
            return configFileProcessor;
        }
    }
}
