namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>
/// Event Attendee Command Base.
/// </summary>
public record EventAttendeeCommandBase : CommandBase
{
    /// <summary>
    /// Event Id.
    /// </summary>
    public string EventId
    {
        // Unlike the attendee JSON record, these IDs have no converter and are serialized as plain
        // strings.
        get;
        init;
    }

    /// <summary>
    /// Relation Id.
    /// </summary>
    public string RelationId
    {
        get;
        init;
    }
}
