using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>
    /// Hands the enqueued hi commands to the processor one at a time, in the order they were enqueued.
    /// A command that fails (e.g. no channel available) is logged and the queue goes on with the next one.
    /// </summary>
    public class HiCommandQueue : IHiCommandQueue
    {
        private readonly Queue<HiCommandArgs<object>> _hiCommandQueue = new Queue<HiCommandArgs<object>>();
        private readonly object _lockObject = new object();
        private readonly IHiCommandProcessor _hiCommandProcessor;
        private bool _isProcessing;

        public HiCommandQueue(IHiCommandProcessor hiCommandProcessor)
        {
            _hiCommandProcessor = hiCommandProcessor;
        }

        public void EnqueueHiCommand(HiCommandArgs<object> hiCommandArgs)
        {
            lock (_lockObject)
            {
                _hiCommandQueue.Enqueue(hiCommandArgs);
                if (_isProcessing)
                {
                    return;
                }

                _isProcessing = true;
            }

            Task.Run(ProcessQueue);
        }

        private async Task ProcessQueue()
        {
            while (true)
            {
                HiCommandArgs<object> hiCommandArgs;
                lock (_lockObject)
                {
                    if (_hiCommandQueue.Count == 0)
                    {
                        _isProcessing = false;
                        return;
                    }

                    hiCommandArgs = _hiCommandQueue.Dequeue();
                }

                try
                {
                    await _hiCommandProcessor.ProcessHiCommand(hiCommandArgs);
                }
                catch (Exception exception)
                {
                    Log.Exception(exception, nameof(HiCommandQueue), LogChannels.None);
                }
            }
        }
    }
}
