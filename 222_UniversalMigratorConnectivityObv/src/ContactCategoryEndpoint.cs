using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact-category </c> endpoint.
/// </summary>
public class ContactCategoryEndpoint : Endpoint<ClientGroupJson>,
    IGetAllEndpoint<ClientGroupJson>
{
    /// <summary>
    /// Fetches every contact category, read as client groups, in one request.
    /// </summary>
    public Task<ImmutableArray<ClientGroupJson>?> ListAsync(
        CancellationToken Token = new())
    {
        return GetListAsync<ClientGroupJson>("rest/contact-category", null, Token);
    }
}
