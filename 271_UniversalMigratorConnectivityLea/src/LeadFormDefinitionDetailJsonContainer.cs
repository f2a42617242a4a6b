/*
 * Wraps one form definition detail under a Data property, which is the envelope that GetAsync
 * reads.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadFormDefinitionDetailJsonContainer : JsonRecord
{
	public LeadFormDefinitionDetailJson Data { get; init; } = null!;
}
