/*
 * Emits one category packet per source category, when enabled, using the same group id helper that
 * MatterAgent calls with two ids, here with the category id only.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

internal class MatterCategoryAgent : Agent<MatterCategory, Include_Any>
{
	required public Include_MatterCategory Include_MatterCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategory Input, QueryExtractorInputContext InputContext)
	{
		string MatterGroupId = GetMatterGroupId(Input.Id);

		if (Include_MatterCategory.IsEnabled())
		{
			yield return new Frame<MatterCategoryPacket>
			{
				Original =
				{
					Id = MatterGroupId,
					Subject = Input.Subject,
				}
			}.Create();
		}
	}
}
