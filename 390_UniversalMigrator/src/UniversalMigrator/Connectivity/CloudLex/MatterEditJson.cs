/*
 * Holds one matter's id, its info and its contact references grouped by role.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http;
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterEditJson : JsonRecord
{
	/// <summary>
	/// MatterId is not marked required, so it stays 0 when the JSON omits it.
	/// </summary>
	public long MatterId { get; init; }

	public MatterEditJsonInfo? Matter_Info { get; init; }

	public ImmutableArray<ContactRefJson>? Plaintiffs { get; init; }

	public ImmutableArray<ContactRefJson>? Defendants { get; init; }

	public ImmutableArray<ContactRefJson>? Insurance_Adjuster { get; init; }

	public ImmutableArray<ContactRefJson>? Insured_Party { get; init; }
}
