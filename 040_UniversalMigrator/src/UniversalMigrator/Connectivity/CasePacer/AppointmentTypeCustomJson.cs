/*
 * Describes one custom appointment type read from JSON. Unlike the other records, its key is read
 * from a field literally named Id, through nameof. It carries a name and a Modified timestamp, and
 * its debugger display appends the name.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static UniversalMigrator.Connectivity.CasePacer.CasePacerSchema;

/// <summary></summary>
public record AppointmentTypeCustomJson :
    JsonRecord<long>,
    IModified
{
    /// <summary></summary>
    [JsonPropertyName(nameof(AppointmentTypeCustomJson.Id))]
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
