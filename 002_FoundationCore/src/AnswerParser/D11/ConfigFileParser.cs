/*
 * Keeps the AnswerParserUtils given to the constructor in a readonly field for use by this
 * IConfigFileParser.
 */
namespace Foundation.Core.BusinessLayer.AnswerParser.D11
{
    public partial class ConfigFileParser: IConfigFileParser
    {
        private readonly AnswerParserUtils _answerParserUtils;

        public ConfigFileParser(AnswerParserUtils answerParserUtils)
        {
            _answerParserUtils = answerParserUtils;
        }
    }
}
