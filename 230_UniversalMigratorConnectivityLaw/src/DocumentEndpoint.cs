/*
 * Lists every document of one matter through a search under its UUID, then stamps each item with
 * the matter's id and UUID.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class DocumentEndpoint
	: ListAllEndpoint<DocumentContentJson>
{
	public required long? MatterId { get; init; }
	public required string MatterUuid { get; init; }

	public override async Task<ImmutableArray<DocumentContentJson>> ListAsync(CancellationToken Token = default) => Endpoint.Customize((IEnumerable<DocumentContentJson>)await GetJsonListAsync<DocumentContentJson>($@"/matters/{MatterUuid}/documents/search", Token), CustomizeItem);

	/// <summary>
	/// A with-copy keeps the deserialized item unchanged; a null MatterId is copied as null.
	/// </summary>
	protected DocumentContentJson CustomizeItem(DocumentContentJson Input) => Input with
	{
		Matter_Id = MatterId,
		Matter_Uuid = MatterUuid,
	};
}
