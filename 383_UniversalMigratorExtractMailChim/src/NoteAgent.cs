/*
 * Turns each MailChimp note into a note packet, but only when the contact-note flag is enabled,
 * and keeps the note's body, timestamps and serialized source. The note's parent is its member,
 * whose id comes from GetMemberId and whose type is the contact table, so the note attaches to the
 * contact that the member agent creates.
 */
using MailChimp.Net.Models;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MailChimp.Agents;

internal class NoteAgent
	: Agent<Note, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required NoteApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
	{
		string? InputId = GetNoteId(Input.Id);
		// The parent id comes from the note's EmailId through the same GetMemberId mapping that
		// the member agent uses, so the two ids agree.
		string? ParentId = GetMemberId(Input.EmailId);
		string TypeName = MigrationDbContextTables.ContactPacket;

		if (FlagOptions.IsEnabled(this.Include_ContactNote))
			yield return
				new Frame<NotePacket>()
				{
					Original =
					{
						Id = InputId,
						Description = TextMember.FromHtmlOrText(Input.Body),
						Parent = PolymorphicIds.From(ParentId, TypeName),
						Created = { At = Input.CreatedAt, },
						Updated = { At = Input.UpdatedAt, },
					},
					Source = { Content = Serialize(Input), },
				}.Create();
	}

	protected override IAsyncEnumerable<Note> GetItemsAsync(CancellationToken Token) => this.Cache;
}
