using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>
    /// Command chain argument items
    /// </summary>
    /// <typeparam name="TResult">The command chain's resulting value type</typeparam>
    public class HiCommandArgs<TResult>
    {
        /// <summary>
        /// Defines which channel should be used for the command chain. If not set, will determine the proper Channel to chose from.
        /// </summary> 
        public Channel ForcedChannel { get; set; }

        /// <summary>
        /// The HI Command to execute
        /// </summary>
        public IEnumerable<IHiCommand> HiCommand { get; set; }

        /// <summary>
        /// An optional callback where commandProcessor tells about any issue during the command chain, and expects advice in return on how to proceed with the command chain.
        /// </summary>
        public Func<HiCommandIssueArgs, Task<HiCommandIssueResolveArgs>> HiCommandIssueCallback { get; set; }
        
        /// <summary>
        /// An optional function where commandProcessor informs about processed command with resulting value.
        /// </summary>
        public Action<HiCommandProcessedArgs<TResult>> HiCommandProcessedCallback { get; set; }

        /// <summary>
        /// Cancellation token
        /// </summary>
        public CancellationToken CancellationToken { get; set; }
    }
}
