/*
 * Turns one legacy communication record into up to three storage frames, yielded in this order:
 * the communication itself, its link to a parent contact or matter, and its link to the document
 * file for the same case item. Each frame has its own include setting. The parent is found in
 * three steps: take the record's first folder from the case item cache, look up that folder's
 * agenda, then resolve the agenda's contact or matter through the archived-matters cache.
 */
using static UniversalMigrator.Extract.PartnerForWindows.Agents.Agent<UniversalMigrator.Extract.PartnerForWindows.Legacy.Communication, UniversalMigrator.Agents.Include_Any>;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class CommunicationAgent : Agent<Legacy.Communication, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

    public required CaseItemCache CaseItems { get; init; }
    public required AgendaCache Agendas { protected get; init; }
    public required MatterArchivedCache ArchivedMatters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Communication Input, QueryExtractorInputContext InputContext)
    {
        // Both ids come from the same Input.Id, so the communication and the document file linked
        // at the end refer to one item.
        string CommunicationId = GetCommunicationId(Input.Id);
        string CaseItemId = GetCaseItemId(Input.Id);
        // Only the first entry of the folder stack is used. If the stack is empty, the folder id
        // is null.
        long? CaseItemFolderId = GetFolderStack(CaseItems, Input.Id).FirstOrDefault()?.Id;
        // When no agenda is found, GetParent receives null for both the contact id and the matter
        // number.
        Legacy.Agenda? agenda = await Agendas.ById.TryGetValue(CaseItemFolderId);
        (string? ParentId, string? ParentPacketKind) = await GetParent(agenda?.ContactId, agenda?.MatterNumber, ArchivedMatters);

        if (Include_Communication.IsEnabled())
        {
            // The sent time becomes the start of the date range and the received time its end,
            // both converted to the target time zone.
            Storage.Frame<Storage.CommunicationPacket> Value = new Storage.Frame<Storage.CommunicationPacket>()
            {
                Id = CommunicationId,
                Subject = Input.Subject,
                ConversationItemId_string = Input.ConversationId,
                Date =
                {
                    From = Input.Sent_At.WithTimeZone(await TargetTimeZone),
                    Till = Input.Received_At.WithTimeZone(await TargetTimeZone)
                }
            }.CreateIfValid();
            // CreateIfValid can return null, and then nothing is yielded for this frame.
            if (Value is not null)
            {
                yield return Value;
            }
        }

        // The relation frame is built when either the contact include or the matter include
        // accepts the resolved parent kind as a child, so the kind returned by GetParent decides
        // which include applies.
        if (Include_CommunicationRelatedContact.Includes_Child(ParentPacketKind) || Include_CommunicationRelatedMatter.Includes_Child(ParentPacketKind))
        {
            Storage.Frame<Storage.CommunicationRelatedEntityPacket> Value = new Storage.Frame<Storage.CommunicationRelatedEntityPacket>()
            {
                Id = CommunicationId,
                Communication = { Id = CommunicationId },
                RelatedTo = Storage.PolymorphicIds.From(ParentId, ParentPacketKind)
            }.Create();
            if (Value is not null)
            {
                yield return Value;
            }
        }

        if (Include_CommunicationRelatedDocumentFile.IsEnabled())
        {
            // The communication side and the document file side are both tagged as email. The
            // document file id is the case item id, which comes from the same Input.Id.
            Storage.Frame<Storage.CommunicationRelatedDocumentFilePacket> Value = new Storage.Frame<Storage.CommunicationRelatedDocumentFilePacket>()
            {
                Id = CommunicationId,
                Communication =
                {
                    Id = CommunicationId,
                    Kind = Storage.CommunicationPacketKind.Email
                },
                DocumentFile =
                {
                    Id = CaseItemId,
                    Kind = Storage.CommunicationRelatedDocumentFilePacketKind.Email,
                }
            }.CreateIfValid();
            if (Value is not null)
            {
                yield return Value;
            }
        }
    }
}
