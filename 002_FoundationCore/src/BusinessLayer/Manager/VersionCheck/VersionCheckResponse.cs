/*
 * Shape of the JSON returned by the version-check server. The property names mirror the server's
 * field names, and Newtonsoft binds by these names.
 */
namespace Foundation.Core.BusinessLayer.Manager.VersionCheck
{
    public class VersionCheckResponse
    {
        public bool isalert { get; set; }

        public bool islock { get; set; }

        public string message_title { get; set; }

        public string message_text { get; set; }
    }
}
