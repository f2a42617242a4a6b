/*
 * Fetches the appointment-type users list in one JSON request to the appointment type users path
 * and streams each user from the returned container, with no paging.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class AppointmentTypeUserEndpoint : Endpoint<AppointmentTypeUserJson>
{
    public override async IAsyncEnumerable<AppointmentTypeUserJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        var Response1 = await GetJsonAsync<AppointmentTypeUserContainerJson>(Constants.V2ApiAppointmentTypeUsersPath, Token);

        // A null response or a null Users collection yields an empty sequence instead of throwing.
        foreach (var User1 in Response1?.Users.EmptyIfNull() ?? [])
        {
            yield return User1;
        }
    }
}
