/*
 * Binding for T whose ToClass checks at compile time that TConcrete is assignable to T.
 */
namespace Foundation.Core.Inject
{
    public interface ITypedBinding<T>
    {
        void ToClass<TConcrete>() where TConcrete : T;
    }
}
