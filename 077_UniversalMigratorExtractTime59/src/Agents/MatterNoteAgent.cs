/*
 * Maps cached matter notes into note packets, each attached to its matter through a polymorphic
 * parent reference, with the serialized note as source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Persistence;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Storage;

using UniversalFS = UniversalMigrator.Common.Untilitties.UniversalFS;

namespace UniversalMigrator.Extract.Time59.Agents
{
	internal class MatterNoteAgent
		: Agent<MatterNote, Include_Any>
	{
		public required Include_MatterNote Include_MatterNote
		{ protected get; init; }

		public required MatterNoteCsvQuery Cache
		{ protected get; init; }

		/// <inheritdoc/>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			MatterNote Input
			, QueryExtractorInputContext InputContext
		)
		{
			// Unlike the raw Id used by the other agents, this id is built by Frame.AggregateId
			// from UniversalFS.aa.kj() and the note's Id.
			var id = Frame.AggregateId([UniversalFS.aa.kj(), $"{Input.Id}"]);

			if (Include_MatterNote.IsEnabled() == true)
			{
				var @out = new Frame<NotePacket>()
				{
					Original =
					{
						Id = id,
						Description = TextMember.FromText(Input.Description),
						Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					},

					Source =
					{
						Content = Serialize(Input),
					},
				}.CreateIfValid();
				yield return @out;
			}
		}

		protected override IAsyncEnumerable<MatterNote> GetItemsAsync(
			CancellationToken Token
		) => Cache;

	}
}
