/*
 * Turns each configured access token string into a Dropbox API client: the tokens are enumerated
 * as contexts, and each one is then passed to GetClientAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Agents;

public class AccessTokenAuthenticationAgent :
    AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_AccessTokens<string> Authorization_AccessTokens { protected get; init; }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) =>
        Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// The token string becomes Access_Token of a new ApiClientToken, and the client is built for
    /// the UniversalMigrator_User application.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token) =>
        await ApiClient.FromAccessTokenAsync(
            Applications.UniversalMigrator_User,
            new ApiClientToken { Access_Token = Context },
            Token).DefaultAwait();
}
