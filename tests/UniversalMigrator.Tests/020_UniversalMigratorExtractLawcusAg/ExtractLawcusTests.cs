using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Lawcus.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using LawcusLocalizer = UniversalMigrator.Extract.Lawcus.Localizer;
using LawcusOptions = UniversalMigrator.Extract.Lawcus.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Lawcus;

/// <summary>
/// The Lawcus extractor: the contacts of a team, searched page by page on a local site that answers
/// like the service, come into the store with their e-mail addresses (which the service sends as
/// JSON text inside a string). A real run stops before this at the client check, whose current-user
/// path is a text not in this repository; the test puts the checked client in its place, made for
/// the local site's host (requests are handed on to it over http, since the client joins hosts with
/// https).
/// </summary>
public sealed class ExtractLawcusTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractLawcusTests()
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
	/// Answers the first page of the contact search (skip 0) with two contacts; every other page and
	/// search (the leads) is empty.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			using var Request = await JsonDocument.ParseAsync(Context.Request.InputStream);
			var Skip = Request.RootElement.TryGetProperty("pagination", out var Page) ? Page.GetProperty("skip").GetInt64() : -1;
			var Body = (Context.Request.Url!.AbsolutePath, Skip) switch
			{
				("/api/integration/v6.3/contact/search", 0) => """
					{"List":[
					{"id":5,"type":"Person","first_name":"Ann","last_name":"Lee","emails":"[{\"type\":\"Work\",\"value\":\"ann@firm.example\"}]"},
					{"id":6,"type":"Company","name":"Acme"}],"Total":2}
					""",
				_ => """{"List":[],"Total":0}""",
			};
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// Hands the client's https requests on to the local site over http.
	/// </summary>
	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	[Fact]
	public async Task Extract_TheContacts_MakesAContactPerContact_WithItsEmailAddresses()
	{
		var Token = new ApiClientToken { User_Name = "ann@firm.example", Access_Token = "secret", Device_Token = "device", Teams = ["Firm"] };
		var Client = (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.NonPublic | BindingFlags.Instance, null,
			[new Shard { Name = "local", HostName = HostName }, Token, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new ToLocalSite()))], null)!;
		var Checked = new GetValidApiClientResults { All = [Client], Valid = [Client], DefaultClient = Client, DefaultScope = Client.Scopes["Firm"] };
		var Options = new LawcusOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LawcusLocalizer(), Store, Log, x => x.RegisterInstance(Checked),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<UniversalMigrator.Extract.Lawcus.Agents.ContactAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName));
		Assert.Equal([("5", ContactPacketKind.Person, "Ann Lee"), ("6", ContactPacketKind.Company, "Acme")], Contacts);
		var Emails = (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.Location));
		Assert.Equal([("5", "ann@firm.example", AddressPacketLocation.Physical)], Emails);
	}
}
