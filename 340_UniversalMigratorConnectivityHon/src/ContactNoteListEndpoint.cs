/*
 * Fetches a contact's notes in one request, treating a null array as empty, and stamps each note
 * with Contact_Id before yielding it.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Honeybook;

public class ContactNoteListEndpoint : GetListEndpoint<ContactNoteJson>
{
	public required string Contact_Id { get; init; }

	protected override async IAsyncEnumerable<ContactNoteJson> ListInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		var Uri = Urls.Honeybook.Get.ContactNotes + Contact_Id;

		foreach (var Note in (await GetJsonAsync<ImmutableArray<ContactNoteJson>?>(Uri, Token)).EmptyIfNull())
		{
			var Output = Customize(Note);

			yield return Output;
		}
	}

	/// <summary>
	/// Returns a copy through the record's with expression, and subclasses may override it.
	/// </summary>
	protected virtual ContactNoteJson Customize(ContactNoteJson Input)
	{
		return Input with
		{
			Contact_Id = Contact_Id,
		};
	}
}
