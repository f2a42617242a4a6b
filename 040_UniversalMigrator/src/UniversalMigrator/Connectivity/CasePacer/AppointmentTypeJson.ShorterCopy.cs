/*
 * A CasePacer appointment type as read from the API. Id overrides the base property and forwards
 * to it, with its JSON key fixed by nameof to "Id". Name and Modified carry no key attribute. The
 * debugger display adds the name to the base entries.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static UniversalMigrator.Connectivity.CasePacer.CasePacerSchema;

/// <summary></summary>
public record AppointmentTypeJson :
    JsonRecord<long>,
    IModified
{
    /// <summary></summary>
    [JsonPropertyName(nameof(AppointmentTypeJson.Id))]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    /// <summary></summary>
    public string? Name { get; init; }

    /// <summary></summary>
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);
    }
}
