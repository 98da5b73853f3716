/*
 * A named, disposable group of bindings with load steps and post-load binding callbacks.
 */
using System;

namespace Foundation.Core.Inject
{
    public interface IModule : IBindable, IDisposable
    {
        string Name { get; }

        void Load();

        void ModuleLoad();
        
        void AddPostLoadAttachment(BindAttachment attachment);
    }

}
