/*
 * Request body for a calendar entry event type: GetNextContent passes the optional colour and name
 * to AddProperty under color and name.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CalendarEntryEventTypeRequest : RequestBase
{
  public Optional<CalendarJsonColor> Color { get; set; } = new();
  public Optional<string?> Name { get; set; } = new();

  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Color, "color" )
    .AddProperty( Name, "name" );
}
