namespace UniversalMigrator.Engine;

/// <summary>
/// Helpers that a desktop host imports with a using static of its own (the NetDocuments extract
/// host); it takes none of them, so the class holds no members.
/// </summary>
public static class ConnectivityExceptionHandling
{
}
