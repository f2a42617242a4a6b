namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Values that the agents work out from a legacy record.
/// </summary>
internal static class StaticFormulas
{
	/// <summary>
	/// The file name that a document's content path ends in, after its last folder separator (the
	/// stored paths are Windows paths, so a backslash separates as a slash does); empty when the
	/// document has no path.
	/// </summary>
	public static string CalcuatedInputDocumentName(Document Input)
	{
		var Path = Input.ContentPath ?? "";

		return Path[(Path.LastIndexOfAny(['\\', '/']) + 1)..];
	}
}
