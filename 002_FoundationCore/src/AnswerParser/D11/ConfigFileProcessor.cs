/*
 * Declares the ConfigFileProcessor class, which has no fields or methods.
 */
namespace Foundation.Core.BusinessLayer.AnswerParser.D11
{
    public class ConfigFileProcessor
    {
    }
}
