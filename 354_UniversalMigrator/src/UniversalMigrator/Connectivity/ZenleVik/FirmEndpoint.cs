/*
 * Reads the current firm from the fragment MeUriFragment returns, which also serves as the base
 * fragment, so the generic calls use the same path.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class FirmEndpoint : Endpoint<string, FirmJson>
	{
		protected override string BaseUriFragment() => MeUriFragment();

		protected virtual string MeUriFragment() => a.ay.xi();

		/// <summary>
		/// A GET with default parameters and no body; the response wraps a single FirmJson.
		/// </summary>
		public virtual Task<ResponseJson<FirmJson>?> GetCurrentFirmResponseAsync(
			bool? ThrowOnException = null, CancellationToken Token = default)
		{
			var uri = MeUriFragment();
			var parameters = DefaultParameters();
			return ApiClient.SendResponseAsync<FirmJson>(
				ApiClient.DefaultSender, HttpMethod.Get, uri, parameters, null, ThrowOnException, Token);
		}

		/// <summary>
		/// Catches every exception, including those ThrowOnException asked for, and returns null in
		/// that case as well as when the response or its Data is null.
		/// </summary>
		public async Task<FirmJson?> GetCurrentFirmAsync(bool? ThrowOnException = null,
			CancellationToken Token = default)
		{
			FirmJson? ret = null;

			try
			{
				ret = (await GetCurrentFirmResponseAsync(ThrowOnException, Token))?.Data;
			}
			catch (Exception e)
			{
				e.Ignore();
			}

			return ret;
		}
	}
}
