/*
 * Turns each signature request from a cached query into a stream of storage frames: one
 * communication, its sender, CC and signer participants, and a PDF and a ZIP document file with
 * their latest versions. GetItemsAsync supplies the requests, and the four-argument
 * ConvertItemAsync builds the frames. Each kind of frame is produced only when its Include_
 * setting is enabled. The creation and update times and users are worked out once and shared by
 * the communication and document frames. Downloads run through the limiter and a file comparer
 * that writes to a cache path built from the document file id; download exceptions become extra
 * frames and also set the status of the version frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HelloSign;
using UniversalMigrator.Connectivity.HelloSign;
using UniversalMigrator.Storage;

using TQFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CommunicationPacket>;
using DocumentFileFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.DocumentFilePacket>;
using DocumentFileVersionFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.DocumentFileVersionPacket>;
using ParticipatingFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CommunicationParticipatingEmailAddressPacket>;
using ErrorFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.ErrorPacket>;

namespace UniversalMigrator.Extract.HelloSign.Agents;

internal class CommunicationAgent : Agent<SignatureRequestJson, Include_Any>
{
    protected override IAsyncEnumerable<object> ConvertItemAsync(SignatureRequestJson Input, QueryExtractorInputContext InputContext)
    {
        var result = AsyncEnumerable.Empty<object>();

        var apiClient = ApiClients.DefaultClient;
        // Without a default API client the request yields no frames at all, not even those that
        // need no download.
        if (apiClient is not null)
        {
            result = ConvertItemAsync(Input, InputContext, apiClient);
        }

        return result;
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(SignatureRequestJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var myId = GetId(Input);

        var frameTable = MigrationDbContextTables.CommunicationPacket;
        var createdAt = Input.Created_At;
        var createdBy = Input.Requester_Email_Address ?? string.Empty;

        // Updated_At is the latest of every signer's signed, last-viewed and last-reminded times,
        // with nulls dropped. For example, if one signer signed at 10:00 and another last viewed
        // at 11:00, the result is 11:00.
        DateTimeOffset? Updated_At = new List<DateTimeOffset?>
        {
            Input.Signatures.EmptyIfNull().Select(x => x.Signed_At),
            Input.Signatures.EmptyIfNull().Select(x => x.Last_Viewed_At),
            Input.Signatures.EmptyIfNull().Select(x => x.Last_Reminded_At),
        }.SkipNulls().Max();

        var updatedBy = createdBy;
        // Finds the first signer with a timestamp equal to Updated_At, which is the signer behind
        // the latest activity. The null check means there is no match when no signer has a
        // timestamp.
        var recipientEmail = Input.Signatures.EmptyIfNull().Where(x => Updated_At is not null && (
            x.Signed_At == Updated_At ||
            x.Last_Viewed_At == Updated_At ||
            x.Last_Reminded_At == Updated_At)).Select(x => x.Signer_Email_Address).FirstOrDefault();

        // The update is credited to that signer's email. If that email is blank, it falls back to
        // the requester's email.
        updatedBy = new[] { recipientEmail, updatedBy }.WhereIsNotBlank().Coalesce();

        if (Include_Communication.IsEnabled())
        {
            var message = Input.Message ?? string.Empty;

            var frame = new TQFrame();
            frame.Original.Id = myId;
            frame.Original.Kind = CommunicationPacketKind.Email;
            frame.Original.Subject = Input.Subject ?? string.Empty;
            frame.Original.Body.Text = message;
            frame.Original.Created.At = createdAt;
            frame.Original.Created.By = PolymorphicIds.FromUser(createdBy);
            frame.Original.Updated.At = Updated_At;
            frame.Original.Updated.By = PolymorphicIds.FromUser(updatedBy);
            frame.Source.Content = Serialize(Input);

            yield return frame.Create();
        }

        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            var participatingFrame = new ParticipatingFrame();
            // The sender participant reuses the communication id as its own id. The CC and signer
            // participants below get ids of their own.
            participatingFrame.Original.Id = myId;
            participatingFrame.Original.Role = CommunicationParticipatingPacketRole.Sender;
            participatingFrame.Original.Communication.Id = myId;
            participatingFrame.Original.Participant.Email = Input.Requester_Email_Address.Coalesce();

            yield return participatingFrame.Create();
        }
        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        { 

            foreach (var ccAddress in Input.Cc_Email_Addresses.EmptyIfNull().Distinct(StringComparer.InvariantCultureIgnoreCase).ToList())
            {
                var participatingFrame = new ParticipatingFrame();
                participatingFrame.Original.Id = Frame.AggregateId(myId, ccAddress);
                participatingFrame.Original.Role = CommunicationParticipatingPacketRole.Recipient;
                participatingFrame.Original.Communication.Id = myId;
                participatingFrame.Original.Participant.Email = ccAddress;

                yield return participatingFrame.Create();
            }

            // Each signature becomes a Referer participant keyed by its signature id. It carries
            // the signer's order, role, email and name, plus the serialized request as its source.
            foreach (var receipients in Input.Signatures.EmptyIfNull())
            {
                var participatingFrame = new ParticipatingFrame();
                participatingFrame.Original.Id = receipients.Signature_Id ?? string.Empty;
                participatingFrame.Original.Role = CommunicationParticipatingPacketRole.Referer;
                participatingFrame.Original.DisplayOrder = receipients.Order;
                participatingFrame.Original.ReferenceCode = receipients.Signer_Role.Coalesce();
                participatingFrame.Original.Communication.Id = myId;
                participatingFrame.Original.Participant.Email = receipients.Signer_Email_Address ?? string.Empty;
                participatingFrame.Original.Participant.Name = receipients.Signer_Name ?? string.Empty;
                participatingFrame.Source.Content = Serialize(Input);

                yield return participatingFrame.Create();
            }
        }

        // Both downloads use the same title. Only the extension and download format tell them
        // apart, and the extension also feeds the file id and the cache file name.
        var downloadAttachments = new[]
        {
            (Title: SignatureAgent.OriginalPdfFilename, Type: DownloadFormat.Pdf, FileExtension: ".pdf"),
            (Title: SignatureAgent.OriginalPdfFilename, Type: DownloadFormat.Zip, FileExtension: ".zip")
        };
        foreach (var download in downloadAttachments)
        {
            var fileTitle = download.Title;
            var type = download.Type;
            var fileExtension = download.FileExtension;

            // Combining the communication id with the extension gives the PDF and the ZIP distinct
            // ids that repeat on every run. The same id is reused below as the id of the version
            // frame.
            var documentFileId = Frame.AggregateId(myId, fileExtension);

            if (Include_DocumentFile.IsEnabled())
            {
                var documentFileFrame = new DocumentFileFrame();
                documentFileFrame.Original.Id = documentFileId;
                documentFileFrame.Original.File.Name = fileTitle;
                documentFileFrame.Original.File.Extension = fileExtension;
                documentFileFrame.Original.Parent = PolymorphicIds.From(myId, frameTable);
                documentFileFrame.Original.Created.At = createdAt;
                documentFileFrame.Original.Created.By = PolymorphicIds.FromUser(createdBy);
                documentFileFrame.Original.Updated.At = Updated_At;
                documentFileFrame.Original.Updated.By = PolymorphicIds.FromUser(updatedBy);

                yield return documentFileFrame.Create();
            }

            if (Include_DocumentFileVersion_Latest.IsEnabled())
            {
                // The cache path is made of the cached table folder, then the folder segments
                // derived from the document file id, then the request id joined to the extension
                // by "_", for example "<requestId>_.pdf".
                var cachingPath = Include_DocumentContent_CachePath.JoinPath(
                [
                    DbContextExtensions.GetCachedTableFolderName(),
                    .. DocumentContentPacket.FolderizeId(documentFileId),
                    Input.Signature_Request_Id + "_" + fileExtension
                ]);

                // The comparer is given the cache path together with the request's creation and
                // update times.
                var comparer = new DocumentFileComparer
                {
                    FullPath = cachingPath,
                    Created_At = createdAt,
                    Updated_At = Updated_At
                };

                // The download runs inside the limiter, and AcquireAsync is given a factory for it
                // rather than an already started download.
                var acquireResult = await comparer.AcquireAsync(() =>
                {
                    return Limiter.InvokeAsync(() => ApiClient.SignatureRequests.DownloadAsync(myId, type));
                }).DefaultAwait();
                var acquiringFileException = acquireResult;

                // Any download exceptions are turned into frames filed under the document file
                // version table with this file id. They are yielded before the version frame
                // itself.
                foreach (var frame in Frame.FromExceptions(acquiringFileException, documentFileId, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return frame;
                }

                var documentFileVersionFrame = new DocumentFileVersionFrame();
                documentFileVersionFrame.Original.Id = documentFileId;
                documentFileVersionFrame.Original.Content.FromPath = cachingPath;
                documentFileVersionFrame.Original.DocumentFile.Id = documentFileId;
                documentFileVersionFrame.Original.Created.At = createdAt;
                documentFileVersionFrame.Original.Created.By = PolymorphicIds.FromUser(createdBy);
                documentFileVersionFrame.Original.Updated.At = Updated_At;
                documentFileVersionFrame.Original.Updated.By = PolymorphicIds.FromUser(updatedBy);

                // The version frame is yielded even when the download failed. WithStatus records
                // the outcome on the frame from the same exception result.
                yield return documentFileVersionFrame.Create().WithStatus(acquiringFileException);
            }
        }
    }

    /// <summary>
    /// Each Include_ setting below gates one kind of frame. They are init-only and required, so
    /// every setting must be supplied when the agent is constructed.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    /// <summary>
    /// This is the root under which downloaded document content is cached.
    /// </summary>
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public required SignatureRequestApiQuery Cache { protected get; init; }
    public required DownloadAgentLimiter Limiter { protected get; init; }

    /// <summary>
    /// The cached signature request query is itself the async sequence of input items.
    /// </summary>
    protected override IAsyncEnumerable<SignatureRequestJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
