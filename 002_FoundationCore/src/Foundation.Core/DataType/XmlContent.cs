/*
 * Holds XML as a string. Document parses it again on every read, giving null for a null or empty
 * string and a new XDocument otherwise.
 */
using System;
using System.Xml.Linq;

namespace Foundation.Core.DataType
{
    [Serializable]
    public class XmlContent
    {
        #region Attributes

        public string Content { get; set; }        

        public XDocument Document
        {
            get
            {
                if (string.IsNullOrEmpty(Content))
                {
                    return null;
                }
                return XDocument.Parse(Content);
            }
        }

        #endregion
    }
}
