/*
 * Builds the set of contact ids to fetch from three other caches: ids of cached contacts plus
 * matter client contact ids, minus any contact group id.
 */
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Many;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ContactIdApiCache : ApiCache<string, string>
{
	required public MatterListApiCache Matters { protected get; init; }
	required public ContactGroupApiCache ContactGroups { protected get; init; }
	required public ContactApiCache Contacts { protected get; init; }

	protected override IAsyncEnumerable<string> GetValuesAsync(ApiClient ApiClient)
	{
		// The set drops duplicates, so an id found both as a contact key and as a matter's client
		// appears once.
		var IdsUnfiltered = new HashSet<string>();

		IdsUnfiltered.Add(
			Contacts.ByIds
			.Select(x => x.Key)
			.WhereIsNotBlank()
		);

		IdsUnfiltered.Add(
			Matters.Values
			.Select(x => x.ClientContactId)
			.WhereIsNotBlank()
		);

		var Ids = IdsUnfiltered;

		// Blank values were filtered before each step, so only real group ids are subtracted.
		Ids.ExceptWith(
			ContactGroups.ByIds
			.Select(x => x.Key)
			.WhereIsNotBlank()
		);

		return Ids.ToAsyncEnumerable();
	}
}
