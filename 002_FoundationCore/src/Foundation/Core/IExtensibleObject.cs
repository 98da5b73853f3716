namespace Foundation.Core
{
    /// <summary>
    /// Marks an object that <see cref="IExtension{T}"/> extensions attach to.
    /// </summary>
    public interface IExtensibleObject<T> where T : class, IExtensibleObject<T>
    {
    }
}
