using System.Net;
using System.Net.Http;
using System.Text;
using UniversalMigrator.Common.HubSpot.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Tests.Common.HubSpot;

/// <summary>
/// The record caches: a data cache first loads its property cache, asks for exactly those
/// properties and follows the paging cursor, against an in-memory service.
/// </summary>
public sealed class HubSpotCacheTests
{
	/// <summary>
	/// The property list sits at the shard's root (its path is in the hidden text table); persons
	/// come in two pages. The property names go in the order the
	/// property cache holds them, which is not fixed.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Requests { get; } = [];

		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			lock (Requests) Requests.Add(Uri.PathAndQuery);
			var Text = Uri.AbsolutePath switch
			{
				"/crm/v3/objects/persons" when Uri.Query.Contains("after=p2") => """{"results":[{"id":"2","properties":{"firstname":"Bob"}}]}""",
				"/crm/v3/objects/persons" => """{"results":[{"id":"1","properties":{"firstname":"Ann"}}],"paging":{"next":{"after":"p2"}}}""",
				"/" => """{"results":[{"name":"firstname","type":"string","fieldType":"text","groupName":"info"},{"name":"email","type":"string","fieldType":"text","groupName":"info"}]}""",
				_ => "{}",
			};
			return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") });
		}
	}

	[Fact]
	public async Task PersonCacheLoadsPropertiesThenAllPages()
	{
		var Service = new Service();
		var Client = ApiClient.FromAccessToken(new Shard { Name = "test", HostName = "localhost" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)), "token-1");
		var Clients = new ApiClientInfoResults { DefaultClient = Client };
		var Persons = new PersonDataCache { ApiClients = Clients, Properties = new PersonPropertyCache { ApiClients = Clients } };

		await Persons.WaitForInitializationAsync();

		Assert.Equal(["1", "2"], Persons.ById.Keys.Order());
		Assert.Equal("Bob", Persons.ById["2"].Properties!["firstname"]);
		var DataRequests = Service.Requests.Where(x => x.StartsWith("/crm/v3/objects/persons")).ToList();
		Assert.Equal(2, DataRequests.Count);
		foreach (var Request in DataRequests)
		{
			var Names = System.Web.HttpUtility.ParseQueryString(new Uri(new Uri("http://localhost"), Request).Query)["properties"]!.Split(',');
			Assert.Equal(["email", "firstname"], Names.Order());
		}
	}
}
