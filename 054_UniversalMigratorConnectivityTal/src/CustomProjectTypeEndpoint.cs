/*
 * Lists an organization's custom project types and fetches their configurations through the
 * Endpoint base helpers. ListAsync awaits the whole list before yielding anything, then yields
 * each item copied with the requested OrgId set. A listed item can then go straight to the
 * record-taking GetAsync, which reads OrgId and Id from it and hands off to the id-based overload.
 */
#nullable enable

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// https://developer.tallerel.io/reference/getorgcustomprojecttypesv2
/// </summary>
public class CustomProjectTypeEndpoint : Endpoint
{
	public async IAsyncEnumerable<CustomProjectTypeJson> ListAsync(
			long OrgId, [EnumeratorCancellation] CancellationToken Token = default)
	{
		var q = $"customProjectTypes{OrgId}";
		var Results = await GetDataListAsync<CustomProjectTypeJson>(q, Token).DefaultAwait();
		
		// Records are immutable, so `with` yields a copy stamped with the caller's OrgId for later
		// configuration lookups.
		foreach (var x in Results)
			yield return x with{ OrgId = OrgId };
	}


	public async Task<CustomProjectTypeConfigurationJson?> GetAsync(
			CustomProjectTypeJson? Input, CancellationToken Token = default)
	{
		CustomProjectTypeConfigurationJson? Result = null;
		
		// A null input skips the request entirely and yields null.
		if (Input is {} Item)
			Result = await GetAsync(Item.OrgId, Item.Id, Token).DefaultAwait();
		
		return Result;
	}


	public Task<CustomProjectTypeConfigurationJson> GetAsync(
			long OrgId, long CustomProjectTypeId, CancellationToken Token = default)
	{
		var q = $"configuration{OrgId}/{CustomProjectTypeId}";
		return GetDataItemAsync<CustomProjectTypeConfigurationJson>(q, Token);
	}
}
