namespace UniversalMigrator.Common.IManageWork;

/// <summary>
/// Values are read once, when the type is first used.
/// </summary>
public static class Permissions
{
    public static string Access_Level { get; } = a.bn.ns();
    public static string Inherited_Default_Security { get; } = a.bn.nt();
    public static string Default_Security { get; } = a.bn.nu();

    // The permission values that the injector's security agents read. Their text is not in this
    // repository: each gives its own name.
    public static string Full_Access { get; } = nameof(Full_Access);
    public static string Read_Only { get; } = nameof(Read_Only);
    public static string Modify { get; } = nameof(Modify);
    public static string Create { get; } = nameof(Create);
    public static string Permisssion_Reader { get; } = nameof(Permisssion_Reader);
    public static string Permisssion_Collaborator { get; } = nameof(Permisssion_Collaborator);
    public static string Permisssion_Author { get; } = nameof(Permisssion_Author);
}
