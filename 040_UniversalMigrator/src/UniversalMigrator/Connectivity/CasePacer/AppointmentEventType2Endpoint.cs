/*
 * Binds the shared query endpoint to the appointment event subtypes resource, so each item is read
 * as an AppointmentEventType2Json.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System.Net.Http;

/// <inheritdoc />
public class AppointmentEventType2Endpoint :
    QueryEndpoint<AppointmentEventType2Json>
{
    /// <inheritdoc />
    protected override string GetDefaultPath()
    {
        return CasePacerSchema.Resources.AppointmentEventSubTypes;
    }
}
