/*
 * Request body for a calendar: GetNextContent hands the optional colour, name, source and
 * visibility to AddProperty in that order, under keys of the same names.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class CalendarRequest : RequestBase
{
  public Optional<CalendarJsonColor> Color { get; set; } = new();
  public Optional<string?> Name { get; set; } = new();
  public Optional<string?> Source { get; set; } = new();
  public Optional<Nullable<bool>> Visible { get; set; } = new();
  
  protected override object GetNextContent() => new ExpandoObject()
    .AddProperty( Color, "color" )
    .AddProperty( Name, "name" )
    .AddProperty( Source, "source" )
    .AddProperty( Visible, "visible" );
}
