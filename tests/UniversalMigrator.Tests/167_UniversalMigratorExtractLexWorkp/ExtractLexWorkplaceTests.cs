using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Requests;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.LexWorkplace;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.LexWorkplace;

/// <summary>
/// The LexWorkplace extractor against a local site that answers like the service. The matter and
/// matter tag lists' paths are not in this repository (153 `ApiPaths.MatterListPath`,
/// `MatterTagListPath`): the site answers them under their own names, where a real run stops. The
/// document tag, status and type lists and the contact tag list go to the root path (their paths
/// are not in this repository either), so the site answers one tag list for all four; the document
/// requests go to the root too and are told apart by their query fields. The matter note listing's
/// path and fields are not in this repository (153 `a/HiddenText`), so the site answers it empty and
/// no matter notes are served.
/// </summary>
public sealed class ExtractLexWorkplaceTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;
	private readonly string Cache = Directory.CreateTempSubdirectory().FullName;

	public ExtractLexWorkplaceTests()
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

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var Query = Context.Request.QueryString;
			var Body = Context.Request.Url!.AbsolutePath.Trim('/') switch
			{
				"me" => """{"mysql":{"user":[{"id":3,"type":"user","displayName":"Ann Lee"}]}}""",
				"v3/contact" => """
					{"mysql":[{"clientId":11,"clientName":"Bob Roe","clientStatus":"Active","isDeleted":0,"primaryAttorneys":[{"id":3,"displayName":"Ann Lee"}],"tags":[{"tagID":41,"tagName":"Draft"}]},
					{"clientId":12,"clientName":"Acme Inc","clientStatus":"Inactive","isDeleted":0,"tags":[{"tagID":42,"tagName":"Final"},{"tagID":42,"tagName":"Final"}]}]}
					""",
				ApiPaths.MatterListPath => """{"mysql":[{"id":21,"name":"Lease","isDeleted":0,"dateOpened":"2024-01-02T00:00:00Z"},{"id":22,"name":"Sale","isDeleted":1,"dateOpened":"2023-01-02T00:00:00Z","dateClosed":"2023-05-06T00:00:00Z"}]}""",
				ApiPaths.MatterTagListPath => """{"mysql":[{"id":61,"name":"Urgent"},{"id":62,"name":"Pro bono","status":"Inactive"}]}""",
				"matter-type" => """{"mysql":[{"id":71,"name":"Real estate"},{"id":72,"name":"Family"}]}""",
				"office" => """{"mysql":[{"id":81,"name":"North"},{"id":82,"name":"South","status":"Inactive"}]}""",
				"group/container" => """
					{"mysql":{"groups":[{"id":91,"name":"Partners","status":"ENABLED"},{"id":92,"status":"DISABLED"}],
					"groupMembership":[{"groupId":91,"userSub":"s3"},{"groupId":92,"userSub":"s4"}],
					"users":[{"id":3,"name":"Ann Lee","sub":"s3"},{"id":4,"name":"Cy Dow","sub":"s4"}]}}
					""",
				"blob/31" => "lease v2",
				"blob/32" => "signed",
				"" when Query[ApiFields.DocumentVersionIdField] is not null => $"{{\"mysql\":{{\"url\":\"http://{HostName}/blob/{Query[ApiFields.DocumentIdField]}\"}}}}",
				"" when Query[ApiFields.DocumentIdField] == "31" => """{"mysql":{"documentVersions":[{"documentId":31,"versionId":"a31","versionNumber":2,"createdAt":"2024-02-03T00:00:00Z","comment":"second draft"}]}}""",
				"" when Query[ApiFields.DocumentIdField] == "32" => """{"mysql":{"documentVersions":[{"documentId":32,"versionId":"a32","versionNumber":1,"comment":"signed copy"}]}}""",
				"" when Query[ApiFields.MatterIdField] == "21" && Query[ApiFields.FolderField] == "" =>
					"""
					{"mysql":{"directoryId":100,"directories":[{"id":101,"matterId":21,"name":"Contracts","path":"/"},{"id":102,"matterId":21,"name":"Letters","path":"/"}],
					"files":[{"documentId":31,"fileName":"Lease.docx","createdBy":"Ann Lee","documentTypeId":41,"documentStatusId":41,"notes":"Check rent","tags":[{"id":"41"},{"id":"42"}]}]}}
					""",
				"" when Query[ApiFields.MatterIdField] == "21" && Query[ApiFields.FolderField] == "Contracts" =>
					"""{"mysql":{"directoryId":101,"files":[{"documentId":32,"fileName":"Signed.pdf","isDeleted":1,"documentTypeId":42,"documentStatusId":42,"notes":"Keep","tags":[{"id":"42"}]}]}}""",
				"" when Query.Count > 0 => """{"mysql":{}}""",
				"" => """{"mysql":[{"id":41,"name":"Draft"},{"id":42,"name":"Final","status":"Inactive"}]}""",
				_ => """{"mysql":{}}""",
			};
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	[Fact]
	public async Task Extract_EveryKindOfTheSite()
	{
		var Host = ShardHosts.Create("http", HostName);
		var Shard = new Shard { Name = "local", WebHost = Host, ApiHost = Host, Cognito_ClientId = "", Cognito_Region = "", Cognito_UserPoolId = "" };
		var Client = await ApiClient.FromAccessTokenAsync(Shard, "t1");
		Assert.NotNull(Client);

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog());

		using var Context = Store.Connect();
		// The users and groups come from the group listing; a group without a name is Untitled and a
		// member is found by the sign-in subject that the listing gives.
		Assert.Equal([("User,3", "Ann Lee"), ("User,4", "Cy Dow")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName)).Order());
		Assert.Equal([("Group,91", "Partners", PacketStatus.Active), ("Group,92", "Untitled", PacketStatus.Inactive)],
			(await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		Assert.Equal([("Group,91", "User,3"), ("Group,92", "User,4")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("Office,81", "North", PacketStatus.Active), ("Office,82", "South", PacketStatus.Inactive)], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());

		// An inactive contact is closed; the firm's own contact and documents matter are added. A
		// tag named twice links once.
		Assert.Equal([("Contact,11", "Bob Roe", "11", PacketStatus.Active), ("Contact,12", "Acme Inc", "12", PacketStatus.Closed), ("INTERNAL", "INTERNAL", "INTERNAL", PacketStatus.Active)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.ReferenceCode, x.Final.Status)).Order());
		Assert.Equal([("ContactTagPacket,41", "Draft"), ("ContactTagPacket,42", "Final")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("Contact,11", "ContactTagPacket,41"), ("Contact,12", "ContactTagPacket,42")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		Assert.Equal([("Contact,11", "User,3")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)));

		// An open matter stays active; a deleted one is deleted though it was closed too.
		Assert.Equal([("FirmDocuments", "Firm Documents", PacketStatus.Active, null), ("Matter,21", "Lease", PacketStatus.Active, null), ("Matter,22", "Sale", PacketStatus.Deleted, new DateTimeOffset(2023, 5, 6, 0, 0, 0, TimeSpan.Zero))],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.Date_Closed)));
		Assert.Equal([("MatterTagJson,61", "Urgent"), ("MatterTagJson,62", "Pro bono")], (await Context.DbSet<MatterCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("MatterType,71", "Real estate"), ("MatterType,72", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());

		// The document types are categories, the statuses presets of the status field, the tags tags.
		Assert.Equal([("DocumentType,41", "Draft"), ("DocumentType,42", "Final"), ("Email", "Email")], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("DocumentStatus,41", "Draft"), ("DocumentStatus,42", "Final")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("DocumentTag,41", "Draft"), ("DocumentTag,42", "Final")], (await Context.DbSet<TagPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());

		// The matter's root lies in its documents folder; a folder met in it adds its name to the path
		// of what lies in it. Both documents hang under the matter, the deleted one as a tombstone,
		// with their type, status, tags and notes.
		Assert.Equal([("Directory,101", "/Documents/Contracts/", "Matter,21"), ("Directory,102", "/Documents/Letters/", "Matter,21")],
			(await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.Parent.Id)).Order());
		Assert.Equal([("Document,31", PacketStatus.Activated, "Lease", "docx", "/Documents/", "Matter,21", "DocumentType,41"), ("Document,32", PacketStatus.Tombstone, "Signed", "pdf", "/Documents/Contracts/", "Matter,21", "DocumentType,42")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		Assert.Equal([("Document,31", "DocumentStatus,41"), ("Document,32", "DocumentStatus,42")], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("Document,31", "DocumentTag,41"), ("Document,31", "DocumentTag,42"), ("Document,32", "DocumentTag,42")],
			(await Context.DbSet<TagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.RelatedTo.Id, x.Final.Tag.Id)).Order());

		// Each document's versions come from its own reply, each downloaded into the cache under the
		// document's name; a version's comment is its note.
		Assert.Equal([("DocumentVersionPacket,a31", "Document,31", 2L, "Lease", "lease v2"), ("DocumentVersionPacket,a32", "Document,32", 1L, "Signed", "signed")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.DisplayOrder, x.Final.File.Name, File.ReadAllText(x.Final.Content.FromPath))));
		Assert.Equal([("Document,31", "Check rent"), ("Document,32", "Keep"), ("DocumentVersionPacket,a31", "second draft"), ("DocumentVersionPacket,a32", "signed copy")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)).Order());

		// The site gives no build number, so the version check records a mismatch.
		Assert.Equal(["ApiVersion.Mismatch"], (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Final.Kind));
	}
}
