namespace UniversalMigrator.Common.DropBox;

public enum ApplicationPermissionSet //Definitions of different application scopes thar may be used.
{
    /// <summary>
    /// User is zero, so an unset value defaults to user scope.
    /// </summary>
    User,   //User control only
    Team,   //Team control
}
