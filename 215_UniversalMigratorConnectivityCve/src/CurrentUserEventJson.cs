/*
 * Models an event attached to the current user, with its features, links, format and appointment
 * events, and adds the format to the base debugger display.
 */
global using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

public record CurrentUserEventJson : JsonRecord
{
    public CurrentUserEventFeaturesJson Features { get; init; }

    /// <summary>
    /// Nullable, so an absent list stays null and can be told apart from an empty array.
    /// </summary>
    public ImmutableArray<CurrentUserAppointmentEventJson> ? AppointmentEvents { get; init; }

    public string Format { get; init; }

    public CurrentUserEventLinksJson Links { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Format);
};
