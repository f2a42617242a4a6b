/*
 * Converts each note into one note packet for every linked contact. The linked company and person
 * ids are gathered from two note caches keyed by note id. The note body is read as RTF first and,
 * if that fails, as HTML.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ActCrm.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class NoteAgent : Agent<Note, Include_ContactNote>
{
	public required CompanyNoteCache_ByNote CompanyNotes { protected get; init; }
	public required PersonNoteCache_ByNote PersonNotes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
	{
		string html = "";
		string text = "";
		var contactIds = new List<string>();
		{
			contactIds.AddRange(
				CompanyNotes.ByIds[Input.Id]
					.Select(x => GetCompanyId(x.CompanyId)));
		}
		{
			contactIds.AddRange(
				PersonNotes.ByIds[Input.Id]
					.Select(x => GetPersonId(x.PersonId)));
		}
		// RTF conversion is tried first. A failure is swallowed, so the blank text leads on to the
		// HTML attempt below.
		if (text.IsBlank())
			try {
				text = RtfToText(Input.Content);
				html = "";
			} catch (Exception ex) {
				ex.Ignore();
			}
		if (text.IsBlank())
			try {
				text = HtmlToText(Input.Content);
				// Only the HTML path keeps the raw content as markup. If both conversions fail,
				// text and html both stay empty.
				html = Input.Content;
			} catch (Exception ex) {
				ex.Ignore();
			}
		// A note with no linked contacts yields nothing. Each copy's id combines the note id with
		// that contact's id.
		foreach (var contactId in contactIds) {
			var contactTable = MigrationDbContextTables.ContactPacket;
			yield return new Frame<NotePacket> {
				Original = {
					Id = Frame.AggregateId(GetId(Input.Id), contactId),
					Description = {
						Html = html,
						Text = text
					},
					Parent = PolymorphicIds.From(contactId, contactTable),
					Created = {
						At = Input.Created_At,
						By = PolymorphicIds.FromUser($"{Input.Created_By}")
					},
					Updated = {
						At = Input.Updated_At,
						By = PolymorphicIds.FromUser($"{Input.Updated_By}")
					}
				}
			}.Create();
		}
	}
}
