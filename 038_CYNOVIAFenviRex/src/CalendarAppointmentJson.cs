/*
 * Holds one calendar appointment read or written with System.Text.Json, built on JsonBase with
 * long and CalendarAppointmentForeignKeysJson as type arguments. Every property is init-only, so
 * it is set through object initializers, deserialization or with-expressions and is not changed
 * afterwards.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public record CalendarAppointmentJson : JsonBase<long, CalendarAppointmentForeignKeysJson>
{
    public string Title
    {
        get; init;
    }
    public string Description
    {
        get; init;
    }
    public string SyncStatus
    {
        get; init;
    }
    /// <summary>
    /// IsPrivate and IsAllDay skip the default bool handling and go through BoolJsonConverter_TF
    /// instead.
    /// </summary>
    [JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool IsPrivate
    {
        get; init;
    }
    [JsonConverter(typeof(BoolJsonConverter_TF))]
    public bool IsAllDay
    {
        get; init;
    }
    public string Location
    {
        get; init;
    }
    public CalendarAppointmentJsonStatus Status
    {
        get; init;
    }
    public string UniqueIdentifier
    {
        get; init;
    }
    public string PluginIdentifier
    {
        get; init;
    }
    public long Sequence
    {
        get; init;
    }
    public string OverrideColor
    {
        get; init;
    }
    /// <summary>
    /// Both timestamps may be null and use NullableDateTimeOffsetParseJsonConverter in place of the
    /// built-in DateTimeOffset converter.
    /// </summary>
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? StartTimestamp
    {
        get; init;
    }
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? EndTimestamp
    {
        get; init;
    }
}
