/*
 * Turns one legacy matter note row into a single NotePacket, attached to its matter as parent,
 * when the note switch is enabled, with both timestamps shifted into the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.PolymorphicIds;

namespace UniversalMigrator.Extract.LawLogix.Agents
{
	using Input = Extract.LawLogix.Legacy.MatterNote;

	internal class MatterNoteAgent
		: Agent<Input, Include_Any>
	{
		public required Include_MatterNote Include_MatterNote { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			Input Input, QueryExtractorInputContext InputContext)
		{
			// The note keeps its raw row Id, not an aggregate of the matter Id.
			var Id = $"{Input.Id}";

			if (Include_MatterNote.IsEnabled())
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Id, 
						Description = TextMember.FromText(Input.Description),
						Parent = From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
						Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
						Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
					},
				}.Create();
		}
	}
}
