namespace Foundation.Core.DataAccessLayer.DbAdmin
{
    /// <summary>
    /// Groups the two calls that drop and restore the database connection.
    /// </summary>
    public interface IFoundationDbAdmin
    {
        /// <summary>
        /// Disconnect the Database.
        /// </summary>
        void DisconnectDb();

        /// <summary>
        /// Reconnect with the Database.
        /// </summary>
        void ReconnectDb();
    }
}
