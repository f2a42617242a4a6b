/*
 * Fetches one check record by its numeric id by appending the id to a fixed path and deserializing
 * the JSON response into CheckJson.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mime;
using UniversalMigrator.Connectivity.ZolaSuite;
using HtmlAgilityPack;
using static UniversalMigrator.Connectivity.ZolaSuite.a;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class CheckEndpoint : Endpoint
{
	public async Task<CheckJson> GetAsync(
		long Id,
		CancellationToken Token = default)
	{
		string url = AbsoluteUri($"{en.byy()}{Id}");

		return await ApiClient.GetUriAsync<CheckJson>(url, Token);
	}
}
