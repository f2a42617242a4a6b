/*
 * Emits one practice area packet per distinct practice area name fetched from the default API
 * client, using the name as both id and subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Leap.Agents;

internal class PracticeAreaAgent : Agent<string, Include_PracticeArea>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		var ret = new Frame<PracticeAreaPacket>
		{
			Original =
			{
				Id = Input,
				Subject = Input
			}
		}.Create();

		yield return ret;
	}

	protected override async IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		ApiClient? apiClient = ApiClients.DefaultClient;
		if (apiClient != null)
		{
			// Collecting the names into a hash set drops duplicates, which matters because each
			// name becomes a packet id.
			HashSet<string> hashSet = (await apiClient.PracticeAreas_List().DefaultAwait()).Select((PracticeAreaJson x) => x.Name).ToHashSet();
			using HashSet<string>.Enumerator enumerator = hashSet.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string item = enumerator.Current;
				yield return item;
			}
		}
		else
		{
			// Without a default client the sequence is simply empty.
			yield break;
		}
	}
}
