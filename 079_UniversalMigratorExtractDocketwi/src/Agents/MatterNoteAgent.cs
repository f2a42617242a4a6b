/*
 * Turns legacy notes that belong to a matter into note packets. GetItemsAsync picks those notes
 * from NoteCache, and ConvertItemAsync emits at most one packet per note when its include switch
 * is on. A note with Deleted_At set becomes Deleted, and any other note becomes Active.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

internal class MatterNoteAgent : Agent<
	Note, Include_Any
>
{
	public required Include_MatterNote Include_MatterNote
    {
        protected get;
        init;
    }

	/// <summary>
	/// The cache holds all notes, and GetItemsAsync narrows them to matter notes.
	/// </summary>
	public required NoteCache Cache
    {
        protected get;
        init;
    }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(
		Note Input,
		QueryExtractorInputContext InputContext
	)
    {
		var output_id =
			$"{Input.Id}";

		if (Include_MatterNote.IsEnabled())
        {
			var packet = new Frame<NotePacket> ()
			{
				Original =
				{
					Status = Input.Deleted_At == null
						? PacketStatus.Active
						: PacketStatus.Deleted,
					Id = output_id,
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Date = Input.Date,
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					Created =
					{
						At = Input.Created_At,
					},
					Updated =
					{
						At = Input.Updated_At,
					},
				},
				Source =
				{
					Content = Serialize(Input),
				}
			}
				.Create();

			yield return packet;
		}
	}

	/// <summary>
	/// Only notes whose Parent is null are read here, so nested notes never become matter notes;
	/// a note without a matter is its contact's (ContactNoteAgent), not a matter's.
	/// </summary>
	protected override IAsyncEnumerable<Note> GetItemsAsync(
		CancellationToken Token
	) => Cache.SafeValues.Where(i => i.Parent == null && i.MatterId is not null)
		.ToAsyncEnumerable();
}
