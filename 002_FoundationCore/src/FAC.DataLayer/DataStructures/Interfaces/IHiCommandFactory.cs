/*
 * Turns an IHiCommand into a sequence of T through registered HiCommandFactoryMapping entries,
 * added singly or in bulk; HasCommand reports whether a command maps.
 */
namespace Foundation.Core.BusinessLayer.HiCommands.CommandFactory
{
    using System.Collections.Generic;

    public interface IHiCommandFactory<T>
    {
        IEnumerable<T> GetCommand(IHiCommand hiCommand);

        bool HasCommand(IHiCommand hiCommand);

        void RegisterCommandFactoryMapping(HiCommandFactoryMapping<T> hiCommandFactoryMapping);

        void RegisterCommandFactoryMappings(IEnumerable<HiCommandFactoryMapping<T>> hiCommandFactoryMappings);
    }
}
