using System.Collections.Immutable;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Cal.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Cal;

namespace UniversalMigrator.Tests.Extract.Cal;

/// <summary>
/// The Cal extractor against a local site that answers like the service: a client with an access
/// token finds its user, the users of the user's organization come in, and each event type becomes
/// a calendar entry category with a custom field definition for each of its booking fields.
/// </summary>
public sealed class ExtractCalTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractCalTests()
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
	/// Answers the signed-in user and the users of its organization (under the names that the
	/// service's path table gives them here; the first page holds them, later pages are empty) and
	/// the user's event types.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Body = (Url.AbsolutePath, Context.Request.QueryString["skip"]) switch
			{
				("/MyUser", _) => """{"data":{"id":1,"email":"ann@firm.test","name":"Ann Lee","organization":{"id":5}}}""",
				("/OrganizationsPrefix5UsersSuffix", "0") => """{"data":[{"id":1,"email":"ann@firm.test","name":"Ann Lee","userName":"alee"},{"id":2,"email":"bo@firm.test","name":"Bo Park"},{"id":3,"email":"desk@firm.test"}]}""",
				("/v2/event-types", _) => """{"data":[{"id":30,"title":"Consultation","description":"First meeting","bookingFields":[{"type":"phone","slug":"phone","label":"Phone","required":true}]},{"id":31,"title":"Follow-up","bookingFields":[{"type":"email","slug":"mail","label":"Mail"}]},{"id":32}]}""",
				_ => """{"data":[]}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_TheUsersAndEventTypes()
	{
		var Shard = new Shard { Name = "local", Api = ShardHosts.Create("http", HostName), Web = ShardHosts.Create("http", HostName) };
		var Application = new Application { Shard = Shard, Name = "Test", Key = "key", Secret = "secret", RedirectUri = $"http://{HostName}/", Scopes = ImmutableArray<string>.Empty };
		var Client = await ApiClient.FromAccessTokenAsync(Application, ApiClientTokens.Create(new AuthResponseJson { Access_Token = "token", Expires_At = DateTimeOffset.Now.AddDays(1) })!);
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client!] },
		});

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, Store, Log);

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		// User 3 has no name (the harmless mistake): it comes in with empty name parts.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email));
		Assert.Equal([("1", "Ann", "Lee", "ann@firm.test"), ("2", "Bo", "Park", "bo@firm.test"), ("3", "", "", "desk@firm.test")], Users);
		// Event type 32 has neither a title nor fields: a category under the fallback text, and no
		// definitions.
		var Categories = (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("Consultation", "First meeting"), ("Follow-up", "Empty"), ("Empty", "Empty")], Categories.Select(x => ($"{x.Final.Subject}", $"{x.Final.Description}")));
		// A field's id nests under its event type's; a phone field takes phone numbers, an e-mail
		// field addresses; both belong to calendar entries.
		var Fields = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, $"{x.Final.Subject}", x.Final.Required, x.Final.Parent.Type));
		Assert.Equal([(Frame.PrefixId(Categories[0].Id, "phone"), CustomFieldDefinitionPacketKind.PhoneNumber, "Phone", true, MigrationDbContextTables.CalendarEntryPacket),
			(Frame.PrefixId(Categories[1].Id, "mail"), CustomFieldDefinitionPacketKind.EmailAddress, "Mail", false, MigrationDbContextTables.CalendarEntryPacket)], Fields);
	}
}
