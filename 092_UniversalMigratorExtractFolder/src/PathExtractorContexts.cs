namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Provides members for <see cref="PathExtractorContext"/> types.
/// </summary>
public static class PathExtractorContexts
{
	/// <summary>
	/// Gets an empty <see cref="PathExtractorContext"/>.
	/// Use this field instead of manually instantiating the context.
	/// </summary>
	public static PathExtractorContext Empty { get; } = new();
}
