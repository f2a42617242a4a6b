/*
 * Retrieves platform users and works out which of them is signed in. GetTokenUserAsync reads the
 * userinfo address from the authentication's well-known configuration and fetches the token's
 * claims. GetAllAsync lists all users. GetCurrentUserAsync calls both, one after the other, and
 * picks the user whose Id equals the token's Sub.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public class UserEndpoint
        : Endpoint<UserJson>,
            IGetAllEndpoint<UserJson>
    {
        public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
        {
            var TokenUser = await this.GetTokenUserAsync(Token).DefaultAwait();
            var Users = await this.GetAllAsync(Token).DefaultAwait();

            // FirstOrDefault gives null when no listed user's Id equals the Sub; if several match,
            // only the first is returned.
            return Users.EmptyIfNull()
                .Where(x => x.Id == TokenUser?.Sub)
                .FirstOrDefault();
        }

        public async Task<ImmutableArray<UserJson>?> GetAllAsync(
            CancellationToken Token = default
        )
        {
            var Uri = this.ApiClient.Shard.WebHost.AbsoluteUri("/DocuWare/Platform/Settings/Users");
            // Unlike groups and roles, this response carries its users in the User property of
            // UserListResponseJson, not in Item.
            return (
                await this.AcceptJsonAsync<UserListResponseJson>(
                        this.ApiClient.DefaultSender,
                        this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).AcceptJson(),
                        Token
                    )
                    .DefaultAwait()
            )?.User;
        }

        public async Task<TokenUserJson?> GetTokenUserAsync(CancellationToken Token = default)
        {
            TokenUserJson? ret = null;
            string? UserInfo_Endpoint = (
                await this.ApiClient.Authentication.GetWellKnownConfigurationAsync(Token).DefaultAwait()
            )
                ?.UserInfo_Endpoint;

            // With no configuration or a blank userinfo address, no request is sent and null is
            // returned.
            if (UserInfo_Endpoint.IsNotBlank())
                ret = await this.AcceptJsonAsync<TokenUserJson>(
                        this.ApiClient.DefaultSender,
                        this.ApiClient.AuthenticatedBuilder.HttpGet()
                            .Uri(UserInfo_Endpoint)
                            .AcceptJson(),
                        Token
                    )
                    .DefaultAwait();
            return ret;
        }
    }
}
