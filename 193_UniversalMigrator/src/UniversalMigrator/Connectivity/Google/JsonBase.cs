namespace UniversalMigrator.Connectivity.Google;

using System.Text.Json.Serialization;

/// <summary>
/// Keyed base for the connector's JSON records, adding nothing to the shared JSON record type.
/// </summary>
public record JsonBase<TKey> 
: System.Text.Json.JsonRecord<TKey>
where TKey : notnull
{
	// There be nothing here
}
