/*
 * Sends device commands one at a time. Callers add commands under a lock, and a single background
 * loop takes them in order. The loop sends each one through the BLE or acoustic manager, depending
 * on its mode, and then pauses before taking the next. Enqueue starts the loop when nothing is
 * pending and no loop is marked active. The loop ends when Dequeue finds the list empty, and
 * registered callbacks are then told the queue has drained.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.AcousticSupport;
using Foundation.Core.BusinessLayer.BleSupport;
using Foundation.Core.BusinessLayer.Commands;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.CommandProcessor
{
    public class CommandQueue
    {
        /// <summary>
        /// Holds only commands not yet taken by the loop. The command being executed has already
        /// been removed.
        /// </summary>
        private readonly LinkedList<ICommand> _commandQueue = new LinkedList<ICommand>();
        /// <summary>
        /// Guards both the list and _commandProcessorTask, so checking for a running loop and
        /// starting or stopping it happen as one step.
        /// </summary>
        private readonly object _lockObject = new object();
        private const string LogTag = "CommandQueue";
        private readonly Lazy<IAcousticCommandManager> _acousticCommandManager;
        private readonly Lazy<IBleCommandManager> _bleCommandManager;
        private readonly IFoundationConfigurationManager _configurationManager;
        /// <summary>
        /// Works as a running flag and is only ever tested for null. Enqueue starts a loop only
        /// while it is null. Dequeue sets it back to null, under the same lock, when it has no
        /// command to return.
        /// </summary>
        private Task _commandProcessorTask;
        private IEnumerable<Lazy<ICommandProcessorCallback>> _commandProcessorCallbacks;

        public CommandQueue(IFoundationConfigurationManager configurationManager,
            Lazy<IAcousticCommandManager> acousticCommandManager,
            IEnumerable<Lazy<ICommandProcessorCallback>> commandProcessorCallbacks, 
            Lazy<IBleCommandManager> bleCommandManager = null)
        {
            _configurationManager = configurationManager;
            _acousticCommandManager = acousticCommandManager;
            _bleCommandManager = bleCommandManager;
            _commandProcessorCallbacks = commandProcessorCallbacks;
        }

        public void Enqueue(ICommand command)
        {
            if (command == null) return;

            lock (_lockObject)
            {
                if (_commandQueue.Count == 0)
                {
                    _commandQueue.AddFirst(command);

                    // A non-null task here means a loop is still executing its last command. Its
                    // next Dequeue picks this one up, so a second loop is not started.
                    if (_commandProcessorTask == null)
                    {
                        try
                        {
                            _commandProcessorTask = Task.Factory.StartNew(ProcessQueue);
                        }
                        catch (ArgumentNullException exception)
                        {
                            Log.Exception(exception, null, LogChannels.None);
                        }
                    }
                }
                else
                {
                    // A pending entry with the same key is overwritten in place and keeps its
                    // position. Otherwise the new command goes to the back.
                    if (!ReplaceCommand(_commandQueue.First, command))
                    {
                        _commandQueue.AddLast(command);
                    }
                }
            }
        }

        private ICommand Dequeue()
        {
            ICommand result = null;
            lock (_lockObject)
            {
                if (_commandQueue.Count > 0)
                {
                    var node = _commandQueue.First;
                    try
                    {
                        _commandQueue.RemoveFirst();
                    }
                    catch (InvalidOperationException exception)
                    {
                        Log.Exception(exception, null, LogChannels.None);
                    }

                    if (node != null)
                        result = node.Value;
                }
                else if (_commandQueue.Count == 0 && _commandProcessorCallbacks != null)
                {
                    foreach (var callback in _commandProcessorCallbacks)
                    {
                        callback.Value.CommandProcessed(CommandProcessingStatus.CommandQueueEmpty, result);
                    }
                }

                // Clearing the flag inside the lock means an Enqueue arriving right after sees no
                // loop and starts one. This way no command is stranded behind a loop that is
                // exiting.
                if (result == null)
                    _commandProcessorTask = null;
            }
            return result;
        }

        private async void ProcessQueue()
        {
            var command = Dequeue();
            while (command != null)
            {
                var mode = EnumAppMode.DemoMode;
                // A plain Command carries its own routing in ForceCommandMode. Any other ICommand,
                // such as a BtCommand, is sent over BLE.
                if (command is Command)
                {
                    mode = ((Command) command).ForceCommandMode;
                }
                else
                {
                    mode = EnumAppMode.RfMode;
                }

                // Default defers to the configured AppMode. For example, a Default command while
                // the configured mode is ArcMode goes to the acoustic manager.
                if (mode == EnumAppMode.Default)
                {
                    mode = _configurationManager.AppMode;
                }

                // Pause taken after every command, including in DemoMode where nothing is sent. It
                // is 500 ms, or 800 ms for acoustic commands in TcApps_MyHearing.
                var gapBetweenCommandsInMs = 500;
                switch (mode)
                {
                    case EnumAppMode.RfMode:
                        // The BLE send is awaited, so the pause starts after it completes. The
                        // acoustic call below is not awaited.
                        await _bleCommandManager.Value.ExecuteCommand(command);
                        break;
                    case EnumAppMode.ArcMode:
                        _acousticCommandManager.Value.ExecuteCommand(command);
                        if (EnumApplication.TcApps_MyHearing == AppData.ApplicationName)
                        {
                            gapBetweenCommandsInMs = 800;
                        }
                        break;
                    case EnumAppMode.DemoMode:
                        break;
                }
                try
                {
                    await Task.Delay(gapBetweenCommandsInMs);
                }
                catch (Exception exception)
                {
                    Log.Exception(exception, null, LogChannels.None);
                }
                command = Dequeue();
            }
        }

        /// <summary>
        /// Looks from head to tail for a pending Command with the same CommandType and HiSide, and
        /// swaps the new object into that node. Objects that are not Command never match. Example:
        /// with pending [A/Left, B/Both], a new A/Left replaces the first entry, while a new
        /// A/Right is appended.
        /// </summary>
        private bool ReplaceCommand(LinkedListNode<ICommand> head, ICommand command)
        {
            var found = false;
            while (head != null)
            {
                var c1 = head.Value as Command;
                var c2 = command as Command;
                if (c1 != null && c2 != null)
                {
                    if (c1.CommandType == c2.CommandType &&
                        c1.HiSide == c2.HiSide)
                    {
                        head.Value = command; // new command will replace the existing one
                        found = true;
                        // Stopping at the first match is enough. Every non-empty enqueue passes
                        // through this check, so no two pending Commands share a key.
                        break;
                    }
                }
                head = head.Next;
            }

            return found;
        }
    }
}
