using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

/// <summary>
/// The subscribe-matter service that <see cref="MatterDetailsQuery"/> calls on the client
/// (<c>ApiClient.SubscribeMatter.Soap.SyncMatterAsync</c>). This client has no service of that name:
/// a matter's details come from its content package on the matter endpoint, as
/// <see cref="MatterPackageQuery"/> reads them.
/// </summary>
internal static class SubscribeMatterClientExtensions
{
	extension(IApiClient This)
	{
		/// <summary>
		/// The subscribe-matter service over this client.
		/// </summary>
		public SubscribeMatterClient SubscribeMatter => new(This);
	}
}

/// <summary>
/// The subscribe-matter service of one client; <see cref="Soap"/> is the service itself.
/// </summary>
internal sealed class SubscribeMatterClient(IApiClient Client)
{
	public SubscribeMatterClient Soap => this;

	/// <summary>
	/// The matter's details, deserialized from its content package. A package that holds no matter
	/// fails here, naming the matter, as the details cache keys each record by its matter id.
	/// </summary>
	public async Task<Sync> SyncMatterAsync(string MatterId)
		=> (await Client.Matter.GetContentPackageAsync(MatterId).ConfigureAwait(false))?.DeserializeMatterPackage()
			?? throw new InvalidOperationException($"The content package of matter {MatterId} holds no matter.");
}
