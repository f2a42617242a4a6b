using System;
using System.Runtime.CompilerServices;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// Represents an attendee of a <see cref="CalendarEntryJson"/>.
/// </summary>
public record CalendarAttendeeJson : JsonBase<long, CalendarAttendeeJson>
{ 
    /// <summary>
    /// The Type of this Attendee represented by <see cref="CalendarAttendeeType"/>.
    /// </summary>
    public CalendarAttendeeType Type { get; init; }
    /// <summary>
    /// Whether the Attendee is Enabled or Disabled via <see cref="bool"/>.
    /// </summary>
    public bool Enabled { get; init; }
    /// <summary>
    /// The Name of the Attendee represented in <see cref="String"/> form.
    /// </summary>
    public string? Name { get; init; } 
    /// <summary>
    /// This Email of the Attendee represented in <see cref="String"/> form.
    /// </summary>
    public string? Email { get; init; }
    
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Enabled feeds the status segment; Name and Email may be null and are passed through as
        // they are.
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Type.Add(Type)
                   .Data.Add(Name)
                   .Postfix.Add(Email)
                   .Status.IsEnabled(Enabled);
    }
}
