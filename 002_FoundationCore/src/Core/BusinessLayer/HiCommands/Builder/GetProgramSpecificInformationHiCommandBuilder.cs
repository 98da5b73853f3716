using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
	/// <summary>
	/// The configuration is kept across For calls and is passed to every command this builder makes
	/// until replaced.
	/// </summary>
	public class GetProgramSpecificInformationHiCommandBuilder
	{
	    private DataStructures.Configuration.Configuration _configFile;
	    private IBasicHearingAid _firstHearingAid;
	    private IBasicHearingAid _secondHearingAid;


        /// <summary>
        /// Builds an instance of the HiCommand
        /// </summary>
        /// <returns>Returns an instance of the HiCommandImplemtation</returns>
        public GetProgramSpecificInformationHiCommand Build()
	    {
	        // Nothing checks the configuration; if WithConfigFileDto was never called, null is
	        // passed.
	        return new GetProgramSpecificInformationHiCommand(_firstHearingAid, _secondHearingAid, _configFile);
	    }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingAid">HearingAid</param>
        /// <returns>The builder itself</returns>
        public GetProgramSpecificInformationHiCommandBuilder ForHearingAid(IBasicHearingAid hearingAid)
	    {
	        _firstHearingAid = hearingAid;
	        // Cleared so an earlier system's right aid does not stay in place.
	        _secondHearingAid = null;
	        return this;
        }

        /// <summary>
        /// SetHearingAid which is used in the HiCommand
        /// </summary>
        /// <param name="hearingSystem">HearingSystem</param>
        /// <returns>The builder itself</returns>
        public GetProgramSpecificInformationHiCommandBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
	    {
	        // Left goes first, Right second; a null system throws before any field changes.
	        _firstHearingAid = hearingSystem.Left;
	        _secondHearingAid = hearingSystem.Right;
	        return this;
        }

        /// <summary>
        /// Sets the configFileDto which is needed in the HiCommand to perform the correct command.
        /// </summary>
        /// <param name="configFile">ConfigFileDto</param>
        /// <returns>The builder itself</returns>
        public GetProgramSpecificInformationHiCommandBuilder WithConfigFileDto(DataStructures.Configuration.Configuration configFile)
	    {
	        _configFile = configFile;
	        return this;
        }
    }
}
