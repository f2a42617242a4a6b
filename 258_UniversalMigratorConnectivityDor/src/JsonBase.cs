using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Shared base for JSON records.
/// </summary>
public record JsonBase : JsonRecord
{
	/// <summary>
	/// The <see cref="System.Diagnostics.DebuggerDisplayAttribute"/> text of the records: their display.
	/// </summary>
	public const string DebuggerDisplay = DebuggerDisplayString;
}
