/*
 * Delegate type for handlers that take an ExtensibleContext and return nothing.
 */
namespace Foundation.Core.Execution
{
    public delegate void OnInitializeContextEventHandler (ExtensibleContext context);
}
