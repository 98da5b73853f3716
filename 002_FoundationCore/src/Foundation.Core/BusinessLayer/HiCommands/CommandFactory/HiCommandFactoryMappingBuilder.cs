/*
 * A fluent builder for a mapping. ForType and WithResolveFunc each store one value and return the
 * same builder, so calls can be chained, and Build passes whatever was stored into a new mapping.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.CommandFactory
{
    public class HiCommandFactoryMappingBuilder<T>
    {
        private Type _type;

        private Func<HiCommandFactoryResolveArgs<T>, IEnumerable<T>> _resolveFunc;

        public HiCommandFactoryMapping<T> Build()
        {
            // Nothing is checked here, so an unset type or function reaches the mapping as null.
            return new HiCommandFactoryMapping<T>(_type, _resolveFunc);
        }

        public HiCommandFactoryMappingBuilder<T> ForType(Type type)
        {
            _type = type;
            return this;
        }

        public HiCommandFactoryMappingBuilder<T> WithResolveFunc(
            Func<HiCommandFactoryResolveArgs<T>, IEnumerable<T>> resolveFunc)
        {
            _resolveFunc = resolveFunc;
            return this;
        }
    }
}
