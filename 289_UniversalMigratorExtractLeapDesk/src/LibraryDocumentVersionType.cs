namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Library document version type.
/// </summary>
internal enum LibraryDocumentVersionType {
    /// <summary>
    /// Zero is the enum default, so unset values read as Unknown.
    /// </summary>
    Unknown = 0,
    Register = 1,
    Document = 2,
}
