/*
 * Builds add-item requests: each overload turns its input into a RequestJson, using
 * DynamicDataRequestJson for ByData and DynamicRequestJson for a plain object. It then passes that
 * request, with the stored Uri and Client, to an AddItemOperationByRequest typed by TJson or by a
 * T the caller picks.
 */
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class AddItemOperation<TKey, TJson>(UriConfiguration Uri, ApiClient Client) where TJson : class
{
    public UriConfiguration Uri { get; } = Uri;
    protected ApiClient Client { get; } = Client;
    
    public AddItemOperationByRequest<TJson> ByData(object Data) => ByData<TJson>(Data);
    public AddItemOperationByRequest<T> ByData<T>(object Data) where T : class => ByRequest<T>(DynamicDataRequestJson.Create(Data));

    public AddItemOperationByRequest<TJson> ByRequest(object Request) => ByRequest<TJson>(Request);
    public AddItemOperationByRequest<T> ByRequest<T>(object Request) where T: class => ByRequest<T>(DynamicRequestJson.Create(Request));
        
    /// <summary>
    /// A RequestJson argument binds to this more specific overload rather than the object one, so
    /// it is not wrapped a second time.
    /// </summary>
    public AddItemOperationByRequest<TJson> ByRequest(RequestJson Request) => ByRequest<TJson>(Request);
    public AddItemOperationByRequest<T> ByRequest<T>(RequestJson Request) where T : class
    {
        return new AddItemOperationByRequest<T>(Request, Uri, Client);
    }
}
