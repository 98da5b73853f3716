/*
 * Stores the AnswerParserUtils and ILogger passed to the constructor in read-only fields, which
 * every member of this partial class can share but only the constructor can set.
 */
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser.D11
{
    public partial class ConfigRegistersParser : IConfigRegisterParser
    {
        #region Private Members

        private readonly AnswerParserUtils _answerParserUtils;
        private readonly ILogger _logger;

        #endregion Private Members

        #region Constructor

        public ConfigRegistersParser(AnswerParserUtils answerParserUtils, ILogger logger)
        {
            _answerParserUtils = answerParserUtils;
            _logger = logger;
        }

        #endregion Constructor
    }
}
