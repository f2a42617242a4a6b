/*
 * Response envelope that adds a typed Value payload to the inherited response fields.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record DataResponseJson<TData> : ResponseJson
{
	public TData Value { get; init; }
}
