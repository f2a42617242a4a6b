/*
 * Describes one appointment event type read from JSON. The key arrives under
 * AppointmentEventTypeId and sits beside the type's name and its Modified timestamp. The debugger
 * display adds the name to whatever the base record builds.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static UniversalMigrator.Connectivity.CasePacer.CasePacerSchema;

/// <summary></summary>
public record AppointmentEventType1Json :
    JsonRecord<long>,
    IModified
{
    /// <summary></summary>
    [JsonPropertyName("AppointmentEventTypeId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    /// <summary></summary>
    public string? AppointmentEventTypeName { get; init; }

    /// <summary></summary>
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.AppointmentEventTypeName);
    }
}
