/*
 * Carries one command and a list of T results, and reports the command's runtime type.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.CommandFactory
{
    public class HiCommandFactoryResolveArgs<T>
    {
        public IHiCommand HiCommand { get; set; }

        public Type HiCommandType
        {
            // Dereferences HiCommand, so reading this while HiCommand is null throws
            // NullReferenceException.
            get { return HiCommand.GetType(); }
        }

        public IList<T> HiCommandBuffer { get; set; }
    }
}
