/*
 * Principal whose roles decide permission checks.
 */
using System.Collections.Generic;

namespace Foundation.Core.Authorization
{
    public class Subject
    {
        #region Attributes

        public List<Role> Roles { get { return _roles; } }
        
        #endregion

        #region Fields

        private List<Role> _roles = new List<Role>();
        
        #endregion

        #region Constructors

        public Subject()
        {
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scans the roles, then each role's rights, and stops at the first right that maps the
        /// permission type to an item whose ID equals permissible.ID. With no roles it returns
        /// false. Example: a right with Read mapped to ID 5 permits (Read, ID 5) but not (Write, ID
        /// 5).
        /// </summary>
        public bool IsPermitted(PermissionType permissionType, IPermissible permissible)
        {
            bool permitted = false;
            foreach (var role in Roles)
            {
                foreach (var right in role.Rights)
                {
                    if (right.Permissions.ContainsKey(permissionType) && right.Permissions[permissionType].ID.Equals(permissible.ID))
                    {
                        permitted = true;
                        break;
                    }
                }
                if (permitted) break;
            }            
            return permitted;
        }

        #endregion
    }
}
