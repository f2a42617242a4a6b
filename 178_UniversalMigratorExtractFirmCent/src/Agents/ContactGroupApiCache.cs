/*
 * Supplies contact groups for caching by listing them from the API and yielding each one in order.
 */
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.ContactGroups.List;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ContactGroupApiCache : ApiCache<ContactGroupJson, string>
{
	protected override async IAsyncEnumerable<ContactGroupJson> GetValuesAsync(ApiClient ApiClient)
	{
		// The whole list is buffered before anything is yielded.
		var Responses = await ApiClient.ContactGroups.ListAsync().ToListAsync();

		foreach (var Response in Responses)
		{
			yield return Response;
		}
	}
}
