using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;

/// <summary>
/// A response containing a collection of calendar events.
/// </summary>
public record ResponseJson : JsonBase
{
    /// <summary>
    /// Gets the start date of the calendar events.
    /// </summary>
    public System.DateTimeOffset? StartDate { get; init; }

    /// <summary>
    /// Gets the end date of the calendar events.
    /// </summary>
    public System.DateTimeOffset? EndDate { get; init; }

    /// <summary>
    /// Gets the filters applied to the calendar events.
    /// </summary>
    public System.Collections.Immutable.ImmutableList<string> Filters { get; init; } = [];

    /// <summary>
    /// Gets the timezone of the client.
    /// </summary>
    public string? ClientTimeZone { get; init; }

    /// <summary>
    /// Gets a value indicating whether to omit recurring instances.
    /// </summary>
    public System.Boolean? OmitRecurrenceInstances { get; init; }

    /// <summary>
    /// Gets a value indicating whether to hide occurrences.
    /// </summary>
    public System.Boolean? HideOccurrences { get; init; }

    /// <summary>
    /// Gets the events collection.
    /// </summary>
    public ImmutableList<EventJson> Events { get; init; } = [];

    /// <summary>
    /// Adds StartDate and EndDate to the debugger display on top of what the base record
    /// contributes, so a response shows the date range it covers. The base call runs first, so its
    /// entries always come before the two dates, and either date may be null when the response
    /// carried none.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddRange(this.StartDate,this.EndDate);
}
