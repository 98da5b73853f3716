/*
 * Callback that receives an IBindable, the type IModule.AddPostLoadAttachment accepts.
 */
namespace Foundation.Core.Inject
{
    public delegate void BindAttachment (IBindable binder);
}
