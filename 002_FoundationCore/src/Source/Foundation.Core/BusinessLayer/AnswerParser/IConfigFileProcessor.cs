using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser
{
    /// <summary>
    /// Interface for Config File Processor.
    /// </summary>
    public interface IConfigFileProcessor
    {
        /// <summary>
        /// Merge Config Files.
        /// </summary>
        /// <param name="configFileDictionary">Config Files Dictionary indexed by destEP.</param>
        /// <param name="configFile">Merged configFile.</param>
        /// <returns>Enumeration status.</returns>
        EnumConfigFileMergeStatus MergeConfigFiles(IDictionary<EnumEarSide, ConfigFile> configFileDictionary,
            out ConfigFile configFile);
    }
}
