/*
 * Sort direction for contact requests, written as "asc" or "desc" when serialized as JSON strings.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public enum ContactRequestJsonSort
{
    [JsonStringEnumMemberName("asc")]
    Ascending,
    [JsonStringEnumMemberName("desc")]
    Descending
}
