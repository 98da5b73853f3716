namespace Foundation.Core.BusinessLayer.HttpManager
{
    /// <summary>
    /// The HTTP Get Request Object for Headers
    /// </summary>
    public class ChangeHeaderArgs
    {
        public string Key { get; private set; }
        public string Value { get; private set; }
        /// <summary>
        /// Key and Value are fixed here; the private setters keep them unchanged afterwards.
        /// </summary>
        public ChangeHeaderArgs(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
