/*
 * Models calendar attendee entries as a family of requests that share the abstract
 * CalendarAttendeeRequest base. CustomCalendarAttendeeRequest is the class that builds an
 * ExpandoObject. The add, update and delete variants hold plain values, and their GetNextContent
 * returns a new CustomCalendarAttendeeRequest filled with only the fields that operation needs.
 * That relies on implicit conversion of each plain value into an Optional.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddCalendarAttendeeRequest : CalendarAttendeeRequest
{
  public long Id { get; set; }
  public CalendarAttendeeType Type { get; set; }
  
  public string? Name { get; set; }
  public string? Email { get; set; }
  public string? Notification_Type_Selected_Name { get; set; }
  public string? Notification_Type_Selected_Value { get; set; }
  public bool? Notification_Type_Sms_IsEnabled { get; set; }
  public bool? Notification_Type_Email_IsEnabled { get; set; }
  public bool? Notification_Type_ClioForClients_IsEnabled { get; set; }
  public bool? Notification_Type_ClioForCoCounsel_IsEnabled { get; set; }

  /// <summary>
  /// Every field, including any that are null, is assigned to the matching Optional of the custom
  /// request, so an add carries id, type, name, email and all notification settings together.
  /// </summary>
  protected override object GetNextContent() => new CustomCalendarAttendeeRequest()
  {
    Id									= Id,
    Type								= Type,
    Name								= Name,
    Email								= Email,
    Notification_Type_Selected_Name		= Notification_Type_Selected_Name,
    Notification_Type_Selected_Value	= Notification_Type_Selected_Value,
    Notification_Type_Sms_IsEnabled		= Notification_Type_Sms_IsEnabled,
    Notification_Type_Email_IsEnabled	= Notification_Type_Email_IsEnabled,
    Notification_Type_ClioForClients_IsEnabled  = Notification_Type_ClioForClients_IsEnabled,
    Notification_Type_ClioForCoCounsel_IsEnabled = Notification_Type_ClioForCoCounsel_IsEnabled
  };
}

/// <summary>
/// Empty base that lets all attendee variants share one type, as used by the Attendees list in
/// CalendarEntryRequest.
/// </summary>
public abstract class CalendarAttendeeRequest : RequestBase { }

public class CustomCalendarAttendeeRequest : CalendarAttendeeRequest
{
  public Optional<Nullable<bool>> Destroy { get; set; } = new();
  
  public Optional<Nullable<long>> Id { get; set; } = new();
  public Optional<CalendarAttendeeType> Type { get; set; } = new();
  
  public Optional<string?> Name { get; set; } = new();
  public Optional<string?> Email { get; set; } = new();
  public Optional<string?> Notification_Type_Selected_Name { get; set; } = new();
  public Optional<string?> Notification_Type_Selected_Value { get; set; } = new();
  public Optional<Nullable<bool>> Notification_Type_Sms_IsEnabled { get; set; } = new();
  public Optional<Nullable<bool>> Notification_Type_Email_IsEnabled { get; set; } = new();
  public Optional<Nullable<bool>> Notification_Type_ClioForClients_IsEnabled { get; set; } = new();
  public Optional<Nullable<bool>> Notification_Type_ClioForCoCounsel_IsEnabled { get; set; } = new();

  /// <summary>
  /// Dotted keys spell out the notification path, for example notification_types.sms.notify for the
  /// SMS flag. Destroy comes first under _destroy.
  /// </summary>
  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Destroy, "_destroy" )
    .AddProperty( Id, "id" )
    .AddProperty( Type, "type" )
    .AddProperty( Name, "name" )
    .AddProperty( Email, "email" )
    .AddProperty( Notification_Type_Selected_Name, "selected_notification_type.name" )
    .AddProperty( Notification_Type_Selected_Value, "selected_notification_type.value" )
    .AddProperty( Notification_Type_Sms_IsEnabled, "notification_types.sms.notify" )
    .AddProperty( Notification_Type_Email_IsEnabled, "notification_types.email.notify" )
    .AddProperty( Notification_Type_ClioForClients_IsEnabled, "notification_types.clio_for_clients.notify" )
    .AddProperty( Notification_Type_ClioForCoCounsel_IsEnabled, "notification_types.clio_for_cocounsel.notify" );
}

/// <summary>
/// Gives a named constant for the string no_notification_type.
/// </summary>
public static class NotificationTypes
{
  public static string None => "no_notification_type";
}

public class DeleteCalendarAttendeeRequest : CalendarAttendeeRequest
{
  public long Id { get; set; }

  /// <summary>
  /// Sets only Id and Destroy to true, so the custom request carries the attendee id with the
  /// _destroy flag and leaves every other field at its default new Optional.
  /// </summary>
  protected override object GetNextContent() => new CustomCalendarAttendeeRequest()
  {
    Id = Id,
    Destroy = true
  };
}

public class UpdateCalendarAttendeeRequest : CalendarAttendeeRequest
{
  public long Id { get; set; }
  public CalendarAttendeeType Type { get; set; }
  
  /// <summary>
  /// Sets only the id and the new type, so name, email and the notification fields keep their
  /// default new Optional values.
  /// </summary>
  protected override object GetNextContent() => new CustomCalendarAttendeeRequest()
  {
    Id = Id,
    Type = Type
  };
}
