/*
 * Describes one appointment as read from JSON, keyed by AppointmentId. It carries nullable links
 * to its type, custom type, event type, event subtype, user and lawsuit. The JSON names
 * AppointmentCustomTypeId, AppointmentEventTypeId and AppointmentEventSubTypeId map onto
 * properties named after the local record types they point to. The subject, location, start,
 * duration and Modified timestamp are read as given, and the debugger display appends the subject.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static UniversalMigrator.Connectivity.CasePacer.CasePacerSchema;

/// <summary></summary>
public record AppointmentJson :
    JsonRecord<long>,
    IModified
{
    readonly long? _AppointmentTypeId;

    /// <summary></summary>
    [JsonPropertyName("AppointmentId")]
    public override long Id
    {
        // Id is overridden only to attach the AppointmentId JSON name; the value itself is stored
        // in the base record.
        get => base.Id;
        init => base.Id = value;
    }

    /// <summary></summary>
    [JsonPropertyName("AppointmentTypeId")]
    public long? AppointmentTypeId
    {
        // This stays null when the response has no AppointmentTypeId.
        get => this._AppointmentTypeId;
        init
        {
            this._AppointmentTypeId = value;
        }
    }

    /// <summary></summary>
    [JsonPropertyName("AppointmentCustomTypeId")]
    public long? AppointmentTypeCustomId { get; init; }

    /// <summary></summary>
    [JsonPropertyName("AppointmentEventTypeId")]
    public long? AppointmentEventType1Id { get; init; }

    /// <summary></summary>
    [JsonPropertyName("AppointmentEventSubTypeId")]
    public long? AppointmentEventType2Id { get; init; }
    
    /// <summary></summary>
    public long? UserId { get; init; }

    /// <summary></summary>
    public long? LawSuitId { get; init; }

    /// <summary></summary>
    public string? Subject { get; init; }

    /// <summary></summary>
    public string? Location { get; init; }

    /// <summary></summary>
    public DateTimeOffset? StartDate { get; init; }

    /// <summary></summary>
    public string? StartTime { get; init; }

    /// <summary></summary>
    public double? DurationInMinutes { get; init; }

    /// <summary></summary>
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);
    }
}
