/*
 * Converts each legacy matter-office link into an office-participating-entity packet whose
 * participant is the matter, tagged with the matter packet table type, and emits at most one frame
 * per input; nothing is emitted when that include option is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

class MatterRelatedOfficeAgent
	: Agent<MatterRelatedOffice, Include_Any>
{
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterRelatedOffice Input, QueryExtractorInputContext InputContext)
	{
		var outputId = GetMatterRelatedOfficeId(Input.Id);

		if (Include_OfficeParticipatingMatter.IsEnabled())
		{
			var outputItem = new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = outputId,
					Office = { Id = GetOfficeId(Input.Office_Id), },
					Participant =
					{
						Type = MigrationDbContextTables.MatterPacket,
						Id = GetMatterId(Input.Matter_Id),
					},
				},
			};

			// The property pattern only yields a non-null result, so a frame that CreateIfValid
			// does not produce gives no output for this input.
			if (outputItem.CreateIfValid() is { } frame)
				yield return frame;
		}
	}
}
