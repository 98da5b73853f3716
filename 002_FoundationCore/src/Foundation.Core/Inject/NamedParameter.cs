/*
 * Pair of a name and a value, both set only by the constructor and unchecked, so either may be
 * null.
 */
namespace Foundation.Core.Inject
{
    public class NamedParameter
    {
        #region Attributes

        public string Name { get; private set; }
        public object Value { get; private set; }

        #endregion

        #region Constructors

        public NamedParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        #endregion
    }
}
