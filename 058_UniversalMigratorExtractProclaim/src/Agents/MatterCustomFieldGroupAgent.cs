/*
 * Turns each matter custom field group into a custom field category packet, but only when the
 * category include switch is on. Its text Id is what definition participation packets reference as
 * their category.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class MatterCustomFieldGroupAgent : Agent<MatterCustomFieldGroup, Include_Any>
{
	public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldGroup Input, QueryExtractorInputContext InputContext)
	{
		if (Include_MatterCustomFieldCategory.IsEnabled())
		{
			// A disabled switch means the method yields nothing for that group.
			Frame<CustomFieldCategoryPacket> MatterCustomFieldCategory = new Frame<CustomFieldCategoryPacket>()
			{
				Original =
				{
					Id = $"{Input.Id}",
					DisplayOrder = Input.DisplayOrder,
					Subject = Input.Subject
				}
			}.Create();

			yield return MatterCustomFieldCategory;
		}
	}
}
