namespace UniversalMigrator.Data;

/// <summary>
/// Standard names of document categories.
/// </summary>
public static class DocumentCategories
{
	/// <summary>
	/// The category a document takes when none is given.
	/// </summary>
	public static string Default { get; } = nameof(Default);
}
