/*
 * Supplies contact records for caching by listing every contact page from the API and flattening
 * each page's contacts into one sequence.
 */
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Many;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ContactApiCache : ApiCache<ContactJson, string>
{
	protected override async IAsyncEnumerable<ContactJson> GetValuesAsync(ApiClient ApiClient)
	{
		// All pages are collected before the first contact is yielded.
		var Responses = await ApiClient.Contacts.ListAsync().ToListAsync();

		var Contacts = Responses.SelectMany(x => x.Contacts);

		foreach (var Response in Contacts)
		{
			yield return Response;
		}
	}
}
