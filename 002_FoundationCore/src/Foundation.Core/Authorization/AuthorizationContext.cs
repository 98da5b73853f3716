/*
 * Guards an operation by asking the subject whether it holds the permission on the item. It throws
 * ArgumentNullException for a null subject and AuthorizationException when the permission is
 * denied.
 */
using System;

namespace Foundation.Core.Authorization
{
    public static class AuthorizationContext
    {
        #region Methods
        
        public static void Check(Subject subject, PermissionType permission, IPermissible permissible)
        {
            if (subject == null)
            {
                throw new ArgumentNullException("subject");
            }
            if (!subject.IsPermitted(permission, permissible))
            {
                throw new AuthorizationException("A permisão especificada não foi concedida.");
            }
        }

        #endregion
    }
}
