/*
 * Enumerations for task, email, matter, billing, invoice, calendar, custom field and contact
 * notification values. Every one starts with Unknown, so Unknown is its zero value and a
 * default-initialized field reads as Unknown rather than a real state.
 */
namespace CYNOVIA.FenviRex;

public enum TaskPriority
{
    Unknown,
    Low,
    Normal,
    High,
}
public enum EmailDirection
{
    Unknown,
    Inbound,
    Outbound,
}
public enum EmailStatus
{
    Unknown,
    Draft,
    Sent,
    Unread,
    Read,
}
public enum MatterStatus
{
    Unknown,
    Active,
    Inactive,
    Closed,
    Template,
}
public enum MatterBillingStatus
{
    Unknown,
    Active,
    Closed,
}
public enum TimeActivityBillingBehavior
{
    Unknown,
    Bill,
    Hide,
    /// <summary>
    /// When a System.Text.Json string enum converter is used, this member is written and read as
    /// the text with a space, not as the member name.
    /// </summary>
    [System.Text.Json.Serialization.JsonStringEnumMemberName("No charge")]
    NoCharge,
}
public enum BillableAmountType
{
    Unknown,
    Calculated,
    Fixed,
}
public enum InvoiceJsonStatus
{
    Unknown,
    Deleted,
    Closed,
    Open,
    Draft,
}

public enum CalendarAppointmentJsonStatus
{
    Unknown,
    Complete,
    Completed,
    Tentative,
    Confirmed,
}

public enum CalendarAppointmentAttendeeJsonResponseStatus
{
    Unknown,
    NeedsAction,
    Tentative,
    Accepted,
    Declined,
}
public enum CustomFieldDefinitionDataType
{
    Unknown,
    Boolean,
    TextArea,
    Str255,
    Str255Protected,
    Money,
    Date,
    Number,
    DateNM,
    DateTime,
    DateTimeNM,
    HtmlReadOnly,
    DropDown,
    Participant,
    Appointment,
    DropDownMulti,
    AutoNumber,
    AutoNumberDC,
}
public enum ContactNotificationMethodKind
{
    Unknown,
    /// <summary>
    /// Likewise serialized as the hyphenated text given here, while the other members use their own
    /// names.
    /// </summary>
    [System.Text.Json.Serialization.JsonStringEnumMemberName("E-Mail")]
    Email,
    SMS,
    Fax,
    Mail,
    Skype,
    Facebook,
    Twitter,
    IM,
}
