/*
 * Command record linking an event to a related record; both identifiers must be set at creation.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record EventAttendeeCommand : CommandBase
{
    public required string EventId { get; init; }
    public required string RelationId { get; init; }
}
