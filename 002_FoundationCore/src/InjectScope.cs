/*
 * Binding lifetime passed to IBinding.Scoped; Transient is the zero, default value.
 */
namespace Foundation.Core.Inject
{
    public enum InjectScope
    {
        Transient,
        Singleton
    }
}
