using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Valravik;

namespace UniversalMigrator.Tests.Extract.Valravik;

/// <summary>
/// The Valravik extractor against an in-memory service: the users listed then read one by one, the
/// names (contacts) read page by page, and the matters listed, read and summarised, through the
/// engine's phases.
/// </summary>
public sealed class ExtractValravikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers by path and query; the client joins its host and each endpoint's path as given, with
	/// or without a slash between, so the path is read with its slashes collapsed. Matter pages after
	/// the first are empty, as is any other read.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Answers = new()
		{
			["/ValravikV1/Me"] = """{"Id":"u1"}""",
			["/ValravikV1/Users"] = """[{"Id":"u1","FullName":"Ann Lee"},{"Id":"u2","FullName":"Bob Ray"}]""",
			["/ValravikV1/Users/u1"] = """{"active":true,"fullname":"Ann Lee","firstname":"Ann","lastname":"Lee","email":"ann@firm.test"}""",
			["/ValravikV1/Users/u2"] = """{"active":false,"fullname":"Bob Ray","firstname":"Bob","lastname":"Ray","email":"bob@firm.test"}""",
			["/Names/continuation/"] = """{"Results":[{"Id":"n1","IsPerson":true,"FirstName":"Cy","LastName":"Dow","FullName":"Cy Dow"}]}""",
			["/Matter/List?iDisplayStart=1&iDisplayLength=100"] = """{"Payload":[{"Id":"m1","CaseNumber":1001}]}""",
			["/Matter/m1"] = """{"IntakeStaffId":"u1","CaseName":"Dow v. Roe","Synopsis":"Lease dispute","Title":"Dow","DateOpened":"2024-03-15T00:00:00"}""",
			["/CustomField/{0}/List"] = """{"a":{"Id":"cf1","Title":"Filed On","TypeControl":"vDateBox"},"b":{"Id":"cf2","Title":"Handler","TypeControl":"vUser"}}""",
			["/Matter/MatterSummaryData/m1?matterSummaryHistoryLimit=5"] = """
				{"CaseStatus":"Closed","CaseNumber":1001,"CaseType":{"Id":"ct1"},
				 "Parties":[{"Id":"p1","Name":{"Id":"n2"},"Relationship":"Defendant","OurClient":false},{"Id":"p2","Name":{"Id":"n1"},"Relationship":"Plaintiff","OurClient":true}]}
				""",
		};

		public List<string> Read { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = System.Text.RegularExpressions.Regex.Replace(Uri.UnescapeDataString(Request.RequestUri!.PathAndQuery), "/{2,}", "/");
			lock (Read)
				Read.Add(Path);
			var Body = Answers.GetValueOrDefault(Path) ?? (Path.StartsWith("/Matter/List") ? """{"Payload":[]}""" : "[]");
			return new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// The client as a sign-in makes it, sending through the in-memory service.
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Sender = new HttpClient(Service).SendUsingHttpClient();
		var Constructor = typeof(ApiClient).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single();
		return (ApiClient)Constructor.Invoke([new Shard { Name = "Test", ApiHost = "api.valravik.test/", UiHost = "valravik.test" }, new ApiClientToken { Authorization = "token-1" }, Sender, Sender]);
	}

	[Fact]
	public async Task Extract_UsersNamesAndMatters()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_MatterParticipatingContact = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(
				IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>(),
				IMigrationEngineActions.InvokeAgent<AccessTokenAuthenticationAgent>(),
				IMigrationEngineActions.InvokeAgent<SessionTokenAuthenticationAgent>(),
				IMigrationEngineActions.InvokeAgent<BotClickerAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("u1", "Ann", PacketStatus.Active), ("u2", "Bob", PacketStatus.Deleted)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)));
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("n1", ContactPacketKind.Person, "Dow"), (Contact.Id, Contact.Final.Kind, Contact.Final.LastName));

		// A closed case is closed; without a billing client the client is the party that is "our client".
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("m1", PacketStatus.Closed, "1001", "Dow v. Roe", "n1", "ct1"), (Matter.Id, Matter.Final.Status, Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));
		var Roles = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role));
		Assert.Equal([("n2", "Defendant"), ("n1", $"Plaintiff - {CustomFieldDefinitionPacketNames.Client}")], Roles);
	}

	[Fact]
	public async Task Extract_MatterCustomFieldDefinitions_TakeTheKindOfTheirControl()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_MatterCustomFieldDefinition = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterCustomFieldDefinitionAgent>()));

		// A date box is a date; a user control points at the user table.
		using var Context = Store.Connect();
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.Subject, x.Final.Parent.Type));
		Assert.Equal([("cf1", CustomFieldDefinitionPacketKind.Date, "Filed On", MigrationDbContextTables.MatterPacket), ("cf2", MigrationDbContextTables.UserPacket, "Handler", MigrationDbContextTables.MatterPacket)], Definitions);
	}
}
