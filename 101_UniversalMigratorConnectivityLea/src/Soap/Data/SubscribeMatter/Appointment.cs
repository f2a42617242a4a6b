using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
[XmlRoot(ElementName = "Attendees")]
public record AppointmentAttendees : DisplayRecord
{
    /// <summary>
    /// Each repeated Attendee element is read into this list with no wrapping element of its own;
    /// when the Attendees element has no Attendee children, the list is empty rather than holding
    /// nulls.
    /// </summary>
    [XmlElement(ElementName = "Attendee")]
    public List<AppointmentAttendee> Attendee { get; init; }
}

/// <summary>
/// Attendee is abstract, so the serializer only ever builds TaskAttendee or AppointmentAttendee,
/// never this type directly.
/// </summary>
[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
public abstract record Attendee : DisplayRecord
{
    /// <summary>
    /// Address, Name, StaffId and UserId are shared by task and appointment attendees, so a change
    /// to an element name here changes how both kinds are read from the SOAP payload.
    /// </summary>
    [XmlElement(ElementName = "Address")]
    public string? Address { get; init; }

    /// <summary>
    /// User's full name.
    /// </summary>
    [XmlElement(ElementName = "Name")]
    public string? Name { get; init; }

    /// <summary>
    /// Unique identifier for the attending staff (fee earner).
    /// </summary>
    [XmlElement(ElementName = "StaffId")]
    public string? StaffId { get; init; }

    /// <summary>
    /// Unique identifier for the attending staff's user service.
    /// </summary>
    [XmlElement(ElementName = "UserId")]
    public string? UserId { get; init; }

    /// <summary>
    /// The debug summary shows the attendee's name as data and the address as a postfix, so two
    /// attendees with the same name stay distinguishable in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(Address);
}

[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
public record TaskAttendee : Attendee
{
    /// <summary>
    /// Unique identifier for the task to which the attendee relates.
    /// </summary>
    [XmlElement(ElementName = "Todo_Guid")]
    public string? TodoGuid { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}

[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
public record AppointmentAttendee : Attendee
{
    /// <summary>
    /// Unique identifier for the global appointment.
    /// </summary>
    [XmlElement(ElementName = "GlobalAppointmentId")]
    public string? GlobalAppointmentId { get; init; }

    /// <summary>
    /// Unique identifier for the appointment within LEAP.
    /// </summary>
    [XmlElement(ElementName = "AppointmentGuid")]
    public string? AppointmentGuid { get; init; }

    /// <summary>
    /// Appointment attendees also keep the base summary, so neither GlobalAppointmentId nor
    /// AppointmentGuid shows in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}

/// <summary>
/// Every field is kept as the raw string from the SOAP response, dates and the all day flag
/// included, so callers must parse and validate them before use.
/// </summary>
[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
[XmlRoot(ElementName = "Appointment")]
public record Appointment : DisplayRecord, IDeleteCode
{
    /// <summary>
    /// Unique identifier for the global appointment.
    /// </summary>
    [XmlElement(ElementName = "AppointmentId")]
    public string? AppointmentId { get; init; }

    /// <summary>
    /// Unique identifier for the matter's firm.
    /// </summary>
    [XmlElement(ElementName = "FirmId")]
    public string? FirmId { get; init; }

    /// <summary>
    /// Unique identifier for the appointment's matter.
    /// </summary>
    [XmlElement(ElementName = "MatterId")]
    public string? MatterId { get; init; }

    /// <summary>
    /// Unique identifier for the appointment's owner.
    /// </summary>
    [XmlElement(ElementName = "StaffId")]
    public string? StaffId { get; init; }

    /// <summary>
    /// ISO 8601 date and time describing the appointment's last modification date.
    /// </summary>
    [XmlElement(ElementName = "LastModifiedDate")]
    public string? LastModifiedDate { get; init; }

    /// <summary>
    /// Indicator that the appointment is to be deleted.
    /// </summary>
    [XmlElement(ElementName = "DeleteCode")]
    public string? DeleteCode { get; init; }

    /// <summary>
    /// Unique identifier for an appointment's Outlook GUID, which is used in conjunction with the file number and UI when exporting to Outlook.
    /// <para>When creating a new appointment, a UUID/GUID must be provided for the Outlook calendar entry. In the future this will not be required.</para>
    /// </summary>
    [XmlElement(ElementName = "OutlookGUID")]
    public string? OutlookGUID { get; init; }

    /// <summary>
    /// Unique identifier for an appointment's LEAP Calendar GUID, which is used for specific identification of the appointment.
    /// </summary>
    [XmlElement(ElementName = "CalendarGUID")]
    public string? CalendarGUID { get; init; }

    /// <summary>
    /// Calendar entry title.
    /// </summary>
    [XmlElement(ElementName = "Subject")]
    public string? Subject { get; init; }

    /// <summary>
    /// ISO 8601 date and time describing when the appointment starts.
    /// </summary>
    /// <example>
    /// 2015-09-02T11:30:35.453Z
    /// </example>
    [XmlElement(ElementName = "StartDate")]
    public string? StartDate { get; init; }

    /// <summary>
    /// ISO 8601 date and time describing when the appointment ends.
    /// </summary>
    /// <example>
    /// 2015-09-02T11:30:35.453Z
    /// </example>
    [XmlElement(ElementName = "EndDate")]
    public string? EndDate { get; init; }

    /// <summary>
    /// User that created the appointment.
    /// </summary>
    [XmlElement(ElementName = "Organiser")]
    public AppointmentAttendee? Organiser { get; init; }

    /// <summary>
    /// Groups appointment attendees.
    /// </summary>
    [XmlElement(ElementName = "Attendees")]
    public AppointmentAttendees? Attendees { get; init; }

    /// <summary>
    /// Unique identifier of the appointment's critical date.
    /// </summary>
    [XmlElement(ElementName = "CriticalDateId")]
    public string? CriticalDateId { get; init; }

    /// <summary>
    /// Boolean flag to signify if this is an event that lasts all day.
    /// </summary>
    [XmlElement(ElementName = "AllDayEvent")]
    public string? AllDayEvent { get; init; }

    /// <summary>
    /// The appointment summary leads with AppointmentId as its id and Subject as its data; the
    /// dates, attendees and delete flag are left out to keep it short.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(AppointmentId)
        .Data.Add(Subject);
}

[SuppressMessage("ReSharper", "NotAccessedPositionalProperty.Local")]
[XmlRoot(ElementName = "Appointments")]
public record Appointments : DisplayRecord
{
    /// <summary>
    /// Appointments read Appointment elements directly into this list, the same way the attendee
    /// list reads Attendee elements, so the XML element name has to match exactly for anything to
    /// be read.
    /// </summary>
    [XmlElement(ElementName = "Appointment")]
    public List<Appointment> Appointment { get; init; }
}
