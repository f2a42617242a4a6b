/*
 * Folders of one matter, plus a lookup of that matter's root folder. The root call GETs a single
 * folder from a MatterId path and sets its Case to MatterId before returning.
 * SelectMatterRootAsync just unwraps Data from that response.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterFolderEndpoint : Endpoint<long, DocumentFolderJson>
	{
		public required long MatterId { get; init; }

		protected override string BaseUriFragment() => $"{a.ay.xq()}{MatterId}{a.ay.xk()}";

		/// <summary>
		/// Returns null when the response or its Data is null; unlike GetCurrentFirmAsync, it does
		/// not catch exceptions.
		/// </summary>
		public async Task<DocumentFolderJson?> SelectMatterRootAsync(
			bool? ThrowOnException = null, CancellationToken Token = default) =>
			(await SelectMatterRootResponseAsync(ThrowOnException, Token))?.Data;

		public virtual async Task<ResponseJson<DocumentFolderJson>?> SelectMatterRootResponseAsync(
			bool? ThrowOnException = null, CancellationToken Token = default)
		{
			var uri = SelectMatterRootUriFragment();
			var parameters = DefaultParameters();

			var ret = await ApiClient.SendResponseAsync<DocumentFolderJson>(
				ApiClient.DefaultSender, HttpMethod.Get, uri, parameters, null, ThrowOnException, Token);

			// Only a present folder is changed; its Case is overwritten to reference this matter.
			if (ret?.Data is { } data)
			{
				ret = ret with {Data = data with {Case = new IdReferenceJson<long, MatterJson>() {Id = MatterId}}};
			}

			return ret;
		}

		protected virtual string SelectMatterRootUriFragment() => $"{a.ay.xq()}{MatterId}{a.ay.xt()}";
	}
}
