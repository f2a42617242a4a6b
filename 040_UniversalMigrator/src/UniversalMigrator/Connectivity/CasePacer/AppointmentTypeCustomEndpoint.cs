/*
 * Binds the shared query endpoint to the appointment custom types resource, so each item is read
 * as an AppointmentTypeCustomJson.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System.Net.Http;

/// <inheritdoc />
public class AppointmentTypeCustomEndpoint :
    QueryEndpoint<AppointmentTypeCustomJson>
{
    /// <inheritdoc />
    protected override string GetDefaultPath()
    {
        return CasePacerSchema.Resources.AppointmentCustomTypes;
    }
}
