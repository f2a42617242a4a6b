/*
 * Turns cached cards that have documents into document-file records. For each document it can also
 * download the content into a cache path and emit a version record, plus error records for a
 * failed download. GetItemsAsync supplies the cards and ConvertItemAsync walks each card's
 * documents in order. For every document it first yields a DocumentFilePacket frame when that
 * include is enabled. Then, if current versions are included, it downloads the blob through the
 * default API client and yields error frames followed by a DocumentFileVersionPacket frame that
 * points at the written path.
 */
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class DocumentFileAgent_Card : Agent<Card, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
	public required CardDetailsCache CardDetails { protected get; init; }
	public required DemotedCardCache_ByCardId DemotedCards { protected get; init; }
	public required Activate_DocumentFileAgent_Card Activate { get; init; }

	protected override Boolean IsEnabled() => base.IsEnabled() && IsEnabledWithout(Activate);

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(Card Parent, QueryExtractorInputContext InputContext)
	{
		// A card without a record id is a hard failure rather than being skipped.
		String CardId = Parent.Version?.RecordId ?? throw new NullReferenceException();
		// The demoted-card lookup gives the file's contact parent, while CardId itself still keys
		// the file ids and the content path.
		String AssociationId = GetCardId(CardId, DemotedCards);
		IApiClient? ApiClient = ApiClients.DefaultClient;
		// This check runs before the loop, so a missing default client means the card yields
		// nothing, not even file records.
		if (ApiClient is null) yield break;
		// Documents with the same record id collapse to the first one, so the same file id is
		// never emitted twice for a card.
		List<Document> Documents = (Parent.DocList?.Document).EmptyIfNull().DistinctBy(x => x.RecordId).ToList();
		foreach (Document Input in Documents)
		{
			PacketStatus PacketStatus = Input.GetPacketStatus();
			String DocumentId = Input.RecordId ?? throw new NullReferenceException();
			String DocumentFileId = GetDocumentFileId(MigrationDbContextTables.DocumentFilePacket, CardId, DocumentId);
			if (Include_DocumentFile.IsEnabled(false))
			{
				String Name = Input.Name.Coalesce();
				String Extension = Input.Type.Coalesce();
				yield return new Frame<DocumentFilePacket>
				{
					Original =
					{
						Status = PacketStatus,
						Id = DocumentFileId,
						Date = Input.Added.Parse().AsDateTimeOffset().TryGetValue(),
						File = { Name = Name, Extension = Extension },
						Parent = PolymorphicIds.FromContact(AssociationId),
						Created = { At = Input.Created.Parse().AsDateTimeOffset().TryGetValue() },
					},
					Source =
					{
						Content = Serialize(Input)
					}
				}.Create();
			}
			// The file frame above has already been yielded when the version stage is skipped
			// here.
			if (!Include_DocumentFileVersion.Includes_Current()) continue;
			IEnumerable<Frame<ErrorPacket>> Errors;
			String? Path;
			Exception? Exception;
			// The path is the version table name, then folder segments derived from CardId, then
			// the document id and type joined by a dot with a blank type left out. For example, D1
			// with type pdf gives D1.pdf.
			DocumentFileComparer Comparer = new()
			{
				FullPath = Path = Include_DocumentContent.JoinPath([MigrationDbContextTables.DocumentFileVersionPacket, .. DocumentContentPacket.FolderizeId(CardId), new[] { DocumentId, Input.Type }.WhereIsNotBlank().JoinDot(1)]),
			};
			// The download outcome comes back as a nullable exception instead of being thrown. It
			// feeds both the error frames and the version frame's status, so a version record is
			// still produced when the download fails.
			Exception = await AwaitExtensions.DefaultAwait(Comparer.AcquireAsync(() => ApiClient.DocumentBlob.DownloadAsync(DocumentId, Input.Type)));
			Errors = Frame.FromExceptions(Exception, DocumentFileId, MigrationDbContextTables.DocumentFileVersionPacket);
			foreach (Frame<ErrorPacket> X in Errors)
			{
				yield return X;
			}
			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = DocumentFileId,
					Content = { FromPath = Path },
					DocumentFile = { Id = DocumentFileId }
				}
			}
			.Create()
			.WithStatus(Exception);
		}
	}

	/// <summary>
	/// Count &gt; 0 is false for a null list, so cards with a null or empty document list are
	/// excluded.
	/// </summary>
	protected override IAsyncEnumerable<Card> GetItemsAsync(CancellationToken Token) => CardDetails.Data.EmptyIfNull().Select(x => x.Value).Where(x => x.DocList?.Document?.Count > 0).ToAsyncEnumerable();
}
