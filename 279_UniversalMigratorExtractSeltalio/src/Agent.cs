/*
 * Underlies the Seltalio extract agents. Each queried item goes to a derived three-argument
 * ConvertItemAsync together with the default API client, and an item yields nothing when no
 * default client is set. Items convert concurrently up to the shared web-request limit. Static
 * helpers derive packet statuses, invoice ids and content link lists, while instance helpers build
 * document version ids and cache paths whose file name part uses the same aggregate id. Document
 * file downloads try the DocRio client first and fall back to an Aura call that returns a signed
 * URL; questionnaire outputs are fetched through a Lightning URI.
 */
using System.Collections.Immutable;
using System.StringResources;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions: class
{
    /// <summary>
    /// Called only from the sealed override below, with a client already checked for null.
    /// </summary>
    protected abstract IAsyncEnumerable<object> ConvertItemAsync(
        TData Input,
        QueryExtractorInputContext InputContext,
        ApiClient                  ApiClient);

    /// <summary>
    /// Required at construction. Its DefaultClient may be null, and every member here that reads it
    /// checks first.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Source of the DocRio client tried first for document downloads; a null Value skips that
    /// path.
    /// </summary>
    public required DocRioApiClientCache DocRioApiClients { protected get; init; }

    /// <summary>
    /// Sealed so that derived agents plug in only through the overload that receives the client.
    /// With no default client the item produces an empty sequence instead of an error.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(
        TData                      Input,
        QueryExtractorInputContext InputContext)
    {
        var ret = AsyncEnumerable.Empty<object>();
        var ApiClient = ApiClients.DefaultClient;

        if (ApiClient is not null)
        {
            ret = ConvertItemAsync(Input, InputContext, ApiClient);
        }

        return ret;
    }

    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }

    /// <summary>
    /// Joins a prefix from the string resources onto Id through Frame.PrefixId, so every intake
    /// status stage id carries that prefix.
    /// </summary>
    protected static string GetIntakeStatusMatterStageId(string Id)
    {
        return Frame.PrefixId(strings.Get(), Id);
    }

    protected static async Task<List<string>> GetContentLinksAsync(
        string                                           ContentId, 
        ContentDocumentAssociationLookup_ByContentDocumentId Relationships)
    {
        // Links are the LinkedEntityId values of the associations for ContentId, with blanks
        // dropped and duplicates removed.
        var ret = (await Relationships.GetByContentDocumentIdAsync(ContentId))
             .Select(x => x.LinkedEntityId)
             .WhereIsNotBlank()
             .Distinct()
             .ToList();

        // A document with no linked entity gets one fallback id from the resources, so the
        // returned list is never empty.
        if (ret.IsEmpty())
        {
            ret.Add(strings.Get());
        }

        return ret;
    }

    /// <summary>
    /// Both activity overloads pass the bill lookup field to the string overload, which applies one
    /// rule to both.
    /// </summary>
    protected static string GetActivityInvoiceId(BillApiCache Cache, ExpenseActivityJson Input)
    {
        return GetActivityInvoiceId(Cache, Input.seltalio_time__lit_Bill_Lookup__c);
    }

    protected static string GetActivityInvoiceId(BillApiCache Cache, TimeActivityJson Input)
    {
        return GetActivityInvoiceId(Cache, Input.seltalio_time__lit_Bill_Lookup__c);
    }

    /// <summary>
    /// A null id becomes the fallback string before the lookup. Ids missing from the cache are
    /// returned as given, while a cached bill whose status is Prospective or Deleted is swapped for
    /// the fallback. For example, a bill with IsDeleted true gives Deleted, so its activity
    /// receives the fallback id instead of the bill's.
    /// </summary>
    protected static string GetActivityInvoiceId(BillApiCache Cache, string? InvoiceId)
    {
        var ret = InvoiceId ?? strings.Get();

        if (Cache.ById.TryGetValue(ret) is { } bill)
        {
            var Status = GetPacketStatus(bill);

            if (Status is PacketStatus.Prospective 
                       or PacketStatus.Deleted)
            {
                ret = strings.Get();
            }
        }

        return ret;
    }

    /// <summary>
    /// A null Id becomes the fallback string from the resources; any other value, blank included,
    /// passes through.
    /// </summary>
    protected static string GetLegacyInvoiceId(string? Id)
    {
        return Id ?? strings.Get();
    }

    /// <summary>
    /// Deleted outranks every other status. The questionnaire and bill overloads call this first
    /// and keep Deleted as it is.
    /// </summary>
    protected static PacketStatus GetPacketStatus(JsonBase         Input) 
    {
        if (Input.IsDeleted)
        {
            return PacketStatus.Deleted;
        }

        return PacketStatus.Active;
    }

    protected static PacketStatus GetPacketStatus(QuestionnaireOutputJson Input)
    {
        var ret = GetPacketStatus((JsonBase)Input);

        // An incomplete output counts as Prospective unless it is already Deleted. For example,
        // IsDeleted true with IsComplete false stays Deleted, while IsDeleted false with
        // IsComplete false becomes Prospective.
        if (!Input.seltalio_pm__IsComplete__c &&
            ret is not PacketStatus.Deleted)
        {
            ret = PacketStatus.Prospective;
        }

        return ret;
    }

    protected static PacketStatus GetPacketStatus(BillJson         Input)
    {
        var ret = GetPacketStatus((JsonBase)Input);

        // A bill whose status text equals the resource string counts as Prospective unless it is
        // already Deleted.
        if (Input.seltalio_time__lit_Status__c.AsText().Equals(strings.Get()) &&
            ret is not PacketStatus.Deleted)
        {
            ret = PacketStatus.Prospective;
        }

        return ret;
    }

    protected static PacketStatus GetPacketStatus(PicklistItemJson Input)
    {
        // Only the Active flag decides here; no deletion check is made for picklist items.
        if (!Input.Active)
        {
            return PacketStatus.Inactive;
        }

        return PacketStatus.Active;
    }

    protected static string Serialize<T>(T Content)
    {
        return ApiClientBaseSerializers.Default.Serialize(Content);
    }

    protected string GetViewUrl(object Input)
    {
        // Without a default client, the view URL falls back to a string from the resources.
        var ret        = strings.Get();
        var ApiClient  = ApiClients.DefaultClient;
        
        if(ApiClient is not null)
        {
            ret = ApiClient.GetViewUrl(Input);
        }

        return ret;
    }

    protected Task<TemporaryFile?> DownloadAsync(
        DocumentFileJson                              Input,
        CancellationToken                             Token = default)
    {
        // A file record serves as its own file id and is paired with its version id.
        return DownloadAsync(Input.Id, 
                             Input.seltalio_docs__Version_Id__c,
                             Token);
    }

    protected Task<TemporaryFile?> DownloadAsync(
        DocumentFileVersionJson                       Input,
        CancellationToken                             Token = default)
    {
        // A version record downloads through its parent file id in File_Info__c and its own
        // version id.
        return DownloadAsync(Input.seltalio_docs__File_Info__c,     
                             Input.seltalio_docs__Version_Id__c,
                             Token);
    }

    protected string GetDocumentFileVersionId(
        DocumentFileJson                              Input)
    {
        // For a file record, the latest version formula is the version, and the record's Id serves
        // as both the file id and the tag.
        return GetDocumentFileVersionId(Input.Id, 
                                        Input.seltalio_docs__Latest_Version_Formula__c, 
                                        Input.Id);
    }

    protected string GetDocumentFileVersionId(
        DocumentFileVersionJson                       Input)
    {
        // For a version record, the version id is built from the parent file id, the record's
        // version number and its own Id.
        return GetDocumentFileVersionId(Input.seltalio_docs__File_Info__c, 
                                        Input.seltalio_docs__Version_Number__c,
                                        Input.Id);
    }

    /// <summary>
    /// The version goes through string interpolation, so null becomes an empty segment and 2.0
    /// becomes "2" before Frame.AggregateId joins the three parts.
    /// </summary>
    private string GetDocumentFileVersionId(
        string                                        DocumentFileId, 
        double?                                       Version,
        string                                        Tag)
    {
        return Frame.AggregateId(DocumentFileId, $"{Version}", Tag);
    }

    protected string GetCachePath(
        Include_DocumentContent_CachePath             Include_DocumentContent,
        DocumentFileJson                              Input)
    {
        // This passes the same file id, version and tag as GetDocumentFileVersionId and no
        // extension, so the cached file is named by the record's version id.
        return GetCachePath(Include_DocumentContent,
                            strings.Get(),
                            Input.Id,
                            Input.seltalio_docs__Latest_Version_Formula__c,
                            Input.Id, null);
    }

    protected string GetCachePath(
        Include_DocumentContent_CachePath             Include_DocumentContent,
        DocumentFileVersionJson                       Input)
    {
        return GetCachePath(Include_DocumentContent,
                            strings.Get(),
                            Input.seltalio_docs__File_Info__c,
                            Input.seltalio_docs__Version_Number__c,
                            Input.Id, null);
    }

    protected string GetCachePath(
        Include_DocumentContent_CachePath             Include_DocumentContent,
        QuestionnaireOutputJson                       Input)
    {
        // A questionnaire output has no version, so 0 is used and gives a "0" segment; the tag and
        // extension come from the resources.
        return GetCachePath(Include_DocumentContent,
                            strings.Get(),
                            Input.Id,
                            0,
                            strings.Get(), 
                            strings.Get());
    }

    protected string GetCachePath(
        Include_DocumentContent_CachePath             Include_DocumentContent, 
        string                                        Root,
        string                                        DocumentId,
        double?                                       Version,
        string                                        Tag,
        string?                                       Extension)
    {
        var filename = $"{Version}";

        // The path parts are Root, then the folders FolderizeId derives from DocumentId, then a
        // file name made of AggregateId(DocumentId, version text, Tag) and Extension, with blanks
        // dropped and the rest joined by JoinDot. A null Extension, as passed by the file and
        // version overloads, leaves the aggregate id with nothing appended. All parts then go to
        // Include_DocumentContent.JoinPath.
        var ret = Include_DocumentContent.JoinPath(
            new[] {Root}.Concat(DocumentContentPacket.FolderizeId(DocumentId)) 
                        .Concat(new[]
                                {
                                    new[]
                                    {
                                        Frame.AggregateId(DocumentId, filename, Tag),
                                        Extension,
                                    }.WhereIsNotBlank()
                                       .JoinDot()
                                }));

        return ret;
    }

    protected async Task<TemporaryFile?> DownloadAsync(
        QuestionnaireOutputJson                       Input,
        CancellationToken                             Token = default)
    {
        var ret        = null as TemporaryFile;
        var ApiClient  = ApiClients.DefaultClient;
        
        // The Lightning URI is built from a resource prefix and the output's Id. If LightningUri
        // gives null, no request is sent and the result stays null.
        if(ApiClient is not null               &&
           ApiClient.LightningUri(strings.Get() + Input.Id) is { } apiUri)
        {
            var response     = await ApiClient.Sender.SendAsync(
                                                           ApiClient.UnauthenticatedBuilder.HttpGet().Uri(apiUri), Token);
            // The body is saved to a temporary file only when the media type contains the resource
            // string; any other or missing content type returns null.
            if(response.Content.Headers.ContentType?.MediaType?.AsText()?.Contains(strings.Get()) is true)
            {
                ret = await response.ReadSuccessAsTemporaryFileAsync(Token);
            }
        }

        return ret;
    }

    /// <summary>
    /// DocRio is tried first and Aura only when DocRio yields null, so with both ids present and a
    /// DocRio client, Aura is reached only if DocRio returns nothing.
    /// </summary>
    private async Task<TemporaryFile?> DownloadAsync(
        string?                                          seltalio_docs__File_Info__c,
        string?                                          seltalio_docs__Version_Id__c,
        CancellationToken                                Token)
    {
        var ret = null     as TemporaryFile;

        if (ret is null)
        {
            ret = await DocRioDownloadAsync(seltalio_docs__File_Info__c,
                                            seltalio_docs__Version_Id__c,
                                            Token);
        }

        if (ret is null)
        {
            ret = await AuraDownloadAsync(seltalio_docs__File_Info__c,
                                          seltalio_docs__Version_Id__c,
                                          Token);
        }

        return ret;
    }

    private async Task<TemporaryFile?> DocRioDownloadAsync(
        string?                                          seltalio_docs__File_Info__c,
        string?                                          seltalio_docs__Version_Id__c,
        CancellationToken                                Token)
    {
        var ret        = null  as TemporaryFile;
        var ApiClient  = DocRioApiClients.Value;

        // DocRio needs a client and two non-blank ids. If any of these is missing, the result is
        // null and the Aura path gets its turn.
        if (ApiClient is not null                  &&
            seltalio_docs__File_Info__c.IsNotBlank() &&
            seltalio_docs__Version_Id__c.IsNotBlank())
        {
            ret = await ApiClient.Documents.DownloadAsync(
                seltalio_docs__File_Info__c,
                seltalio_docs__Version_Id__c,
                Token);
        }

        return ret;
    }

    private async Task<TemporaryFile?> AuraDownloadAsync(
        string?                                          seltalio_docs__File_Info__c,
        string?                                          seltalio_docs__Version_Id__c,
        CancellationToken                                Token)
    {
        var ret        = null     as TemporaryFile;
        var ApiClient  = ApiClients.DefaultClient;

        // Aura needs only the file id; the version id may be blank and is still sent as
        // documentID.
        if (ApiClient is not null           && 
            seltalio_docs__File_Info__c.IsNotBlank())
        {
            var DocumentRequest = new AuraRequestActionParameterJson
                                  {
                                      Namespace  = strings.Get(),
                                      ClassName  = strings.Get(),
                                      Method     = strings.Get(),
                                      Parameters = new
                                                   {
                                                       messageBody = new[]
                                                                     {
                                                                         seltalio_docs__File_Info__c,
                                                                     },
                                                       documentID = seltalio_docs__Version_Id__c
                                                   }
                                  };

            var DocumentResult
                               = await ApiClient.Aura.PageInvokeAsync<ImmutableArray<DownloadDocumentVersionJson>?>
                                     (DocumentRequest, Token);
            // Only the first returned entry's SignedUrlV2 is used. A null result or an empty array
            // leaves Link null, so no download is made.
            var Link          = DocumentResult.EmptyIfNull()
                                              .FirstOrDefault()?.SignedUrlV2;

            if (Link is not null && Link.IsNotBlank())
            {
                // The signed URL is fetched as a plain GET built by the unauthenticated builder.
                var request  = ApiClient.UnauthenticatedBuilder.HttpGet().Uri(Link);
                var response = await ApiClient.Sender.SendAsync(request, Token);

                ret = await response.ReadSuccessAsTemporaryFileAsync(Token);
            }
        }

        return ret;
    }

    /// <summary>
    /// The values, taken once into an array.
    /// </summary>
    protected static T[] Convert<T>(IEnumerable<T> Values) => [.. Values];

    /// <summary>
    /// The frames for the references that a downloaded document holds to other files beside it.
    /// No reader of such references stands in this build, so a document gives none and is kept
    /// as the file itself.
    /// </summary>
    protected static IEnumerable<object> ConvertRelativeReferences(string Id, PacketStatus Status, string? FullPath) => [];
}
