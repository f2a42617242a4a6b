/*
 * Fetches user records from the /v3/user/me path on the shard API host. It can fetch the current
 * user with no parameters, or filter with a single query parameter such as an email address or an
 * account id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace UniversalMigrator.Connectivity.HelloSign;

public class UserEndpoint : Endpoint<UserJson>
{
    #region Operators

    /// <summary>
    /// Passes no parameters, so the plain user/me path is requested.
    /// </summary>
    public Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default) => GetUserAsync(null, Token);

    protected override String GetUri(String Id)
    {
        // A lookup by id through the inherited GetAsync uses the same user/me path and puts the id
        // in an Account_Id parameter.
        var Parameters = new Dictionary<String, String>() 
        { 
            { nameof(UserJson.Account_Id), Id }
        };

        return this.ApiClient.Shard.ApiHost.AbsoluteUri("/v3/user/me", Parameters);
    }

    public Task<UserJson?> GetByEmailAsync(String Email, CancellationToken Token = default)
    {
        // Query keys come from nameof on UserJson properties, so renaming those properties changes
        // the keys that are sent.
        var Parameters = new Dictionary<String, String>()
        {
            { nameof(UserJson.Email_Address), Email }
        };

        return GetUserAsync(Parameters, Token);
    }

    protected async Task<UserJson?> GetUserAsync(IDictionary<String, String>? Parameters, CancellationToken Token = default)
    {
        var Uri = this.ApiClient.Shard.ApiHost.AbsoluteUri("/v3/user/me", Parameters);

        // The response envelope is unwrapped with FirstOrDefault<UserJson>, in the same way as the
        // inherited single-item fetch.
        return (await GetAsync<ResponseJson>(Uri, Token).DefaultAwait()).FirstOrDefault<UserJson>();
    }

    #endregion
}
