/*
 * Holds an event's links to users, event type, eventable record and location as id references.
 * Users is a DataJsonList so it can hold several references, while the other three are single
 * DataJson entries.
 */
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record EventJsonLinks : JsonLinks
    {
        public required DataJsonList<IdReferenceJson> Users {get; init;}

        public required DataJson<IdReferenceJson> Event_Type {get; init;}

        public required DataJson<IdReferenceJson> Eventable {get; init;}

        public required DataJson<IdReferenceJson> Location {get; init;}

        public EventJsonLinks()
        {}
    }
}
