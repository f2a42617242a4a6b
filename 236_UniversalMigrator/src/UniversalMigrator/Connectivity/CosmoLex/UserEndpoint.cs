/*
 * Serves users by numeric id and resolves the signed-in user: it fetches the record at
 * AWSCIDENTITYHEADER, matches its UserGlobalId against the full user query, and reloads the
 * matching user by its local id.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class UserEndpoint : Endpoint<long, UserJson>
{
    protected override string GetPageFragment()
    {
        return SQ;
    }
    
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token =
        default)
    {
        UserJson? ret = default;
        
        UserJson? User = await GetItemInternalAsync(
            AWSCIDENTITYHEADER, Token
        ).DefaultAwait();
        
        string? GlobalId = User?.UserGlobalId;
        if (GlobalId is not null && GlobalId.IsNotBlank())
        {
            // Every user is loaded into memory before filtering; if none matches, LocalId is null
            // and the method returns null.
            long? LocalId = (await GetQueryAsync()
               .ToListAsync(Token)
               .DefaultAwait())
               .Where(x => x.UserGlobalId == GlobalId)
               .FirstOrDefault()?.Id;
            if (LocalId.HasValue)
            {
                ret = await GetItemAsync(LocalId.Value, Token).DefaultAwait();
            }
        }
        
        return ret;
    }
}
