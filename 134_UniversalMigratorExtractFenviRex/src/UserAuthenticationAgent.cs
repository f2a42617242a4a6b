using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Represents an authentication agent that retrieves FenviRex authentication information based on an FenviRex user username and password.
/// </summary>
internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	/// <summary>
	/// The authorization users value to use for requests.
	/// </summary>
	public required Authorization_Users Authorization_Users
	{
		protected get; init;
	}

	/// <summary>
	/// The authorization account id value to use for requests.
	/// </summary>
	public required Authorization_AccountId Authorization_AccountId
	{
		protected get; init;
	}

	/// <summary>
	/// Returns the authorization contexts queried by this authentication agent.
	/// </summary>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// An asynchronous enumerable of contexts corresponding to authorization instances.
	/// </returns>
	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
	{
		// Each configured user account becomes one context; cancellation ends the sequence instead
		// of throwing.
		return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	/// <summary>
	/// Returns the authenticated API client for the given context.
	/// </summary>
	/// <param name="Context">
	/// The context for which to retrieve the authenticated API client.
	/// </param>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// The authenticated API client.
	/// </returns>
	protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
	{
		// All user accounts sign in under the same configured account id.
		return AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Authorization_AccountId.Value, Token);
	}
}
