#nullable enable

using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents a billing arrangement of the user on a matter of legal work performed for a client by a law firm in LeanLaw.
/// One named hourly rate; decimal keeps the amount exact for money values.
/// </summary>
/// <seealso cref="JsonBase" />
public record MatterJsonUserRate : JsonBase
{
	public string Label { get; init; }

	public decimal Amount { get; init; }
}
