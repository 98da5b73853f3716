using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    /// <summary>
    /// Config Register Parser interface.
    /// </summary>
    public interface IConfigRegisterParser
    {
        #region Member functions

        /// <summary>
        /// Parse for Batch of Config Register data.
        /// </summary>
        /// <param name="answerData">Answer data.</param>
        /// <returns>Config File in xml string format.</returns>
        ConfigFile ParseConfigRegisters(string answerData);

        /// <summary>
        /// Parse for Batch of Config Register data.
        /// </summary>
        /// <param name="answerData">Answer data.</param>
        /// <returns>Config file in xml string format.</returns>
        ConfigFile ParseConfigRegisters(byte[] answerData);

        #endregion Member functions
    }
}
