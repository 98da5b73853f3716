/*
 * An exception type for answer parser failures; each constructor only passes its arguments on to
 * System.Exception.
 */
using System;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public class AnswerParserException:Exception
    {
        public AnswerParserException() : base()
        {
        }

        public AnswerParserException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the given exception as InnerException, so the first cause stays visible.
        /// </summary>
        public AnswerParserException(string messge, Exception exception) : base(messge, exception)
        {
        }
    }
}
