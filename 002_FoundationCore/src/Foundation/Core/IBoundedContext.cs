namespace Foundation.Core
{
    /// <summary>
    /// Represent a bounded context concept used across Domain Driven Design
    /// </summary>
    public interface IBoundedContext
    {
        /// <summary>
        /// The only member required of a bounded context is its identifier.
        /// </summary>
        long ID { get; }
    }
}
