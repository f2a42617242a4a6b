namespace UniversalMigrator.Extract.DocumentLocator.Legacy;

/// <summary>
/// The two kinds of row in the folder tree.
/// </summary>
internal enum Family
{
	File,
	Folder,
}
