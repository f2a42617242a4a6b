/*
 * Gets one API client through a browser sign-in. GetContextsAsync yields a single placeholder, so
 * the base class asks for exactly one client, and GetClientAsync passes the shard, the URL invoker
 * and a delay to the shared browser authentication helper.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Engine;
using CYNOVIA.FenviRex;
using System.Net.Http;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_Shard<Shard> Authorization_Shard
        {
            protected get;
            init;
        }

        public required Authorization_Browser Authorization_Browser
        {
            protected get;
            init;
        }

        /// <summary>
        /// The placeholder object carries no data; its only job is to make the base class call
        /// GetClientAsync once.
        /// </summary>
        protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
            => (new object[] { new object() }).ToAsyncEnumerable();

        protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
            => await AuthenticationAgentHelpers.BrowserAuthenticationAsync
            (
                AgentLogger,
                Authorization_Shard.Value,
                Authorization_Browser.UrlInvoker,
                Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
                Token
            ).DefaultAwait();
    }
}
