/*
 * Calendar record built on JsonBase with long and CalendarForeignKeysJson as type arguments,
 * holding init-only name, plugin and sync fields.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public record CalendarJson : JsonBase<long, CalendarForeignKeysJson>
{
    public string Name
    {
        get; init;
    }
    public string Plugin
    {
        get; init;
    }
    public string SyncStatus
    {
        get; init;
    }
    /// <summary>
    /// May be null and is read through NullableDateTimeOffsetParseJsonConverter.
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? SyncTimestamp
    {
        get; init;
    }
}
