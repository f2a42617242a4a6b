/*
 * Lists the phone numbers of one contact, using the inherited ContactId as the last segment of the
 * request path.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact/phone-number/{contactId} </c> endpoint.
/// </summary>
public class ContactPhoneNumberEndpoint
    : ContactSubEndpoint<ContactPhoneNumberJson>, IGetAllEndpoint<ContactPhoneNumberJson>
{
    public Task<ImmutableArray<ContactPhoneNumberJson>?> ListAsync(
        CancellationToken Token = new())
    {
        // The contact ID is joined onto the path by plain concatenation, and no query parameters
        // are sent.
        return GetListAsync<ContactPhoneNumberJson>("rest/contact/phone-number/" + ContactId,
            null, Token);
    }
}
