/*
 * Binds the shared query endpoint to the appointment types resource, so each item is read as an
 * AppointmentTypeJson.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System.Net.Http;

/// <inheritdoc />
public class AppointmentTypeEndpoint :
    QueryEndpoint<AppointmentTypeJson>
{
    /// <inheritdoc />
    protected override string GetDefaultPath()
    {
        return CasePacerSchema.Resources.AppointmentTypes;
    }
}
