/*
 * Pairs a command type with a function that turns resolve arguments into a sequence of T; both
 * values are set once in the constructor and cannot change afterwards.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.CommandFactory
{
    public class HiCommandFactoryMapping<T>
    {
        public Type HiCommandType { get; }

        public Func<HiCommandFactoryResolveArgs<T>, IEnumerable<T>> CommandResolveFunc { get; }

        public HiCommandFactoryMapping(
            Type hiCommandType, 
            Func<HiCommandFactoryResolveArgs<T>, IEnumerable<T>> commandResolveFunc)
        {
            HiCommandType = hiCommandType;
            CommandResolveFunc = commandResolveFunc;
        }
    }
}
