/*
 * Converts one matter note into a single NotePacket, when notes are enabled, parented to its
 * matter.
 */
using UniversalMigrator.Extract.Juris.Legacy;
using static UniversalMigrator.Extract.Juris.Legacy.Mappers.JurisAsInternalMapperProfile;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using System.Collections.Generic;

namespace UniversalMigrator.Extract.Juris.Agents;

using Pks = MigrationDbContextTables;


internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
	public required Include_MatterNote   Include_MatterNote   { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
	{
		// The Id combines the matter packet key with both parts of the note's composite id, while
		// the Parent uses the separate MatterId field.
		var Id = Frame.AggregateId(Pks.MatterPacket, $"{Input.Id.Item1}", Input.Id.Item2);

		if (Include_MatterNote.IsEnabled())
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Subject,
					Description = Input.Description.FromText(),
					Parent = PolymorphicIds.From($"{Input.MatterId}", Pks.MatterPacket),
				},
			}
				.CreateIfValid();
	}
}
