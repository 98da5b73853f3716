/*
 * Typed view over an IBinding. ToClass<TConcrete> limits the target to subtypes of T at compile
 * time, then forwards to the wrapped binding, whose runtime checks still apply and whose returned
 * binding is dropped.
 */
using System;
using Foundation.Core.Utilities;

namespace Foundation.Core.Inject
{
    public class TypedBindingWrapper<T> : ITypedBinding<T>
    {
        #region Fields

        private readonly IBinding _binding;

        #endregion

        #region Constructors

        public TypedBindingWrapper(IBinding binding)
        {
            Contract.Requires<ArgumentNullException>(binding != null);
            _binding = binding;
        }

        #endregion

        #region Methods

        public void ToClass<TConcrete>() where TConcrete : T
        {
            _binding.ToClass(typeof (TConcrete));
        }

        #endregion
    }
}
