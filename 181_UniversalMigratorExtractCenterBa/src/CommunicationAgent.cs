/*
 * Turns each raw communication record from the source service into migration packets: the e-mail
 * itself, its sender and recipients, links to its contact and matter, and the files made from its
 * content with their downloaded versions. Items are listed with the resolved communication
 * definition, and the same definition's field map is used to read every value during conversion.
 * Each kind of output is produced only when its Include switch is enabled. The file branch makes
 * one extra API request per communication to learn how the content is kept, then yields a file, an
 * optional link and an optional version for each file found.
 */
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Extract.CenterBase.Agents;

/// <summary>
/// Pulls the raw `communication` records from the source application,
/// driven by the resolved communication definition and its field set.
/// </summary>
internal partial class CommunicationAgent : DefinitionAgentBase<Include_Any> {
    /// <summary>
    /// Required, init-only switches. Each one gates one kind of output in ConvertItemAsync;
    /// Include_DocumentContent_CachePath also supplies the per-file cache location.
    /// </summary>
    required public Include_DocumentFile						Include_DocumentFile						{ protected get; init; }
    required public Include_DocumentFileVersion					Include_DocumentFileVersion					{ protected get; init; }
    required public Include_DocumentContent_CachePath			Include_DocumentContent_CachePath			{ protected get; init; }
    required public Include_Communication                       Include_Communication                       { protected get; init; }
    required public Include_CommunicationRelatedContact          Include_CommunicationRelatedContact         { protected get; init; }
    required public Include_CommunicationRelatedMatter           Include_CommunicationRelatedMatter          { protected get; init; }
    required public Include_CommunicationRelatedDocumentFile     Include_CommunicationRelatedDocumentFile    { protected get; init; }
    required public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    /// <summary>
    /// Resolved definition. Its Value feeds item extraction, and its Fields map names the record
    /// fields read during conversion.
    /// </summary>
    required public ResolvedCommunicationDefinitionCache         Definition                                  { protected get; init; }

    /// <summary>
    /// Concurrency follows the web-request limit because converting an item can call the API and
    /// download content.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    // Splits an entry of the form `Key[Value]` into the text before the
    // trailing brackets (`Key`) and the text inside them (`Value`).
    [GeneratedRegex(@"^(?<Key>.*)\w*\[(?<Value>.*)\]$", RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase | RegexOptions.Compiled)]
    private static partial Regex Pattern_Email { get; }

    /// <summary>
    /// Items are listed through ExtractItemsAsync with the definition value and its field set. The
    /// two null arguments are passed as they stand.
    /// </summary>
    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token) =>
        ExtractItemsAsync(Definition.Value, Definition.Fields, null, null, Token);

    /// <summary>
    /// Each communication is an e-mail with its sender and recipients as address participants and
    /// links to its contact and matter. Its content, where the service keeps one, becomes files of
    /// the e-mail under its matter, or else its contact: the message file itself, or each
    /// attachment of a message kept as data, each in one version downloaded into the cache path.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
    {
        // A null Value or a null Fields both end conversion below.
        var Fields = Definition.Value?.Fields;
        // Without the resolved field map no value can be read, so the communication makes nothing.
        if (Fields is null)
        {
            yield break;
        }

        var Id = Input.Id;
        var ContactId = GetContactId(Input.TryGetString(Fields.Contact));
        var MatterId = GetMatterId(Input.TryGetString(Fields.Matter));
        // Blank candidates are filtered out before Coalesce, so the order sets priority: the
        // Subject field, then the Name field, then the record's own Name.
        var Subject = new[] { Input.TryGetString(Fields.Subject), Input.TryGetString(Fields.Name), Input.Name }.WhereIsNotBlank().Coalesce();
        // The sent date is preferred; the received date is used only when no sent date can be
        // read.
        var Date = Input.TryGetDateTimeOffset(Fields.DateSent) ?? Input.TryGetDateTimeOffset(Fields.DateReceived);
        var Created_At = Input.TryGetDateTimeOffset(Fields.Created_At);
        // The creator id goes through Coalesce before being wrapped as a user reference. The same
        // Created and Updated values are reused on every file and version packet below.
        var Created_By = PolymorphicIds.FromUser(Input.TryGetString(Fields.Created_By).Coalesce());
        var Updated_At = Input.TryGetDateTimeOffset(Fields.Updated_At);

        if (Include_Communication.IsEnabled())
        {
            var BodyHtml = Input.TryGetString(Fields.BodyHtml);
            yield return new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = CommunicationPacketKind.Email,
                    Status = GetPacketStatus(Input, Fields.ActiveStatus),
                    Subject = Subject,
                    // The HTML body is taken where there is one, else the plain text.
                    Body = BodyHtml.IsNotBlank() ? TextMember.FromHtml(BodyHtml) : TextMember.FromText(Input.TryGetString(Fields.BodyText).Coalesce()),
                    Date = { From = Date },
                    Created = { At = Created_At, By = Created_By },
                    Updated = { At = Updated_At },
                },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
            }.Create();
        }

        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            // The sender has a name and an address field; each recipient list holds entries
            // separated by semicolons, each "Name[address]" or an address alone.
            List<(CommunicationParticipatingPacketRole Role, string Name, string Email)> Participants =
                [(CommunicationParticipatingPacketRole.From, Input.TryGetString(Fields.FromName).Coalesce(), Input.TryGetString(Fields.FromAddress).Coalesce())];
            // To, CC and BCC are handled in that order, so their entries are appended after the
            // sender in the same sequence.
            foreach (var (Role, Field) in new[] { (CommunicationParticipatingPacketRole.To, Fields.To), (CommunicationParticipatingPacketRole.CC, Fields.CC), (CommunicationParticipatingPacketRole.BCC, Fields.BCC) })
            {
                foreach (var Entry in Input.TryGetString(Field).Coalesce().Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    Participants.Add(Pattern_Email.Match(Entry) is { Success: true } Match
                        ? (Role, Match.Groups["Key"].Value.Trim(), Match.Groups["Value"].Value.Trim())
                        : (Role, string.Empty, Entry));
                }
            }

            // The participant id is the communication id aggregated with the list position. The
            // sender is always 0, and the recipients follow; for example, two To entries get 1 and
            // 2. Reordering the roles would therefore change the ids.
            foreach (var ((Role, Name, Email), Index) in Participants.Select((x, i) => (x, i)))
            {
                // A sender with neither name nor address makes no participant.
                yield return new Frame<CommunicationParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, $"{Index}"),
                        Role = Role,
                        Communication = { Id = Id },
                        Participant = { Name = Name, Email = Email },
                    },
                }.CreateIfValid();
            }
        }

        // Each link id aggregates the communication id with the target table name, so the contact
        // link and the matter link of one communication get distinct ids.
        foreach (var (Include, RelatedId, Table) in ((bool, string, string)[])
            [
                (Include_CommunicationRelatedContact.IsEnabled(), ContactId, MigrationDbContextTables.ContactPacket),
                (Include_CommunicationRelatedMatter.IsEnabled(), MatterId, MigrationDbContextTables.MatterPacket),
            ])
        {
            // A communication without a contact or matter makes no link to it.
            if (Include)
            {
                yield return new Frame<CommunicationRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Table),
                        Communication = { Id = Id },
                        RelatedTo = PolymorphicIds.From(RelatedId, Table),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_DocumentFile.IsEnabled())
        {
            // This request is made whenever files are enabled, even if the content turns out to be
            // neither kind handled below. Content of any other type produces no files.
            var Content = await InputContext.ApiClient.Communications.GetAsync(Id, InputContext.Token).DefaultAwait();
            // Each entry carries its own download function. The function is only stored here and
            // is not called within this method.
            List<(string Id, string Name, string Extension, string Kind, string Folder, Func<Task<TemporaryFile?>> Download)> Files = [];
            if (Content is MsgCommunicationJson)
            {
                // A message kept as a file becomes a single file whose id is the communication id
                // itself, with the extension "msg".
                Files.Add((Id, Subject, "msg", CommunicationRelatedDocumentFilePacketKind.Email, FolderNames.OriginalEmailsFolder(Date),
                    () => InputContext.ApiClient.Communications.DownloadAsync(Content, InputContext.Token)));
            }
            else if (Content is DbCommunicationJson Message)
            {
                foreach (var Attachment in Message.Attachments ?? [])
                {
                    // The attachment's name is taken from its display name, else its file name,
                    // and then split into a name and an extension by
                    // FileNames.DeduplicateExtension.
                    var (Name, Extension) = FileNames.DeduplicateExtension(new[] { Attachment.DisplayName, Attachment.FileName }.WhereIsNotBlank().Coalesce());
                    // Attachment ids aggregate the communication id with the attachment index.
                    // Because a foreach variable is fresh on each iteration, each stored download
                    // function captures its own attachment.
                    Files.Add((Frame.AggregateId(Id, $"{Attachment.Index}"), Name, Extension, CommunicationRelatedDocumentFilePacketKind.Attachment, FolderNames.EmailAttachmentFolder(Date),
                        () => InputContext.ApiClient.CommunicationAttachments.DownloadAsync(Id, Attachment.Index, InputContext.Token)));
                }
            }

            // The matter is tried before the contact. For example, if a record has both a matter
            // and a contact, its files are placed under the matter.
            var (ParentId, ParentType) = PolymorphicIds.FirstValidOrBlank([(MatterId, MigrationDbContextTables.MatterPacket), (ContactId, MigrationDbContextTables.ContactPacket)]);
            // For each file, the file packet, its link packet and its version all use File.Id, so
            // they refer to one another by that shared id.
            foreach (var File in Files)
            {
                // The source content attached here is the serialized API response, not the
                // original input record.
                yield return new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = File.Id,
                        Parent = PolymorphicIds.From(ParentId, ParentType),
                        Folder = { RelativePath = File.Folder },
                        File = { Name = File.Name, Extension = File.Extension },
                        Date = Date,
                        Created = { At = Created_At, By = Created_By },
                        Updated = { At = Updated_At },
                    },
                    Source = { Content = Serialize(Content) },
                }.Create();

                if (Include_CommunicationRelatedDocumentFile.IsEnabled())
                {
                    // The communication side is always marked as an email, while the file side
                    // keeps the file's kind: Email for a msg file, Attachment for an attachment.
                    yield return new Frame<CommunicationRelatedDocumentFilePacket>
                    {
                        Original =
                        {
                            Id = File.Id,
                            Communication = { Id = Id, Kind = CommunicationRelatedDocumentFilePacketKind.Email },
                            DocumentFile = { Id = File.Id, Kind = File.Kind },
                        },
                    }.CreateIfValid();
                }

                if (Include_DocumentFileVersion.IsEnabled())
                {
                    // The version packet is built here but not created. ConvertVersionAsync
                    // receives it together with the file's cache path and download function.
                    var Version = new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = File.Id,
                            DocumentFile = { Id = File.Id },
                            File = { Name = File.Name, Extension = File.Extension },
                            Date = Date,
                            Created = { At = Created_At, By = Created_By },
                            Updated = { At = Updated_At },
                        },
                    };

                    // The cache path is derived from File.Id, so each message file and each
                    // attachment gets its own location.
                    await foreach (var Item in ConvertVersionAsync(Version, new() { FullPath = Include_DocumentContent_CachePath.GetCommunicationCachePath(File.Id) }, File.Download).DefaultAwait())
                    {
                        // Whatever packets ConvertVersionAsync yields are passed on unchanged.
                        yield return Item;
                    }
                }
            }
        }
    }
}
