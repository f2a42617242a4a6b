// Stand-in for the hidden text table Constants: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// Read-only static text with no fields: each property is expression-bodied, so every read runs its
/// getter again and returns string.Empty, and none can be assigned or changed at run time.
/// </summary>
internal static class Constants
{
    public static string Assign => string.Empty;

    /// <summary>
    /// The path, key and separator properties are all read the same way, with no arguments and no
    /// lookups, so a caller gets the same result from one property every time, whatever it read
    /// before.
    /// </summary>
    public static string ClientsPath => string.Empty;

    public static string CreatedAtKey => string.Empty;

    public static string FirstKey => string.Empty;

    public static string IsActiveKey => string.Empty;

    public static string LastKey => string.Empty;

    public static string MePath => string.Empty;

    /// <summary>
    /// MemberSeparator and Separator are distinct properties; a caller that needs one or the other
    /// must name it, since nothing here relates them.
    /// </summary>
    public static string MemberSeparator => string.Empty;

    public static string NextKey => string.Empty;

    public static string NextName => string.Empty;

    public static string PageKey => string.Empty;

    public static string Parameter => string.Empty;

    public static string PerPageKey => string.Empty;

    public static string PreviousKey => string.Empty;

    public static string ProjectsPath => string.Empty;

    public static string ResponseLinksTypeBegin => string.Empty;

    public static string RolesPath => string.Empty;

    public static string Separator => string.Empty;

    public static string TaskAssignmentsPath => string.Empty;

    public static string TaskEntriesPath => string.Empty;

    public static string TimeEntriesPath => string.Empty;

    public static string TypeBegin => string.Empty;

    public static string TypeEnd => string.Empty;

    public static string UpdatedAtKey => string.Empty;

    public static string UserAssignmentsPath => string.Empty;

    public static string UsersPath => string.Empty;
}
