namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
/// Attribute strings shared by the records of this library.
/// </summary>
internal static class AST
{
	/// <summary>The display built by the record's GetDebuggerDisplay().</summary>
	public const string DefaultDebuggerDisplay = DisplayRecord.DebuggerDisplayString;
}
