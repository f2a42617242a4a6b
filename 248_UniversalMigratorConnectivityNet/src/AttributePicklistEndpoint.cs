/*
 * Reads and writes profile attribute option values over the repository's v2 HTTP API and pages
 * through option lists. Single options use keyed GET and PUT URLs built by
 * ProfileAttributeValueUri. Lists go through GetQuery, which picks a walker by request type:
 * parent lists use offset paging with $skip and $top, and child lists use cursor paging with
 * $skipToken. In both paged paths, an InvalidStatusCodeException is swallowed and yields an empty
 * page.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using UniversalMigrator.Connectivity.Http;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class AttributePicklistEndpoint(ApiClient  Client) : Endpoint(Client)
{
	/// <summary>
	/// The path is /v2/repositories/{Repository}/profile/attributes/{normalized id}, then an
	/// optional parent key segment, then the item key segment, resolved against the shard's API
	/// host.
	/// </summary>
	private string ProfileAttributeValueUri( string Repository, long AttributeId, string? ParentKey, string? ItemKey )
	{
		var normId = AttributeDefinitions.NormalizeIdLower(AttributeId);

		var rel = $"/v2/repositories/{Repository}/profile/attributes/{normId}";

		// The parent segment is added only when ParentKey is not blank, so a null or whitespace
		// parent gives a two-level key path.
		if ( ParentKey.IsNotBlank() )
		{
			// Keys are normalized and then escaped with EscapeDataString, which turns "/" into
			// %2F, so each key stays within one path segment.
			var parent = Uri.EscapeDataString(AttributeHelpers.NormalizeKey(ParentKey));
			rel += $"/{parent}";
		}

		var item = Uri.EscapeDataString(AttributeHelpers.NormalizeKey(ItemKey));

		rel += $"/{item}";

		return ApiClient.Application.Shard.ApiHost.AbsoluteUri( rel );
	}

	public Task<AttributeOptionJson> GetAsync( AttributeOptionGetRequest Request, CancellationToken Token = default )
	{
		var url = ProfileAttributeValueUri( Request.RepositoryId,
		                                    Request.AttributeId,
		                                    Request.ParentKey,
		                                    Request.ItemKey );

		var request = ApiClient.AuthenticatedBuilder
		                       .HttpGet()
		                       .Uri(url);

		// A null deserialized body is passed to ThrowIfNullAsync rather than returned to the
		// caller.
		var list = ApiClient.AcceptJsonAsync<AttributeOptionJson>( ApiClient.DefaultSender, request, Token );
		return list.ThrowIfNullAsync();
	}

	/// <summary>
	/// The URL uses the raw Data.Key because ProfileAttributeValueUri normalizes it. The body is
	/// sent as a copy with a normalized Key and, when present, a normalized Parent.
	/// </summary>
	public async Task<AttributeOptionJson> AddAsync( AttributeOptionAddRequest Request, CancellationToken Token = default )
	{
		var url = ProfileAttributeValueUri( Request.RepositoryId,
		                                    Request.AttributeId,
		                                    Request.ParentKey,
		                                    Request.Data.Key );

		var data =  Request.Data with { Key = AttributeHelpers.NormalizeKey( Request.Data.Key ) };
		var parent = data.Parent;

		if ( parent is not null )
			data = data with { Parent = AttributeHelpers.NormalizeKey( parent ) };

		var request = ApiClient.AuthenticatedBuilder
		                       .HttpPut()
		                       .Uri(url)
		                       .JsonContent(data);

		var list = ApiClient.AcceptJsonAsync<AttributeOptionJson>( ApiClient.DefaultSender, request, Token );
		// The PUT response is only passed through ThrowIfNullAsync and then discarded; the value
		// returned comes from a second GET of the same parent and item key.
		await list.ThrowIfNullAsync();

		var getRequest = new AttributeOptionGetRequest
		                 {
			                 RepositoryId = Request.RepositoryId,
			                 AttributeId = Request.AttributeId,
			                 ParentKey = Request.ParentKey,
			                 ItemKey = Request.Data.Key
		                 };

		return await GetAsync( getRequest, Token );
	}

	/// <summary>
	/// Returns null when AttributeOptionListRequests.FromProfileAttribute gives no request for this
	/// attribute; otherwise returns the matching walker from GetQuery.
	/// </summary>
	public QueryWalker<AttributeOptionJson>? TryGetQuery( string Repository, CabinetAttributeDefinitionJson Attribute )
	{
		QueryWalker<AttributeOptionJson>? ret = null;

		var request = AttributeOptionListRequests.FromProfileAttribute( Attribute, Repository );

		if ( request is not null )
			ret = GetQuery( request );

		return ret;
	}

	public QueryWalker<AttributeOptionJson>? TryGetQuery( string Repository, AttributeDefinitionJson Attribute )
	{
		QueryWalker<AttributeOptionJson>? ret = null;

		var request = AttributeOptionListRequests.FromProfileAttribute( Attribute, Repository );

		if ( request is not null )
			ret = GetQuery( request );

		return ret;
	}

	/// <summary>
	/// Sends each request subtype to its own overload. Any request that is neither a parent nor a
	/// child list request throws NotImplementedException.
	/// </summary>
	public QueryWalker<AttributeOptionJson> GetQuery( AttributeOptionListRequest Request )
	{
		QueryWalker<AttributeOptionJson>? ret = null;

		switch ( Request )
		{
		   case ParentAttributeOptionListRequest r:
			   ret = GetQuery( r ); break;
		   case ChildAttributeOptionListRequest r:
			   ret = GetQuery( r ); break;
		   default: throw new NotImplementedException();
		}

		return ret;
	}

	/// <summary>
	/// Fetches one offset page, for example Skip 1000 and Take 500. On an
	/// InvalidStatusCodeException it returns null instead of throwing.
	/// </summary>
	private async Task<ListResponseJsonFormat2<ParentAttributeOptionJson>?> GetPageAsync( ParentAttributeOptionListRequest Request,
	                                                                                       long                            Skip,
	                                                                                       long                            Take,
	                                                                                       CancellationToken               Token = default )
	{
		ListResponseJsonFormat2<ParentAttributeOptionJson>? ret = null;

		var normId = AttributeDefinitions.NormalizeIdLower(Request.ProfileAttributeId);

		var url = ApiClient.Application.Shard.ApiHost.AbsoluteUri( $"/v2/repositories/{Request.RepositoryId}/profile/attributes/{normId}",
		                                                            ("$skip", $"{Skip}"),
		                                                            ("$top", $"{Take}") );

		var request = ApiClient.AuthenticatedBuilder
		                       .HttpGet()
		                       .Uri(url);

		try
		{
			var list = ApiClient.AcceptJsonAsync<ListResponseJsonFormat2<ParentAttributeOptionJson>>( ApiClient.DefaultSender, request, Token );
			ret = await list.ThrowIfNullAsync();
		}
		catch ( InvalidStatusCodeException Ex )
		{
			Ex.Ignore();
		}

		return ret;
	}

	private async Task<ListResponseJsonFormat2<ChildAttributeOptionJson>?> GetPageAsync( ChildAttributeOptionListRequest Request,
	                                                                                     string?                         SkipToken,
	                                                                                     long                            Take,
	                                                                                     CancellationToken               Token = default )
	{
		ListResponseJsonFormat2<ChildAttributeOptionJson>? ret = null;

		var normId = AttributeDefinitions.NormalizeIdLower(Request.ProfileAttributeId);

		// A null SkipToken is sent as an empty $skipToken value, which is the case for the first
		// page.
		var url = ApiClient.Application.Shard.ApiHost.AbsoluteUri( $"/v2/repositories/{Request.RepositoryId}/profile/attributes/{normId}/children",
		                                                            ("$skipToken", SkipToken ?? ""),
		                                                            ("$top", $"{Take}") );

		var request = ApiClient.AuthenticatedBuilder
		                       .HttpGet()
		                       .Uri(url);

		try
		{
			var keys = ApiClient.AcceptJsonAsync<ListResponseJsonFormat2<ChildAttributeOptionJson>>( ApiClient.DefaultSender, request, Token );
			ret = await keys.ThrowIfNullAsync();
		}
		catch ( InvalidStatusCodeException Ex )
		{
			Ex.Ignore();
		}

		return ret;
	}

	public ConcurrentPageWalker<string, AttributeOptionJson> GetQuery( ParentAttributeOptionListRequest Request )
	{
		var normId = AttributeDefinitions.NormalizeIdLower(Request.ProfileAttributeId);

		// Items are identified by Key. The walker reads 500 items per page on one thread.
		return new ConcurrentPageWalker<string, AttributeOptionJson>
		       {
			       GetId = x => x.Key,

			       PageSize = 500,
			       Threads = 1,

			       GetPageAsync = async x =>
			                      {
				                      // The page index is turned into an offset: page 2 with page
				                      // size 500 asks for $skip=1000 and $top=500.
				                      var response = await GetPageAsync( Request, x.Page * x.PageSize, x.PageSize );

				                      // A null response, from a swallowed status error, or null
				                      // Rows gives an empty Values array.
				                      var ret = ( response?.Rows )
				                                .EmptyIfNull()
				                                .Select( c => c.ToAttributeOptionJson() )
				                                .ToImmutableArray();

				                      return new GetPageResponse<AttributeOptionJson> { Values = ret };
			                      }
		       };
	}

	public LinearCursorWalker<(string?, string), AttributeOptionJson> GetQuery( ChildAttributeOptionListRequest Request )
	{
		var normId = AttributeDefinitions.NormalizeIdLower(Request.ProfileAttributeId);

		return new LinearCursorWalker<(string?, string), AttributeOptionJson>
		       {
			       // Identity pairs Parent with Key, so equal keys under different parents count
			       // as separate items.
			       GetId = x => (x.Parent, x.Key),

			       PageSize = 500,

			       GetPageAsync = async x =>
			                      {
				                      // Here x.Page carries the cursor string from the previous
				                      // response's Next, not a page number.
				                      var response = await GetPageAsync( Request, x.Page, x.PageSize );

				                      var ValuesRet = ( response?.Rows )
				                                               .EmptyIfNull()
				                                               .Select( c => c.ToAttributeOptionJson() )
				                                               .ToImmutableArray();

				                      return new GetCursorResponse<string, AttributeOptionJson>
				                             {
					                             Values = ValuesRet,
					                             Next = $"{response?.SkipToken}"
				                             };
			                      }
		       };
	}
}
