using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.CloudLex.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.CloudLex;

namespace UniversalMigrator.Tests.Extract.CloudLex;

/// <summary>
/// The CloudLex matter notes against a local site that answers like the service: the notes of each
/// matter of the matter grid come into the store as notes under their matter, each frame with the
/// note it was read from as its source.
/// </summary>
public sealed class ExtractCloudLexMatterNoteTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractCloudLexMatterNoteTests()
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
	/// Answers the signed-in user, the matter grid (one matter on its first page) and that matter's
	/// note grid (a note and a deleted note on its first page); later pages are empty.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Request = Context.Request;
			var Body = (Request.Url!.AbsolutePath, Request.QueryString["page"]) switch
			{
				("/user/list", _) => """{"Id":7,"User_Email":"ann@firm.test","Firm_Name":"Lee Law","Is_Admin":1}""",
				("/generallandinggrid/", "1") => """{"matters":[{"Id":21}]}""",
				("/matternotesgrid/21", "1") => """
					{"notes":[
					 {"Id":5,"Matter_Id":21,"Text":"<p>Called the <b>client</b></p>","User":{"Id":7},"Created_Date":1700000000,"Updated_Date":1700000600,"Updated_By":7},
					 {"Id":6,"Matter_Id":21,"Text":"Old note","User":{"Id":7},"Created_Date":1700000000,"DeletedDate":1700001000,"DeletedBy":7}]}
					""",
				("/generallandinggrid/", _) => """{"matters":[]}""",
				_ => """{"notes":[]}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_TheMatterNotes_UnderTheirMatter()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Token = new OAuthApiClientToken { AccessToken = "token", RefreshToken = "", Expires_At = DateTimeOffset.MaxValue, CookieName = "", CookieValue = "" };
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
		var Client = ApiClient.FromSessionToken(new Shard { Name = "local", ApiHost1 = Host, ApiHost2 = Host, AppHost1 = Host }, Token, Sender, Sender);
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_MatterNote = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterNoteAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var MatterId = Frame.PrefixId(MigrationDbContextTables.MatterPacket, 21L);
		var UserId = Frame.PrefixId(MigrationDbContextTables.AssociationUserPacket, 7L);
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(2, Notes.Count);

		// The note id joins the note's id and its matter's; the note hangs under its matter, written
		// and changed by its user, its text read from the HTML.
		var (Note, Deleted) = (Notes[0], Notes[1]);
		Assert.Equal(Frame.PrefixId(MigrationDbContextTables.FirmCallMatterNoteMap, 5L, "21"), Note.Id);
		Assert.Equal((MatterId, MigrationDbContextTables.MatterPacket), (Note.Final.Parent.Id, Note.Final.Parent.Type));
		Assert.Equal((PacketStatus.Active, UserId, UserId), (Note.Final.Status, Note.Final.Created.By.Id, Note.Final.Updated.By.Id));
		Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1700000000), Note.Final.Created.At);
		Assert.Contains("Called the client", Note.Final.Description.GetText());
		// The frame's source is the note as read.
		Assert.Contains("Called the", Note.Source.Content);

		// A note with a deletion date is discarded, deleted then by its user.
		Assert.Equal((PacketStatus.Discard, UserId, DateTimeOffset.FromUnixTimeSeconds(1700001000)), (Deleted.Final.Status, Deleted.Final.Deleted.By.Id, Deleted.Final.Deleted.At));
	}
}
