/*
 * Court venue and jurisdiction ids read from matter edit JSON.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterEditJsonInfoCourt : JsonRecord
{
    public long? CourtVenue_Id { get; init; }
    public long? CourtJurisdiction_Id { get; init; }
}
