/*
 * Gets, saves and deletes Program records, choosing the demo repository or the regular one on
 * every call from the configuration manager's AppMode, so a mode switch takes effect on the next
 * call. SavePrograms is built on SaveProgram, so each item is routed and saved on its own.
 */
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.DataAccessLayer;

namespace Foundation.Core.BusinessLayer.DBManager
{
    public class ProgramManager : IProgramManager
    {
        #region Constructor

        private readonly IFoundationConfigurationManager _configurationManager;
        private readonly ProgramDemoRepository _programDemoRepository;
        private readonly IProgramRepository _programRepository;

        public ProgramManager(IFoundationConfigurationManager configManager, IProgramRepository programRepository, ProgramDemoRepository programDemoRepository)
        {
            _configurationManager = configManager;
            _programRepository = programRepository;
            _programDemoRepository = programDemoRepository;
        }

        #endregion Constructor

        #region IProgramManager Members

        /// <summary>
        /// The id is passed through unchanged; what an unknown id yields depends on the chosen
        /// repository.
        /// </summary>
        public Program GetProgram(int id)
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                return _programDemoRepository.GetProgram(id);
            }
            return _programRepository.GetProgram(id);
        }

        public IList<Program> GetPrograms()
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                return _programDemoRepository.GetPrograms();
            }
            return _programRepository.GetPrograms();
        }

        public int SaveProgram(Program item)
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                // Both repositories receive false as the second argument, the same value
                // FoundationConfigurationManager uses for its ordinary saves.
                return _programDemoRepository.SaveProgram(item, false);
            }
            return _programRepository.SaveProgram(item, false);
        }

        /// <summary>
        /// Adds up the per-item results; for example, three items each returning 1 give 3. An empty
        /// list returns 0, a null list throws NullReferenceException in the foreach, and items
        /// saved before a throwing item are not rolled back.
        /// </summary>
        public int SavePrograms(IList<Program> items)
        {
            var ret = 0;
            foreach (var item in items)
            {
                ret += SaveProgram(item);
            }
            return ret;
        }

        public int DeleteProgram(int id)
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                return _programDemoRepository.DeleteProgram(id);
            }
            return _programRepository.DeleteProgram(id);

        }

        /// <summary>
        /// Only the repository that matches the current mode receives the delete call.
        /// </summary>
        public int DeleteAllPrograms()
        {
            if (_configurationManager.AppMode == EnumAppMode.DemoMode)
            {
                return _programDemoRepository.DeleteAllPrograms();
            }
            return _programRepository.DeleteAllPrograms();
        }
        #endregion IProgramManager Members
    }
}
