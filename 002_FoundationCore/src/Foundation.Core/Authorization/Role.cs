/*
 * Named group of rights checked by Subject.IsPermitted; Rights and the public _rights field return
 * the same list instance.
 */
using System.Collections.Generic;

namespace Foundation.Core.Authorization
{
    public class Role
    {
        #region Attributes

        public string Name { get; set; }
        public List<Right> Rights { get { return _rights; } }

        #endregion
        
        #region Fields

        public List<Right> _rights = new List<Right>();

        #endregion

        #region Constructors

        public Role()
        {
            
        }

        #endregion   
    }
}
