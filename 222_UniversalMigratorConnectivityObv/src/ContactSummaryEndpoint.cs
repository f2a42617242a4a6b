/*
 * Lists contact summaries in a single call, with one fixed query parameter.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact-summary </c> endpoint.
/// </summary>
public class ContactSummaryEndpoint : Endpoint<ContactSummaryJson>,
    IGetAllEndpoint<ContactSummaryJson>
{
    public Task<ImmutableArray<ContactSummaryJson>?> ListAsync(
        CancellationToken Token = new())
    {
        // allDisabledClientData is always sent as the text true, and callers cannot change it.
        return GetListAsync<ContactSummaryJson>("rest/contact-summary",
            [("allDisabledClientData", "true")], Token);
    }
}
