/*
 * Collects the target aids and an optional Configuration, then creates a
 * GetConfigurationFileHiCommand from them in Build. The setters can be chained in any order, and
 * each one replaces its earlier value. If no Configuration was supplied, Build supplies an empty
 * one.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class GetConfigurationFileHiCommandBuilder
    {
        private DataStructures.Configuration.Configuration _configFileDto;
        
        private IBasicHearingAid _firstHearingAid;

        private IBasicHearingAid _secondHearingAid;

        public GetConfigurationFileHiCommand Build()
        {
            // The default is held only in a local variable, so _configFileDto stays null and each
            // Build without WithConfigFileDto passes its own new Configuration instead of sharing
            // one.
            DataStructures.Configuration.Configuration configurationFileDto = this._configFileDto ?? new DataStructures.Configuration.Configuration();
                
            return new GetConfigurationFileHiCommand(this._firstHearingAid, this._secondHearingAid, configurationFileDto);
        }

        /// <summary>
        /// Clears the second aid so a pair set by an earlier ForHearingSystem call is not partly
        /// kept.
        /// </summary>
        public GetConfigurationFileHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            this._firstHearingAid = hearingAid;
            this._secondHearingAid = null;
            return this;
        }

        public GetConfigurationFileHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            this._firstHearingAid = hearingSystem.Left;
            this._secondHearingAid = hearingSystem.Right;
            return this;
        }
        
        public GetConfigurationFileHiCommandBuilder WithConfigFileDto(DataStructures.Configuration.Configuration configFile)
        {
            this._configFileDto = configFile;
            return this;
        }
    }
}
