/*
 * Binds the shared query endpoint to the appointment events resource, so each item is read as an
 * AppointmentEventType1Json.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System.Net.Http;

/// <inheritdoc />
public class AppointmentEventType1Endpoint :
    QueryEndpoint<AppointmentEventType1Json>
{
    /// <inheritdoc />
    protected override string GetDefaultPath()
    {
        return CasePacerSchema.Resources.AppointmentEvents;
    }
}
