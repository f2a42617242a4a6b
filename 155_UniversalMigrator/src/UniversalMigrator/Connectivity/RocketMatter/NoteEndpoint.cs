/*
 * Fetches one activity's note by posting its id and a note flag to the notes-and-versions URL,
 * then returns the response's Data.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public class NoteEndpoint : Endpoint
{
	public async Task<NoteJson?> GetAsync(long ActivityId, CancellationToken Token = default)
	{
		// The null-conditional returns null when no response object comes back, so callers must
		// handle a missing note.
		return (await GetResponseAsync(ActivityId, Token))?.Data;
	}
	
	public async Task<NoteResponseJson?> GetResponseAsync(long ActivityId, CancellationToken Token = default)
	{
		string Url = Urls.GetNoteAndNoteVersions;
		var Request = new GetNoteRequest()
		{
			ActivityId = ActivityId,
			IsNote = true,
		};
		bool? ThrowOnException = false;
		return await ApiClient.SendResponseAsync<NoteResponseJson>(
			HttpMethod.Post,		//	By
			Url, 					//	Url
			Request, 				//	Request
			ThrowOnException,		//	ThrowOnException
			Token);					//	Token
	}
	
	private record GetNoteRequest : DisplayRecord
	{
		public long ActivityId { get; init; }
		public bool IsNote { get; init; }
	}
}
