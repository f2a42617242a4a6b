/*
 * Makes sure a case type exists for each practice area. It first reuses an existing case type
 * whose name matches the computed subject. Otherwise it upserts a new one through the API.
 */
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using System.Linq;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class PracticeAreaAgent : Agent<PracticeAreaPacket, CaseTypeJson, Include_PracticeArea>
{
	public required CaseTypeApiQuery PracticeAreas { protected get; init; }

	protected override async Task<CaseTypeJson?> InjectItemAsync(Frame<PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		CaseTypeJson? ret = null;
		if (ApiClients.BestOrAny(new[] { Input }) is ApiClient ApiClient)
		{
			var Name1 = Input.Final.Subject_Computed();

			var Data = new CaseTypeCommand { Name = Name1 };

			// The full list is fetched on every call, and names must match exactly with a
			// case-sensitive comparison. If several match, the first one wins.
			if ((await PracticeAreas
				.ToListAsync())
					.Where(x => x.Name.AsText().Equals(Name1))
					.FirstOrDefault() is CaseTypeJson One)
			{
				ret = One;
			}
			else
			{
				// The upsert is keyed on the id of the frame's earlier result, which the code
				// treats as non-null.
				ret = await ApiClient.CaseType
					.UpsertDynamicAsync(Input.Result!.Id, Data: Data);
			}
		}
		return ret;
	}
}
