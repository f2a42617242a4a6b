using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.HelloSign;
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
					 "signatures":[{"signature_id":"sig1","signer_email_address":"carl@client.example","signer_name":"Carl","signer_role":"Tenant","order":0,"last_viewed_at":1714644000}]},
					 {"signature_request_id":"sr2","title":"Deed","original_title":"Deed","subject":"Deed","message":"","metadata":{},"is_complete":true,"is_declined":false,"has_error":false,"signing_url":null,"signing_redirect_url":null,"details_url":null,
					 "requester_email_address":"ann@firm.example","created_at":1714557600,"custom_fields":[],"attachments":null,"response_data":null,"template_ids":null,"cc_email_addresses":null,
					 "signatures":[{"signature_id":"sig3","signer_email_address":"eve@client.example","signer_name":"Eve","signer_role":"Witness","order":1},{"signature_id":"sig2","signer_email_address":"","signer_name":"Dee","signer_role":"Buyer","order":0}]}]}
					""",
				"/v3/template/list" when First => """{"templates":[{"template_id":"t1","title":"Lease form","updated_at":1714557600},{"template_id":"t2","title":"Deed form","updated_at":1714557600}]}""",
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
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_Shard = new() { Enabled = true, Value = new Shard { Name = "local", ApiHost = ShardHosts.Create("http", HostName), AppHost = ShardHosts.Create("http", HostName) } },
			Authorization_ServiceTokens = new() { Enabled = true, Value = ["key"] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog());

		using var Context = Store.Connect();
		// The last activity of the first is its signer's view, a day after the request, so the
		// signer updated it; the second's signers have no activity (and one no address, the
		// mistake), so its requester did.
		var Emails = (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Id);
		Assert.Equal([("sr1", "Please sign", "Sign by Friday", DateTimeOffset.FromUnixTimeSeconds(1714644000), "carl@client.example"), ("sr2", "Deed", "", (DateTimeOffset?)null, "ann@firm.example")],
			Emails.Select(x => (x.Id, x.Final.Subject, x.Final.Body.Text, x.Final.Updated.At, x.Final.Updated.By.Id)));

		// The copied address comes once whatever its case; each signer is keyed by its signature.
		var People = (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Communication.Id).ThenBy(x => x.Final.Role).ThenBy(x => x.Final.Participant.Email, StringComparer.Ordinal).Select(x => (x.Final.Communication.Id, x.Final.Role, x.Final.Participant.Email));
		Assert.Equal([
			("sr1", CommunicationParticipatingPacketRole.From, "ann@firm.example"),
			("sr1", CommunicationParticipatingPacketRole.To, "Bob@firm.example"),
			("sr1", CommunicationParticipatingPacketRole.Referer, "carl@client.example"),
			("sr2", CommunicationParticipatingPacketRole.From, "ann@firm.example"),
			("sr2", CommunicationParticipatingPacketRole.Referer, ""),
			("sr2", CommunicationParticipatingPacketRole.Referer, "eve@client.example")], People);

		// Each request's and template's PDF and archive come down into the cache; a template's two documents take its title.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => File.ReadAllText(x.Final.Content.FromPath)).Order();
		Assert.Equal(["/v3/signature_request/files/sr1", "/v3/signature_request/files/sr1", "/v3/signature_request/files/sr2", "/v3/signature_request/files/sr2",
			"/v3/template/files/t1", "/v3/template/files/t1", "/v3/template/files/t2", "/v3/template/files/t2"], Versions);
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Final.File.Name, x.Final.Parent.Id)).Order();
		var Pdf = nameof(UniversalMigrator.Common.HelloSign.SignatureAgent.OriginalPdfFilename);
		Assert.Equal([("Deed form", ""), ("Deed form", ""), ("Lease form", ""), ("Lease form", ""), (Pdf, "sr1"), (Pdf, "sr1"), (Pdf, "sr2"), (Pdf, "sr2")], Files);
	}
}
