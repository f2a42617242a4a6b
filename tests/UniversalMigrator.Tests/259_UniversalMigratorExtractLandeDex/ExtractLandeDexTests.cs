using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LandeDex;

namespace UniversalMigrator.Tests.Extract.LandeDex;

/// <summary>
/// The LandeDex extractor against an in-memory service: the signed-in user names the firm, whose
/// tables are read through the query endpoint into users, contacts with their categories and
/// e-mail addresses, matters with their practice areas, and notes on contacts and matters.
/// </summary>
public sealed class ExtractLandeDexTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The agents' ids: the record's number under a blank prefix.
	/// </summary>
	private static string Id(long Value) => Frame.PrefixId("", Value);

	/// <summary>
	/// Answers the sign-in host with the user, and each table query with its rows: the first page
	/// (no "where" after the last id) gets the rows, the next page none.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Tables = new()
		{
			["RESOURCE"] = """[{"ResourceId":1,"FullName":"Ann Lee","IsActive":1,"ResourceEmail":"ann@lee.test"},{"ResourceId":2,"FullName":"Bob Ray","IsActive":0}]""",
			["CLIENTTYPE"] = """[{"ClientTypeId":3,"ClientTypeName":"Corporate"}]""",
			["CLIENT"] = """[{"ClientId":10,"ClientName":"Cy Dow","ClientTypeId":3,"ClientNo":"C-10","IsActive":1}]""",
			["CLIENTEMAIL"] = """[{"ClientEmailId":11,"ClientId":10,"Email":"cy@dow.test"}]""",
			["BINDERTYPE"] = """[{"BinderTypeId":4,"BinderTypeName":"Litigation"}]""",
			["BINDER"] = """[{"BinderId":20,"ClientId":10,"BinderName":"Dow v. Roe","IsActive":1,"BinderTypeId":4},{"BinderId":21,"ClientId":10,"BinderName":"Old lease","IsActive":0,"Deleted":1,"BinderTypeId":4}]""",
			["NOTE"] = """
				[{"NoteId":30,"AssocTable":"BINDER","ParentId":20,"NoteDate":"2024-03-01","NoteTime":"10:00:00","NoteText":"Filed"},
				 {"NoteId":31,"AssocTable":"CLIENT","ParentId":10,"NoteDate":"2024-03-02","NoteTime":"11:00:00","NoteText":"Called"}]
				""",
		};

		public List<string> Firms { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = """{"Name":"Ann Lee","Email":"ann@lee.test","AvailableFirms":"F1"}""";
			if (Request.RequestUri!.AbsolutePath.StartsWith("/fws/docitwebapi/api/query/"))
			{
				lock (Firms) Firms.Add(Request.RequestUri.Segments[^1]);
				var Query = await Request.Content!.ReadAsStringAsync(Token);
				var Table = Regex.Match(Query, @"from (\w+)").Groups[1].Value;
				Body = $$"""{"Results":{{(Query.Contains(" where ") ? "[]" : Tables.GetValueOrDefault(Table, "[]"))}}}""";
			}
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	private Module.MigrationEngineOptions Options(Service Service)
	{
		var Shard = new Shard { Name = "Test", RuntimeHost = ShardHosts.CreateHttps("landedex.test"), AuthHost = ShardHosts.CreateHttps("auth.landedex.test") };
		var Sender = new HttpClient(Service).SendUsingHttpClient();
		return new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [ApiClient.FromApiClientToken(Shard, new BearerApiClientToken { Value = "token-1" }, null, Sender, Sender, Sender, Sender)!] },
			Include_User = new() { Include = true },
			Include_ContactCategory = new() { Include = true },
			Include_ContactCategoryParticipatingContact = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactNote = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_PracticeArea = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_MatterNote = new() { Include = true },
		};
	}

	[Fact]
	public async Task Extract_TheFirmsTables()
	{
		var Service = new Service();
		await EngineRun.RunAsync(Options(Service), new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ResourceAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientTypeAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientEmailAddressAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.BinderTypeAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.BinderAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.NoteAgent>()));

		// Every table is read for the signed-in user's firm.
		Assert.All(Service.Firms, x => Assert.Equal("F1", x));
		using var Context = Store.Connect();
		Assert.Equal([(Id(1), "Ann", "Lee", PacketStatus.Active), (Id(2), "Bob", "Ray", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Status)));
		Assert.Equal([(Id(3), "Corporate")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([(Id(10), "Cy Dow", "C-10")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.ReferenceCode)));
		Assert.Equal([(Id(3), Id(10))], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("cy@dow.test", Id(10))], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));

		// An open binder is active; a deleted one is deleted whatever its open flag says.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id));
		Assert.Equal([(Id(20), "Dow v. Roe", PacketStatus.Active, Id(10), Id(4)), (Id(21), "Old lease", PacketStatus.Deleted, Id(10), Id(4))], Matters);
		Assert.Equal([(Id(4), "Litigation")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));

		// A note's table names the kind of its parent.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Parent.Type));
		Assert.Equal([(Id(30), Id(20), MigrationDbContextTables.MatterPacket), (Id(31), Id(10), MigrationDbContextTables.ContactPacket)], Notes);
	}
}
