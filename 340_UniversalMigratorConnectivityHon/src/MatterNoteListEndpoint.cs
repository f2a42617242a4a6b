/*
 * Fetches a matter's notes in one request, treating a null array as empty, and stamps each note
 * with Matter_Id before yielding it.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Honeybook;

public class MatterNoteListEndpoint : GetListEndpoint<MatterNoteJson>
{
	public required string Matter_Id { get; init; }

	protected override async IAsyncEnumerable<MatterNoteJson> ListInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		var Uri = Urls.Honeybook.Get.MatterNotes + Matter_Id;

		foreach (var Note in (await GetJsonAsync<ImmutableArray<MatterNoteJson>?>(Uri, Token)).EmptyIfNull())
		{
			var Output = Customize(Note);

			yield return Output;
		}
	}

	/// <summary>
	/// Returns a copy through the record's with expression, and subclasses may override it.
	/// </summary>
	protected virtual MatterNoteJson Customize(MatterNoteJson Input)
	{
		return Input with
		{
			Matter_Id = Matter_Id,
		};
	}
}
