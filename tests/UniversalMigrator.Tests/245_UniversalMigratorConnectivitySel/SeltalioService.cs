using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using NetCoreForce.Client;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Tests.Connectivity.Seltalio;

/// <summary>
/// An in-memory service that answers like the Salesforce REST API the Seltalio package lives on:
/// the signed-in user, the object list, the describe of an object (its fields are those its records
/// carry, plus the picklists given), SOQL queries by the object they select from (an Id range or an
/// Id list narrows them), and record creates and updates, which it keeps.
/// </summary>
internal sealed class SeltalioService : HttpMessageHandler
{
	public const string Instance = "https://firm.my.salesforce.test";

	public Dictionary<string, string> Tables { get; } = [];

	public Dictionary<string, List<string>> Records { get; } = [];

	public Dictionary<(string Table, string Field), string[]> Picklists { get; } = [];

	public List<(string Table, string? Id, string Body)> Written { get; } = [];

	/// <summary>
	/// A client signed in to this service: its request sender and its record writer are pointed at
	/// the service, as the client builds its own.
	/// </summary>
	public ApiClient Connect()
	{
		var Client = new ApiClient(Shards.Production, new ApiClientBaseUris { MyUri = Instance }, new ApiClientBaseToken { ApiToken = "token-1" });
		typeof(ApiClientBase).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(this).SendUsingHttpClient());
		typeof(ApiClientBase).GetProperty("GetClientAsync_Cache", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new ForceClient(Instance, "v60.0", "token-1", new HttpClient(this)));
		return Client;
	}

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
	{
		var Uri = Request.RequestUri!;
		var Path = Uri.AbsolutePath.TrimEnd('/');
		var Parts = Path.Split('/');
		if (Uri.Host == "login.salesforce.com" && Path == "/services/oauth2/userinfo")
			return Json("""{"user_id":"005000000000001AAA","email":"ann@firm.test","name":"Ann Lee"}""");
		if (Path == "/services/data")
			return Json("""[{"label":"Spring","url":"/services/data/v60.0","version":"60.0"}]""");
		if (Path == "/services/data/v60.0/sobjects" && Request.Method == HttpMethod.Get)
			return Json($$"""{"encoding":"UTF-8","maxBatchSize":200,"sobjects":[{{string.Join(",", Tables.Select(x => $$"""{"name":"{{x.Key}}","keyPrefix":"{{x.Value}}","queryable":true,"custom":{{(x.Key.EndsWith("__c") ? "true" : "false")}}}"""))}}]}""");
		if (Path.EndsWith("/describe"))
			return Json(Describe(Parts[5]));
		if (Path == "/services/data/v60.0/query")
			return Json(Query(System.Web.HttpUtility.ParseQueryString(Uri.Query)["q"]!));
		if (Parts.Length >= 6 && Parts[4] == "sobjects")
		{
			var Body = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			lock (Written)
			{
				var Id = Parts.Length > 6 ? Parts[6] : null;
				Written.Add((Parts[5], Id, Body));
				if (Request.Method == HttpMethod.Post)
					return Json($$"""{"id":"{{Tables[Parts[5]]}}{{Written.Count.ToString().PadLeft(12, '0')}}","success":true,"errors":[]}""");
				return new HttpResponseMessage(HttpStatusCode.NoContent);
			}
		}
		return new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""[{"message":"not found","errorCode":"NOT_FOUND"}]""") };
	}

	private string Describe(string Table)
	{
		var Names = Records.GetValueOrDefault(Table, []).SelectMany(x => JsonDocument.Parse(x).RootElement.EnumerateObject().Select(y => y.Name))
			.Concat(Picklists.Keys.Where(x => x.Table == Table).Select(x => x.Field)).Append("Id").Distinct();
		var Fields = Names.Select(Name => Picklists.TryGetValue((Table, Name), out var Values)
			? $$"""{{{Flags}},"name":"{{Name}}","label":"{{Name}}","type":"picklist","picklistValues":[{{string.Join(",", Values.Select(x => $$"""{"active":true,"defaultValue":false,"label":"{{x}}","value":"{{x}}","validFor":null}"""))}}]}"""
			: $$"""{{{Flags}},"name":"{{Name}}","label":"{{Name}}","type":"string","picklistValues":[]}""");
		return $$"""{"name":"{{Table}}","label":"{{Table}}","keyPrefix":"{{Tables.GetValueOrDefault(Table)}}","fields":[{{string.Join(",", Fields)}}]}""";
	}

	/// <summary>
	/// Every flag a field's describe must carry: false or zero, but a field can be read, written,
	/// filtered, sorted and left empty.
	/// </summary>
	private static readonly string Flags = string.Join(",", typeof(FieldJson).GetProperties()
		.Where(x => x.GetCustomAttribute<System.Text.Json.Serialization.JsonRequiredAttribute>() is not null)
		.Select(x => (Name: x.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>()!.Name, x.PropertyType))
		.Select(x => $"\"{x.Name}\":{(x.PropertyType == typeof(bool) ? (x.Name is "createable" or "updateable" or "filterable" or "sortable" or "nillable" or "groupable" or "aggregatable" ? "true" : "false") : "0")}"));

	/// <summary>
	/// All records of the table in one page, narrowed by "Id > 'x'" or "Id IN ('x', ...)".
	/// </summary>
	private string Query(string Soql)
	{
		var Table = Soql.Split(" FROM ")[1].Split(' ')[0];
		IEnumerable<string> Found = Records.GetValueOrDefault(Table, []);
		string IdOf(string Json) => JsonDocument.Parse(Json).RootElement.GetProperty("Id").GetString()!;
		if (Regex.Match(Soql, @"Id > '([^']*)'") is { Success: true } After)
			Found = Found.Where(x => string.CompareOrdinal(IdOf(x), After.Groups[1].Value) > 0);
		if (Regex.Match(Soql, @"Id IN \(([^)]*)\)") is { Success: true } In)
			Found = Found.Where(x => In.Groups[1].Value.Contains($"'{IdOf(x)}'"));
		var List = Found.ToList();
		return $$"""{"totalSize":{{List.Count}},"done":true,"records":[{{string.Join(",", List)}}]}""";
	}

	private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
}
