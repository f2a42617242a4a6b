/*
 * Turns each CommunicationRelatedMatter row into a CommunicationRelatedEntityPacket that ties a
 * communication to a matter, but only when the include flag is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

class CommunicationRelatedMatterAgent : Agent<CommunicationRelatedMatter, Include_Any>
{
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CommunicationRelatedMatter Input,
		QueryExtractorInputContext InputContext)
	{
		var id = $"{Input.Id}";

		// When the flag is off, the enumeration ends without yielding anything for this row.
		if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter, false))
		{
			var communicationId = $"{Input.CommunicationId}";
			var matterId = $"{Input.MatterId}";

			Frame<CommunicationRelatedEntityPacket> Document = new()
			{
				Original =
				{
					Id = id,
					Communication = { Id = communicationId },
					RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
				}
			};

			yield return Document.Create();
		}
	}
}
