/*
 * Lets permission checks identify an object by its string ID.
 */
namespace Foundation.Core.Authorization
{
    public interface IPermissible
    {
        string ID { get; }
    }
}
