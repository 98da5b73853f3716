/*
 * Disconnects and reconnects the shared FoundationDatabase instance on request, and adds no state
 * or checks of its own.
 */
using Foundation.Core.DataLayer;


namespace Foundation.Core.DataAccessLayer.DbAdmin
{
    public class FoundationDbAdmin : IFoundationDbAdmin
    {
        public void DisconnectDb()
        {
            FoundationDatabase.Instance.Disconnect();
        }

        public void ReconnectDb()
        {
            FoundationDatabase.Instance.Connect();
        }
    }
}
