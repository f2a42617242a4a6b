using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.MerusCase;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.MerusCase;

/// <summary>
/// The MerusCase extractor against a local site that answers the service's lists from the test's
/// own data, at paths named after the members of the client's path table (whose text is not in
/// this repository; a real run stops at those paths). Users, matters with their stage, contacts and
/// time entries come out through the module's own engine phases.
/// </summary>
public sealed class ExtractMerusCaseTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly Shard Shard;

	public ExtractMerusCaseTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		var HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		Shard = new Shard { Scheme = "http", HostName = HostName };
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	private static readonly Dictionary<string, string> Replies = new()
	{
		["/UserItem"] = """{"User":{"Id":7,"Firm_Id":1,"Full_Name":"Ann Lee"},"Email":{"Email_Address":"ann@firm.test"}}""",
		["/UserList"] = """[{"Id":7,"Is_Active":1,"Initials":"AL","First_Name":"Ann","Last_Name":"Lee"},{"Id":8,"Is_Active":0,"Initials":"BR"}]""",
		["/MatterStageList"] = """[{"Id":2,"Slug":"closed","Status":"Closed"}]""",
		["/MatterList"] = """[{"Id":5},{"Id":6}]""",
		["/MatterItem/5"] = """{"Id":5,"CaseFile":{"Id":5,"File_Number":"M-5","Name":"Lee v Roe","Case_Status_Id":2,"BillTo_Contact_Id":11},"Applicant":{"Contact":{"Id":10}}}""",
		["/MatterItem/6"] = """{"Id":6,"Errors":[{"ErrorType":"NotFound","ErrorMessage":"gone"}]}""",
		["/ContactItem/10"] = """{"Contact":{"Id":10,"First_Name":"Ann","Last_Name":"Lee"}}""",
		["/ContactItem/11"] = """{"Contact":{"Id":11,"Name":"Bill Co"}}""",
		["/LedgerEntryList/5"] = """[{"Id":70,"Ledger_Type_Id":"TimeActivities","Case_File_Id":5,"User_Id":7,"Hours":"1.5","Hourly_Rate":"200","Amount":300,"Description":"Call"}]""",
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Body = Replies.GetValueOrDefault(Context.Request.Url!.AbsolutePath, "[]");
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_UsersMattersContactsAndTime()
	{
		var Session = SessionApiClientTokens.FromDictionary("test", new Dictionary<string, string> { ["Session"] = "s1" })!;
		var Client = await ApiClient.FromSessionTokenAsync(Shard, Session);
		Assert.NotNull(Client);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_User = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_TimeActivity = new(Billed: new() { Include = true }, Unbilled: new() { Include = true }),
		};

		using (var Setup = Store.Connect())
			await Setup.EnsureCreatedAsync();
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent_Contact>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.LedgerEntryAgent>()));

		// The one error the run logs is the count of the error packets written for the second matter.
		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("7", "AL", PacketStatus.Active), ("8", "BR", PacketStatus.Inactive)], Users.Select(x => (x.Id, x.ReferenceCode, x.Status)));

		// The stage's slug closes the first matter, and the applicant is its client; the second
		// matter has no case file, so it is kept as deleted beside the service's error.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("5", "M-5", PacketStatus.Archived, "10"), ("6", "", PacketStatus.Deleted, "")],
			Matters.Select(x => (x.Id, x.ReferenceCode, x.Status, x.ClientContact.Id)));
		var Errors = (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Original).ToList();
		Assert.Equal([("NotFound", "gone", "6")], Errors.Select(x => (x.ReferenceCode, x.Description, x.Parent.Id)));

		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Original).OrderBy(x => x.Id).ToList();
		Assert.Equal([("10", ContactPacketKind.Person, "Ann Lee"), ("11", ContactPacketKind.Company, "Bill Co")],
			Contacts.Select(x => (x.Id, x.Kind, x.FullName)));

		// The service's amount is negated, and the hours and rate come from their texts.
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Original;
		Assert.Equal(("70", TimeSpan.FromHours(1.5), 200m, -300m, "5"), (Time.Id, Time.Duration, Time.HourlyRate, Time.Total.Override, Time.Parent.Id));
	}
}
