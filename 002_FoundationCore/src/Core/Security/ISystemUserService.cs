namespace Foundation.Core.Security
{
    /// <summary>
    /// Exposes a single method that returns the current ISystemUser.
    /// </summary>
    public interface ISystemUserService
    {
        /// <summary>
        ///  used for retrieving the currently logged in user.
        /// </summary>
        /// <returns> the currently logged in user.</returns>
        ISystemUser GetCurrentUser();
    }
}
