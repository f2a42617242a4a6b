/*
 * Builds FenviRex API clients from stored user accounts. GetContextsAsync yields every account in
 * Authorization_Users as a context, with cancellation applied through WithGracefulCancellation.
 * GetClientAsync signs one account in with its user name and password under the configured account
 * id.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class UserAuthenticationAgent
        : AuthenticationAgentBase
        <
            Authorization_UserAccount,
            ApiClient,
            Include_All,
            NoAgentArgs
        >
    {
        public required Authorization_Users Authorization_Users { protected get; init; }

        public required Authorization_AccountId Authorization_AccountId { protected get; init; }

        protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
            => Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        /// <summary>
        /// The helper's task is returned directly rather than awaited, and no logger is passed
        /// here.
        /// </summary>
        protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
            => AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Authorization_AccountId.Value, Token);
    }
}
