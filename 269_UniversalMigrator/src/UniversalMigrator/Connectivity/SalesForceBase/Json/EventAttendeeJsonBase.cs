using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>
/// Event Attendee JSON.
/// </summary>
public record EventAttendeeJsonBase : JsonBase
{
    /// <summary>
    /// Status.
    /// </summary>
    public string Status
    {
        // Status is read as a plain string and passed through as the service sent it, with no
        // check against a set of values.
        get;
        init;
    }

    /// <summary>
    /// Event Id.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string EventId
    {
        // This ID goes through the Salesforce ID converter when read, so it may differ from the
        // raw JSON text of the field.
        get;
        init;
    }

    /// <summary>
    /// Relation Id.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string RelationId
    {
        // RelationId passes through the same converter as EventId, so both IDs come out in the
        // same form for matching.
        get;
        init;
    }
}
