using System.Net;
using System.Net.Http;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.FirmCentral.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;
using UniversalMigrator.Connectivity.FirmCentral.Document.Versions;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
using UniversalMigrator.Extract.FirmCentral.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using FirmCentralOptions = UniversalMigrator.Extract.FirmCentral.MigrationEngineOptions;
using FolderResponseJson = UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ResponseJson;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.FirmCentral;

/// <summary>
/// The FirmCentral extractor's documents, through the engine's own phase list with the document
/// includes on. The job's test (<see cref="ExtractFirmCentralTests"/>) signs in a client whose every
/// address stops at the service's base address, a text not in this repository, so no document walk
/// can run there; here the client sends through a stand-in of the service made by the test, which
/// answers the signed-in user's profile and the user list (their paths are hidden texts, so both
/// come to the base address alone), the folder listings, version lists and downloads from the
/// test's data by the (placeholder) path and folder field of each request. The matters come from
/// the test in place of the matter list.
/// </summary>
public sealed class ExtractFirmCentralDocumentTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-firmcentral-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Two matters: the first's documents are a letter at its root (its extension only in its name,
	/// the harmless mistake) and a motion in its "Pleadings" folder, the second's a will in its
	/// "Wills" folder; the firm library is empty. The letter has two versions, the others one.
	/// </summary>
	private sealed class Service : IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
	{
		public readonly Dictionary<string, FolderResponseJson> Folders = new()
		{
			["m1"] = Listing("m1", ContentFolderType.MatterDocuments,
				new ContentJson { Id = "f1", Name = "Pleadings", IsFolder = true, FolderType = ContentFolderType.Subfolder, CreatedDate = new DateTimeOffset(2024, 1, 2, 0, 0, 0, TimeSpan.Zero) },
				new ContentJson { Id = "d1", Name = "Letter.docx", IsFolder = false, DocumentVersion = 2, ParentFolderType = ContentFolderType.Matter, ModifiedDate = new DateTimeOffset(2024, 2, 3, 0, 0, 0, TimeSpan.Zero) }),
			["f1"] = Listing("f1", ContentFolderType.Subfolder,
				new ContentJson { Id = "d2", Name = "Motion", FileExtension = "pdf", IsFolder = false, DocumentVersion = 1, ParentFolderType = ContentFolderType.Matter }),
			["m2"] = Listing("m2", ContentFolderType.MatterDocuments,
				new ContentJson { Id = "f2", Name = "Wills", IsFolder = true, FolderType = ContentFolderType.Subfolder }),
			["f2"] = Listing("f2", ContentFolderType.Subfolder,
				new ContentJson { Id = "d3", Name = "Will", FileExtension = "pdf", IsFolder = false, DocumentVersion = 1, ParentFolderType = ContentFolderType.Matter }),
			["lib"] = Listing("lib", ContentFolderType.Library),
		};

		public readonly Dictionary<string, VersionJson[]> Versions = new()
		{
			["d1"] = [new() { DocumentVersionId = "v1", ItemId = "d1", VersionNumber = 1, CreatedDate = new DateTime(2024, 1, 5) }, new() { DocumentVersionId = "v2", ItemId = "d1", VersionNumber = 2, CreatedDate = new DateTime(2024, 2, 3) }],
			["d2"] = [new() { DocumentVersionId = "v3", ItemId = "d2", VersionNumber = 1, CreatedDate = new DateTime(2024, 3, 4) }],
			["d3"] = [new() { DocumentVersionId = "v4", ItemId = "d3", VersionNumber = 1, CreatedDate = new DateTime(2024, 4, 5) }],
		};

		public readonly List<string> Asked = [];

		private static FolderResponseJson Listing(string Id, ContentFolderType Type, params ContentJson[] Contents)
			=> new() { ContainerId = Id, ContainerType = Type, TotalCount = Contents.Length, Contents = [.. Contents] };

		public async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
		{
			var Request = new HttpRequestMessage();
			await Message.ModifyAsync(Request, Token);
			var Path = Request.RequestUri!.AbsolutePath;
			var Form = Request.Content is null ? new Dictionary<string, string>() : (await Request.Content.ReadAsStringAsync(Token))
				.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('=', 2))
				.ToDictionary(x => Uri.UnescapeDataString(x[0].Replace('+', ' ')), x => Uri.UnescapeDataString(x.ElementAtOrDefault(1)?.Replace('+', ' ') ?? ""));
			lock (Asked) Asked.Add(Path);

			object? Answer = null;
			string? Text = null;
			if (Path == "/" && Request.Content is null)
				Text = """{"DataRoomPrismGuid" : "g1", }""";
			else if (Path == "/")
				Answer = new ContactToUserJson[] { new() { Id = "u0", PrismGuid = "g0", FirstName = "Bob", LastName = "Ray" }, new() { Id = "u1", PrismGuid = "g1", FirstName = "Ann", LastName = "Lee" } };
			else if (Path.EndsWith("/General"))
				Answer = new SpecialFolderResponseJson { FirmLibrary = new() { Id = "lib" }, MyDocuments = null! };
			else if (Path.EndsWith("/FolderContentAsync"))
				Answer = Folders.GetValueOrDefault(Form["FolderId_Name"]) ?? Listing(Form["FolderId_Name"], ContentFolderType.Subfolder);
			else if (Path.EndsWith("/documents/download"))
				Text = $"the content of {Form["document_id"]}";
			else if (Path.Contains("/versions/") && Request.RequestUri.Query.Contains("isDownload=true"))
				Text = $"the content of {Path.Split('/')[^1]}";
			else if (Path.Contains("/versions/"))
				Answer = Versions.GetValueOrDefault(Path.Split('/')[^3]) ?? [];

			return Answer is null && Text is null
				? new HttpResponseMessage(HttpStatusCode.NotFound)
				: new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text ?? ConfiguredJsonSerializers.Default.Serialize(Answer)) };
		}
	}

	/// <summary>
	/// The matters, as the matter list gives them.
	/// </summary>
	private sealed class Matters : MatterListApiCache
	{
		protected override IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient)
			=> new MatterJson[] { new() { Id = "m1" }, new() { Id = "m2" } }.ToAsyncEnumerable();
	}

	/// <summary>
	/// The engine's document walk: each matter's folder becomes a folder of the matter, its files
	/// files in their folders; of the letter's two versions only the latest is taken, as the
	/// options ask, and each version's content is downloaded into the cache.
	/// </summary>
	[Fact]
	public async Task Extract_MatterDocuments_WithTheirLatestVersions()
	{
		var Host = new Service();
		var Client = new ApiClient(new Shard { Name = "local", HostName = "://local/" }, new ApiClientToken { CobaltAjaxToken = "t", Site = "s", CoSessionToken = "c", WebSessionId = "w" },
			Host, Host, HttpRequestMessageBuilders.Default);
		var Options = new FirmCentralOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentFolder = new() { Include = true },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileVersion = new() { Latest = new() { Include = true } },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		};

		var Log = new RunLog();
		var Results = new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client };
		await EngineRun.RunAsync(Options, Store, Log, new Matters { ApiClients = Results, Filter_Ids = null! });

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		var Folders = (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).OrderBy(x => x.Final.Folder.RelativePath);
		Assert.Equal([("/Pleadings/", "m1", MigrationDbContextTables.MatterPacket), ("/Wills/", "m2", MigrationDbContextTables.MatterPacket)], Folders.Select(x => (x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.Parent.Type)));
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Final.File.Name).ToList();
		Assert.Equal([("Letter", "docx", "/", "m1"), ("Motion", "pdf", "/Pleadings/", "m1"), ("Will", "pdf", "/Wills/", "m2")],
			Files.Select(x => (x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id)));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.File.Name).ToList();
		Assert.Equal([(Files[0].Id, "2", "the content of v2"), (Files[1].Id, "1", "the content of v3"), (Files[2].Id, "1", "the content of v4")],
			Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.ReferenceCode, File.ReadAllText(x.Final.Content.FromPath))));
		// The letter's earlier version is never downloaded.
		Assert.DoesNotContain("/matters/m1/documents/d1/versions/v1", Host.Asked);
	}
}
