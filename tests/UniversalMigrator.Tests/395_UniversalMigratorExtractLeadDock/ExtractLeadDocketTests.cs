using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.LeadDocket.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LeadDocket.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using LeadDocketLocalizer = UniversalMigrator.Extract.LeadDocket.Localizer;
using LeadDocketOptions = UniversalMigrator.Extract.LeadDocket.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LeadDocket;

/// <summary>
/// The LeadDocket extractor: an API key signs in to a local site that answers like the service, and
/// the leads of each stage come into the store as matters.
/// </summary>
public sealed class ExtractLeadDocketTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLeadDocketTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	/// <summary>
	/// Answers the users, the practice areas, the stages (the root without a query) and the leads of
	/// a stage (the root with a query whose third value is the stage and fourth the page): the first
	/// page holds them, the pages after it, which the walker asks for side by side, are empty.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Query = Url.Query.TrimStart('?').Split('&').Select(x => x.Split('=').Last()).ToList();
			var Body = Url.AbsolutePath switch
			{
				"/users" => """[{"id":7,"firstname":"Ann","lastname":"Lee","email":"ann@firm.example"}]""",
				"/practice-type/add-data" => """[{"id":3,"typeName":"Auto Accident"}]""",
				"/" when Url.Query.Length == 0 => """[{"data":{"id":1,"statusName":"Intake","isWanted":true,"subStatuses":[{"id":2,"subStatusName":"Signed","isClosed":true}]}}]""",
				"/" when Query[2] == "1" && Query[3] == "1" => """{"records":[{"id":10,"caseType":"Auto Accident","contactId":20,"statusId":1},{"id":11,"caseType":"Other","contactId":21,"statusId":1,"subStatusId":2}]}""",
				_ => """{"records":[]}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_TheLeads_MakesAMatterPerLead_WithItsClientStageAndPracticeArea()
	{
		var Options = new LeadDocketOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName) } },
			Authorization_AccessTokens = new() { Enabled = true, Value = ["key"] },
			Include_Matter = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LeadDocketLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<AccessTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<LeadSummaryAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.PracticeArea.Id));
		// The second lead's sub-stage is closed, which archives it; the other's stage is wanted.
		Assert.Equal([
			(Frame.PrefixId("Lead", 10), PacketStatus.Active, Frame.PrefixId("Contact", 20), Frame.PrefixId("MatterStage1", 1), "3"),
			(Frame.PrefixId("Lead", 11), PacketStatus.Archived, Frame.PrefixId("Contact", 21), Frame.PrefixId("MatterStage2", 2), "")], Matters);
	}
}
