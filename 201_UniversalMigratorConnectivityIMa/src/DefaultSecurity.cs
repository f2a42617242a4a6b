namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// With no explicit values, reordering members changes each member's number.
/// </summary>
public enum DefaultSecurity
{
    Unknown,
    Public,
    View,
    Private,
    Inherit,
    // The default securities that the security agents of the injector set.
    Workspace,
    Personal,
    None,
    ViewOnly,
    Editor,
    FullControl,
    Reader,
    Collaborator,
    Author,
}
