using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.LeanLaw.Agents;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.LeanLaw;

namespace UniversalMigrator.Tests.Extract.LeanLaw;

/// <summary>
/// The LeanLaw extractor against a local site that answers like the service: a client signed in
/// with a session token finds its user, and the contacts (listed, then read one by one) come into
/// the store, a person with its names, e-mail and notes, a company under its company name.
/// </summary>
public sealed class ExtractLeanLawTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLeanLawTests()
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
	/// The client always speaks https; the test's client hands its requests to the local site as
	/// plain http.
	/// </summary>
	private sealed class PlainHttp() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	/// <summary>
	/// Answers the signed-in user's id and the users (under the names that the service's path
	/// table gives them here), the contact list (orphaned or not) and each contact.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Url = Context.Request.Url!;
			var Body = (Url.AbsolutePath.TrimStart('/'), Context.Request.QueryString["isOrphaned"]) switch
			{
				("Me", _) => """{"Id":"u1"}""",
				("Users", _) => """{"Accounts":[{"Id":"u1","First":"Ann","Last":"Lee","Email":"ann@firm.test"}]}""",
				("v1/contacts", "False") => """{"Clients":[{"Id":"c1","Name":"Ann Lee"},{"Id":"c2","Name":"Acme"}]}""",
				("v1/contacts/c1", _) => """{"Id":"c1","Name":"Ann Lee","Notes":"Met at the fair","Contact":{"First":"Ann","Last":"Lee","Email":"ann@lee.test"}}""",
				("v1/contacts/c2", _) => """{"Id":"c2","Contact":{"CompanyName":"Acme Ltd"}}""",
				_ => """{"Clients":[]}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_TheContacts_MakesAPersonAndACompany_WithTheirAddressesAndNotes()
	{
		// The host setting ends in a slash, as the path table's texts here carry none of their own.
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new PlainHttp()));
		var Client = ApiClient.FromSessionToken(Sender, Sender, new Shard { Name = "local", HostName = $"{HostName}/" }, ApiClientTokens.FromValue("token"));
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactNote = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName, x.Final.FirstName, x.Final.LastName));
		// Without a first, middle or last name the contact is a company named by its company name.
		Assert.Equal([("c1", ContactPacketKind.Person, "Ann Lee", "Ann", "Lee"), ("c2", ContactPacketKind.Company, "Acme Ltd", "", "")], Contacts);
		var Email = await Context.DbSet<EmailAddressPacket>().SingleAsync();
		Assert.Equal((Frame.AggregateId("c1", "General"), "ann@lee.test", "c1"), (Email.Id, Email.Final.Value, Email.Final.Parent.Id));
		Assert.Equal("Met at the fair", (await Context.DbSet<NotePacket>().SingleAsync()).Final.Description.Text);
	}
}
