/*
 * Describes one calendar as an immutable record read from JSON. Each value sits in a private field
 * that its init accessor sets once, and the two timestamps pass through a custom converter. The
 * debugger display adds the name after the base record's own details.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record CalendarJson
    : JsonBase<long>
{
    private readonly long? _userId;
    private readonly string? _name;
    private readonly string? _description;
    private readonly string? _uuid;
    private readonly DateTimeOffset? _createdAt;
    private readonly DateTimeOffset? _updatedAt;

    public long? User_Id
    {
        get => _userId;
        init => _userId = value;
    }

    public string? Name
    {
        get => _name;
        init => _name = value;
    }

    public string? Description
    {
        get => _description;
        init => _description = value;
    }

    public string? Uuid
    {
        get => _uuid;
        init => _uuid = value;
    }

    /// <summary>
    /// Nullable, so a timestamp that is absent from the JSON leaves the field null rather than a
    /// default date.
    /// </summary>
    [JsonConverter( typeof( NullableDateTimeOffsetParseJsonConverter ) )]
    public DateTimeOffset? Created_At
    {
        get => _createdAt;
        init => _createdAt = value;
    }

    [JsonConverter( typeof( NullableDateTimeOffsetParseJsonConverter ) )]
    public DateTimeOffset? Updated_At
    {
        get => _updatedAt;
        init => _updatedAt = value;
    }

    /// <summary>
    /// Name may be null; it is added unchanged after whatever the base builder already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Name );
}
