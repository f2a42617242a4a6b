namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// A list field's type, as <see cref="FieldTypeKinds.Parse"/> reads it from the server's numeric
/// code; the members stand in the order of those codes.
/// </summary>
public enum FieldTypeKind
{
    Unknown,
    Integer,
    Text,
    Note,
    DateTime,
    Counter,
    Choice,
    Lookup,
    Boolean,
    Number,
    Currency,
    URL,
    Computed,
    Threading,
    Guid,
    MultiChoice,
    GridChoice,
    Calculated,
    File,
    Attachments,
    User,
    Recurrence,
    CrossProjectLink,
    ModStat,
    Error,
    ContentTypeId,
    PageSeparator,
    ThreadIndex,
    WorkflowStatus,
    AllDayEvent,
    WorkflowEventType,
    MaxItems,
}
