using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Advologix.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using AdvologixLocalizer = UniversalMigrator.Extract.Advologix.Localizer;
using AdvologixOptions = UniversalMigrator.Extract.Advologix.MigrationEngineOptions;
using Assert = Xunit.Assert;
using MatterAgent = UniversalMigrator.Extract.Advologix.Agents.MatterAgent;
using UserAgent = UniversalMigrator.Extract.Advologix.Agents.UserAgent;

namespace UniversalMigrator.Tests.Extract.Advologix;

/// <summary>
/// The Advologix extractor (a Salesforce managed package): users and matters read through the
/// REST API (object list, describe, SOQL query pages), against an in-memory service that answers
/// like Salesforce.
/// </summary>
public sealed class ExtractAdvologixTests : IDisposable
{
	private const string Instance = "https://firm.my.salesforce.test";

	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers the user-info call on the login server, the object list, the describe of an object,
	/// and SOQL queries by the object they select from; a query page may point to a next page.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		public List<string> Queries { get; } = [];

		public Dictionary<string, List<string>> Pages { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Assert.Equal("Bearer token-1", Request.Headers.Authorization?.ToString());
			var Uri = Request.RequestUri!;
			var Path = Uri.AbsolutePath;
			if (Uri.Host == "login.salesforce.com" && Path == "/services/oauth2/userinfo")
				return Json("""{"user_id":"005000000000001AAA","email":"ann@firm.test","name":"Ann Lee"}""");
			if (Path == "/services/data/v60.0/sobjects")
				return Json("""{"encoding":"UTF-8","maxBatchSize":200,"sobjects":[{"name":"User","keyPrefix":"005","queryable":true},{"name":"Contact","keyPrefix":"003","queryable":true},{"name":"advpm__Matter__c","keyPrefix":"a0M","queryable":true,"custom":true}]}""");
			if (Path.StartsWith("/services/data/v60.0/sobjects/") && Path.EndsWith("/describe"))
				return Json(Describe(Path.Split('/')[5]));
			if (Path == "/services/data/v60.0/query")
			{
				var Soql = System.Web.HttpUtility.ParseQueryString(Uri.Query)["q"]!;
				lock (Queries) Queries.Add(Soql);
				var Table = Soql.Split(" FROM ")[1].Split(' ')[0];
				return Page(Table, 0);
			}
			if (Path.StartsWith("/services/data/v60.0/query/"))
			{
				var Parts = Path.Split('/').Last().Split('-');
				return Page(Parts[0], int.Parse(Parts[1]));
			}
			return new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""[{"message":"not found","errorCode":"NOT_FOUND"}]""") };
		}

		private HttpResponseMessage Page(string Table, int Index)
		{
			var Records = Pages.TryGetValue(Table, out var List) ? List : [];
			var Next = Index + 1 < Records.Count ? $",\"nextRecordsUrl\":\"/services/data/v60.0/query/{Table}-{Index + 1}\"" : "";
			var Body = Records.Count == 0 ? "" : Records[Index];
			return Json($$"""{"totalSize":{{Records.Count}},"done":{{(Next == "" ? "true" : "false")}}{{Next}},"records":[{{Body}}]}""");
		}

		/// <summary>
		/// One field per name, with every flag the describe answer gives; the matter status is a
		/// picklist.
		/// </summary>
		private static string Describe(string Table)
		{
			string[] Names = Table == "User"
				? ["Id", "FirstName", "LastName", "Username", "Email", "Phone", "Fax", "EmployeeNumber", "IsActive"]
				: ["Id", "Name", "advpm__Matter_Number__c", "advpm__Description__c", "advpm__Primary_Contact__c", "advpm__Stage__c", "advpm__Type__c", "advpm__Status__c"];
			var Fields = Names.Select(Name => $$"""
				{"name":"{{Name}}","label":"{{Name}}","type":"{{(Name == "advpm__Status__c" ? "picklist" : "string")}}",
				"autoNumber":false,"byteLength":0,"calculated":false,"caseSensitive":false,"createable":true,"custom":false,"dataTranslationEnabled":false,
				"defaultedOnCreate":false,"dependentPicklist":false,"deprecatedAndHidden":false,"digits":0,"displayLocationInDecimal":false,"encrypted":false,
				"aggregatable":true,"cascadeDelete":false,"polymorphicForeignKey":false,"queryByDistance":false,"restrictedDelete":false,"aiPredictionField":false,
				"updateable":true,"externalId":false,"filterable":true,"formulaTreatNullNumberAsZero":false,"groupable":true,"highScaleNumber":false,
				"htmlFormatted":false,"idLookup":false,"length":80,"nameField":false,"namePointing":false,"nillable":true,"permissionable":true,
				"precision":0,"restrictedPicklist":false,"scale":0,"searchPrefilterable":false,"sortable":true,"unique":false,"writeRequiresMasterRead":false,
				"referenceTo":[],"filteredLookupInfo":null,
				"picklistValues":{{(Name == "advpm__Status__c" ? """[{"active":true,"defaultValue":true,"label":"Open","value":"Open","validFor":null},{"active":true,"defaultValue":false,"label":"Closed","value":"Closed","validFor":null}]""" : "[]")}}}
				""");
			return $$"""{"name":"{{Table}}","label":"{{Table}}","keyPrefix":"x","fields":[{{string.Join(",", Fields)}}]}""";
		}

		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// The client builds its own sender; it is swapped for one over the in-memory service.
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Client = new ApiClient(Shards.Production, new ApiClientBaseUris { MyUri = Instance }, new ApiClientBaseToken { ApiToken = "token-1" });
		typeof(ApiClientBase).GetField("<Sender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(Service).SendUsingHttpClient());
		return Client;
	}

	private AdvologixOptions Options(ApiClient Client) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		Include_User = new() { Include = true },
		Include_Matter = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersAndMatters_ThroughQueryPages()
	{
		var Service = new Service
		{
			Pages =
			{
				["User"] =
				[
					"""{"Id":"005000000000001AAA","FirstName":"Ann","LastName":"Lee","Username":"ann@firm.test","Email":"ann@firm.test","Phone":"555-0100","Fax":"","EmployeeNumber":"E1","IsActive":true}""",
					"""{"Id":"005000000000002AAA","FirstName":"Bob","LastName":"Roe","Username":"bob@firm.test","Email":"bob@firm.test","Phone":"","Fax":"","EmployeeNumber":"E2","IsActive":false}""",
				],
				["advpm__Matter__c"] =
				[
					"""{"Id":"a0M000000000001AAA","Name":"Lee v. Roe","advpm__Matter_Number__c":"M-1","advpm__Description__c":"Lease dispute","advpm__Primary_Contact__c":"003000000000001AAA","advpm__Stage__c":"Intake","advpm__Type__c":"Litigation","advpm__Status__c":"Open","CreatedDate":"2024-03-01T10:00:00.000+0000","CreatedById":"005000000000001AAA"}""",
				],
			},
		};
		var Log = new RunLog();

		await EngineRun.RunAsync(Options(Connect(Service)), new AdvologixLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<UserAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Level >= global::Framework.LogLevel.Error);
		// The field list of each SELECT comes from the object's describe, sorted by name; the signed-in
		// user is looked up by the id the login server named.
		Assert.Contains("SELECT Email,EmployeeNumber,Fax,FirstName,Id,IsActive,LastName,Phone,Username FROM User WHERE (Id IN ( '005000000000001AAA' ))", Service.Queries);
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("005000000000001AAA", "Ann", "E1", PacketStatus.Active), ("005000000000002AAA", "Bob", "E2", PacketStatus.Archived)], Users.Select(x => (x.Id, x.Final.FirstName, x.Final.ReferenceCode, x.Final.Status)));
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("a0M000000000001AAA", "M-1", "Lee v. Roe", "003000000000001AAA", "Intake", "Litigation"), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.ClientContact.Id, Matter.Final.MatterStage.Id, Matter.Final.PracticeArea.Id));
		Assert.Equal("005000000000001AAA", Matter.Final.Created.By.Id);
	}
}
