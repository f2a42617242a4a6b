/*
 * Carries a user's standard rate as a decimal; it is zero when not set.
 */
using System.Text.Json;

#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record UserJsonRates : JsonRecord
{
	public decimal Standard { get; init; }
}
