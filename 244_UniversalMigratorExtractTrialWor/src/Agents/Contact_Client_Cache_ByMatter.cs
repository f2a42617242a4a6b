/*
 * Groups the Contact_Client records held in Contact_Client_Cache by their MatterId, so all clients
 * of one matter come back together.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class Contact_Client_Cache_ByMatter : System.Threading.Tasks.AsyncLookup<long, Legacy.Contact_Client>
{
	public required Contact_Client_Cache Cache { protected get; init; }
	protected override long GetId(Legacy.Contact_Client Input) => Input.MatterId;
	/// <summary>
	/// The lookup is filled by enumerating that cache asynchronously.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.Contact_Client> GetValuesAsync() => Cache;
}
