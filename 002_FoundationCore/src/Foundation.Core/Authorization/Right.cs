/*
 * Named set of grants that maps each permission type to at most one permissible item. The property
 * and the public field expose the same dictionary, so edits through either are shared.
 */
using System.Collections.Generic;

namespace Foundation.Core.Authorization
{
    public class Right
    {
        #region Attributes        
        
        public string Name { get; set; }        
        public Dictionary<PermissionType, IPermissible> Permissions { get { return _permissions; } }
        
        #endregion

        #region Fields
        
        public Dictionary<PermissionType, IPermissible> _permissions = new Dictionary<PermissionType, IPermissible>();
        
        #endregion

        #region Constructors

        public Right()
        {
            
        }

        #endregion       
    }
}
