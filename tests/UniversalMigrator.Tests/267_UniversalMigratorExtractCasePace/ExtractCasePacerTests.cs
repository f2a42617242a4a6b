/*
 * Runs the lawsuit, person and record agents through the migration engine against a fake HTTP
 * handler, then checks the packets they store. Each test fills the handler's list answers, builds
 * an API client over it, and puts that client into a static field. A stub agent yields that field
 * in a locked phase that follows project creation, so the agents in the last phase find a
 * signed-in client. The store belongs to one test instance and is released with it. The static
 * field is shared by every test, so each test sets it before it runs the engine.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CasePacer.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ApiClientInfoResults = UniversalMigrator.Common.CasePacer.Agents.ApiClientInfoResults;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.CasePacer;

/// <summary>
/// The CasePacer agents: a lawsuit and its people read page by page from an in-memory service.
/// </summary>
public sealed class ExtractCasePacerTests : IDisposable
{
	/// <summary>
	/// Project store that the engine writes into and the asserts read back. xUnit builds a new
	/// class instance for each test, so each test gets its own store, which Dispose releases.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The handler reads only the request path and ignores the host, so every host here reaches the
	/// same handler. Only the API host's path part matters, because the handler's user paths start
	/// with it.
	/// </summary>
	private static readonly Shard TestShard = new()
	{
		Name = "test",
		RootHost = ShardHosts.CreateHttps("casepacer.test"),
		WebHost = ShardHosts.CreateHttps("www.casepacer.test"),
		ApiHost = ShardHosts.CreateHttps("api.casepacer.test/api"),
		V1Host = ShardHosts.CreateHttps("api4.casepacer.test/api/v1"),
	};

	/// <summary>
	/// Answers the signed-in user, and each list on its first page only (a later page is empty).
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Keys are path suffixes. Each list request's path must end with exactly one key; no match
		/// or two matches make Single throw, and that request fails.
		/// </summary>
		public Dictionary<string, string> Lists { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath;
			// Paging offset from the query string. When it is absent or zero, the request is for
			// the first page.
			var Skip = System.Web.HttpUtility.ParseQueryString(Request.RequestUri.Query)["$skip"];
			// These two paths get the fixed user record instead of a list. The test reads the
			// current user from them before the engine runs.
			if (Path is "/api/" or "/api/7")
				return Json("""{"PartyId":7,"FirstName":"Ann","LastName":"Lee"}""");
			var List = Lists.Single(x => Path.EndsWith(x.Key, StringComparison.Ordinal)).Value;
			// Wraps the list in a value property on the first page and gives an empty array on any
			// later page, so any agent that pages stops after its first page. Example: skip 0
			// returns the configured array, while skip 1 returns [].
			return Json($$"""{"value":{{(Skip is null or "0" ? List : "[]")}}}""");
		}

		/// <summary>
		/// Every answer is a 200 with a UTF-8 JSON body, so no error path of the agents is
		/// exercised.
		/// </summary>
		private static HttpResponseMessage Json(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
	}

	/// <summary>
	/// Hands the signed-in client on to the agents, as the client-info step of an engine does.
	/// </summary>
	private sealed class SignedInAgent : AgentBase<Include_Any, NoAgentArgs>
	{
		/// <summary>
		/// Static because InvokeAgent names the agent only by its type, so the test cannot hand
		/// over an instance. Each test sets it before the run, and it is the agent's only output.
		/// </summary>
		public static ApiClientInfoResults? Results;

		protected override async IAsyncEnumerable<object> InvokeInternalAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
		{
			yield return Results!;
		}
	}

	/// <summary>
	/// Matters, contacts and documents are on, matter custom field values are off, and the version
	/// and cache-path includes keep their defaults. InvokeAsync throws because each test passes its
	/// own phases to RunAsync.
	/// </summary>
	private sealed record Options : ExtractorEngineOptionsBase
	{
		public Include_Matter Include_Matter { get; init; } = new() { Include = true };
		public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new() { Include = false };
		public Include_Contact Include_Contact { get; init; } = new() { Include = true };
		public Include_DocumentFile Include_DocumentFile { get; init; } = new() { Include = true };
		public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; } = new();
		public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; } = new();

		public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token) => throw new NotSupportedException();
	}

	[Fact]
	public async Task Extract_ALawSuit_MakesAMatterForItsClientAndTheClientsContact()
	{
		// Both parties on lawsuit 1 share party type 5. Only party 21 carries ClientFlag, and the
		// Person list holds only that party.
		var Service = new Service
		{
			Lists =
			{
				["/cases/lawsuits"] = """[{"LawsuitId":1,"Description":"Lee v. Smith","LawSuitTypeId":3}]""",
				["/cases/parties"] = """[{"LawsuitPartyId":10,"LawsuitId":1,"PartyId":20,"LawsuitPartyTypeId":5},{"LawsuitPartyId":11,"LawsuitId":1,"PartyId":21,"LawsuitPartyTypeId":5,"ClientFlag":true}]""",
				["/GetLawsuitPartyTypeList"] = """[{"LawsuitPartyTypeId":5,"LawsuitPartyTypeName":"Witness"}]""",
				["/GetLawsuitPhaseTypeList"] = "[]",
				["/GetLawsuitSubPhaseTypeList"] = "[]",
				["/Person"] = """[{"PartyId":21,"DisplayName":"Ann Lee","FirstName":"Ann","LastName":"Lee"}]""",
			},
		};
		var Client = (await ApiClient.FromHttpClientAsync(TestShard, new HttpClient(Service)))!;
		SignedInAgent.Results = new() { ApiClients = [Client], DefaultClient = Client, DefaultUser = await Client.User.GetCurrentUserAsync() };

		// Phases run in the order given: project creation, then handing over the signed-in client,
		// then the agents under test in an unlocked phase.
		await EngineRun.RunAsync(new Options { Project_Database = Store.Connection, Project_Create = new() { Include = true } }, new TestLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<SignedInAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<LawSuitAgent>(), IMigrationEngineActions.InvokeAgent<PersonAgent>()));

		using var Context = Store.Connect();
		var Matter = await Context.DbSet<MatterPacket>().SingleAsync();
		// The client is party 21, the one flagged as client, not party 20, which is listed first.
		// The practice area comes from LawSuitTypeId 3.
		Assert.Equal(("Lee v. Smith", AgentHelpers.GetPartyId(21), AgentHelpers.GetLawSuitTypeId(3)), (Matter.Final.Description, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));
		// Exactly one contact exists because the Person list returns only party 21.
		var Contact = await Context.DbSet<ContactPacket>().SingleAsync();
		Assert.Equal((AgentHelpers.GetPartyId(21), "Ann", "Lee"), (Contact.Id, Contact.Final.FirstName, Contact.Final.LastName));
	}

	[Fact]
	public async Task Extract_ARecord_MakesADocumentNamedAfterIt()
	{
		// Only the record list is filled. The record's RecordId becomes the document id, and its
		// RecordName becomes the file name.
		var Service = new Service { Lists = { ["/Record"] = """[{"RecordId":4,"LawSuitId":1,"RecordName":"Intake form","RecordFileId":9}]""" } };
		var Client = (await ApiClient.FromHttpClientAsync(TestShard, new HttpClient(Service)))!;
		SignedInAgent.Results = new() { ApiClients = [Client], DefaultClient = Client, DefaultUser = await Client.User.GetCurrentUserAsync() };

		await EngineRun.RunAsync(new Options { Project_Database = Store.Connection, Project_Create = new() { Include = true } }, new TestLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<SignedInAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<RecordAgent>()));

		using var Context = Store.Connect();
		var Document = await Context.DbSet<DocumentFilePacket>().SingleAsync();
		Assert.Equal((AgentHelpers.GetRecordId(4), "Intake form"), (Document.Id, Document.Final.File.Name));
	}
}
