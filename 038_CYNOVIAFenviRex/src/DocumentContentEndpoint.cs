using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.FenviRex
{
    /// <summary>
    /// This allows you to download Files (Fenvirex terms their uploaded Sharepoint based documents "Files")
    /// </summary>
    /// <example>
    /// HowTo links
    /// • <see href="https://go.fenvirex.com/knowledge-base/accessing-and-adding-files-in-API"/>
    /// </example>
    public class DocumentContentEndpoint(): Endpoint
    {
        /// <inheritdoc/>
        public override string Fragment => "rest/files";

        
        /// <inheritdoc cref="DownloadAsync"/>
        public Task<TemporaryFile?> DownloadAsync(ContactDocumentFileJson Input, CancellationToken Token = default)
            => DownloadAsync(Input.SharepointUrl, Input.File, Token);

        /// <inheritdoc cref="DownloadAsync"/>
        public Task<TemporaryFile?> DownloadAsync(MatterDocumentFileJson Input, CancellationToken Token = default)
            => DownloadAsync(Input.SharepointUrl, Input.File, Token);

        /// <inheritdoc cref="DownloadAsync"/>
        public Task<TemporaryFile?> DownloadAsync(EmailAttachmentJson Input, CancellationToken Token = default)
            => DownloadAsync(null, Input.File, Token);

        /// <summary>
        /// Attempts to document using various URL combinations and returns the file to the caller
        /// </summary>
        /// <remarks>
        ///  • Do not use the <paramref name="FileId"/> half, if it exists on the record, this is for old, old uploads, where the actual underlying Sharepoint location shifted
        ///  • Where you want to use a fallback we can do that, just specify a <see langword="null"/> <paramref name="SharepointUrl"/> parameter, and a valid
        ///    <paramref name="FileId"/> paramater.
        /// </remarks>
        /// <param name="SharepointUrl">A fully qualified Sharepoint URL</param>
        /// <param name="FileId">A urlencoded version of the document ExternalId</param>
        /// <param name="Token">Cancellation Token</param>
        public async Task<TemporaryFile?> DownloadAsync(string? SharepointUrl, string? FileId, CancellationToken Token = default)
        {
            List<string> ask
                = [];
            if (SharepointUrl.IsNotBlank())
                ask.Add(SharepointUrl);
            // The REST route is only built when the client has an API endpoint; for example
            // endpoint + "rest/files" + "/" + FileId.
            if (FileId.IsNotBlank())
                if (ApiClient.ApiEndpoint is { } route)
                    if (route + Fragment + "/" + FileId is { } compound)
                        ask.Add(compound);

            TemporaryFile? ret = null;
            // Addresses are tried in the order added, the Sharepoint URL before the REST file
            // route; the first one that returns a file wins and the rest are not requested.
            foreach (var item in ask)
            {
                var msg = ApiClient.DefaultMessage.HttpGet().Uri(item);
                var resp = await ApiClient.SendAsync(msg, Token).DefaultAwait();
                ret = await resp.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
                if (ret != null)
                    break;
            }
            // Null when both inputs are blank, when no API endpoint is set for the FileId route,
            // or when every address failed to give a file.
            return ret;
        }

        /// <summary>
        /// This upload endpoint will upload a chunked version of the document
        /// </summary>
        /// <remarks>
        /// The user who uploads the document will automatically be granted full permissions to this file. They can open
        /// it for edit directly via the API. The file content can be updated via a PUT request to the .../content URL for
        /// the file. There is no other mechanism to attach this document to an Fenvirex file. It is automatically
        /// attached to any file version that is created via an API upload.
        /// </remarks>
        public async Task<DocumentContentJson?> UploadAsync(Stream Content, string FileName, CancellationToken Token = default)
        {
            DocumentContentJson? ret = null;
            
            // 5 MB per part, 5 * 1024 * 1024 = 5242880 bytes; a 12 MB file goes as 3 parts (5, 5,
            // 2 MB).
            int BlockSize = 5 * 1024 * 1024;

            // Preceed upload with byte counts / segments
            var Blocks = await Content.CountBlocksAsync(BlockSize).DefaultAwait();

            string? DocumentContentId = null;
            // Parts are numbered from 1 up to Blocks inclusive; the server receives part_number
            // 1..part_count. If the stream is empty and Blocks is 0, no request is sent and null
            // is returned.
            for (int i = 1; i <= Blocks; i++)
            {
                // Blocks are read in sequence from the stream's current position, after the count,
                // so the counting step must leave the stream where reading should begin.
                var Part = await Content.ReadBlockAsync(BlockSize).DefaultAwait();
                ret = await UploadAsync(Part, FileName, i, Blocks, DocumentContentId, Token).DefaultAwait();
                // Only the first part is posted without an id; its returned Id is kept and every
                // later part is posted to that same document content, so the chunks join into one
                // file. If the first part returns nothing, later parts are again sent without an
                // id.
                DocumentContentId ??= ret?.Id;
            }
            // The result is the response to the last part sent, not the first, so its Status
            // reflects the finished upload.
            return ret;
        }

        private async Task<DocumentContentJson?> UploadAsync(byte[] Part, string FileName, int Part_Number, int Part_Count, string? DocumentContentId, CancellationToken Token = default)
        {
            DocumentContentJson? ret = null;

            // Without a configured API endpoint nothing is sent and null is returned.
            if (ApiClient.ApiEndpoint is string api_endpoint)
            {
                string path = api_endpoint + Fragment;
                // With an id the part is appended to existing content at rest/files/{id}; without
                // one a new content record is started.
                if (DocumentContentId.IsNotBlank())
                    path += $"/{DocumentContentId}";

                // The query string is added after any id so it stays the last part of the URL.
                path += $"?part_count={Part_Count}&part_number={Part_Number}";

                var req = ApiClient.DefaultMessage.HttpPost()
                    .Uri(path)
                    .MultiPartContent(x => {
                        var cnt = new ByteArrayContent(Part);
                        // The part is sent as the multipart field "file" carrying the original
                        // file name, for every part, not just the first.
                        x.Add(cnt, "file", FileName);
                    });
                var resp = await GetJsonAsync<RawResponseJson>(req, Token).DefaultAwait();
                // Only the first document content in the response is used; a missing endpoint or
                // empty response gives null.
                ret = resp?.DocumentContent?.FirstOrDefault();
            }

            return ret;
        }

    }

    public record DocumentContentForeignKeysJson
        : ForeignKeysJson
    {
    }

    /// <summary>
    /// Document content records are keyed by a string id, unlike the email records here, which use
    /// long ids.
    /// </summary>
    public record DocumentContentJson : JsonBase<string, DocumentContentForeignKeysJson>
    {

        public string? Status { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Status);
    }

    /// <summary>
    /// To transition control of a file to OAuth, associate your Email with the file
    /// </summary>
    public class EmailAssociationEndpoint()
        : Endpoint<
            EmailAssociationRequest,
            long,
            EmailAssociationJson>
    {
        /// <inheritdoc/>
        public override string Fragment => "rest/emailassociations";
    }

    /// <summary>
    /// To transition control of a file to OAuth, associate your Email with the file
    /// </summary>
    public record EmailAssociationForeignKeysJson()
        : ForeignKeysJson()
    {
        /// <summary>
        /// Action holds the matter this email is linked to.
        /// </summary>
        public long? Action { get; init; }
        public long? Email { get; init; }
    }
    
    /// <summary>
    /// To transition control of a file to OAuth, associate your Email with the file
    /// </summary>
    public record EmailAssociationJson()
        : JsonBase<long, EmailAssociationForeignKeysJson>()
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// To transition control of a file to OAuth, associate your Email with the file
    /// </summary>
    public class EmailAssociationRequest : RequestBase
    {
        public Optional<long?> Matter_Id { get; set; } = new();

        public Optional<long?> Email_Id { get; set; } = new();

        /// <summary>
        /// Both links are written as strings under links.action and links.email; the matter goes in
        /// as the "action" link.
        /// </summary>
        protected override dynamic GetNextContent()
            => new System.Dynamic.ExpandoObject()
                // Not optional
                .AddProperty(Matter_Id, "links.action", StringValue)
                .AddProperty(Email_Id, "links.email", StringValue);
    }

    /// <summary>
    /// This gets the metadata of the attachment to the email
    /// </summary>
    public class EmailAttachmentEndpoint()
        : Endpoint<
            EmailAttachmentRequest,
            long,
            EmailAttachmentJson>
    {
        /// <inheritdoc/>
        public override string Fragment => "rest/emailattachments";
    }

    /// <summary>
    /// This gets the metadata of the attachment to the email
    /// </summary>
    /// <inheritdoc/>
    public record EmailAttachmentForeignKeysJson
        : ForeignKeysJson
    {
        public long? Email { get; init; }
    }

    /// <summary>
    /// This gets the metadata of the attachment to the email
    /// </summary>
    public record EmailAttachmentJson()
        : JsonBase<long, EmailAttachmentForeignKeysJson>()
    {

        public long? AttachmentSize { get; init; }
        public string? ContentDisposition { get; init; }
        public string? DisplayName { get; init; }
        /// <summary>
        /// Passed as the FileId when downloading an attachment; attachments have no Sharepoint URL,
        /// so only the REST route is tried.
        /// </summary>
        public string? File { get; init; }
        public string? MimeContentId { get; init; }
        /// <summary>
        /// Older attachments may carry only this path instead of a File value.
        /// </summary>
        public string? OldNtfsPath { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(DisplayName);
    }

    /// <summary>
    /// This gets the metadata of the attachment to the email
    /// </summary>
    public class EmailAttachmentRequest : RequestBase
    {
        /// <summary>
        /// No fields are sent for attachment requests; the content is always empty.
        /// </summary>
        protected override dynamic GetNextContent()
            => new System.Dynamic.ExpandoObject();
    }

    /// <summary>
    /// This gets the email record.
    /// </summary>
    public class EmailEndpoint()
        : Endpoint<
            EmailRequest,
            long,
            EmailJson>
    {
        /// <inheritdoc/>
        public override string Fragment => "rest/emails";
    }

    /// <summary>
    /// This gets the email record
    /// </summary>
    /// <inheritdoc/>
    public record EmailForeignKeysJson
        : ForeignKeysJson
    {

        public long? CreatedBy { get; init; }
        public long? Parent { get; init; }
    }

}
