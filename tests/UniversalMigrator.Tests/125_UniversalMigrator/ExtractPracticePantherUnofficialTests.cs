using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PracticePanther.Unofficial;

namespace UniversalMigrator.Tests.Extract.PracticePanther.Unofficial;

/// <summary>
/// The PracticePanther extractor that reads the site's own pages: the contact grid of a local site
/// that answers like the service (the shard's host points at it) becomes company contacts.
/// </summary>
public sealed class ExtractPracticePantherUnofficialTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly List<string> Asked = [];

	public ExtractPracticePantherUnofficialTests()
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
	/// The contact grid holds a company and a person (an account without a name); the CSV export is
	/// not there.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			lock (Asked)
				Asked.Add($"{Context.Request.HttpMethod} {Context.Request.Url!.AbsolutePath}");
			var Body = Context.Request.Url!.AbsolutePath switch
			{
				"/contact/gridList3" => """
					{"Data":[
					 {"Guid":"a1","Name":"Acme Ltd","Number":7,"Primary_contact":{"Guid":"p1","Email":"info@acme.example"},"Created_date":1714557600000,"Last_modified_date":1714644000000,"Paid":0,"Trust_balance":0,"Balance":0,"Billable":0,"Utbms_is_enabled":false},
					 {"Guid":"a2","Name":"","Number":8,"Primary_contact":{"Guid":"p2"},"Created_date":1714557600000,"Last_modified_date":1714557600000,"Paid":0,"Trust_balance":0,"Balance":0,"Billable":0,"Utbms_is_enabled":false}],
					 "Total":2}
					""",
				_ => null,
			};
			Context.Response.StatusCode = Body is null ? 404 : 200;
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body ?? ""));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The site's pages are reached over HTTPS (the scheme is fixed in the endpoints); the local site
	/// answers plain HTTP, so the test's sender asks it over HTTP.
	/// </summary>
	private sealed class OverHttp() : DelegatingHandler(new HttpClientHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	/// <summary>
	/// The sign-in form's address and the user list's route are text that is not in this repository,
	/// so the client is made as the sign-in makes it, and the client info is handed on in place of the
	/// signed-in user's.
	/// </summary>
	[Fact]
	public async Task Extract_TheContactGrid_MakesACompanyContactPerNamedAccount()
	{
		var Client = new ApiClient(new HttpClient(new OverHttp()).SendUsingHttpClient(), new Shard { Name = "local", HostName = HostName }, "ann@firm.example");

		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_Contact = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			x => x.RegisterInstance(new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client }),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<CompanyContactAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		Assert.Contains("POST /contact/gridList3", Asked);
		using var Context = Store.Connect();
		// The account without a name is a person, which this agent leaves to the person contacts.
		Assert.Equal([("a1", ContactPacketKind.Company, "Acme Ltd")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
	}
}
