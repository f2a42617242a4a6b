/*
 * Base record for these Bill4Time JSON types; it adds no members itself.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time
{
	public record JsonBase<TKey> : JsonRecord<TKey>
	{
	}
}
