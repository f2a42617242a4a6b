/*
 * Turns each email attachment into links between a document and a communication, one for each
 * matter that the attachment reaches. It maps the attachment to its communications, then maps each
 * communication to its matters, using two caches read with the input context. A frame is emitted
 * only when the matter row comes from the matter table. The document id combines the extractor's
 * namespace, the attachment id and the matter id, so one attachment under two matters yields two
 * separate document ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

class EmailCommunicationDocumentAgent : Agent<EmailCommunicationAttachment, Include_Any>
{
    public required Include_EmailContent_RootPath Include_EmailContent_RootPath { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required AttachmentToCommunicationCache AttachmentToCommunication { protected get; init; }
    public required CommunicationToMatterCache CommunicationToMatter { protected get; init; }
    /// <summary>
    /// Limits how many attachments are converted at once to the shared web-request concurrency
    /// level.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    /// <summary>
    /// The parts are combined in the order namespace, attachment, matter, and changing that order
    /// changes every emitted id.
    /// </summary>
    protected static string DocumentId(string MatterId, string AttachmentId) =>
        Frame.AggregateId([RootNamespace, AttachmentId, MatterId]);

    /// <summary>
    /// The root namespace of this extractor, which keeps its attachment document ids apart from
    /// the ids of other sources.
    /// </summary>
    private static string RootNamespace { get; } = typeof(MigrationEngine).Namespace!;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailCommunicationAttachment Input, QueryExtractorInputContext InputContext)
    {
        foreach (var CommunicationId in await AttachmentToCommunication.Get(InputContext, Input.Id))
        {
            foreach (var (MatterId, MatterTable) in await CommunicationToMatter.Get(InputContext, CommunicationId))
            {
                // Rows from other matter tables are skipped, so a communication linked only to
                // other tables yields no frame.
                if (MatterTable == MigrationDbContextTables.MatterPacket)
                {
                    // The link and its document file share one id.
                    yield return new Frame<CommunicationRelatedDocumentFilePacket>
                    {
                        Original =
                        {
                            Id = DocumentId(MatterId: MatterId, AttachmentId: Input.Id),
                            DocumentFile = { Id = DocumentId(MatterId: MatterId, AttachmentId: Input.Id) },
                            Communication = { Id = CommunicationId },
                        },
                    }.Create();
                }
            }
        }
    }
}
