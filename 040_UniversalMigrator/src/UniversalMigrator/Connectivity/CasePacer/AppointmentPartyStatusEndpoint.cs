/*
 * Binds the shared query endpoint to the appointment party statuses resource, so each item is read
 * as an AppointmentPartyStatusJson.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System.Net.Http;

/// <inheritdoc />
public class AppointmentPartyStatusEndpoint :
    QueryEndpoint<AppointmentPartyStatusJson>
{
    /// <inheritdoc />
    protected override string GetDefaultPath()
    {
        return CasePacerSchema.Resources.AppointmentPartyStatuses;
    }
}
