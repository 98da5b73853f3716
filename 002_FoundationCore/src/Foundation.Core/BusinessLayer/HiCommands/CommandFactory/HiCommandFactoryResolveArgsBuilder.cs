/*
 * Builds resolve arguments for a single command. ForHiCommand stores the command and returns the
 * builder for chaining, and every Build call gives its result a new empty list.
 */
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.CommandFactory
{
    public class HiCommandFactoryResolveArgsBuilder<T>
    {
        private IHiCommand _hiCommand;

        public HiCommandFactoryResolveArgs<T> Build()
        {
            var hiCommandBuffer = new List<T>();

            return new HiCommandFactoryResolveArgs<T>
            {
                HiCommand = _hiCommand,
                HiCommandBuffer = hiCommandBuffer
            };
        }

        public HiCommandFactoryResolveArgsBuilder<T> ForHiCommand(IHiCommand hiCommand)
        {
            _hiCommand = hiCommand;
            return this;
        }
    }
}
