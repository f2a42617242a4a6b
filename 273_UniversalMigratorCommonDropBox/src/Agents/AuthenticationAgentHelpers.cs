/*
 * Turns an Application into an ApiClient in one of two ways: a browser login served by a temporary
 * AuthenticationQueue host, or a supplied access token. Both return null when App is null, and the
 * token path also returns null when the token is blank.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.DropBox.Agents
{
	public static class AuthenticationAgentHelpers
	{
		public static async Task<ApiClient> BrowserAuthenticationAsync ( Framework.ILogger Logger , Application App , UrlInvoker UrlInvoker , TimeSpan Delay , CancellationToken Token )
		{
			ApiClient Client = null;
			if ( App is not null )
			{
				Logger.BotClickerAuthentication_Launched ();
				var Service = new AuthenticationQueue ( Logger , new ApplicationHolder<Application> ( App ) );
				await Service.TryStartHostAsync ();
				Task<ApiClient> CompleteTask;
				try
				{
					await Service.RequestLoginAsync ( App , UrlInvoker );
					var SafeDelayTask = SafeDelay.DelayAsync ( Delay , Token );
					CompleteTask = Task.Run ( ( ) => Service.AcceptOneAsync ( true ) );
					// Races the delay against the login acceptance, so the wait ends at whichever
					// finishes first, or on cancellation.
					await new Task[] { SafeDelayTask , CompleteTask }.WhenAnyAsync ( Token );
				}
				finally
				{
					await Service.StopHostAsync ();
				}
				// The client comes only from the login task, which is awaited after the host has
				// been stopped.
				Client = await CompleteTask;
			}
			return Client;
		}
		public static async Task<ApiClient> AccessTokenAuthenticationAsync ( Framework.ILogger Logger , Application App , string AccessToken , CancellationToken Token )
		{
			ApiClient Client = null;
			if ( App is not null && AccessToken.IsNotBlank () )
			{
				var Token_Instance = new ApiClientToken ()
				{
					Access_Token = AccessToken
				};
				Client = await ApiClient.FromAccessTokenAsync ( App , Token_Instance , Token );
			}
			return Client;
		}
	}
}
