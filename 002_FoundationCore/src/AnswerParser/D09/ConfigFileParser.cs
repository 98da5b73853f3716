/*
 * Turns a QR string into one merged ConfigFile. QrCodeProcessor splits the string into per-ear
 * ConfigFiles, the brand check runs on those, and ConfigFileProcessor merges them. A brand failure
 * returns before any merge is tried, leaving configFile null. Both ParseConfigRegisters overloads
 * throw NotSupportedException, so the QR string is the only input this parser handles.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Foundation.Core.BusinessLayer.AnswerParser.D09
{
    public class ConfigFileParser : IConfigFileParser
    {

        public ConfigFileParser()
        {
        }

        public virtual EnumConfigFileMergeStatus ParseQrCode(string qrString, out ConfigFile configFile)
        {
            //Parse and merge QR string for D0.9.2
            QrCodeProcessor qrCodeProcessor = new QrCodeProcessor();
            //Parse QR string and get left and or right ConfigFiles
            IDictionary<EnumEarSide, ConfigFile> configFileDictionary =
                qrCodeProcessor.ParseQrString(qrString);

            // Assigned up front so every early return leaves the out value null rather than unset.
            configFile = null;
            // Remains the result when the QR parse yields a null or empty dictionary, so those
            // inputs report ConfigMergeFailed, not a brand failure.
            EnumConfigFileMergeStatus result = EnumConfigFileMergeStatus.ConfigMergeFailed;

            //Merge left and optional right configFiles
            if (configFileDictionary != null)
            {
                if (configFileDictionary.Count > 0)
                {
                    // Brand check comes first. A QR code carrying another brand code is rejected
                    // even when its sides would merge cleanly.
                    if (EnumConfigFileMergeStatus.BrandAuthenticationSuccess != PerformBrandAUthentication(configFileDictionary))
                    {
                        return EnumConfigFileMergeStatus.BrandAuthenticationFailed;
                        
                    }
                    result = MergeConfigFiles(configFileDictionary, out configFile);
                }     
            }

            return result;
            
        }

        /// <summary>
        /// If both sides are present, both brand codes must equal the app brand. If only one side
        /// is present, only that side is checked. With neither side present, it fails. Example:
        /// left matches, right differs, so the result is BrandAuthenticationFailed.
        /// </summary>
        private EnumConfigFileMergeStatus PerformBrandAUthentication(IDictionary<EnumEarSide, ConfigFile> configFileDictionary)
        {
            ConfigFile leftConfigFile;
            configFileDictionary.TryGetValue(EnumEarSide.Left, out leftConfigFile);

            ConfigFile rightConfigFile;
            configFileDictionary.TryGetValue(EnumEarSide.Right, out rightConfigFile);

            if (leftConfigFile != null && rightConfigFile != null)
            {
                //Bilateral QR code
                if ((int) AppData.ApplicationBrand == leftConfigFile.BrandCode &&
                    (int) AppData.ApplicationBrand == rightConfigFile.BrandCode)
                {
                    return EnumConfigFileMergeStatus.BrandAuthenticationSuccess;
                }

            }
            else
            {
                if (leftConfigFile != null)
                {
                    //Unilateral left QR code
                    if ((int) AppData.ApplicationBrand == leftConfigFile.BrandCode)
                    {
                        return EnumConfigFileMergeStatus.BrandAuthenticationSuccess;
                    }
                }
                else
                {
                    if (rightConfigFile != null)
                    {
                        //Unilateral right QR code
                        if ((int) AppData.ApplicationBrand == rightConfigFile.BrandCode)
                        {
                            return EnumConfigFileMergeStatus.BrandAuthenticationSuccess;
                        }
                            
                    }
                }
            }
                
            // Reached by every mismatch and by a dictionary holding neither a Left nor a Right
            // entry.
            return EnumConfigFileMergeStatus.BrandAuthenticationFailed;

        }

        public virtual ConfigFile ParseConfigRegisters(string answerData)
        {
            throw new NotSupportedException();
        }

        public virtual ConfigFile ParseConfigRegisters(byte[] answerData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates a fresh ConfigFileProcessor per call and returns its status and out value
        /// unchanged.
        /// </summary>
        public virtual EnumConfigFileMergeStatus MergeConfigFiles(
            IDictionary<EnumEarSide, ConfigFile> configFileDictionary, out ConfigFile configFile)
        {
            // The out parameter must be assigned before the call. The processor's own assignment
            // then replaces it.
            configFile = null;

            ConfigFileProcessor configFileProcessor = new ConfigFileProcessor();
            return configFileProcessor.MergeConfigFiles(configFileDictionary, out configFile);
        }
    }
}
