using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.HelloSign.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.HelloSign;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.HelloSign.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.HelloSign;

namespace UniversalMigrator.Tests.Extract.HelloSign;

/// <summary>
/// The HelloSign extractor: an API key signs in to a local site that answers like the service; each
/// signature request becomes an e-mail with its participants and two downloaded documents, each
/// template two documents.
/// </summary>
public sealed class ExtractHelloSignTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-hellosign-").FullName;
	private readonly ConcurrentDictionary<string, int> Asked = new();

	public ExtractHelloSignTests()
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
	/// Refuses a request without the key as Basic user name; the page parameters' names are text that
	/// is not in this repository, so a listing answers its items the first time it is asked and
	/// nothing after. A download answers its own path.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Path = Context.Request.Url!.AbsolutePath;
			var First = Asked.AddOrUpdate(Path, 1, (_, x) => x + 1) == 1;
			var Body = Path switch
			{
				_ when Context.Request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("key:")) => null,
				"/v3/user/me" => """{"account":{"account_id":"a1","email_address":"ann@firm.example"}}""",
				"/v3/signature_request/list" when First => """
					{"signature_requests":[{"signature_request_id":"sr1","title":"Lease","original_title":"Lease","subject":"Please sign","message":"Sign by Friday",
					 "metadata":{},"is_complete":false,"is_declined":false,"has_error":false,"signing_url":null,"signing_redirect_url":null,"details_url":null,
					 "requester_email_address":"ann@firm.example","created_at":1714557600,"custom_fields":[],"attachments":null,"response_data":null,"template_ids":null,
					 "cc_email_addresses":["Bob@firm.example","bob@FIRM.example"],
					 "signatures":[{"signature_id":"sig1","signer_email_address":"carl@client.example","signer_name":"Carl","signer_role":"Tenant","order":0,"last_viewed_at":1714644000}]}]}
					""",
				"/v3/template/list" when First => """{"templates":[{"template_id":"t1","title":"Lease form","updated_at":1714557600}]}""",
				_ when Path.Contains("/files/") => Path,
				_ => """{"signature_requests":[],"templates":[]}""",
			};
			Context.Response.StatusCode = Body is null ? 401 : 200;
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body ?? ""));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_SignatureRequestsAndTemplates()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName), AppHost = ShardHosts.Create("http", HostName) } },
			Authorization_ServiceTokens = new() { Enabled = true, Value = ["key"] },
			Include_Communication = new() { Include = true },
			Include_CommunicationParticipatingEmailAddress = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ServiceTokenAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<CommunicationAgent>(), IMigrationEngineActions.InvokeAgent<TemplateAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Email = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		// The last activity is the signer's view, a day after the request, so the signer updated it.
		Assert.Equal(("sr1", "Please sign", "Sign by Friday", DateTimeOffset.FromUnixTimeSeconds(1714644000), "carl@client.example"),
			(Email.Id, Email.Final.Subject, Email.Final.Body.Text, Email.Final.Updated.At!.Value, Email.Final.Updated.By.Id));

		// The copied address comes once whatever its case; the signer is keyed by its signature.
		var People = (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Role).Select(x => (x.Final.Role, x.Final.Participant.Email));
		Assert.Equal([
			(CommunicationParticipatingPacketRole.From, "ann@firm.example"),
			(CommunicationParticipatingPacketRole.To, "Bob@firm.example"),
			(CommunicationParticipatingPacketRole.Referer, "carl@client.example")], People);

		// The request's and the template's PDF and archive each come down into the cache; the template's two documents take its title.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => File.ReadAllText(x.Final.Content.FromPath)).Order();
		Assert.Equal(["/v3/signature_request/files/sr1", "/v3/signature_request/files/sr1", "/v3/template/files/t1", "/v3/template/files/t1"], Versions);
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => x.Final.File.Name).Order();
		Assert.Equal(["Lease form", "Lease form", nameof(UniversalMigrator.Common.HelloSign.SignatureAgent.OriginalPdfFilename), nameof(UniversalMigrator.Common.HelloSign.SignatureAgent.OriginalPdfFilename)], Files);
	}
}
