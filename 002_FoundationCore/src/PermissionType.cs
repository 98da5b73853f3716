/*
 * Permission kinds, each naming an access and a target such as SetView or GetMenuField; Undefined
 * comes first, so it is the zero default.
 */
namespace Foundation.Core.Authorization
{
    public enum PermissionType
    {
        Undefined,
        None,
        SetEntity,
        SetView,
        SetMenu,
        SetEntityField,
        GetEntityField,
        SetViewField,
        GetViewField,
        SetMenuField,
        GetMenuField,
        GetService,
        Remove,
    }
}
