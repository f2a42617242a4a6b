/*
 * Builds the request body for a calendar entry from fifteen optional fields. GetNextContent first
 * converts the attendee and external property request lists into lists of ExpandoObject. It then
 * chains the matter, event type and owner ids through AddIdProperty and the remaining fields
 * through AddProperty.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CalendarEntryRequest : RequestBase
{
  public Optional<DeletedType> Deleted { get; set; } = new();
  public Optional<Nullable<bool>> All_Day { get; set; } = new();
  public Optional<Nullable<long>> Calendar_Owner_Id { get; set; } = new();
  public Optional<ConferenceMeetingType> Conference_Meeting_Type { get; set; } = new();
  public Optional<string?> Description { get; set; } = new();
  public Optional<Nullable<DateTimeOffset>> End_At { get; set; } = new();
  public Optional<string?> Location { get; set; } = new();
  public Optional<Nullable<long>> Matter_Id { get; set; } = new();
  public Optional<Nullable<long>> CalendarEntryEventType_Id { get; set; } = new();
  public Optional<string?> Recurrence_Rule { get; set; } = new();
  public Optional<Nullable<DateTimeOffset>> Start_At { get; set; } = new();
  public Optional<string?> Summary { get; set; } = new();
  public Optional<Nullable<bool>> Send_Email_Notification { get; set; } = new();
  /// <summary>
  /// The element type is the abstract CalendarAttendeeRequest, so one list can mix add, update,
  /// delete and custom attendee requests.
  /// </summary>
  public Optional<List<CalendarAttendeeRequest>> Attendees { get; set; } = new();
  public Optional<List<ExternalPropertyRequest>> External_Properties { get; set; } = new();

  protected override object GetNextContent()
  {
    // Convert turns each Optional list of requests into an Optional list of ExpandoObject before
    // the chain starts, so the nested content can be added under attendees and
    // external_properties.
    Optional<List<ExpandoObject>> CalendarAttendeeContent = Attendees.Convert();
    Optional<List<ExpandoObject>> ExternalPropertyContent = External_Properties.Convert();
    
    // The id keys drop the _id suffix of the property names, for example Calendar_Owner_Id becomes
    // calendar_owner. Deleted is written under _deleted, and the meeting type under the dotted key
    // conference_meeting.type.
    return new ExpandoObject()
      .AddIdProperty( Matter_Id, "matter" )
      .AddIdProperty( CalendarEntryEventType_Id, "calendar_entry_event_type" )
      .AddIdProperty( Calendar_Owner_Id, "calendar_owner" )
      .AddProperty( Deleted, "_deleted" )
      .AddProperty( All_Day, "all_day" )
      .AddProperty( Conference_Meeting_Type, "conference_meeting.type" )
      .AddProperty( Description, "description" )
      .AddProperty( End_At, "end_at" )
      .AddProperty( Location, "location" )
      .AddProperty( Recurrence_Rule, "recurrence_rule" )
      .AddProperty( Send_Email_Notification, "send_email_notification" )
      .AddProperty( Start_At, "start_at" )
      .AddProperty( Summary, "summary" )
      .AddProperty( CalendarAttendeeContent, "attendees" )
      .AddProperty( ExternalPropertyContent, "external_properties" );
  }
}
