/*
 * An exception whose message puts the given permission type's string form into a fixed sentence.
 */
using System;

namespace Foundation.Core.BusinessLayer.Manager
{
    public class PermissionTypeNotSupportedByOs : Exception
    {
        public PermissionTypeNotSupportedByOs(PermissionType permissionType) :
            base("Permission type " + permissionType + " is not supported.")
        {
        }
    }
}
