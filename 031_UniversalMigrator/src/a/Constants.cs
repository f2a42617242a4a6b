// Stand-in for the hidden text table Constants: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.ClioGrow;

/// <summary>
/// Static class of getter-only properties with no arguments and no state, so every read gives the
/// same value.
/// </summary>
internal static class Constants
{
    /// <summary>
    /// These are properties, not const fields, so none of them can be used as an attribute argument
    /// or a case label.
    /// </summary>
    public static string SlugFragment => string.Empty;

    public static string V2ApiAppointmentTypeUsersPath => string.Empty;

    /// <summary>
    /// Members follow ordinal alphabetical order (uppercase before lowercase, as in ContactItem,
    /// ContactStatuses, Contacts); a new path goes in at its place.
    /// </summary>
    public static string V2ApiContactItemPath => string.Empty;

    public static string V2ApiContactStatusesPath => string.Empty;

    public static string V2ApiContactsPath => string.Empty;

    public static string V2ApiCustomFieldDefinitionsPath => string.Empty;

    public static string V2ApiGenericDocumentFilesPath => string.Empty;

    public static string V2ApiIntakeDocumentFilesPath => string.Empty;

    public static string V2ApiMatterItemPath => string.Empty;

    public static string V2ApiMatterLocationsPath => string.Empty;

    public static string V2ApiMatterStagesPath => string.Empty;

    public static string V2ApiMatterTypesPath => string.Empty;

    public static string V2ApiMattersPath => string.Empty;

    public static string V2ApiReferralSourcesPath => string.Empty;

    public static string V2ApiSignableDocumentFilesDataPathComplete => string.Empty;

    public static string V2ApiSignableDocumentFilesPath => string.Empty;

    public static string V2ApiSignedDocumentFilesDataPath => string.Empty;

    public static string V2ApiSignedDocumentFilesPathDraft => string.Empty;

    public static string V2ApiTagsPath => string.Empty;

    public static string V2ApiTimelineEntriesPath => string.Empty;

    public static string V2DxIntakeDocumentFilesWebPath => string.Empty;

    /// <summary>
    /// Every member has the same expression-bodied form; a new one should keep it, so that each
    /// member is a plain get with no side effects.
    /// </summary>
    public static string V2DxIntakeDocumentFilesWebPathLeafDownload => string.Empty;
}
