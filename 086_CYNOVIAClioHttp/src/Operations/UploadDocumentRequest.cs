/*
 * Uploads a stream as a new document in three phases: register the document and its numbered parts
 * with the API, PUT each part's bytes to the URL returned for that part, then mark the upload
 * complete using the version's UUID. InvokeAsync runs the phases in that order. The part list and
 * UUID list filled in the first phase are then used by the other two. One partitioner, sized from
 * the stream length, both declares the part sizes and slices the stream, so both phases see the
 * same parts in the same order.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Uris;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net.Http.Message.Modifiers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Http.Operations;

public class UploadDocumentRequest<TJson>(DocumentUploadRequest Data, Func<Stream> GetContent, DocumentPartitionerProvider? DocumentPartitionerProvider, UriConfiguration Uri, ApiClient Client) : IRequest<TJson>
    where TJson : class
{
    protected DocumentUploadRequest Data { get; private set; } = Data;
    protected Func<Stream> GetContent { get; private set; } = GetContent;
    /// <summary>
    /// A null provider falls back to Operations.DocumentPartitionerProvider.Default.
    /// </summary>
    protected DocumentPartitionerProvider DocumentPartitionerProvider { get; private set; } = DocumentPartitionerProvider ?? Operations.DocumentPartitionerProvider.Default;
    protected UriConfiguration Uri { get; private set; } = Uri;
    protected ApiClient Client { get; private set; } = Client;

    public async Task<TJson?> InvokeAsync(CancellationToken Token = default)
    {
        using var Content = GetContent();
        // Reading Length needs a seekable stream, and the partitioner is built from it before any
        // bytes are read.
        var Partitioner = DocumentPartitionerProvider.CreatePartitioner(Content.Length);
        var Multiparts = new List<MultipartJson>();
        var Uuids = new List<string>();
        var CurrentDocument = await CreateMultiPartsAsync(Data, Partitioner, Multiparts, Uuids);

        // Null means the last create or update call produced no document.
        if (CurrentDocument is null)
            throw new InvalidOperationException("Error creating multiparts");

        // Passing true closes the stream after the last part; the using declaration still disposes
        // it if an earlier step throws.
        await UploadMutiPartsAsync(CurrentDocument, Partitioner, Multiparts, Content, true, Token);

        var Result = await FinishUploadAsync(CurrentDocument.Id, Uuids, Data);

        if (Result is null)
            throw new InvalidOperationException("Unable to complete upload");

        return Result;
    }

    private async Task<DocumentJson?> CreateMultiPartsAsync(DocumentUploadRequest Data, DocumentPartitioner Partitioner, List<MultipartJson> MultiParts, List<string> UuId)
    {
        DocumentJson? Result = null;
        // Part sizes are numbered from 1 and sent at most 50 per request, so 120 parts give
        // requests of 50, 50 and 20. The first chunk creates the document, and later chunks add
        // parts to the same version.
        foreach (var (Index, Partition) in DocumentMutipartRequest.Create(Partitioner.PartitionSizes(), 1).Chunk(50).ToLinkedList().WithIndexes())
        {
            if (Index == 0)
            {
                var NewDocument = new DocumentRequest
                {
                    Parent_Id = Data.Parent_Id,
                    Parent_Type = Data.Parent_Type,
                    Name = Data.Name,
                    Multiparts = Partition.ToList()
                };
                Result = await Client.Documents.AddItem.ByData(NewDocument).AsJsonOrExceptionAsync(Token:default).AsDataAsync();

                // The list ends with at most one UUID, from the version created by the first
                // request; later chunks and the finish step read only its first entry.
                UuId.Clear();
                if (Result?.Latest_Document_Version?.UuId is string UuIdTemp)
                    UuId.Add(UuIdTemp);
            }
            else if (Result?.Id is long DocId
                && UuId.FirstOrDefault() is string UUId)
            {
                var UploadRequest = new DocumentUploadMorePartsRequest
                {
                    Uuid = UUId,
                    Multiparts = Partition.ToList()
                };

                Result = await Client.Documents.UpdateItem.WithId(DocId).ByData(UploadRequest).AsJsonOrExceptionAsync(Token: default).AsDataAsync();
            }

            // The parts each response returns, with their PUT URLs and headers, are collected for
            // the upload phase.
            if (Result?.Latest_Document_Version?.Multiparts is ImmutableArray<MultipartJson> AddMultiParts)
                MultiParts.Add(AddMultiParts);
        }

        return Result;
    }

    private async Task UploadMutiPartsAsync(DocumentJson Document, DocumentPartitioner Partitioner, List<MultipartJson> MultiParts, Stream Stream, bool ContentShouldCloseAfterUpload, CancellationToken Token)
    {
        // Keyed by part number, so duplicate part numbers make ToDictionary throw.
        var Dict = MultiParts.ToDictionary(x => x.Part_Number);
        int Index = 0;

        await foreach (var Data in Partitioner.PartitionAsync(Stream))
        {
            // Incremented before the lookup so the first partition maps to part 1, matching the
            // numbering used at creation; a partition with no matching part throws
            // KeyNotFoundException.
            Index++;
            var Multipart = Dict[Index];
            // The count in the diagnostic header is the total number of collected parts, giving
            // values such as "3 / 7".
            await ToAmazonAsync(Multipart.Put_Url, Document.Id, Document.Name, Multipart.Part_Number, MultiParts.Count, Multipart.Put_Headers, Data, Token);
        }

        if (ContentShouldCloseAfterUpload)
            Stream.Close();
    }

    private async Task<TJson?> FinishUploadAsync(long ID, List<string> UuId, DocumentUploadRequest Data)
    {
        // Only upload timeouts are retried, with no delay between attempts; with MaxRetries of 3,
        // the first two timeouts are swallowed and the third is rethrown.
        var Attempts = 0;
        while (true)
        {
            Attempts++;
            try
            {
                // The completion call sends the version UUID with the metadata from the original
                // request and reads the response as TJson; First throws if no UUID was recorded.
                return await Client.Documents.UpdateItem.WithId<TJson>(ID).ByData(new DocumentUploadCompleteRequest
                {
                    Uuid = UuId.First(),
                    Received_At = Data.Received_At,
                    Communication_Id = Data.Communication_Id,
                    Document_Category_Id = Data.Document_Category_Id,
                    External_Properties = Data.External_Properties,
                    Author = Data.Author
                }).AsJsonOrExceptionAsync(Token: default).AsDataAsync();
            }
            catch (UploadTimeoutErrorException Err)
            {
                Err.Ignore();

                if (Attempts == Configuration.Documents.Upload.MaxRetries)
                    throw;
            }
            catch (Exception Err)
            {
                Err.Ignore();
                throw;
            }
        }
    }

    private async Task ToAmazonAsync(string PutUrl, long DocumentId, string DocumentName, long PartNumber, long PartCount, IEnumerable<PutHeaderJson> PutHeaders, ArraySegment<byte> FileData, CancellationToken Token = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(PutUrl);
        ArgumentNullException.ThrowIfNull(PutHeaders);

        try
        {
            // Headers the API issued for this part are copied as name/value pairs, then three
            // diagnostic headers naming the document and the part are added.
            var Headers = PutHeaders.Select(x => new { x, Temp = KeyValuePair.Create(x.Name, x.Value) }).Select(x => x.Temp).ToLinkedList();

            Headers.Add([
                    DiagnosticHeaders.Create("Document-Id", $"{DocumentId}"),
                    DiagnosticHeaders.Create("Document-Name", DocumentName ?? ""),
                    DiagnosticHeaders.Create("Part", $"{PartNumber} / {PartCount}")
                ]);

            // Each part is sent as raw bytes to its own issued URL through the unauthenticated
            // request builder and sender.
            var Request = Client.UnauthenticatedRequest
                .HttpPut()
                .Uri(PutUrl)
                .BinaryContent(FileData)
                .ContentHeaders(Headers);

            var Response = await Client.UnauthenticatedSender.SendAsync(Request, Token);

            using (Response)
            {
                // The response body is read and discarded before the response is disposed.
                await Response.Content.ReadAsStringAsync(Token);
            }
        }
        catch (Exception Except)
        {
            Except.Ignore();
            throw;
        }
    }
}
