/*
 * Signs a user in with a user name and password through Authenticator.AuthenticateAsync, passing
 * null as its third argument, and returns the resulting ApiClient.
 */
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> UserAuthenticationAsync(string UserName, string Password, CancellationToken Token)
	{
		ApiClient? Results = await Authenticator.AuthenticateAsync(UserName, Password, null, Token).DefaultAwait();

		return Results!;
	}
}
