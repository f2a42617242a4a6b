namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Names of the vault's object types and value lists that the resolver tells apart, matched
/// against their names in the vault (see NamedObjectDefinitionApiCache, NamedValueListApiCache).
/// </summary>
internal static class Constants
{
    public const string Empty = "";

    public const string Clients = "Clients";

    public const string IndividualContacts = "Individual Contacts";

    public const string OrganizationContacts = "Organization Contacts";

    public const string LegalMatters = "Legal Matters";

    public const string Matters = "Matters";

    public const string PracticeAreas = "Practice Areas";
}
