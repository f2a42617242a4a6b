/*
 * Wraps the group routes of one repository on the shard's API host. Each method takes an
 * authenticated builder from the shared ApiClient, sets the verb, builds a path under
 * "/groups/{RepositoryId}" and hands the request to AcceptJsonAsync with the default sender, which
 * reads the JSON reply. List and get use GET, add and delete use POST, and update uses PUT. The
 * request records supply the path parts and, for add, update and delete, the body.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text.Json;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public class GroupEndpoint(ApiClient Client)
	: Endpoint(Client)
{
	/// <summary>
	/// Unlike the other methods it awaits the call and asks for a nullable array, so callers must
	/// handle a null result.
	/// </summary>
	public async Task<ImmutableArray<GroupJson>?> ListAsync(GroupListRequest Request, CancellationToken Token = default)
		=> await this.ApiClient.AcceptJsonAsync<ImmutableArray<GroupJson>?>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder.
				HttpGet().
				Uri(this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"/groups/{Request.RepositoryId}")),
			Token);

	/// <summary>
	/// Sends only the ids in the body, posted to the "/delete" sub-path. The reply is read as
	/// Object and thrown away, because the method returns a plain Task.
	/// </summary>
	public Task DeleteAsync(GroupDeleteRequest Request, CancellationToken Token = default)
	{
		var Body = new GroupDeleteRequestJson()
		{
			Ids = Request.Ids,
		};

		return this.ApiClient.AcceptJsonAsync<Object>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder.
				HttpPost().
				Uri(this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"/groups/{Request.RepositoryId}/delete")).
				JsonContent(Body),
			Token);
	}

	/// <summary>
	/// Posts Request.Data unchanged to the collection path and reads the created group back.
	/// </summary>
	public Task<GroupJson> AddAsync(GroupAddRequest Request, CancellationToken Token = default)
	{
		var Body = Request.Data;

		return this.ApiClient.AcceptJsonAsync<GroupJson>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder.
				HttpPost().
				Uri(this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"/groups/{Request.RepositoryId}")).
				JsonContent(Body),
			Token);
	}

	/// <summary>
	/// The last path segment comes from Data.Group?.Id. If Group is null the segment is empty, so
	/// repository "R1" yields "/groups/R1/".
	/// </summary>
	public Task<GroupJson> UpdateAsync(GroupUpdateRequest Request, CancellationToken Token = default)
	{
		var Body = Request.Data;

		return this.ApiClient.AcceptJsonAsync<GroupJson>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder.
				HttpPut().
				Uri(this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"/groups/{Request.RepositoryId}/{Request.Data.Group?.Id}")).
				JsonContent(Body),
			Token);
	}

	/// <summary>
	/// Reads one group by putting GroupId into the path, as in "/groups/R1/G1".
	/// </summary>
	public Task<GroupJson> GetAsync(GroupGetRequest Request, CancellationToken Token = default)
		=> this.ApiClient.AcceptJsonAsync<GroupJson>(
			this.ApiClient.DefaultSender,
			this.ApiClient.AuthenticatedBuilder.
				HttpGet().
				Uri(this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"/groups/{Request.RepositoryId}/{Request.GroupId}")),
			Token);
}
