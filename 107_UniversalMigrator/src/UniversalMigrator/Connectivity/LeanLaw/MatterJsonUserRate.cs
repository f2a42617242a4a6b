#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// One named hourly rate; decimal keeps the amount exact for money values.
/// </summary>
public record MatterJsonUserRate : System.Text.Json.JsonRecord
{
	public string Label { get; init; }

	public decimal Amount { get; init; }
}
