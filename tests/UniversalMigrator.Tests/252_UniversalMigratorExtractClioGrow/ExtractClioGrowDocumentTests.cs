using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ClioGrow;

namespace UniversalMigrator.Tests.Extract.ClioGrow;

/// <summary>
/// The ClioGrow matter documents: a matter's file assets and intake-form files become documents under
/// the matter, with their latest version downloaded into the content cache.
/// </summary>
public sealed class ExtractClioGrowDocumentTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The matter's files come down the matter's own route (its path texts are not in this
	/// repository); each file is read from its own address.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private static readonly Dictionary<string, string> Pages = new()
		{
			["/users/current"] = """{"User":{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"}}""",
			["/users"] = """{"Account":{"Users":[{"Id":1,"Full_Name":"Ann Lee","First_Name":"Ann","Last_Name":"Lee","Email":"ann@lee.test"}]}}""",
			["/1"] = """{"Contacts":[],"Matters":[{"Id":20,"Slug":"m-20"}]}""",
			["/m-20"] = """
				{"Matter":{"Id":20,"Slug":"m-20","WebId":20,"Full_Name":"Dow estate",
				 "File_Assets":[{"Id":40,"WebId":40,"File_Name":"lease.pdf","File_Url":"https://grow.test/files/40","File_Content_Type":"application/pdf","File_Updated_At":"2024-03-02T10:00:00","Created_At":{"Iso":"2024-03-01T10:00:00"},"Tags":[{"Id":1,"Name":"Signed"}]},
				                {"Id":41,"WebId":41,"File_Name":"old.txt","File_Url":"https://grow.test/files/41","Destroyed_At":{"Iso":"2024-03-03T10:00:00"}}],
				 "Intake_Form_Files":[{"WebId":50,"File_Name":"intake.docx","File_Url":"https://grow.test/files/50","Created_At":"2024-03-04T10:00:00"}]}}
				""",
			["/files/40"] = "lease text",
			["/files/41"] = "old text",
			["/files/50"] = "intake text",
		};

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Pages.GetValueOrDefault(Request.RequestUri!.AbsolutePath, "{}");
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	[Fact]
	public async Task Extract_AMattersFiles_MakesDocumentsWithTheirDownloadedVersions()
	{
		var Client = new ApiClient(new Shard { WebHost = ShardHosts.CreateHttps("grow.test") }, new ApiClientToken { SessionCookie = "session-1" }, new HttpClient(new Service()).SendUsingHttpClient());
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterDocumentFileAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();

		// Each file hangs under its matter; a destroyed file is archived.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Status));
		Assert.Equal([
			("40", "lease", "pdf", "20", PacketStatus.Active),
			("41", "old", "txt", "20", PacketStatus.Archived),
			("50", "intake", "docx", "20", PacketStatus.Active)], Files);

		// Each latest version shares its file's id, with the content downloaded into the cache.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath)));
		Assert.Equal([("40", "40", "lease text"), ("41", "41", "old text"), ("50", "50", "intake text")], Versions);
	}
}
