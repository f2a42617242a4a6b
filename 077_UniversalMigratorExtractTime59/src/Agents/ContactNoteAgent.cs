/*
 * Reads contact notes from the contact note CSV query and turns each into a note frame attached to
 * its contact through ClientId. The frame carries the note's description and the serialized source
 * row. Nothing is yielded while the contact note include option is off.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Time59.Agents;

internal class ContactNoteAgent : Agent<Connectivity.Time59.Legacy.ContactNote, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_ContactNote Include_ContactNote { protected get; init; }
	public required Common.Time59.Caching.ContactNoteCsvQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		Connectivity.Time59.Legacy.ContactNote Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext
	)
	{
		// The Id joins the intermediate-state prefix with the legacy note Id, so two notes with
		// the same legacy Id map to the same Id.
		var Id = Storage.Frame.AggregateId(Any.IntermediateStateIdPrefix, $"{Input.Id}");

		if (Include_ContactNote.IsEnabled())
		{
			var Note = new Storage.Frame<Storage.NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = Storage.TextMember.FromText(Input.Description),
					Parent = Storage.PolymorphicIds.FromContact($"{Input.ClientId}")
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.CreateIfValid();

			yield return Note;
		}
	}

	/// <summary>
	/// The query object itself is the async sequence, so every row it yields is converted without
	/// filtering.
	/// </summary>
	protected override IAsyncEnumerable<Connectivity.Time59.Legacy.ContactNote> GetItemsAsync(System.Threading.CancellationToken Token)
		=> Cache;
}
