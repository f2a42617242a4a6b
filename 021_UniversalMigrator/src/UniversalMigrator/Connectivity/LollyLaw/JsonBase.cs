/*
 * Keyed JSON record base with no members of its own; it only passes the key type to JsonRecord.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record JsonBase<TKey> : JsonRecord<TKey>
{
}
