/*
 * Query endpoint for users that can also resolve the signed-in user. GetMeAsync sends an
 * authenticated GET to the shard's API host and parses a MeJson. GetCurrentUserAsync then passes
 * that Id to the inherited GetAsync to fetch the full UserJson.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public class UserEndpoint : QueryEndpoint<UserJson>
    {
        /// <inheritdoc />
        protected override string GetDefaultPath()
            => a.q.mg();

        /// <summary>
        /// Returns the current user, if any
        /// </summary>
        public async Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
        {
            UserJson ret = null;
            // When GetMeAsync yields null or a null Id, no second request is sent and the method
            // returns null.
            if (await this.GetMeAsync(Token).DefaultAwait() is { Id: { } id })
            {
                ret = await this.GetAsync(id, Token).DefaultAwait();
            }

            return ret;
        }

        /// <summary>
        /// Gets the details of the currently signed in user
        /// </summary>
        public async Task<MeJson> GetMeAsync(CancellationToken Token = default)
        {
            var url = this.ApiClient.Shard.ApiHost.AbsoluteUri(a.q.tg());
            var req = this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(url);
            return await this.AcceptJsonAsync<MeJson>(this.ApiClient.DefaultSender, req, Token).DefaultAwait();
        }
    }
}
