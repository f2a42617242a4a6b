/*
 * Wraps one form definition summary under Data, and the list endpoint returns an array of these
 * envelopes.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadFormDefinitionSummaryJsonContainer : JsonRecord
{
	public LeadFormDefinitionSummaryJson Data { get; init; } = null!;
}
