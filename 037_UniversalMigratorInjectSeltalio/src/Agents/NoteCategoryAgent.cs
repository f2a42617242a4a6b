/*
 * Maps note categories onto picklist items that already exist and never creates any. The computed
 * subject is looked up in the cached picklist, and the item it finds becomes the result.
 */
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class NoteCategoryAgent : Agent<NoteCategoryPacket, PicklistItemJson, Include_NoteCategory>
{
	public required NoteCategoryPicklistCache NoteCategories { protected get; init; }

	protected override async Task<PicklistItemJson?> InjectItemAsync(Frame<NoteCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		PicklistItemJson? ret = null;
		// The client itself is never used here; this only checks that one is available.
		if (ApiClients.BestOrAny(new[] { Input }) is ApiClient)
		{
			var Subject = Input.Final.Subject_Computed();
			// An unknown subject leaves the result null.
			if (NoteCategories.ById.TryGetValue(Subject, null) is PicklistItemJson ExistingRecord)
			{
				ret = ExistingRecord;
			}
		}
		return ret;
	}
}
