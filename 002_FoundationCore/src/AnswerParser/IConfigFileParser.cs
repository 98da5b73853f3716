/*
 * Parses answer data, as a string or as bytes, or a QR string into a ConfigFile, and merges
 * ConfigFiles keyed by ear side.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public interface IConfigFileParser
    {
        ConfigFile ParseConfigRegisters(string answerData);
        ConfigFile ParseConfigRegisters(byte[] answerData);
        /// <summary>
        /// These two methods return the status and pass the ConfigFile out separately.
        /// </summary>
        EnumConfigFileMergeStatus ParseQrCode(string qrString, out ConfigFile configFile);
        EnumConfigFileMergeStatus MergeConfigFiles(IDictionary<EnumEarSide, ConfigFile> configFileDictionary, out ConfigFile configFile);
    }
}
