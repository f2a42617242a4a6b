namespace UniversalMigrator.Connectivity.ZenleVik;

using System;
using System.Collections.Immutable;

/// <summary>JSON body of a ZenleVik v1 calendar entry record.</summary>
public record CalendarEntryJson : JsonBase<long>
{
    /// <summary>Calendar entry name/title.</summary>
    public string? Name { get; init; }

    /// <summary>Calendar entry description.</summary>
    public string? Description { get; init; }

    /// <summary>Start date/time.</summary>
    public DateTimeOffset? Start { get; init; }

    /// <summary>End date/time.</summary>
    public DateTimeOffset? End { get; init; }

    /// <summary>Whether the entry is an all-day event.</summary>
    public bool All_Day { get; init; }

    /// <summary>Whether the entry is private.</summary>
    public bool Private { get; init; }

    /// <summary>Referenced location office.</summary>
    public IdReferenceJson<long, OfficeJson>? Location { get; init; }

    /// <summary>Referenced case/matter.</summary>
    public IdReferenceJson<long, MatterJson>? Case { get; init; }

    /// <summary>Referenced staff/users.</summary>
    public ImmutableArray<IdReferenceJson<long, UserJson>>? Staff { get; init; }

    /// <summary>Event type.</summary>
    public string? Event_Type { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
