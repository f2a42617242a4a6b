namespace UniversalMigrator.Connectivity.Graph;

using System.Runtime.CompilerServices;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity;

/// <summary>
/// Provides extension methods to the Graph Service Client.
/// </summary>
public static partial class GraphServiceClientExtensions
{
	/// <summary>
	/// Retrieves a collection of drives. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the drives.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of drives.</returns>
	public static async IAsyncEnumerable<Drive> ListDrivesAsync(this Microsoft.Graph.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// The token comes from the enumerator, so a token supplied through WithCancellation also
		// cancels the page requests, including those for later pages.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			// Every property is requested on the first page only. Later pages follow the next
			// link, which keeps the query options of the first request.
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		// A null response or a null value collection produces no items instead of throwing, so an
		// empty listing ends the stream quietly.
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		// Pages are fetched only as the caller keeps enumerating. Stopping the enumeration early
		// means no further requests are sent.
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				// The next link is used exactly as the service returned it, so no request
				// configuration is passed. The link already carries the paging state, and the
				// select list is not added again.
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				// Each page is yielded before the next request is made, so at most one page is
				// held at a time.
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of drives. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the drives of the signed-in user.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of drives.</returns>
	public static async IAsyncEnumerable<Drive> ListMeDrivesAsync(this Microsoft.Graph.Me.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// The drives of the signed-in user are paged in the same way as the general drive listing:
		// every property on the first request, then next links until none is left.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of drives. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the drives of the target site.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of drives.</returns>
	public static async IAsyncEnumerable<Drive> ListSiteDrivesAsync(this Microsoft.Graph.Sites.Item.Drives.DrivesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// Only the first request selects every property. Later requests inherit the selection
		// through the next link.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of sites. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the subsites of the target site.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of sites.</returns>
	public static async IAsyncEnumerable<Site> ListSitesAsync(this Microsoft.Graph.Sites.Item.Sites.SitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// This lists the subsites of one site, not every site in the tenant. Paging stops when no
		// next link is returned.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of sites belonging to the specified group. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the sites of the group.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of sites.</returns>
	public static async IAsyncEnumerable<Site> ListGroupSitesAsync(this Microsoft.Graph.Groups.Item.Sites.SitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// This lists the sites of one group. Paging follows next links until one is missing or
		// blank.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of followed sites. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the sites followed by the user.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of sites.</returns>
	public static async IAsyncEnumerable<Site> ListFollowedSitesAsync(this Microsoft.Graph.Users.Item.FollowedSites.FollowedSitesRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// The followed sites of one user are paged like the other site listings.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of group members. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the user members of the group.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of users.</returns>
	public static async IAsyncEnumerable<User> ListGroupMembersAsync(this Microsoft.Graph.Groups.Item.Members.GraphUser.GraphUserRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// The builder is cast to users, so only members that are users are returned, each with
		// every property selected.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				// WithUrl keeps the builder cast to users, so later pages are read with the same
				// collection type as the first.
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}

	/// <summary>
	/// Retrieves a collection of service principals. All results are automatically paginated transparently.
	/// </summary>
	/// <param name="This">The request builder for the service principals.</param>
	/// <param name="Token">The token for cancelling tasks.</param>
	/// <returns>An awaitable stream of service principals.</returns>
	public static async IAsyncEnumerable<ServicePrincipal> ListServicePrincipalsAsync(this Microsoft.Graph.ServicePrincipals.ServicePrincipalsRequestBuilder This, [EnumeratorCancellation]CancellationToken Token = default)
	{
		// Service principals are paged the same way. The full property selection is set only on
		// this first request.
		var Result = await InvokeAsync(Cancel => This.GetAsync(Request => {
			Request.QueryParameters.Select = QueryParameters.SelectAllProperties();
		}, Cancel), Token).DefaultAwait();
		foreach(var Value in Result?.Value ?? [])
			yield return Value;
		while(true)
			if(Result?.OdataNextLink is { } Next && Next.IsNotBlank())
			{
				// A null page here also ends the stream, because its missing next link stops the
				// loop.
				Result = await InvokeAsync(Cancel => This.WithUrl(Next).GetAsync(null, Cancel), Token).DefaultAwait();
				foreach(var Value in Result?.Value ?? [])
					yield return Value;
			}
			else
				break;
		yield break;
	}
}
