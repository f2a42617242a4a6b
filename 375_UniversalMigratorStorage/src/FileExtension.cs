namespace UniversalMigrator.Storage;

/// <summary>
/// File extensions of the database files the store creates, with their dot.
/// </summary>
public static class FileExtension
{
	public static string Accdb => ".accdb";

	public static string Mdb => ".mdb";

	public static string Sqlite => ".sqlite";
}
