/*
 * User endpoint plus a lookup of the current user, which uses a fragment separate from the base
 * one.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class UserEndpoint : Endpoint<long, UserJson>
	{
		protected override string BaseUriFragment() => a.ay.yg();

		protected virtual string MeUriFragment() => a.ay.yh();

		/// <summary>
		/// A GET with default parameters and no body; the response wraps a single UserJson.
		/// </summary>
		public virtual Task<ResponseJson<UserJson>?> GetCurrentUserResponseAsync(
			bool? ThrowOnException = null, CancellationToken Token = default)
		{
			var uri = MeUriFragment();
			var parameters = DefaultParameters();
			return ApiClient.SendResponseAsync<UserJson>(
				ApiClient.DefaultSender, HttpMethod.Get, uri, parameters, null, ThrowOnException, Token);
		}

		/// <summary>
		/// Catches every exception, even when ThrowOnException is true, and returns null for it as
		/// well as for a null response or Data.
		/// </summary>
		public async Task<UserJson?> GetCurrentUserAsync(bool? ThrowOnException = null,
			CancellationToken Token = default)
		{
			UserJson? ret = null;

			try
			{
				ret = (await GetCurrentUserResponseAsync(ThrowOnException, Token))?.Data;
			}
			catch (Exception e)
			{
				e.Ignore();
			}

			return ret;
		}
	}
}
