using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact/matter/{contactId} </c> endpoint.
/// </summary>
public class MatterEndpoint : ContactSubEndpoint<MatterJson>, IGetAllEndpoint<MatterJson>
{
    /// <summary>
    /// Lists the matters of the contact set by ContactId, in one request.
    /// </summary>
    public Task<ImmutableArray<MatterJson>?> ListAsync(
        CancellationToken Token = new())
    {
        return GetListAsync<MatterJson>("rest/contact/matter/" + ContactId, null, Token);
    }
}
