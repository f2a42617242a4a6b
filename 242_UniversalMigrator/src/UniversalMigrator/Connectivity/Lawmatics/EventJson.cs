/*
 * Combines the event attribute and link records into one JSON resource through JsonBase.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record EventJson : JsonBase<EventJsonAttributes, EventJsonLinks>
    {

        public EventJson()
        {}
    }
}
