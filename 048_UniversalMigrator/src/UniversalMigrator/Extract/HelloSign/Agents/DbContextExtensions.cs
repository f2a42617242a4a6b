namespace UniversalMigrator.Extract.HelloSign.Agents;

/// <summary>
/// The folder name under which the signature requests' downloads are cached. The text of this
/// table is not in this repository: the member gives its own name.
/// </summary>
internal static class DbContextExtensions
{
	public static string GetCachedTableFolderName() => nameof(GetCachedTableFolderName);
}
