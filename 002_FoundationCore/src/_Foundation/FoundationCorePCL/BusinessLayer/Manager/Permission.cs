/*
 * An immutable record of one permission's type and status, plus a do-not-ask-again flag that is
 * false unless the caller passes true.
 */
namespace Foundation.Core.BusinessLayer.Manager
{
    public class Permission
    {
        public PermissionType Type { get; }
        public PermissionStatus Status { get; }
        public bool DoNotAskAgain { get; }

        public Permission(PermissionType type, PermissionStatus status, bool doNotAskAgain = false)
        {
            Type = type;
            Status = status;
            DoNotAskAgain = doNotAskAgain;
        }
    }
}
