using System.Buffers;

using Framework;

using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Common.AmazonS3.Agents
{
	/// <summary>
	/// Entry points that turn a long-term key pair or temporary session credentials into an
	/// ApiClient for one shard; every path ends in UserAuthenticationAsync.
	/// </summary>
	public static class AuthenticationAgentHelpers
	{
		/// <summary>
		/// Authenticates with an api using the shard and the key and secret contained in the
		/// provided <see cref="AccessTokenJson"/>. This method assumes the caller is properly
		/// authorized to access the api.
		/// </summary>
		/// <param name="Logger"> The logger for this operation. </param>
		/// <param name="Shard"> The shard region. </param>
		/// <param name="AccessToken"> The user's <see cref="AccessTokenJson"/>. </param>
		/// <returns> The authenticated <see cref="ApiClient"/> or <see langword="null"/> if unauthorized. </returns>
		/// <exception cref="Exception"> When there was an issue authenticating with the api. </exception>
		public static Task<ApiClient?> AccessTokenAuthenticationAsync(
			ILogger Logger,
			Amazon.RegionEndpoint Shard,
			AccessTokenJson? AccessToken,
			CancellationToken Token = default)
			=> AccessTokenAuthenticationAsync(Logger, Shard, AccessToken?.Key, AccessToken?.Secret, Token);

		/// <summary>
		/// Authenticates with an api using the shard and the provided key and secret.
		/// This method assumes the caller is properly authorized to access the api.
		/// </summary>
		/// <param name="Logger"> The logger for this operation. </param>
		/// <param name="Shard"> The shard region. </param>
		/// <param name="Key"> The user's access key. </param>
		/// <param name="Secret"> The user's secret key. </param>
		/// <returns> The authenticated <see cref="ApiClient"/> or <see langword="null"/> if unauthorized. </returns>
		/// <exception cref="Exception"> When there was an issue authenticating with the api. </exception>
		public static async Task<ApiClient?> AccessTokenAuthenticationAsync(
			ILogger Logger,
			Amazon.RegionEndpoint Shard,
			string? Key,
			string? Secret,
			CancellationToken Token = default)
		{
			ApiClient? apiClient = null;
			// A null or blank key or secret skips sign-in and returns null rather than throwing,
			// so callers must treat null as "no usable credentials".
			if (Key.IsNotBlank() && Secret.IsNotBlank())
			{
				// Long-term credentials: only the key pair is sent, with no session token.
				var user = new Amazon.Runtime.BasicAWSCredentials(Key, Secret);
				apiClient = await UserAuthenticationAsync(
					Logger,
					Shard,
					user,
					Token
					).DefaultAwait();
			}
			return apiClient;
		}

		/// <summary>
		/// Authenticates with an api using the shard and the key, secret and session token contained in the
		/// provided <see cref="SessionTokenJson"/>. This method assumes the caller is properly
		/// authorized to access the api.
		/// </summary>
		/// <param name="Logger"> The logger for this operation. </param>
		/// <param name="Shard"> The shard region. </param>
		/// <param name="SessionToken"> The user's <see cref="SessionTokenJson"/>. </param>
		/// <returns> The authenticated <see cref="ApiClient"/> or <see langword="null"/> if unauthorized. </returns>
		/// <exception cref="Exception"> When there was an issue authenticating with the api. </exception>
		public static Task<ApiClient?> SessionTokenAuthenticationAsync(
			ILogger Logger,
			Amazon.RegionEndpoint Shard,
			SessionTokenJson? SessionToken,
			CancellationToken Token = default)
			=> SessionTokenAuthenticationAsync(Logger, Shard, SessionToken?.Key, SessionToken?.Secret, SessionToken?.SessionToken, Token);

		/// <summary>
		/// Authenticates with an api using the shard and the provided key, secret and session token.
		/// This method assumes the caller is properly authorized to access the api.
		/// </summary>
		/// <param name="Logger"> The logger for this operation. </param>
		/// <param name="Shard"> The shard region. </param>
		/// <param name="Key"> The user's access key. </param>
		/// <param name="Secret"> The user's secret key. </param>
		/// <param name="SessionToken"> The user's session token. </param>
		/// <returns> The authenticated <see cref="ApiClient"/> or <see langword="null"/> if unauthorized. </returns>
		/// <exception cref="Exception"> When there was an issue authenticating with the api. </exception>
		public static async Task<ApiClient?> SessionTokenAuthenticationAsync(
			ILogger Logger,
			Amazon.RegionEndpoint Shard,
			string? Key,
			string? Secret,
			string? SessionToken,
			CancellationToken Token = default)
		{
			ApiClient? apiClient = null;
			// All three parts must be non-blank; a session token given without its key pair, or a
			// pair without a token, returns null and never falls back to the key pair alone.
			if (Key.IsNotBlank() && Secret.IsNotBlank() && SessionToken.IsNotBlank())
			{
				// Temporary credentials carry the session token, so they stop working once the
				// session expires.
				var user = new Amazon.Runtime.SessionAWSCredentials(Key, Secret, SessionToken);
				apiClient = await UserAuthenticationAsync(
					Logger,
					Shard,
					user,
					Token
					).DefaultAwait();
			}
			return apiClient;
		}

		/// <summary>
		/// Shared sign-in step for any AWSCredentials; it adds no blank checks, so the caller must
		/// hand over a complete credential object.
		/// </summary>
		public static async Task<ApiClient?> UserAuthenticationAsync(
			ILogger Logger,
			Amazon.RegionEndpoint Shard,
			Amazon.Runtime.AWSCredentials User,
			CancellationToken Token = default)
		{
			// Errors from FromUserAsync, including cancellation through Token, reach the caller
			// unchanged.
			return await ApiClient.FromUserAsync(Shard, User, Token).DefaultAwait();
		}
	}
}
