using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Extract.Leap.Agents;
using UniversalMigrator.Storage;
using LeapOptions = UniversalMigrator.Extract.Leap.MigrationEngineOptions;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Leap;

/// <summary>
/// The Leap extractor, as its engine joins its agents with every include on, against a local site
/// that answers like the service: the client's app host points at it, and the service paths are the
/// names of the part's path table (their text is not in this repository), so the site answers by
/// those names. Unserved: the user list, whose address is an absolute one in that table (no valid
/// address without its text): the signed-in client's info and the users fail on it, and the test
/// hands the client-info result in its place.
/// </summary>
public sealed class ExtractLeapTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public ExtractLeapTests()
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
	/// Matters "A1" and "B2", each found by the matter-number searches whose text it holds (B2 names
	/// no credited user, and one of A1's detail entries names no card: both are passed over). Card c1
	/// pairs with person p1, company card c2 stands alone, as does person p2 whom no card lists.
	/// </summary>
	private static string Answer(string Path, string Body) => Path switch
	{
		"/api/Firm_DetailsApi" => """{"_id":"f1"}""",
		"/api/Matters_SearchApi" => JsonSerializer.Serialize(new[] { ("m1", "A1", "u2"), ("m2", "B2", "") }
			.Where(m => JsonDocument.Parse(Body).RootElement.GetProperty("search_terms").EnumerateArray()
				.Any(x => x.GetProperty("term_name").GetString() == "matter_number" && m.Item2.Contains(x.GetProperty("term_value").GetString()!, StringComparison.OrdinalIgnoreCase)))
			.Select(m => new { matterId = m.Item1, fileNumber = m.Item2, creditUserId = m.Item3 })),
		"/api/Matters_Api1m1Matters_ApiCore2" => """{"id":"m1","fileNumber":"A1","description":"Lee purchase","type":"Conveyancing","personResponsible":"u1","cardList":["m1-c1-r1"]}""",
		"/api/Matters_Api1m2Matters_ApiCore2" => """{"id":"m2","fileNumber":"B2","description":"Ray lease","type":"Leasing","personResponsible":"u2","archived":true,"cardList":["m2-c2-r1","m2-c1-r2"]}""",
		"/api/Matters_Api1m1Matters_ApiDetail2" => """{"detailEntries":[{"__matterID":"m1","_cardID":"c1","__name":"Client"},{"__matterID":"m1","_cardID":"","__name":"Note"}]}""",
		"/api/Matters_Api1m2Matters_ApiDetail2" => """{"detailEntries":[{"__matterID":"m2","_cardID":"c2","__name":"Client"},{"__matterID":"m2","_cardID":"c1","__name":"Guarantor"}]}""",
		"/api/PracticeAreas_ApiList" => """{"data":[{"name":"Conveyancing"},{"name":"Leasing"},{"name":"Conveyancing"}]}""",
		"/api/Document_ListCardsApi" => """{"data":[{"cardId":"c1","fullName":"Ann Lee","type":"PrivatePerson","persons":["p1"]},{"cardId":"c2","fullName":"Ray Pty","type":"Company","persons":[]}]}""",
		"/api/Persons_ListApi" => """{"data":[{"personId":"p1","foreNames":"Ann","surName":"Lee"},{"personId":"p2","foreNames":"Bo","surName":"Ray"}]}""",
		"/api/Cards_Template1c1Cards_Template2" => """
			{"__id":"c1","fullName":"Ann Lee","originalAddressList":[{"type":"Physical","number":"4","street":"High St","suburb":"Manly","state":"NSW","post_code":"2095","country":"AU"}],"alternativeAddressList":[],"webAddressList":[],
			 "phoneNumberList":[{"type":"Home","number":"5550100","area_code":"02"},{"type":"Faxsimile","number":"5550199","area_code":"02"}]}
			""",
		"/api/Cards_Template1c2Cards_Template2" => """{"__id":"c2","fullName":"Ray Pty","originalAddressList":[],"alternativeAddressList":[],"phoneNumberList":[],"webAddressList":[{"type":"Link","address":"ray.test"}]}""",
		"/api/Persons_Api1p1Persons_Api2" => """{"__id":"p1","firstNames":"Ann","lastName":"Lee","phoneNumberList":[],"webAddressList":[{"type":"Email","address":"ann@lee.test"}]}""",
		"/api/Persons_Api1p2Persons_Api2" => """{"__id":"p2","firstNames":"Bo","lastName":"Ray","phoneNumberList":[{"type":"Mobile","number":"0400111222"}],"webAddressList":[{"type":"Email","address":"bo@ray.test"}]}""",
		"/api/Document_ListApi_Template1m1Document_ListApi_Template2" => """[{"documentId":"d1","docName":"Lease","ext":"pdf","latestVersion":"v1","createDate":1714557600000}]""",
		"/api/Document_ListApi_Template1m2Document_ListApi_Template2" => """[{"documentId":"d2","docName":"Notice","ext":"txt","latestVersion":"v2","createDate":1714557600000}]""",
		"/api/Document_ListApi_Template1m1Document_ListFolderApi_Template2" => """
			[{"folderId":"f0","folderName":"Letters","documents":[],"folders":[]},
			 {"folderId":"f1","folderName":"Contracts","documents":[],"folders":[{"folderId":"f2","folderName":"Signed","documents":["d1"],"folders":[]}]}]
			""",
		"/api/Document_ListApi_Template1m2Document_ListFolderApi_Template2" => """[{"folderId":"f3","folderName":"Notices","documents":["d2"],"folders":[]}]""",
		"/api/Document_DownloadApiv1.pdfDocument_DownloadApiTokentoken-1" => "lease",
		"/api/Document_DownloadApiv2.txtDocument_DownloadApiTokentoken-1" => "notice",
		_ => throw new InvalidOperationException(Path),
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Body = await new StreamReader(Context.Request.InputStream).ReadToEndAsync();
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Answer(Context.Request.Url!.AbsolutePath, Body)));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The client asks https://{app host}/api/…; the local site speaks plain HTTP, so the test's
	/// sender takes each request there over http.
	/// </summary>
	private sealed class PlainHttp() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	[Fact]
	public async Task Extract_TheFirm_MakesMattersContactsAndDocuments()
	{
		var Client = new ApiClient(new Shard { AppHostName = HostName }, "token-1", HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new PlainHttp())));
		var Options = EngineRun.EveryInclude(new LeapOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});

		// The user list's address is not in this repository: reading it fails (client info, users),
		// and the client-info result comes in its place.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is UriFormatException, new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client });

		using var Context = Store.Connect();
		// The first card of a matter's card list ("matter-card-role") is its client; an archived
		// matter is archived.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Status));
		Assert.Equal([("m1", "A1", "Lee purchase", "c1", "Conveyancing", PacketStatus.Normal), ("m2", "B2", "Ray lease", "c2", "Leasing", PacketStatus.Archived)], Matters);
		Assert.Equal(["Conveyancing", "Leasing"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal([("m1", "c1", "Client"), ("m1", "u1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("m1", "u2", CustomFieldDefinitionPacketNames.OriginatingAttorney),
				("m2", "c1", "Guarantor"), ("m2", "c2", "Client"), ("m2", "u2", CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// A card with one person is one contact with the person's names; a company card stands
		// alone with its full name, as does a person on no card.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.FullName));
		Assert.Equal([("c1", ContactPacketKind.Individual, "Ann", ""), ("c2", ContactPacketKind.Person, "", "Ray Pty"), ("p2", ContactPacketKind.Individual, "Bo", "")], Contacts);
		// A home number is a phone, a facsimile number a fax.
		Assert.Equal([("c1", "02 5550100", PhoneAddressPacketKind.Phone), ("c1", "02 5550199", PhoneAddressPacketKind.Fax), ("p2", "0400111222", PhoneAddressPacketKind.Phone)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Kind)).Order());
		Assert.Equal([("c1", "ann@lee.test"), ("p2", "bo@ray.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("c2", "ray.test")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		Assert.Equal([("c1", "Manly", "2095")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City, x.Final.PostalCode)));

		// Each document lies under the folder that holds it, below its matter, with its latest
		// version downloaded into the cache.
		Assert.Equal([("d1", "/Contracts/Signed", "Lease", "pdf", "m1"), ("d2", "/Notices", "Notice", "txt", "m2")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)));
		Assert.Equal([("v1", "d1", "lease"), ("v2", "d2", "notice")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
		Assert.Empty(await Context.DbSet<UserPacket>().ToListAsync());
	}
}
