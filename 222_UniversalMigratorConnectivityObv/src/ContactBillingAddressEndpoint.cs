/*
 * Lists the billing addresses of one contact, using the inherited ContactId as the last segment of
 * the request path.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact/billing-address/{contactId} </c> endpoint.
/// </summary>
public class ContactBillingAddressEndpoint
    : ContactSubEndpoint<ContactBillingAddressJson>, IGetAllEndpoint<ContactBillingAddressJson>
{
    public Task<ImmutableArray<ContactBillingAddressJson>?> ListAsync(
        CancellationToken Token = new())
    {
        // The contact ID is joined onto the path by plain concatenation, and no query parameters
        // are sent.
        return GetListAsync<ContactBillingAddressJson>("rest/contact/billing-address/" + ContactId,
            null, Token);
    }
}
