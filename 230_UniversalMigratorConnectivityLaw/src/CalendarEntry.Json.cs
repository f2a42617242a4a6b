/*
 * Describes one calendar entry as an immutable JSON record. It holds text fields, start and end
 * times, nullable ids linking it to a calendar, calendar owner, matter and team, lists of contact
 * and member ids, and embedded tags. Values are stored once through init accessors, and dates and
 * tags go through their own converters. The debugger display shows the title after the base
 * details.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record CalendarEntryJson
    : JsonBase<long>
{
    private readonly string? _title;
    private readonly string? _description;
    private readonly string? _location;
    private readonly DateTimeOffset? _start;
    private readonly DateTimeOffset? _end;
    private readonly long? _teamId;
    private readonly string? _uuid;
    /// <summary>
    /// Unlike the completion flag this one is not nullable, so an entry whose JSON lacks the value
    /// reads as not deleted.
    /// </summary>
    private readonly bool _isDeleted;
    private readonly long? _createdBy;
    private readonly long? _calendarId;
    private readonly long? _calendarOwnerId;
    private readonly long? _matterId;
    /// <summary>
    /// Nullable, so a missing value stays distinguishable from an explicit false.
    /// </summary>
    private readonly bool? _isCompleted;
    /// <summary>
    /// Both id lists are nullable: null means the list was absent, which differs from an empty
    /// array.
    /// </summary>
    private readonly ImmutableArray<long>? _contactIds;
    private readonly ImmutableArray<long>? _memberIds;
    private readonly ImmutableArray<TagJson>? _tags;

    public string? Title
    {
        get => _title;
        init => _title = value;
    }

    public string? Description
    {
        get => _description;
        init => _description = value;
    }

    public string? Location
    {
        get => _location;
        init => _location = value;
    }

    [JsonConverter( typeof( NullableDateTimeOffsetParseJsonConverter ) )]
    public DateTimeOffset? Start
    {
        get => _start;
        init => _start = value;
    }

    [JsonConverter( typeof( NullableDateTimeOffsetParseJsonConverter ) )]
    public DateTimeOffset? End
    {
        get => _end;
        init => _end = value;
    }

    public long? Team_id
    {
        get => _teamId;
        init => _teamId = value;
    }

    public string? Uuid
    {
        get => _uuid;
        init => _uuid = value;
    }

    public bool Is_Deleted
    {
        get => _isDeleted;
        init => _isDeleted = value;
    }

    public long? Created_By
    {
        get => _createdBy;
        init => _createdBy = value;
    }

    public long? Calendar_Id
    {
        get => _calendarId;
        init => _calendarId = value;
    }

    public long? Calendar_Owner_Id
    {
        get => _calendarOwnerId;
        init => _calendarOwnerId = value;
    }

    public long? Matter_Id
    {
        get => _matterId;
        init => _matterId = value;
    }

    public bool? Is_Completed
    {
        get => _isCompleted;
        init => _isCompleted = value;
    }

    public ImmutableArray<long>? Contact_Ids
    {
        get => _contactIds;
        init => _contactIds = value;
    }

    public ImmutableArray<long>? Member_Ids
    {
        get => _memberIds;
        init => _memberIds = value;
    }

    /// <summary>
    /// Tags are read through the embedded converter parameterised with the API client serializer,
    /// unlike the id lists, which get default handling.
    /// </summary>
    [JsonConverter( typeof( EmbeddedJsonConverter<ApiClientSerializer> ) )]
    public ImmutableArray<TagJson>? Tags
    {
        get => _tags;
        init => _tags = value;
    }

    /// <summary>
    /// The title may be null and is added unchanged after the base details.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Title );
}
