/*
 * Lists the email addresses of one contact, using the inherited ContactId as the last segment of
 * the request path.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact/email-address/{contactId} </c> endpoint.
/// </summary>
public class ContactEmailAddressEndpoint
    : ContactSubEndpoint<ContactEmailAddressJson>, IGetAllEndpoint<ContactEmailAddressJson>
{
    public Task<ImmutableArray<ContactEmailAddressJson>?> ListAsync(
        CancellationToken Token = new())
    {
        // The contact ID is joined onto the path by plain concatenation, and no query parameters
        // are sent.
        return GetListAsync<ContactEmailAddressJson>("rest/contact/email-address/" + ContactId,
            null, Token);
    }
}
