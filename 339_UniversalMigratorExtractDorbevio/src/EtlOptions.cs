namespace UniversalMigrator.Extract.Dorbevio;

/// <summary>
/// Limits of the files that the extract writes.
/// </summary>
internal static class _EtlOptions
{
	/// <summary>
	/// The longest file name (name, dot and extension) that a document file is given.
	/// </summary>
	public const int Filename_Max_Size = 255;
}
