namespace UniversalMigrator.Common.IManageWork;

/// <summary>
/// Values are read once, when the type is first used.
/// </summary>
public static class Permissions
{
    public static string Access_Level { get; } = a.bn.ns();
    public static string Inherited_Default_Security { get; } = a.bn.nt();
    public static string Default_Security { get; } = a.bn.nu();
}
