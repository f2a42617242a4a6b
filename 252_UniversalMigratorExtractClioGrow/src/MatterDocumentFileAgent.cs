/*
 * Lists every matter from the matter cache, pairs it with each of its intake form files and then
 * each of its file assets, and turns each pair into document-file asset stubs. ConvertItemAsync
 * picks an overload by the runtime type of the paired file. That overload emits one result per
 * frame of the input context's source data. An error frame is passed on as an error packet under
 * this agent's document-file context. Any other frame yields a stub whose file bytes are
 * downloaded through the cache's API client only when its content is first requested.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
// A namespace UniversalMigrator.Caching would take the name Caching from the alias that MatterAgent.cs
// gives UniversalMigrator.Common.ClioGrow.Caching; the types it held here stand in this part (MatterDocumentFileAgent.Assets.cs).
// using UniversalMigrator.Caching;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents
{
    internal partial class MatterDocumentFileAgent
        : Agent<ValueTuple<MatterJson, object>, Include_Any>
    {
        /// <summary>
        /// Its InstanceId tags every error packet forwarded from source frames, and download
        /// failures of intake attachments.
        /// </summary>
        public required Include_DocumentFile Include_DocumentFile
        {
            protected get; init;
        }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
        {
            protected get; init;
        }
        /// <summary>
        /// Its InstanceId tags download failures of generic document files only; intake attachment
        /// failures use Include_DocumentFile instead.
        /// </summary>
        public required Include_DocumentContent_CachePath Include_DocumentContent
        {
            protected get; init;
        }
        /// <summary>
        /// Serves as both the async source of matters for GetItemsAsync and the holder of the API
        /// client used for downloads.
        /// </summary>
        public required Common.ClioGrow.Caching.MatterDocumentApiQuery Cache
        {
            protected get; init;
        }

        /// <summary>
        /// Caps how many items are converted at once at the shared web-request limit.
        /// </summary>
        protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

        protected override IAsyncEnumerable<object> ConvertItemAsync(
            ValueTuple<MatterJson, object> Input,
            QueryExtractorInputContext InputContext
        )
        {
            // The item is typed object, so the switch below picks the typed overload at run time.
            object Item = Input.Item2;

            switch (Item)
            {
                case GenericDocumentFileJson File:
                    return ToFramesAsync(ConvertItemAsync(
                        new ValueTuple<MatterJson, GenericDocumentFileJson>(Input.Item1, File),
                        InputContext
                    ), InputContext);
                case IntakeAttachmentDocumentFileJson IntakeFile:
                    return ToFramesAsync(ConvertItemAsync(
                        new ValueTuple<MatterJson, IntakeAttachmentDocumentFileJson>(Input.Item1, IntakeFile),
                        InputContext
                    ), InputContext);
                // An item of any other type produces no output at all.
                default:
                    return AsyncEnumerable.Empty<object>();
            }
        }

        protected async IAsyncEnumerable<object> ConvertItemAsync(
            ValueTuple<MatterJson, GenericDocumentFileJson> Pair,
            QueryExtractorInputContext InputContext
        )
        {
            (MatterJson Matter, GenericDocumentFileJson Input) = Pair;

            // Each frame yields exactly one packet, either a forwarded error or a stub for the
            // same file, so N frames give N outputs.
            await foreach (Frame Frame in InputContext.SourceData)
            {
                if (Frame.Tag is ErrorPacket Error)
                {
                    yield return new ErrorPacket(
                        Error.Exception,
                        Error.Item,
                        Callstack.Context(Include_DocumentFile.InstanceId),
                        InputContext.LoggingIdentifier
                    );
                    // Skipping ahead means an error frame never also produces a stub.
                    continue;
                }

                // The stub carries file metadata only. Archived is true when Destroyed_At is set.
                // Category_List keeps only non-null tag names, so tags named "A", null and "B"
                // give ["A", "B"]. Is_Sent is true when the file has an Email_Id.
                yield return new DocumentFileAssetStubResult()
                {
                    MatterId = Matter.WebId,
                    Id = Input.WebId,
                    Filename = Input.Filename,
                    DownloadUrl = Input.File_Url,
                    Mime_Type = Input.Mime_Type,
                    Archived = Input.Destroyed_At is not null,
                    File_Creation_DateTime = Input.Created_At,
                    File_Modification_DateTime = Input.Modified_At,
                    Category_List = Input.Tags is not null
                        ? [.. Input.Tags.Select(t => t.Name).OfType<string>()]
                        : [],
                    AssetContent = new Lazy<Task<object>>(RetrieveContent),
                    EmailMeta = new DocumentMailMetadata()
                    {
                        Is_Sent = Input.Email_Id is not null,
                    },
                };
            }

            // Handed to a Lazy, so the download starts only when AssetContent.Value is first read.
            // The default Lazy mode then reuses that one Task. Failures come back as an
            // ErrorPacket result rather than a thrown exception, so callers must check the
            // result's type.
            async Task<object> RetrieveContent()
            {
                try
                {
                    // The download itself gets CancellationToken.None; only the byte flow built
                    // from the file is tied to the source data's canceller.
                    ApiClient ApiClient = Cache.ClioGrowApiClient;
                    using TemporaryFile FileContents = await ApiClient.GenericDocumentFile.DownloadAsync(
                        Input.File_Url,
                        CancellationToken.None
                    );
                    return new SourceAssetDescriptorResult()
                    {
                        Content = new AssetContent(
                            FileContents.ToFlowByture(InputContext.SourceData.Canceller),
                            FileContents
                        ),
                        Category_List = Input.Tags is not null
                            ? [.. Input.Tags.Select(t => t.Name).OfType<string>()]
                            : [],
                    };
                }
                catch (Exception Ex)
                {
                    // The item is identified by the file's WebId as a string, or null when WebId
                    // is null.
                    return new ErrorPacket(
                        Ex,
                        Input.WebId?.ToString(),
                        Callstack.Context(Include_DocumentContent.InstanceId),
                        InputContext.LoggingIdentifier
                    );
                }
            }
        }

        protected async IAsyncEnumerable<object> ConvertItemAsync(
            ValueTuple<MatterJson, IntakeAttachmentDocumentFileJson> Pair,
            QueryExtractorInputContext InputContext
        )
        {
            (MatterJson Matter, IntakeAttachmentDocumentFileJson Input) = Pair;

            await foreach (Frame Frame in InputContext.SourceData)
            {
                if (Frame.Tag is ErrorPacket Error)
                {
                    yield return new ErrorPacket(
                        Error.Exception,
                        Error.Item,
                        Callstack.Context(Include_DocumentFile.InstanceId),
                        InputContext.LoggingIdentifier
                    );
                    continue;
                }

                // Intake attachments have no archive state, tags or email link, so Archived is
                // false, Category_List is empty and EmailMeta is left unset.
                yield return new DocumentFileAssetStubResult()
                {
                    MatterId = Matter.WebId,
                    Id = Input.WebId,
                    Filename = Input.Filename,
                    DownloadUrl = Input.File_Url,
                    Mime_Type = Input.Mime_Type,
                    Archived = false,
                    File_Creation_DateTime = Input.Created_At,
                    File_Modification_DateTime = Input.Modified_At,
                    Category_List = [],
                    AssetContent = new Lazy<Task<object>>(RetrieveContent),
                };
            }

            // Works like the generic-file version, with the same lazy, download-once behaviour and
            // error-as-result handling. The differences are an always-empty category list and
            // error tagging with Include_DocumentFile's InstanceId.
            async Task<object> RetrieveContent()
            {
                try
                {
                    ApiClient ApiClient = Cache.ClioGrowApiClient;
                    using TemporaryFile FileContents = await ApiClient.GenericDocumentFile.DownloadAsync(
                        Input.File_Url,
                        CancellationToken.None
                    );
                    return new SourceAssetDescriptorResult()
                    {
                        Content = new AssetContent(
                            FileContents.ToFlowByture(InputContext.SourceData.Canceller),
                            FileContents
                        ),
                        Category_List = [],
                    };
                }
                catch (Exception Ex)
                {
                    return new ErrorPacket(
                        Ex,
                        Input.WebId?.ToString(),
                        Callstack.Context(Include_DocumentFile.InstanceId),
                        InputContext.LoggingIdentifier
                    );
                }
            }
        }

        /// <summary>
        /// Yields pairs matter by matter, as the cache produces them. Within one matter, all intake
        /// form files come before all file assets, so downstream output follows that order when
        /// processed sequentially.
        /// </summary>
        protected override async IAsyncEnumerable<ValueTuple<MatterJson, object>> GetItemsAsync(
            [EnumeratorCancellation] CancellationToken Token
        )
        {
            await foreach (MatterJson Matter in Cache.DefaultAwait())
            {
                foreach (
                    IntakeAttachmentDocumentFileJson File
                    in Matter.Intake_Form_Files.EmptyIfNull()
                )
                {
                    // The file is stored as object in the tuple, which is why ConvertItemAsync has
                    // to switch on its type.
                    yield return new(Matter, File);
                }

                foreach (
                    GenericDocumentFileJson File
                    in Matter.File_Assets.EmptyIfNull()
                )
                {
                    yield return new(Matter, File);
                }
            }
        }
    }
}
