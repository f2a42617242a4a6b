/*
 * Describes one appointment event subtype read from JSON, keyed by AppointmentEventSubTypeId. It
 * links to its parent event type through the JSON field EventTypeId, which is exposed as
 * AppointmentEventType1Id. The debugger display appends the subtype name to the base record's
 * output.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static UniversalMigrator.Connectivity.CasePacer.CasePacerSchema;

/// <summary></summary>
public record AppointmentEventType2Json :
    JsonRecord<long>,
    IModified
{
    readonly long? _AppointmentEventType1Id;

    /// <summary></summary>
    [JsonPropertyName("AppointmentEventSubTypeId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    /// <summary></summary>
    [JsonPropertyName("EventTypeId")]
    public long? AppointmentEventType1Id
    {
        // The backing field is nullable, so this stays null when the JSON omits EventTypeId or
        // sends null.
        get => this._AppointmentEventType1Id;
        init
        {
            this._AppointmentEventType1Id = value;
        }
    }

    /// <summary></summary>
    public string? AppointmentEventSubTypeName { get; init; }

    /// <summary></summary>
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.AppointmentEventSubTypeName);
    }
}
