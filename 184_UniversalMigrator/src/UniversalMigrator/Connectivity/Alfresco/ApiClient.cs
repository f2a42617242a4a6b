/*
 * Wraps one connection to the remote API: a shard, an access token and four HTTP senders, and
 * hands out endpoint objects that each hold a reference back to this client. List endpoints are
 * built once in the constructor and kept in Endpoints so they can be found by JSON type. Item and
 * per-node endpoints are created fresh on every call. The constructor is private, so clients come
 * from the static factories. The async factory first checks the credentials with a sender that
 * does not retry, and only then builds a client whose senders retry.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Alfresco;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }

	public ApiClientToken AccessToken { get; }

	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

	/// <summary>
	/// The sender FromApiClientTokenAsync puts in this slot retries the temporary status codes
	/// except HTTP 500, so a 500 comes back at once instead of being retried.
	/// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender500 { get; }
	/// <summary>
	/// Sends once with no retry layer; the credential probe uses this same sender for every slot.
	/// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender { get; }

	/// <summary>
	/// Runs ActionAuthorizationAsync on each outgoing message, so the token's ApplyToAsync adds
	/// credentials to every request built through it.
	/// </summary>
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

	public SearchListEndpoint SearchList { get; }
	public GroupListEndpoint GroupList { get; }
	public SiteListEndpoint SiteList { get; }
	public TagListEndpoint TagList { get; }
	public PersonListEndpoint PersonList { get; }
	
	public TypeListEndpoint TypeList { get; }
	public AspectListEndpoint AspectList { get; }



	/// <summary>
	/// Each call returns a new endpoint. Item endpoints are never added to Endpoints, so
	/// GetEndpoint cannot return them.
	/// </summary>
	public TypeItemEndpoint TypeItem(string Id) => new TypeItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public AspectItemEndpoint AspectItem(string Id) => new AspectItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public GroupItemEndpoint GroupItem(string Id) => new GroupItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public SiteItemEndpoint SiteItem(string Id) => new SiteItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public TagItemEndpoint TagItem(string Id) => new TagItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public PersonItemEndpoint PersonItem(string Id) => new PersonItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public NodeItemEndpoint NodeItem(string Id) => new NodeItemEndpoint
	{
		ApiClient = this,
		Id = Id
	};

	public VersionItemEndpoint VersionItem(string NodeId, string Id) => new VersionItemEndpoint
	{
		ApiClient = this,
		NodeId = NodeId,
		Id = Id
	};

	/// <summary>
	/// The probe in FromApiClientTokenAsync calls this to check that the token names a real user.
	/// </summary>
	public PersonItemEndpoint CurrentPersonItem() => PersonItem(PersonJsonIds.Current);

	public NodeItemEndpoint RootNodeItem() => NodeItem(NodeJsonIds.Root);

	public ListNodeChildrenEndpoint ListNodeChildren(string NodeId) => new ListNodeChildrenEndpoint
	{
		ApiClient = this,
		NodeId = NodeId
	};

	public ListNodeParentsEndpoint ListNodeParents(string NodeId) => new ListNodeParentsEndpoint
	{
		ApiClient = this,
		NodeId = NodeId
	};

	public ListNodeTargetsEndpoint ListNodeTargets(string NodeId) => new ListNodeTargetsEndpoint
	{
		ApiClient = this,
		NodeId = NodeId
	};

	public CommentListEndpoint ListNodeComments(string NodeId) => new CommentListEndpoint
	{
		ApiClient = this,
		NodeId = NodeId
	};

	public ListVersionsEndpoint ListNodeVersions(string NodeId) => new ListVersionsEndpoint
	{
		ApiClient = this,
		NodeId = NodeId
	};

	public DownloadVersionEndpoint DownloadVersion(string NodeId, string VersionId) => new DownloadVersionEndpoint
	{
		ApiClient = this,
		NodeId =NodeId,
		VersionId = VersionId,
	};

	public DownloadNodeEndpoint DownloadNode(string NodeId) => new DownloadNodeEndpoint
	{
		ApiClient = this,
		NodeId = NodeId,
	};

	public ListNodeTagsEndpoint ListNodeTags(string NodeId) => new ListNodeTagsEndpoint
	{
		ApiClient = this,
		NodeId = NodeId
	};

	public ListGroupMembersEndpoint ListGroupMembers(string GroupId) => new ListGroupMembersEndpoint
	{
		ApiClient = this,
		GroupId = GroupId
	};

	public ListSiteContainersEndpoint ListSiteContainers(string SiteId) => new ListSiteContainersEndpoint
	{
		ApiClient = this,
		SiteId = SiteId
	};

	public ListSitePersonMembersEndpoint ListSitePersonMembers(string SiteId) => new ListSitePersonMembersEndpoint
	{
		ApiClient = this,
		SiteId = SiteId
	};

	/// <summary>
	/// Holds only the seven list endpoints built in the constructor, in the order they are listed
	/// there; GetEndpoint searches this array.
	/// </summary>
	protected ImmutableArray<object> Endpoints { get; }

	private ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender500, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender)
    {
	    this.Shard = Shard;
	    this.AccessToken = AccessToken;
	    this.DefaultSender = DefaultSender;
	    this.DefaultSender500 = DefaultSender500;
	    this.QuickSender = QuickSender;
	    this.BlobSender = BlobSender;

	    // The builders must be set before the endpoints below are created, because each endpoint
	    // keeps a reference to this client.
	    AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

		SearchList = new SearchListEndpoint{ ApiClient = this };
		GroupList = new GroupListEndpoint{ ApiClient = this };
		SiteList = new SiteListEndpoint{ ApiClient = this };
		TagList = new TagListEndpoint{ ApiClient = this };
		PersonList = new PersonListEndpoint{ ApiClient = this };

		TypeList = new TypeListEndpoint{ ApiClient = this };
		AspectList = new AspectListEndpoint{ ApiClient = this };

		Endpoints = 
		[
			SearchList, 
			GroupList, 
			SiteList, 
			TagList, 
			PersonList, 

			TypeList, 
			AspectList,
		];

    }

    /// <summary>
    /// Passed to AuthenticatedBuilder, so the token is applied again on every request rather than
    /// once per client.
    /// </summary>
    private  async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
	    await AccessToken.ApplyToAsync(Input, Token).DefaultAwait();
    }

    /// <summary>
    /// Returns the first list endpoint that is an Endpoint&lt;TJson&gt;, or the default when none
    /// matches. If two list endpoints matched, the one earlier in Endpoints would win.
    /// </summary>
    public Endpoint<TJson> GetEndpoint<TJson>() => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// If FromUser returns null, FromApiClientToken also returns null, the probe is skipped,
    /// Success stays false and the task yields null.
    /// </summary>
    public static Task<ApiClient> FromUserAsync(Shard Shard, string UserName, string Password, CancellationToken Token = default)
    {
	    var ApiToken = ApiClientTokens.FromUser(UserName, Password);
	    return FromApiClientTokenAsync(Shard, ApiToken, Token);
    }

    public static async Task<ApiClient> FromApiClientTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
    {
	    ApiClient ret = null;
	    var Success = false;

	    // This one HttpClient is shared by the probe sender and by every retrying sender built
	    // below.
	    var HttpClient = BlobHttpClientFactory.Create();

	    var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);

	    try
	    {
		    // The probe client gets QuickSender in all four slots, so a failing credential check
		    // is not retried.
		    var QuickApiClient = FromApiClientToken(Shard, ApiToken, QuickSender, QuickSender, QuickSender, QuickSender);
		    if (QuickApiClient is not null)
		    {
			    var CurrentPersonItem = await QuickApiClient.CurrentPersonItem().GetAsync(Token).DefaultAwait();
			    var Id = CurrentPersonItem?.Id;
			    // A response counts as valid only if the person has an Id that is not blank; a
			    // null person or null Id leaves Success false.
			    if (Id is not null && Id.IsNotBlank())
				    Success = true;
		    }
	    }
	    catch (Exception E)
	    {
		    // Any failure during the probe, including cancellation through Token, is swallowed and
		    // leaves Success false, so the method returns null instead of throwing.
		    E.Ignore();
	    }

	    if (Success)
	    {
		    var DefaultRetryOnException =
			    HttpRequestMessageSenders
				    .SendUsingHttpClient(HttpClient)
				    .RetryOnHttpStatusErrors()
				    .RetryOnException();
				
		    // Builds the retry list from the temporary error codes minus InternalServerError; this
		    // sender goes in the DefaultSender500 slot.
		    var DefaultRetryOnException500 =
			    HttpRequestMessageSenders
				    .SendUsingHttpClient(HttpClient)
				    .RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except([HttpStatusCode.InternalServerError]))
				    .RetryOnException();

		    // Configured the same way as the default sender, but built as a separate sender for
		    // the blob slot.
		    var BlobRetryOnException =
			    HttpRequestMessageSenders
				    .SendUsingHttpClient(HttpClient)
				    .RetryOnHttpStatusErrors()
				    .RetryOnException();
		   
		    // QuickSender is kept in the quick slot, so calls routed through QuickSender on the
		    // returned client still never retry.
		    var DefaultResilientApiClient = FromApiClientToken(Shard, ApiToken, DefaultRetryOnException, DefaultRetryOnException500, QuickSender, BlobRetryOnException);

		    ret = DefaultResilientApiClient; 
	    }

	    return ret;
    }

    /// <summary>
    /// Returns null when Shard or ApiToken is null; no other checks are made before construction.
    /// </summary>
    public static ApiClient FromApiClientToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender500, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender)
    {
		ApiClient ret = null;
		if (Shard is not null && ApiToken is not null)
			ret =  new ApiClient(Shard, ApiToken, DefaultSender, DefaultSender500, QuickSender, DocumentSender);
		return ret;
    }

	public string GetViewUrl(object Input) => $"https://google.com";
	public string GetApiUrl(object Input) => $"https://google.com";
}
