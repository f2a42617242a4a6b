/*
 * Two immutable records: a named field with a position and optional values, and an event type with
 * its kind, display and booking settings, policy, memberships and custom field definitions. Each
 * extends its base's debugger display with its own details.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// Derives from DisplayRecord rather than JsonBase&lt;long&gt;, unlike the other records here.
/// </summary>
public record EventJsonField()
    : DisplayRecord
{
    public string Name { get; init; }
    public long Position { get; init; }
    public ImmutableArray<string>? Values { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
}

public record EventJsonType()
    : JsonBase<long>
{
    public string Name { get; init; }
    public string Kind { get; init; }
    public string Type { get; init; }
    public string Color { get; init; }
    public bool Lock_Timezone_Enabled { get; init; }
    public bool High_Priority { get; init; }
    public bool Deleted { get; init; }
    public string Booking_Method { get; init; }
    public string Booking_Url { get; init; }
    public string Edit_Path { get; init; }
    public EventJsonPolicy Policy { get; init; }
    public bool Is_Collective_Adhoc { get; init; }
    public bool Has_Sms_Notification { get; init; }
    public ImmutableArray<EventJsonMembership>? Memberships { get; init; }
    public ImmutableArray<CustomFieldDefinitionJson>? Custom_Fields { get; init; }
    public ImmutableArray<object>? Access_Grants { get; init; }

    /// <summary>
    /// Kind and Type go into the type section together as one collection, and Deleted sets the
    /// deleted status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add([Kind, Type])
            .Data.Add(Name)
            .Status.IsDeleted(Deleted);
}
