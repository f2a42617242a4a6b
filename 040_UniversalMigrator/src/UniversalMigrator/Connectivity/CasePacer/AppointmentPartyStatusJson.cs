/*
 * Describes one appointment party status read from JSON, keyed by AppointmentPartyStatusId. The
 * status name is read directly into AppointmentPartyStatusType rather than kept as a string.
 * Unlike the sibling records, its debugger display adds nothing beyond what the base record
 * builds.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static UniversalMigrator.Connectivity.CasePacer.CasePacerSchema;

/// <summary></summary>
public record AppointmentPartyStatusJson :
    JsonRecord<long>,
    IModified
{
    /// <summary>
    /// This field is not declared nullable, so a missing name leaves it at its type's default
    /// value.
    /// </summary>
    readonly AppointmentPartyStatusType _AppointmentPartyStatusName;

    /// <summary></summary>
    [JsonPropertyName("AppointmentPartyStatusId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    /// <summary></summary>
    public AppointmentPartyStatusType AppointmentPartyStatusName
    {
        get => this._AppointmentPartyStatusName;
        init
        {
            this._AppointmentPartyStatusName = value;
        }
    }

    /// <summary></summary>
    public DateTimeOffset? Modified { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
