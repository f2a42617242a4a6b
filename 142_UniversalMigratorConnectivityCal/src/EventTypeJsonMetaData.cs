/*
 * Record with no members of its own; any content comes from JsonRecord.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public record EventTypeJsonMetaData : JsonRecord
{
}
