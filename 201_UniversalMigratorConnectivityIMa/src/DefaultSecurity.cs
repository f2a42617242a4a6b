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
}
