using System.Collections.Concurrent;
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
/// The LeadDocket lead detail: a local site answers like the service with a lead's detail, its own
/// document and a file of the lead, and the documents, their downloaded versions and the lead's note
/// come into the store under the lead's matter.
/// </summary>
public sealed class ExtractLeadDocketDetailTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;
	private readonly ConcurrentDictionary<string, int> Asked = new();

	public ExtractLeadDocketDetailTests()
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
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The lead's detail and a file's content share one address (the lead or file id after the root,
	/// whose path texts are not in this repository): the first request for the lead is its detail,
	/// the one after it the lead's document. The stages and the lead sources share the root without a
	/// query, the marketing sources the root with one pair (none here), the leads of a stage the root
	/// with the stage third and the page fourth.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Query = Url.Query.TrimStart('?').Split('&').Select(x => x.Split('=').Last()).ToList();
			var Times = Asked.AddOrUpdate(Url.AbsolutePath, 1, (_, x) => x + 1);
			var Body = Url.AbsolutePath switch
			{
				"/users" => """[{"id":7,"firstname":"Ann","lastname":"Lee","email":"ann@firm.example"}]""",
				"/office/add-data" => """[{"id":5,"officeName":"Downtown"}]""",
				"/" when Url.Query.Length == 0 => """[{"data":{"id":1,"statusName":"Intake","isWanted":true}}]""",
				"/" when Query.Count < 4 => "[]",
				"/" when Query[2] == "1" && Query[3] == "1" => """{"records":[{"id":10,"caseType":"Auto Accident","contactId":20,"statusId":1}]}""",
				"/10" when Times == 1 => $$"""
					{"id":10,"matter_Description":"Car crash intake","matter_Status":"Active","name":"Intake",
					 "public_Link":"http://{{HostName}}/files/intake.pdf","file_Type":"application/pdf","file_Size":13,
					 "added":"2024-01-02T00:00:00+00:00",
					 "relatedNote":[{"type":"General Note","summary":"Called","body":"Left a message","date":"2024-01-03"},{"type":"Other","summary":"Skipped"}],
					 "files":[{"id":30,"fileName":"police report.pdf","uploadOn":"2024-01-04T00:00:00+00:00"}]}
					""",
				"/10" => "lead document",
				"/30" => "file thirty",
				_ => """{"records":[]}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_ALeadsDetail_MakesItsDocumentsWithTheirDownloadedVersions_AndItsNote()
	{
		var Options = new LeadDocketOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName) } },
			Authorization_AccessTokens = new() { Enabled = true, Value = ["key"] },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
			Include_MatterNote = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LeadDocketLocalizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<AccessTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<LeadDetailAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Matter_Id = Frame.PrefixId("Lead", 10);

		// The lead's own document is named by its matter's description; a file of the lead keeps its
		// file name. Both hang under the lead's matter.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Status));
		Assert.Equal([
			(Frame.PrefixId("File", 10), "Car crash intake", "", Matter_Id, MigrationDbContextTables.MatterPacket, PacketStatus.Active),
			(Frame.PrefixId("File", 30), "police report", "pdf", Matter_Id, MigrationDbContextTables.MatterPacket, PacketStatus.Active)], Files);

		// Each latest version shares its file's id, with the content downloaded into the cache.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath)));
		Assert.Equal([
			(Frame.PrefixId("File", 10), Frame.PrefixId("File", 10), "lead document"),
			(Frame.PrefixId("File", 30), Frame.PrefixId("File", 30), "file thirty")], Versions);

		// Only the general note becomes a note of the matter, dated by its own date.
		var Note = Assert.Single(await Context.DbSet<NotePacket>().ToListAsync());
		Assert.Equal(("Called", "Left a message", Matter_Id, new DateTimeOffset(2024, 1, 3, 0, 0, 0, TimeSpan.Zero)), (Note.Final.Subject, Note.Final.Description.Text.Trim(), Note.Final.Parent.Id, Note.Final.Date));
	}
}
