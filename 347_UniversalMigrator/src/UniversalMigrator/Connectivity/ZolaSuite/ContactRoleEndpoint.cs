/*
 * Wraps the remote ContactRole resource. Listing streams the roles from one GET response. Create
 * and update send a role body by POST or PUT to the same URI. Delete appends the id to that path.
 * Each write returns the boolean the server sends back.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class ContactRoleEndpoint : Endpoint, IListEndpoint<ContactRoleJson>
{
    public async IAsyncEnumerable<ContactRoleJson> ListAsync(
        CancellationToken Token)
    {
        string uri = AbsoluteUri(nameof(ContactRole));
        ContactRoleListJson? list = await ApiClient.GetUriAsync<ContactRoleListJson>(uri, Token);
        // If the response itself is null, the ?? [] fallback leaves nothing to enumerate instead
        // of throwing.
        foreach (ContactRoleJson role in list?.MatterRoles.EmptyIfNull() ?? [])
        {
            yield return role;
        }
    }

    public async Task<bool> CreateAsync(string Name)
    {
        ContactRoleJson Role = new() { RoleInMatterName = Name };
        string uri = AbsoluteUri(nameof(ContactRole));
        return await ApiClient.GetJsonAsync<bool>(HttpMethod.Post, uri, Role);
    }

    public async Task<bool> UpdateAsync(ContactRoleJson Role)
    {
        string uri = AbsoluteUri(nameof(ContactRole));
        return await ApiClient.GetJsonAsync<bool>(HttpMethod.Put, uri, Role);
    }

    public Task<bool> DeleteAsync(ContactRoleJson? Role) =>
        DeleteAsync(Role?.RoleInMatterId);

    public async Task<bool> DeleteAsync(long? Id)
    {
        bool success = false;
        // Without an id no request is sent and false is returned, so passing a null role or one
        // lacking an id is a no-op.
        if (Id is not null)
        {
            string uri = AbsoluteUri($"{nameof(ContactRole)}/{Id}");
            success = await ApiClient.GetJsonAsync<bool>(HttpMethod.Delete, uri);
        }
        return success;
    }
}
