/*
 * Base for every resource endpoint: from one ApiClient and one set of URIs it builds the CRUD,
 * paging, search and event-stream operations once and exposes them as read-only properties. The
 * composite searches wrap simpler operations rather than the client, so page, index and adaptive
 * search all run through the same GetPage and BulkSearch instances.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public abstract class Endpoint<TKey, TJson>
    where TJson : class, IHasId<TKey>
{
    public ApiClient ApiClient { get; }
    protected EndpointUris Uris { get; }
    
    protected Endpoint(
        ApiClient ApiClient,
        EndpointUris Uris)
    {
        this.ApiClient = ApiClient;
        this.Uris = Uris;

        GetItem = new GetItemOperation<TKey, TJson>(Uris.GetItemUri, ApiClient);
        AddItem = new AddItemOperation<TKey, TJson>(Uris.AddItemUri, ApiClient);
        UpdateItem = new UpdateItemOperation<TKey, TJson>(Uris.UpdateItemUri, ApiClient);
        DeleteItem = new DeleteItemOperation<TKey, TJson>(Uris.DeleteItemUri, ApiClient);

        // GetPage and BulkSearch must be assigned before the searches that take them; moving those
        // lines later would pass null, because unassigned properties are still null at that point.
        GetPage = new GetPageOperation<TKey, TJson>(Uris.GetPageUri, ApiClient);
        IdSearch = new IdSearchOperation<TKey, TJson>(Uris.GetItemUri, GetPage);
        PageSearch = new PageSearchOperation<TKey, TJson>(GetPage);
        BulkSearch = new BulkSearchOperation<TKey, TJson>(Uris.BulkSearchUri, ApiClient);
        IndexSearch = new IndexSearchOperation<TKey, TJson>(BulkSearch, IdSearch);
        AdaptiveSearch = new AdaptiveSearchOperation<TKey, TJson>(PageSearch, IndexSearch);
        
        EventStream = new EventStreamOperation<TKey, TJson>(Uris.EventStreamUri, ApiClient, BulkSearch);
    }
    
    public GetItemOperation<TKey, TJson> GetItem { get; }
    public AddItemOperation<TKey, TJson> AddItem { get; }
    public UpdateItemOperation<TKey, TJson> UpdateItem { get; }
    public DeleteItemOperation<TKey, TJson> DeleteItem { get; }
    
    public GetPageOperation<TKey, TJson> GetPage { get; }
    public IdSearchOperation<TKey, TJson> IdSearch { get; }
    public PageSearchOperation<TKey, TJson> PageSearch { get; }
    public BulkSearchOperation<TKey, TJson> BulkSearch { get; }
    public IndexSearchOperation<TKey, TJson> IndexSearch { get; }
    public AdaptiveSearchOperation<TKey, TJson> AdaptiveSearch { get; }
    
    public EventStreamOperation<TKey, TJson> EventStream { get; }
}
