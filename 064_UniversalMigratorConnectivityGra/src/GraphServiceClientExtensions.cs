/*
 * Extension methods over Microsoft Graph request builders that read SharePoint ids, stream paged
 * collections of drives, sites, principals, users, groups, drive items, versions and list items,
 * and download file content into temporary files. Every network call is passed to InvokeAsync,
 * which returns default (null) when Graph answers 404 Not Found or 403 Forbidden and rethrows
 * every other exception. The list methods rely on that null: a missing or forbidden collection
 * ends the enumeration with nothing yielded, and a failure mid-paging stops after the items
 * already yielded. Paging follows each response's OdataNextLink until it is null.
 */
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Graph;
using Microsoft.Graph.Drives.Item.Items.Item.Children;
using Microsoft.Graph.Drives.Item.Items.Item.Content;
using Microsoft.Graph.Drives.Item.Items.Item.ListItem;
using Microsoft.Graph.Drives.Item.Items.Item.Permissions;
using Microsoft.Graph.Drives.Item.Items.Item.Versions;
using Microsoft.Graph.Drives.Item.Root;
using Microsoft.Graph.Groups.Item.Drives;
using Microsoft.Graph.Groups.Item.Sites;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Graph.ServicePrincipals;
using Microsoft.Graph.Sites.GetAllSites;
using Microsoft.Graph.Sites.Item.Drives;
using Microsoft.Graph.Sites.Item.Sites;
using Microsoft.Graph.Users.Item.Drives;
using Microsoft.Graph.Users.Item.FollowedSites;
using Microsoft.Graph.Users.Item.MemberOf.GraphGroup;
using Microsoft.Kiota.Abstractions;
namespace UniversalMigrator.Connectivity.Graph;

public static partial class GraphServiceClientExtensions {

	/// <summary>
	/// Asks for the drive root with $select limited to the sharepointIds property, so only that one
	/// property is fetched. When the root is not found or access is forbidden, InvokeAsync yields
	/// null and the null-conditional returns null; the trailing ! only silences the nullable
	/// warning and does not throw.
	/// </summary>
	public static async Task<SharepointIds?> GetSharepointIdsAsync(this RootRequestBuilder This, CancellationToken Token = default) {
		return (await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = [nameof(SharepointIds)], x),Token))?.SharepointIds!;
	}

	/// <summary>
	/// Only the first request sets $select; each later page is fetched with the next link used as
	/// given and no request configuration. The same loop shape is repeated in the list methods
	/// below.
	/// </summary>
	public static async IAsyncEnumerable<Drive> ListAsync(this Microsoft.Graph.Sites.Item.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Drives = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		// Stops when a page is null, meaning a 404 or 403 from InvokeAsync, or when it has no
		// Value collection. An empty Value list yields nothing but still follows the next link.
		while(Drives?.Value is not null) {
			// Cancellation is checked once per page, before its items are yielded, so a consumer
			// can stop between pages even when the request calls ignore the token.
			Token.ThrowIfCancellationRequested();
			foreach(var x in Drives.Value)
				yield return x;
			// The link is copied into a local before the lambda captures it, so the request uses
			// this page's link even after Drives is reassigned.
			var Next = Drives.OdataNextLink;
			if(Next is null) break;
			Drives = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}
	/// <summary>
	/// Same paging as the site drives overload, for a user's drives.
	/// </summary>
	public static async IAsyncEnumerable<Drive> ListAsync(this Microsoft.Graph.Users.Item.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Drives = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Drives?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Drives.Value)
				yield return x;
			var Next = Drives.OdataNextLink;
			if(Next is null) break;
			Drives = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}
		
	/// <summary>
	/// Same paging as the site drives overload, for a group's drives.
	/// </summary>
	public static async IAsyncEnumerable<Drive> ListAsync(this Microsoft.Graph.Groups.Item.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Drives = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Drives?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Drives.Value)
				yield return x;
			var Next = Drives.OdataNextLink;
			if(Next is null) break;
			Drives = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Same paging as the site drives overload, for the top-level drives collection.
	/// </summary>
	public static async IAsyncEnumerable<Drive> ListAsync(this Microsoft.Graph.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Drives = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Drives?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Drives.Value)
				yield return x;
			var Next = Drives.OdataNextLink;
			if(Next is null) break;
			Drives = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Same paging as the site drives overload, for the signed-in user's drives.
	/// </summary>
	public static async IAsyncEnumerable<Drive> ListAsync(this Microsoft.Graph.Me.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Drives = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Drives?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Drives.Value)
				yield return x;
			var Next = Drives.OdataNextLink;
			if(Next is null) break;
			Drives = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}
	
	/// <summary>
	/// Lists sites with both $select and $search set from QueryParameters on the first request.
	/// Follow-up pages are requested through WithUrl with no configuration, so whatever query the
	/// next link holds is used as is.
	/// </summary>
	public static async IAsyncEnumerable<Site> ListLocalAsync(this Microsoft.Graph.Sites.SitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Sites = await InvokeAsync(x=>This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
			Request.QueryParameters.Search = QueryParameters.SearchAllObjects();
		}, x), Token);
		while(Sites?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Sites.Value) 
				yield return x;
			var Next = Sites.OdataNextLink;
			if(Next is null) break;
			Sites = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Child sites of a site, with the same $select and $search pair as ListLocalAsync and the same
	/// next-link paging.
	/// </summary>
	public static async IAsyncEnumerable<Site> ListAsync(this Microsoft.Graph.Sites.Item.Sites.SitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Sites = await InvokeAsync(x=>This.GetAsync(Request => { Request.QueryParameters.Select = QueryParameters.SelectAllProperties(); Request.QueryParameters.Search = QueryParameters.SearchAllObjects(); }, x),Token);
		while(Sites?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Sites.Value)
				yield return x;
			var Next = Sites.OdataNextLink;
			if(Next is null) break;
			Sites = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Sites of a group, queried with the same $select and $search pair as ListLocalAsync.
	/// </summary>
	public static async IAsyncEnumerable<Site> ListAsync(this Microsoft.Graph.Groups.Item.Sites.SitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Sites = await InvokeAsync(x=>This.GetAsync(Request => { Request.QueryParameters.Select = QueryParameters.SelectAllProperties(); Request.QueryParameters.Search = QueryParameters.SearchAllObjects(); }, x),Token);
		while(Sites?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Sites.Value)
				yield return x;
			var Next = Sites.OdataNextLink;
			if(Next is null) break;
			Sites = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Followed sites of a user; unlike the other site lists here, no $search is set, only $select.
	/// </summary>
	public static async IAsyncEnumerable<Site> ListAsync(this FollowedSitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Sites = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Sites?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Sites.Value)
				yield return x;
			var Next = Sites.OdataNextLink;
			if(Next is null) break;
			Sites = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Pages through the getAllSites function instead of the sites collection. Unlike the other
	/// list methods, each follow-up request reapplies $select through a configuration callback on
	/// top of the next link.
	/// </summary>
	public static async IAsyncEnumerable<Site> ListGeoAsync(this Microsoft.Graph.Sites.SitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Sites = await InvokeAsync(x=>This.GetAllSites.GetAsGetAllSitesGetResponseAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Sites?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Sites.Value)
				yield return x;
			var Next = Sites.OdataNextLink;
			if(Next is null) break;
			// The next link is applied to the GetAllSites builder, not to This, so every page is
			// parsed as a GetAllSites response.
			Sites = await InvokeAsync(x=>This.GetAllSites.WithUrl(Next).GetAsGetAllSitesGetResponseAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		}
	}
	
	/// <summary>
	/// Pages through service principals with $select on the first request only.
	/// </summary>
	public static async IAsyncEnumerable<ServicePrincipal> ListAsync(this ServicePrincipalsRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Principals = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Principals?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Principals.Value)
				yield return x;
			var Next = Principals.OdataNextLink;
			if(Next is null) break;
			Principals = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	
	/// <summary>
	/// Pages through users with $select on the first request only.
	/// </summary>
	public static async IAsyncEnumerable<User> ListAsync(this Microsoft.Graph.Users.UsersRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Users = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Users?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Users.Value)
				yield return x;
			var Next = Users.OdataNextLink;
			if(Next is null) break;
			Users = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Pages through groups with $select on the first request only.
	/// </summary>
	public static async IAsyncEnumerable<Group> ListAsync(this Microsoft.Graph.Groups.GroupsRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Groups = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Groups?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Groups.Value)
				yield return x;
			var Next = Groups.OdataNextLink;
			if(Next is null) break;
			Groups = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}
	/// <summary>
	/// Pages through a group's members that are users, with $select on the first request only.
	/// </summary>
	public static async IAsyncEnumerable<User> ListAsync(this Microsoft.Graph.Groups.Item.Members.GraphUser.GraphUserRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Users = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Users?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Users.Value)
				yield return x;
			var Next = Users.OdataNextLink;
			if(Next is null) break;
			Users = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Pages through the groups a user is a member of, with $select on the first request only.
	/// </summary>
	public static async IAsyncEnumerable<Group> ListAsync(this GraphGroupRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Groups = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Groups?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Groups.Value)
				yield return x;
			var Next = Groups.OdataNextLink;
			if(Next is null) break;
			Groups = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}

	/// <summary>
	/// Pages through the children of a drive item. A folder that was deleted, or that cannot be
	/// read, ends the enumeration quietly instead of throwing.
	/// </summary>
	public static async IAsyncEnumerable<DriveItem> ListAsync(this ChildrenRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Items = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Items?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Items.Value)
				yield return x;

			var Next = Items.OdataNextLink;
			if(Next is null) break;
			Items = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}
	/// <summary>
	/// Pages through the versions of a drive item. Its paging matches the children listing.
	/// </summary>
	public static async IAsyncEnumerable<DriveItemVersion> ListAsync(this VersionsRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		var Versions = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = QueryParameters.SelectAllProperties(), x),Token);
		while(Versions?.Value is not null) {
			Token.ThrowIfCancellationRequested();
			foreach(var x in Versions.Value)
				yield return x;

			var Next = Versions.OdataNextLink;
			if(Next is null) break;
			Versions = await InvokeAsync(x=>This.WithUrl(Next).GetAsync(null, x),Token);
		}
	}
	

	/// <summary>
	/// Exposes the single list item behind a drive item as an async sequence of at most one
	/// element, so callers can consume it the same way as the paged lists.
	/// </summary>
	public static async IAsyncEnumerable<ListItem> ListAsync(this Microsoft.Graph.Drives.Item.Items.Item.ListItem.ListItemRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default) {
		// $select is given as "*" here instead of QueryParameters.SelectAllProperties().
		var Items = await InvokeAsync(x=>This.GetAsync(Request => Request.QueryParameters.Select = new[]{ "*"}, x),Token);
		// The loop runs at most once. A null item (404 or 403) breaks before anything is yielded.
		// Otherwise cancellation is checked, the item is yielded, and the break ends the sequence.
		while(true) {
			if(Items is null) break;
			Token.ThrowIfCancellationRequested();
			yield return Items;
			break;
		}
	}


	/// <summary>
	/// Reads the item's content stream and copies it to a temporary file inside a single
	/// InvokeAsync call, so an ApiException raised by the request or the copy goes through the same
	/// handling. On 404 or 403 the awaited result is null, despite the non-nullable return type.
	/// </summary>
	public static async Task<TemporaryFile> DownloadAsync(this ContentRequestBuilder This, CancellationToken Token = default) {
		return await InvokeAsync(async x=>
			await (await This.GetAsync(null, x))!
				.ToTemporaryFileAsync(x)
		, Token);
	}


	/// <summary>
	/// Same as the item download, but for the content of one specific version of a drive item.
	/// </summary>
	public static async Task<TemporaryFile> DownloadAsync(this Microsoft.Graph.Drives.Item.Items.Item.Versions.Item.Content.ContentRequestBuilder This, CancellationToken Token = default) {
		return await InvokeAsync(async x=>
			await (await This.GetAsync(null, x))!
				.ToTemporaryFileAsync(x)
		, Token);
	}
	
	/// <summary>
	/// Wraps Action in a new delegate whose exception handling is fixed, hands it to
	/// WithActionAsync, and invokes the result with Token. The catch clauses sit on the unnumbered
	/// lines after the try. AggregateException, TaskCanceledException and any other exception are
	/// passed to Ignore and then rethrown with throw, which keeps the stack trace. An ApiException
	/// whose ResponseStatusCode is 404 or 403 is passed to Ignore and swallowed.
	/// </summary>
	private static async Task<T?> InvokeAsync<T>(Func<CancellationToken,Task<T?>> Action, CancellationToken Token = default) => await new Func<CancellationToken, Task<T?>>(async x => {
		// Starts as default, which is null for the reference types used here, so a swallowed 404
		// or 403 returns null to the caller.
		T? ret = default;
		// The when filters are tested in order. An ApiException with a status other than 404 or
		// 403, for example 429 or 500, matches neither and reaches the general catch, where it is
		// rethrown.
		try {
			ret = await Action(x);
		} 
		catch (AggregateException ex) { ex.Ignore(); throw; }
		catch (TaskCanceledException ex) { ex.Ignore(); throw; }
		catch(ApiException ex) when(ex.ResponseStatusCode==(int)System.Net.HttpStatusCode.NotFound) { ex.Ignore(); }
		catch(ApiException ex) when(ex.ResponseStatusCode==(int)System.Net.HttpStatusCode.Forbidden) { ex.Ignore(); }
		catch(Exception ex) { ex.Ignore(); throw; }
		// Reached either with the action's result or, after a swallowed 404 or 403, with the
		// default set above.
		return ret;
	}).WithActionAsync()!.InvokeAsync(Token);


	
	
} 
