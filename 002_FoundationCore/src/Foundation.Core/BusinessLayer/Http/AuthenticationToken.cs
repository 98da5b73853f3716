namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// The Structure that contains the value of the token.
    /// </summary>
    public struct AuthenticationToken
    {
        private string _value;

        public string Value
        {
            // A default-constructed struct leaves _value null, so readers always get an empty
            // string instead of null.
            get { return _value ?? string.Empty; }
            set { _value = value; }
        }

        public AuthenticationToken(string token) : this()
        {
            Value = token;
        }
    }
}
