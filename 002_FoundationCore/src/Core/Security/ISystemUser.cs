namespace Foundation.Core.Security
{
    /// <summary>
    /// The user logged in the system, as <see cref="ISystemUserService.GetCurrentUser"/> returns it.
    /// </summary>
    public interface ISystemUser
    {
    }
}
