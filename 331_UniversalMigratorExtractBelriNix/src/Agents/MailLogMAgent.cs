/*
 * Turns each MailLogM record into a stream of migration frames. The frames are a postal-mail
 * communication, a link to its parent, up to four participant links, and, for each attached blob,
 * a document-file link, the document and its latest version. Each frame kind is gated by its own
 * Include_ setting. The injected caches supply the note text, the blob list and the site data.
 * Every frame carries or derives from the communication id built from the record id, so the linked
 * frames can refer back to it.
 */
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class MailLogMAgent : Agent<MailLogM, Include_Any>
{
    /// <summary>
    /// The Include_ properties are required and set once at construction. Each one decides whether
    /// its kind of packet is emitted for every record.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    /// <summary>
    /// Notes resolves the description note, XLinks and BlobCache together find the record's blobs,
    /// and Sites is only passed to version creation.
    /// </summary>
    public required NoteCache Notes { protected get; init; }
    public required XLinkCache_ByItem XLinks { protected get; init; }
    public required DocumentSiteCache_BySiteId Sites { protected get; init; }
    public required BlobCache BlobCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MailLogM Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetMailLogMId(Input.Id);
        var (ParentType, ParentId) = GetParent(Input.Parent);
        // The blobs are resolved once, before any frame is yielded, and are only used in the final
        // loop.
        var Blobs = Input.GetBlobs(XLinks, BlobCache);

        // A missing description note gives null, which WhereIsNotBlank drops along with a blank
        // description. This means the body never holds an empty line taken from the note.
        if (Include_Communication.IsEnabled()) yield return new Frame<CommunicationPacket>
        {
            Original =
            {
                Id = Id,
                Kind = CommunicationPacketKind.PostalMail,
                Subject = Input.Subject,
                Body =
                {
                    Text = new[] { Notes.ById.TryGetValue(Input.DescriptionNoteId, null)?.Description }.WhereIsNotBlank().JoinLine()
                },
                Date =
                {
                    From = Input.Date
                },
                Created =
                {
                    By = PolymorphicIds.FromUser(Input.Created_By_UserId)
                }
            }
        }.Create();

        // The parent link is only produced when the parent id passes the related-matter filter. It
        // uses CreateIfValid, unlike the communication frame above.
        if (Include_CommunicationRelatedMatter.Includes_Child(ParentId)) yield return new Frame<CommunicationRelatedEntityPacket>
        {
            Original =
            {
                Id = Id,
                Communication =
                {
                    Id = Id
                },
                RelatedTo = PolymorphicIds.From(ParentType, ParentId)
            }
        }.CreateIfValid();

        (CommunicationParticipatingPacketRole Role, string Table, string Id)[] roleusers =
        [
            (CommunicationParticipatingPacketRole.From,          MigrationDbContextTables.ContactPacket,               Input.From_ContactId),
            (CommunicationParticipatingPacketRole.From,          MigrationDbContextTables.UserPacket,                  Input.From_UserId),
            (CommunicationParticipatingPacketRole.To,            MigrationDbContextTables.ContactPacket,               Input.To_ContactId),
            (CommunicationParticipatingPacketRole.To,            MigrationDbContextTables.UserPacket,                  Input.To_UserId)
        ];
        // Each role and table pair gets its own id from the communication id, the role name and
        // the table. For example, (Id, "From", ContactPacket) and (Id, "From", UserPacket) stay
        // distinct. A pair is emitted when either the contact or the user include accepts its
        // table.
        foreach (var (Role, Table, Id2) in roleusers) if (Include_CommunicationParticipatingContact.Includes_Child(Table) || Include_CommunicationParticipatingUser.Includes_Child(Table)) yield return new Frame<CommunicationParticipatingEntityPacket>
        {
            Original =
            {
                Id = Frame.AggregateId(Id, $"{Role}", Table),
                Communication =
                {
                    Id = Id
                },
                Participant =
                {
                    Type = Table,
                    Id = Id2
                }
            }
        }.CreateIfValid();

        foreach (var Blob in Blobs)
        {
            // The id combines the communication id and the blob id. The same blob under another
            // communication therefore gets a different id, and this one id ties together the link,
            // document and version frames below.
            var DocumentFileId = Frame.AggregateId(Id, Blob.Id);
            if (Include_CommunicationRelatedDocumentFile.IsEnabled()) yield return new Frame<CommunicationRelatedDocumentFilePacket>
            {
                Original =
                {
                    Id = DocumentFileId,
                    Communication =
                    {
                        Id = Id,
                        Kind = CommunicationRelatedDocumentFilePacketKind.Email
                    },
                    DocumentFile =
                    {
                        Id = DocumentFileId,
                        Kind = CommunicationRelatedDocumentFilePacketKind.Attachment
                    }
                }
            }.Create();

            // The document is filed under the record's parent, and the callback sets its folder
            // path to the email attachment folder.
            if (Include_DocumentFile.IsEnabled()) yield return Blob.ToDocument(DocumentFileId, ParentType, ParentId, x => x.Folder.RelativePath = FolderNames.EmailAttachmentFolder());
            // The latest version reuses the document id and looks up its site data through Sites.
            if (Include_DocumentFileVersion_Latest.IsEnabled()) yield return Blob.ToVersion(DocumentFileId, Sites);
        }
    }
}
