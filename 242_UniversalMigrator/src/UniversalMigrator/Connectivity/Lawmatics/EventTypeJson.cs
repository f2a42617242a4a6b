/*
 * Binds event type attributes and links to the shared JsonBase shape.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record EventTypeJson : JsonBase<EventTypeJsonAttributes, EventTypeJsonLinks>
{
}
