namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// The contents of a firm library, a matter or one document folder, as the document content endpoint
/// lists them: a folder listing (its subfolders, path and files).
/// </summary>
public record DocumentContentDataJson : DocumentFolderDataJson;
