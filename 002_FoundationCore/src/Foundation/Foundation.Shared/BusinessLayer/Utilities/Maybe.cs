/*
 * Pairs a value with a validity flag, so a result can be marked invalid without relying on the
 * value itself. MaybeBuilder assembles one step by step, and the implicit bool conversion lets a
 * Maybe be tested directly in a condition.
 */
namespace Foundation.Core.BusinessLayer.Utilities
{
    public struct Maybe<TWrapped>
    {
        public TWrapped Object { get; private set; }

        public bool IsValid { get; private set; }

        /// <summary>
        /// Chaining to this() initializes the struct's auto-property backing fields first, which
        /// older C# compilers require before the setters can run.
        /// </summary>
        public Maybe(TWrapped wrapped, bool isValid)
            : this()
        {
            Object = wrapped;
            IsValid = isValid;
        }

        public static implicit operator bool(Maybe<TWrapped> maybe)
        {
            return maybe.IsValid;
        }

        public static Maybe<TWrapped> CreateNonValid()
        {
#pragma warning disable 418
            return new Maybe<TWrapped>(default(TWrapped), false);
#pragma warning restore 418
        }
    }

    public class MaybeBuilder<TWrapped>
    {
        private TWrapped _wrappedObject;
        private bool _isValid;

        /// <summary>
        /// Each Build returns a separate struct copy; a builder with no WithIsValid(true) call
        /// yields an invalid Maybe holding default(TWrapped).
        /// </summary>
        public Maybe<TWrapped> Build()
        {
            var result = new Maybe<TWrapped>(_wrappedObject, _isValid);
            return result;
        }

        public MaybeBuilder<TWrapped> WithWrappedObject(TWrapped wrappedObject)
        {
            _wrappedObject = wrappedObject;
            return this;
        }

        public MaybeBuilder<TWrapped> WithIsValid(bool isValid)
        {
            _isValid = isValid;
            return this;
        }
    }

}
