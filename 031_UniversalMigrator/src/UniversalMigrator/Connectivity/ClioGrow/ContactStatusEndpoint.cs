/*
 * Lists every contact status by handing the contact statuses path to the shared ListAllAsync
 * enumeration; no page walker is exposed.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class ContactStatusEndpoint : Endpoint<ContactStatusJson>
{
    public override IAsyncEnumerable<ContactStatusJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiContactStatusesPath, Token);
    }
}
