namespace UniversalMigrator.Connectivity.Sharepoint;

/// <summary>
/// A list's kind, as <see cref="ListJsonTypes.Parse"/> reads it from the list's template number.
/// </summary>
public enum ListJsonType
{
    Unknown,
    DocumentLibrary,
}
