namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>Document folder types</summary>
internal static class DocumentFolderTypes {
    /// <summary>Standard matter folder</summary>
    public static string Matter { get; } = /*lang=text*/ "Matter";
}
