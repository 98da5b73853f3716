namespace Foundation.Core
{
    /// <summary>
    /// Represents a <see cref="IExtensibleObject{T}"/> extension. Must be used when you need to create instance attached extensions.
    /// What does it means? You need to create some kind of extension that relies in the object that attached the extensions, a
    /// clear example is the extension to add whitelisted emails in <see cref="Customer"/>, it's primary interface is, as the other
    /// Extensions, <see cref="ICustomerExtension"/>. Once you find a extension that relies inside the the object, you can create instance
    /// attached extensions, what you mainly need to do is:
    /// 
    /// - Use the <see cref="ExtendableAttribute"/> specifying the <see cref="InstanceAttached"/> type in the interface.
    /// - Use your preferred DI framework to create child-containers for the root container created with a used extension.
    /// 
    /// <code>
    /// // this is how the instances are used:
    /// var firstCustomerExtensions = new ICustomerExtension&lt;FirstCustomer>[] { ... };
    /// var secondCustomerExtensions = new ICustomerExtension&lt;SecondCustomer>[] { ... };
    /// </code>
    /// 
    /// The extension will be attached to the instance specified as generic type. In our example, the
    /// extensions are related to specific customers. So, we need to use <see cref="IExtension{T}"/> type to
    /// bind to the instance.
    /// </summary>
    public interface IExtension<T> where T : class, IExtensibleObject<T>
    {
        /// <summary>
        /// The argument is the owning object of type T, which must be a class implementing
        /// IExtensibleObject&lt;T&gt;. It is not the extension itself.
        /// </summary>
        void Attach(T extension);
        /// <summary>
        /// Counterpart of Attach. It receives the same kind of T instance the extension was
        /// attached to.
        /// </summary>
        void Detach(T extension);
    }
}
