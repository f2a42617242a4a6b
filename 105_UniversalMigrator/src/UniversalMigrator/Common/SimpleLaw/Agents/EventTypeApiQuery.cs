/*
 * Binds the shared API query to event type JSON records.
 */
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class EventTypeApiQuery : ApiQuery<EventTypeJson>
{
}
