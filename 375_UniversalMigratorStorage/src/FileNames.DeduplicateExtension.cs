namespace UniversalMigrator.Storage;

public static class FileNamesExtensions_DeduplicateExtension
{
	/// <summary>
	/// The name split from its extension as <see cref="FileNames.DeduplicateExtension"/> splits it,
	/// for callers that ask it of the name and read the parts as BaseName and Extension.
	/// </summary>
	public static (string BaseName, string Extension) DeduplicateExtension(this string? Name, string? Extension)
	{
		var (BaseName, Result) = FileNames.DeduplicateExtension(Name, Extension);
		return (BaseName, Result);
	}
}
