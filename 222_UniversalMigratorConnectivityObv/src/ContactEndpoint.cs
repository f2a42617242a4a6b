namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/contact/{clientId} </c> endpoint.
/// </summary>
public class ContactEndpoint : Endpoint<ContactJson>, IGetItemEndpoint<ContactJson>
{
    /// <summary>
    /// Contact id appended to the path as is.
    /// </summary>
    public required string Id { get; init; }

    /// <summary>
    /// Fetches the single contact whose id is Id.
    /// </summary>
    public Task<ContactJson?> GetAsync(CancellationToken Token = new())
    {
        return GetJsonAsync<ContactJson>("rest/contact/" + Id, null, Token);
    }
}
