using UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Agents;

/// <summary>
/// Turns each diary entry into a note beside the note it stands under: on that note's matter or
/// contact, behind the same switches as the notes, dated by its entry date and written by its user.
/// An entry whose note is not found is left out.
/// </summary>
internal class NoteDiaryAgent : Agent<NoteDiary, Include_Any>
{
	public required NameCache Names { protected get; init; }
	public required NoteCache Notes { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteDiary Input, QueryExtractorInputContext InputContext)
	{
		if (Notes.ById.TryGetValue(Input.ParentId) is not { } Note)
			yield break;

		var IsMatter = Names.ById.TryGetValue(Note.NameId)?.Type == NameType.Matter;
		if (IsMatter ? Include_MatterNote.IsEnabled() : Include_ContactNote.IsEnabled())
			yield return new NotePacket()
			{
				Id = Frame.AggregateId(nameof(NoteDiary), $"{Input.Id}"),
				Subject = Note.Subject,
				Description = TextMember.FromText(Input.Description),
				Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
				Parent = IsMatter ? PolymorphicIds.From(NameId(Note.NameId), MigrationDbContextTables.MatterPacket) : PolymorphicIds.FromContact(NameId(Note.NameId)),
				Created = { By = PolymorphicIds.FromUser($"{Input.UserId}") },
			}
			.Create();
	}
}
