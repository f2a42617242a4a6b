/*
 * Request body for calendar visibility: GetNextContent passes the optional colour and visible flag
 * to AddProperty under color and visible.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CalendarVisibilityRequest : RequestBase 
{
  public Optional<CalendarJsonColor> Color { get; set; } = new();
  public Optional<Nullable<bool>> Visible { get; set; } = new();
  
  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Color, "color" )
    .AddProperty( Visible, "visible" );
}
