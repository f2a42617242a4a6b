/*
 * Builds query arguments and request URIs for the Google Drive v3 REST API, and fetches single
 * JSON items from it. Each ArgRequest record turns its Value into name/value pairs through
 * GetArgs, and ArgRequests creates and merges them. An ItemEndpoint subclass supplies a fragment
 * through GetFragment. GetAsync resolves that fragment with the merged arguments on the shard's
 * API host, sends an authenticated GET through the client's default sender, and deserializes the
 * reply with HttpMessageSenderExtensions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;
using static a.ar;
namespace UniversalMigrator.Connectivity.Google;
/// <summary>
/// Yields one pair: the name from abr() and the base class's string form of Value.
/// </summary>
public record PageTokenArgRequest : ValueArgRequest<string>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abr(),GetStringValue());
    }
}
public record FieldsArgRequest : ValueArgRequest<string>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abs(),GetStringValue());
    }
}
public record CustomSearchArgRequest : ValueArgRequest<string>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abt(),GetStringValue());
    }
}
/// <summary>
/// Uses the same argument name, abt(), as CustomSearchArgRequest, but takes its value from
/// SearchCriteria.GetText. A built criteria and a raw search string therefore end up under the same
/// key.
/// </summary>
public record SearchArgRequest : ValueArgRequest<SearchCriteria>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abt(),GetStringValue());
    }
    protected override string GetStringValue()=>Value.GetText();
}
public record SearchDriveArgRequest : ValueArgRequest<string>
{
    /// <summary>
    /// Expands to four requests: Drive scope, the drive id, and both all-drives flags set to true.
    /// A caller only has to supply the drive id.
    /// </summary>
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()=>ArgRequests.And(ArgRequests.SearchScope(SearchScope.Drive),ArgRequests.SearchScopeDriveId(Value),ArgRequests.SupportsAllDrives(true),ArgRequests.IncludeItemsFromAllDrives(true)).GetArgs();
}
public record SearchScopeArgRequest : ValueArgRequest<SearchScope>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abu(),GetStringValue());
    }
    /// <summary>
    /// Domain, Drive and AllDrives map to qy(), qz() and ra(). Any other value, such as an unnamed
    /// cast integer, falls through to rb().
    /// </summary>
    protected override string GetStringValue()=>Value switch{SearchScope.Domain=>qy(),SearchScope.Drive=>qz(),SearchScope.AllDrives=>ra(),_=>rb()};
}
public record UseDomainAdminAccessArgRequest : ValueArgRequest<bool>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abv(),GetStringValue());
    }
}
public record SupportsAllDrivesArgRequest : ValueArgRequest<bool>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abw(),GetStringValue());
    }
}
public record IncludeItemsFromAllDrivesArgRequest : ValueArgRequest<bool>
{
    public override System.Collections.Generic.IEnumerable<(string,string)> GetArgs()
    {
        yield return (abx(),GetStringValue());
    }
}
public static class ArgRequests
{
    public static ArgRequest And(params System.Collections.Generic.IEnumerable<ArgRequest>Input)
    {
        // A null sequence becomes empty and null items are dropped. A single survivor is returned
        // as itself, not wrapped. Zero, two or more survivors go into an AggregateArgRequest. For
        // example, And(null, Fields(x)) returns that FieldsArgRequest directly.
        var values=Input.EmptyIfNull().WhereIsNotNull().ToImmutableArray();
        return values.Length==1?values.First():new AggregateArgRequest(){Values=values};
    }
    public static ArgRequest Fields(string Value)=>new FieldsArgRequest(){Value=Value};
    public static ArgRequest SearchScopeDriveId(string Value)=>new DriveIdArgRequest() { Value = Value };
    public static ArgRequest PageSize(long Value)=>new PageSizeArgRequest(){Value=Value};
    public static ArgRequest PageToken(string Value)=>new PageTokenArgRequest(){Value=Value};
    public static ArgRequest Search(string Value)=>new CustomSearchArgRequest(){Value=Value};
    public static ArgRequest SearchScope(SearchScope Scope)=>new SearchScopeArgRequest(){Value=Scope};
    /// <summary>
    /// A null or blank id returns null, which And discards. An optional drive id can therefore be
    /// passed straight into And.
    /// </summary>
    public static ArgRequest TrySearchDriveId(string Value)=>Value.IsNotBlank()?SearchDriveId(Value):null;
    public static ArgRequest SearchDriveId(string Value)=>new SearchDriveArgRequest(){Value=Value};
    public static ArgRequest UseDomainAdminAccess(bool Value)=>new UseDomainAdminAccessArgRequest(){Value=Value};
    public static ArgRequest SupportsAllDrives(bool Value)=>new SupportsAllDrivesArgRequest(){Value=Value};
    public static ArgRequest IncludeItemsFromAllDrives(bool Value)=>new IncludeItemsFromAllDrivesArgRequest(){Value=Value};
    /// <summary>
    /// The criteria are merged by SearchBuilder.AllAreTrue into one SearchCriteria before being
    /// wrapped.
    /// </summary>
    public static ArgRequest Search(params System.Collections.Generic.IEnumerable<SearchCriteria>Values)
    {
        SearchCriteria criteria = SearchBuilder.AllAreTrue(Values);
        return new SearchArgRequest(){Value=criteria};
    }
    /// <summary>
    /// None and AllFields are each created once and shared by every caller.
    /// </summary>
    public static ArgRequest None{get;}=new NoneArgRequest();
    public static ArgRequest AllFields{get;}=Fields(rg());
}
public static class HttpMessageSenderExtensions
{
    public static async Task<T>AcceptJsonAsync<T>(this IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage>Sender,IHttpRequestMessageBuilder Message,CancellationToken Token)
    {
        // If SendAsync throws, nothing is disposed here, because the try block has not been
        // entered yet.
        HttpResponseMessage Response = await Sender.SendAsync(Message,Token).DefaultAwait();
        try
        {
            return await Response.AcceptJsonAsync<T>(Token).DefaultAwait();
        }
        finally
        {
            // Disposes the response after deserialization, including when reading or parsing
            // throws.
            Response?.Dispose();
        }
    }
    public static async Task<T>AcceptJsonAsync<T>(this HttpResponseMessage Response,CancellationToken Token)
    {
        // The status code is not inspected here: whatever body arrives is read whole as a string
        // and deserialized as T by the shared ApiClientSerializer instance.
        string Json = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
        return StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<T>(Json);
    }
}
public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient{get;init;}
    /// <summary>
    /// Resolves the fragment and query pairs against ApiClient.Shard.ApiHost. The overload below
    /// converts KeyValuePairs to tuples, and a null query stays null.
    /// </summary>
    protected string AbsoluteUri(string Fragment=null,System.Collections.Generic.IEnumerable<(string,string)>Query=null)=>ApiClient.Shard.ApiHost.AbsoluteUri(Fragment,Query);
    protected string AbsoluteUri(string Fragment,System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string,string>>Query)=>ApiClient.Shard.ApiHost.AbsoluteUri(Fragment,Query?.Select(x=>(x.Key,x.Value)));
}
public abstract class Endpoint<TJson> : Endpoint
{}
public static class EndpointUris
{
    /// <summary>
    /// The token information path on the shard's token host.
    /// </summary>
    public static string TokenInfo { get; } = "oauth2/v3/tokeninfo";
    /// <summary>
    /// Each builder starts from pb() and replaces it with a full Drive v3 URL only when its id is
    /// not blank. A null or blank id returns pb() unchanged.
    /// </summary>
    public static string OperationItem(string Id)
    {
       string Output=pb();
       if(Id.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/operations/"}{Id}";return Output;
    }
    public static string DriveQuery()
    {
       string Output=pb();Output="https://www.googleapis.com/drive/v3/drives";return Output;
    }
    public static string DriveItem(string Id)
    {
       string Output=pb();
       if(Id.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/drives/"}{Id}";return Output;
    }
    public static string DriveEntryQuery()
    {
       string Output=pb();Output="https://www.googleapis.com/drive/v3/files";return Output;
    }
    public static string DriveEntryItem(string Id)
    {
       string Output=pb();
       if(Id.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/files/"}{Id}";return Output;
    }
    public static string DriveEntryDownload(string Id)
    {
       string Output=pb();
       if(Id.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/files/"}{Id}{"?alt=media"}";return Output;
    }
    public static string DriveVersionQuery(string DriveEntryId)
    {
       string Output=pb();
       if(DriveEntryId.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/files/"}{DriveEntryId}{"/revisions"}";return Output;
    }
    /// <summary>
    /// Both ids must be non-blank. If either is missing, the result is pb().
    /// </summary>
    public static string DriveVersionItem(string DriveEntryId,string Id)
    {
       string Output=pb();
       if(DriveEntryId.IsNotBlank()&&Id.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/files/"}{DriveEntryId}{"/revisions/"}{Id}";return Output;
    }
    public static string DriveCommentQuery(string DriveEntryId)
    {
       string Output=pb();
       if(DriveEntryId.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/files/"}{DriveEntryId}{"/comments"}";return Output;
    }
    public static string DriveCommentItem(string DriveEntryId,string Id)
    {
       string Output=pb();
       if(DriveEntryId.IsNotBlank()&&Id.IsNotBlank())Output=$"{"https://www.googleapis.com/drive/v3/files/"}{DriveEntryId}{"/comments/"}{Id}";return Output;
    }
    /// <summary>
    /// Unlike the other builders, this URL already carries its own fields=* query.
    /// </summary>
    public static string MeItem()
    {
       string Output=pb();Output="https://www.googleapis.com/drive/v3/about?fields=*";return Output;
    }
}
public abstract class ItemEndpoint<TJson>:Endpoint<TJson> where TJson : class
{
    protected abstract string GetFragment();
    /// <summary>
    /// Passes ArgRequests.None as the only request, and And returns it unwrapped.
    /// </summary>
    public Task<TJson>GetAsync(CancellationToken Token=new()
    )=>GetAsync([ArgRequests.None],Token);
    public async Task<TJson>GetAsync(IEnumerable<ArgRequest>Input,CancellationToken Token=new()
    )
    {
        // When the fragment is null or blank, no request is sent and default(TJson) is returned,
        // which is null because TJson is a class.
        TJson Item=default;string uri=GetFragment();
        if(uri is not null&&uri.IsNotBlank())
        {
            // Merges the requests through And and renders their pairs as the query of the absolute
            // URI.
            var args=ArgRequests.And(Input);string query = ApiClient.Shard.ApiHost.AbsoluteUri(uri,args.GetArgs());
            var request=ApiClient.AuthenticatedBuilder.HttpGet().Uri(query);
            // Sends the request and deserializes the body as TJson. The helper disposes the
            // response afterwards.
            Item=await ApiClient.DefaultSender.AcceptJsonAsync<TJson>(request,Token).DefaultAwait();
        }
        return Item;
    }
}
