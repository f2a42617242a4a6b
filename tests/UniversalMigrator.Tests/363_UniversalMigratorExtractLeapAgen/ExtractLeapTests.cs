using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Leap.Agents;
using UniversalMigrator.Storage;
using LeapLocalizer = UniversalMigrator.Extract.Leap.Localizer;
using LeapOptions = UniversalMigrator.Extract.Leap.MigrationEngineOptions;
using TestStore = UniversalMigrator.Tests.Agents.TestStore;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Leap;

/// <summary>
/// The Leap extractor against a local site that answers like the service: the client's app host
/// points at it, and the service paths are the names of the part's path table (their text is not
/// in this repository), so the site answers by those names.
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
	/// One matter, "A1", found by the matter-number searches whose text it contains; its client
	/// card pairs with one person, a company card stands alone, and one document sits two folders
	/// deep.
	/// </summary>
	private static string Answer(string Path, string Body) => Path switch
	{
		"/api/Firm_DetailsApi" => """{"_id":"f1"}""",
		"/api/Matters_SearchApi" => JsonDocument.Parse(Body).RootElement.GetProperty("search_terms").EnumerateArray()
			.Any(x => x.GetProperty("term_name").GetString() == "matter_number" && "a1".Contains(x.GetProperty("term_value").GetString()!, StringComparison.OrdinalIgnoreCase))
			? """[{"matterId":"m1","fileNumber":"A1","creditUserId":"u2"}]""" : "[]",
		"/api/Matters_Api1m1Matters_ApiCore2" => """{"id":"m1","fileNumber":"A1","description":"Lee purchase","type":"Conveyancing","personResponsible":"u1","cardList":["m1-c1-r1"]}""",
		"/api/Matters_Api1m1Matters_ApiDetail2" => """{"detailEntries":[{"__matterID":"m1","_cardID":"c1","__name":"Client"},{"__matterID":"m1","_cardID":"","__name":"Note"}]}""",
		"/api/PracticeAreas_ApiList" => """{"data":[{"name":"Conveyancing"},{"name":"Conveyancing"}]}""",
		"/api/Document_ListCardsApi" => """{"data":[{"cardId":"c1","fullName":"Ann Lee","type":"PrivatePerson","persons":["p1"]},{"cardId":"c2","fullName":"Ray Pty","type":"Company","persons":[]}]}""",
		"/api/Persons_ListApi" => """{"data":[{"personId":"p1","foreNames":"Ann","surName":"Lee"}]}""",
		"/api/Cards_Template1c1Cards_Template2" => """
			{"__id":"c1","fullName":"Ann Lee","originalAddressList":[],"alternativeAddressList":[],"webAddressList":[],
			 "phoneNumberList":[{"type":"Home","number":"5550100","area_code":"02"},{"type":"Faxsimile","number":"5550199","area_code":"02"}]}
			""",
		"/api/Cards_Template1c2Cards_Template2" => """{"__id":"c2","fullName":"Ray Pty","originalAddressList":[],"alternativeAddressList":[],"phoneNumberList":[],"webAddressList":[]}""",
		"/api/Persons_Api1p1Persons_Api2" => """{"__id":"p1","firstNames":"Ann","lastName":"Lee","phoneNumberList":[],"webAddressList":[{"type":"Email","address":"ann@lee.test"}]}""",
		"/api/Document_ListApi_Template1m1Document_ListApi_Template2" => """[{"documentId":"d1","docName":"Lease","ext":"pdf","latestVersion":"v1","createDate":1714557600000}]""",
		"/api/Document_ListApi_Template1m1Document_ListFolderApi_Template2" => """
			[{"folderId":"f0","folderName":"Letters","documents":[],"folders":[]},
			 {"folderId":"f1","folderName":"Contracts","documents":[],"folders":[{"folderId":"f2","folderName":"Signed","documents":["d1"],"folders":[]}]}]
			""",
		"/api/Document_DownloadApiv1.pdfDocument_DownloadApiTokentoken-1" => "lease",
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
		var Options = new LeapOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_PracticeArea = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_Matter = new() { Include = true },
			Include_MatterParticipatingUser = new() { Include = true },
			Include_MatterParticipatingContact = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion_Latest = new() { Include = true },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		// The client-info phase reads the signed-in user from the user list, whose address is an
		// absolute one in the path table (not in this repository); the test hands on its result.
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new LeapLocalizer(), Store, Log,
			x => x.RegisterInstance(new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client }).As(typeof(ApiClientInfoResults).AllBaseTypes().ToArray()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterOriginatingUserAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterParticipatingContactAgent>(),
				IMigrationEngineActions.InvokeAgent<DocumentFileAgent>()));

		
		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();

		// The first card of the matter's card list ("matter-card-role") is its client.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("m1", "A1", "Lee purchase", "c1", "Conveyancing"), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.Description, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));
		Assert.Equal(["Conveyancing"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Id));
		Assert.Equal([("c1", "Client"), ("u1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("u2", CustomFieldDefinitionPacketNames.OriginatingAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// A card with one person is one contact with the person's names; a company card stands
		// alone with its full name. A home number is a phone, a facsimile number a fax.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.FullName));
		Assert.Equal([("c1", ContactPacketKind.Person, "Ann", ""), ("c2", ContactPacketKind.Person, "", "Ray Pty")], Contacts);
		Assert.Equal([("02 5550100", PhoneAddressPacketKind.Phone), ("02 5550199", PhoneAddressPacketKind.Fax)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).Select(x => (x.Final.PhoneNumber, x.Final.Kind)));
		Assert.Equal(["ann@lee.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));

		// The document lies under the folder that holds it, below the matter, with its latest
		// version downloaded into the cache.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("d1", "/Contracts/Signed", "Lease", "pdf", "m1"), (File.Id, File.Final.Folder.RelativePath, File.Final.File.Name, File.Final.File.Extension, File.Final.Parent.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(("v1", "d1", "lease"), (Version.Id, Version.Final.DocumentFile.Id, System.IO.File.ReadAllText(Version.Final.Content.FromPath)));
	}
}
