/*
 * Binds the shared query endpoint to the appointments resource, so each fetched item is read as an
 * AppointmentJson.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System.Net.Http;

/// <inheritdoc />
public class AppointmentEndpoint :
    QueryEndpoint<AppointmentJson>
{
    /// <inheritdoc />
    protected override string GetDefaultPath()
    {
        return CasePacerSchema.Resources.Appointments;
    }
}
