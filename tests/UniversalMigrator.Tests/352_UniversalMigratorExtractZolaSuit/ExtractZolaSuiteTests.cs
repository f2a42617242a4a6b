using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using ZolaSuiteOptions = UniversalMigrator.Extract.ZolaSuite.MigrationEngineOptions;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.ZolaSuite;

/// <summary>
/// The ZolaSuite extractor, as its engine joins its agents with every include on, against a stand-in
/// for the shard's host on the client's own sender. The service's sign-in (a session cookie or a
/// posted form) makes its own client, so the test hands the engine a client of its own, as the
/// desktop sign-in does. Served: users, matters with their options, users and contacts, notes,
/// referral sources, tasks, unbilled time, expenses and flat fees, documents in folders with their
/// versions and each version's bytes. Unserved, their routes or names being text not in this
/// repository: contacts and contact categories (the contact search), contact and matter custom
/// screens, custom form templates (and so form instances), calendar entries and categories, checks,
/// and the export archive's entries that link billed activities to invoices (the archive answers
/// empty, so invoices and billed activities stay unserved).
/// </summary>
public sealed class ExtractZolaSuiteTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("zola-cache-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	private static string Summary(long Id, string Name) =>
		$$"""{"userId":{{Id}},"name":"{{Name}}","accountType":1,"invitationAccepted":true,"isFromImport":false,"isLocked":false,"isLoginDisabled":false,"permissionLevel":"Admin","registration":1,"timeZone":"UTC"}""";

	private static string Detail(string First, string Last, string Email, int Active) =>
		$$$"""{"systemUserInformation":{"firmId":1,"firmName":"Firm","userAccountTypeId":1,"userActiveStatusId":{{{Active}}},"userFirstName":" {{{First}}} ","userLastName":"{{{Last}}}","userEmailAddress":"{{{Email}}}"}}""";

	private static string Matter(long Id, string Name, string Status, long Client, long Managing) =>
		$$"""{"MatterId":{{Id}},"MatterNumber":"M-{{Id}}","MatterName":"{{Name}}","Status":"{{Status}}","MatterOpenDate":"2024-01-0{{Id % 10}}","PrimaryClientId":{{Client}},"PracticeAreaId":5,"ManagingAttorneyId":{{Managing}},"BillingAttorneyId":7}""";

	private static string Document(long Id, long Group, long Matter, string Name) =>
		$$"""{"documentId":{{Id}},"documentGuid":"g{{Id}}","isDocumentInS3":true,"documentName":"{{Name}}","version":"1","size":"1 KB","sizeInByte":"5","lastUpdateDate":"2024-02-01T00:00:00Z","lastUpdatedBy":"Ann Lee","lastUpdatedById":7,"createdTime":"2024-02-01T00:00:00Z","matterId":{{Matter}},"link":null,"extension":"txt","rowNumber":1,"folderId":null,"isLocked":false,"documentGroupId":{{Group}},"hasComment":false,"isCurrent":true,"documentIconID":1,"isStarred":false,"isShared":false,"isIndexed":false}""";

	private static string Lease(long Id, string Version) => Document(Id, 610, 21, "Lease").Replace("\"version\":\"1\"", $"\"version\":\"{Version}\"");

	private static string Note(long Id, long Matter, string Subject, string By) =>
		$$"""{"MatterNoteId":{{Id}},"MatterId":{{Matter}},"MatterNoteSubject":"{{Subject}}","MatterNoteDescription":"{{Subject}} notes","MatterNoteDate":1706745600000,"LastEditedDate":1706745600000,"CreatedByName":"{{By}}","LastEditedByName":"{{By}}"}""";

	/// <summary>
	/// Answers from the test's data by the request's path (the first page of a paged list; later
	/// pages are empty); a route that the test does not serve is not found.
	/// </summary>
	private sealed class Host : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var Path = Uri.AbsolutePath.TrimStart('/');
			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			var Sent = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			var FirstPage = Query["pageindex"] is null or "1" && Query["page"] is null or "1" && !Sent.Contains("\"Page\":2") && !Sent.Contains("\"Page\":3");
			var Body = (Path, Query["Id"] ?? Query["matterId"] ?? Query["matter_id"]) switch
			{
				("ct-admin/UserAdmin/HowCore.rsp.UserService/Users", _) => $$"""{"allUsers":[{{Summary(7, "Ann Lee")}},{{Summary(8, "Bob Ray")}}]}""",
				("ct-admin/UserAdmin/HowCore.rsp.UserService/GetUser", "7") => Detail("Ann", "Lee", "ann@firm.example", 1),
				("ct-admin/UserAdmin/HowCore.rsp.UserService/GetUser", "8") => Detail("Bob", "Ray", "bob@firm.example", 2),
				("UI/MatterSelection/GetMatters", _) => FirstPage ? """[{"matterId":21,"matterInfo":{"matterId":21}},{"matterId":22,"matterInfo":{"matterId":22}}]""" : "[]",
				// Matter 22 names no managing attorney (0): it gets no link for that role.
				("AccountingUI/MatterCreate/GetMatter", "21") => Matter(21, "Lee v. Ray", "Closed", 31, 8),
				("AccountingUI/MatterCreate/GetMatter", "22") => Matter(22, "Estate of Fox", "OnHold", 32, 0),
				("AccountingUI/MatterCreate/GetMatterOptions", "21") => """{"Description":"Lease dispute","BillingNotes":"Monthly"}""",
				("AccountingUI/MatterCreate/GetMatterOptions", "22") => """{"Description":"Probate"}""",
				("CaseEndpoints/TaskSet.aspx", _) => FirstPage ? """{"NewTaskList":[{"Task_Id":41,"Task_Status":3,"Task_Priority":1,"Task_Subject":"File answer","Task_MatterId":21,"Task_CompletedById":7,"TaskUsers":[{"UserId":7},{"UserId":8}]},{"Task_Id":42,"Task_Status":1,"Task_Priority":0,"Task_Subject":"Call court","Task_MatterId":22,"TaskUsers":[{"UserId":8}]}]}""" : "{}",
				("CaseEndpoints/WorkHistory.aspx", _) => FirstPage ? """{"ClientTimeInfoList":[{"TimeId":51,"TimeUserId":7,"TimeMatterId":21,"TimeDuration":1.5,"TimeRate":200,"TimeTotal":300,"TimeDescription":"Drafting","TimeEntryDate":1709251200000,"TimeInvoicedStatusId":0},{"TimeId":52,"TimeUserId":8,"TimeMatterId":22,"TimeDuration":2,"TimeRate":100,"TimeTotal":200,"TimeDescription":"Research","TimeEntryDate":1709337600000,"TimeInvoicedStatusId":0,"TimeIsNoCharge":true}]}""" : "{}",
				// A note by a name that no user has keeps that name.
				("", "21") when Query["m"] == "GetNotes" => FirstPage ? $$"""{"NotesList":[{{Note(71, 21, "Intake", "Ann Lee")}},{{Note(72, 21, "Hearing", "Nobody Known")}}]}""" : """{"NotesList":[]}""",
				("", "22") when Query["m"] == "GetNotes" => FirstPage ? $$"""{"NotesList":[{{Note(73, 22, "Probate", "Bob Ray")}}]}""" : """{"NotesList":[]}""",
				("", _) when Query["m"] == "GetFolders" => "[]",
				// A matter's contact without a contact id makes no link.
				("", "21") when Query["m"] == "GetMatterParticipatingContacts" => """[{"Id":95,"MatterId":21,"ContactId":"31","RoleInMatter":"Client"},{"Id":96,"MatterId":21,"ContactId":null,"RoleInMatter":"Witness"}]""",
				("", "22") when Query["m"] == "GetMatterParticipatingContacts" => """[{"Id":97,"MatterId":22,"ContactId":"32","RoleInMatter":"Executor"}]""",
				("api/matters/21/folders", _) => """[{"FolderId":65,"ParentId":null,"FolderName":"Pleadings"},{"FolderId":66,"ParentId":65,"FolderName":"Drafts"}]""",
				("api/matters/22/folders", _) => "[]",
				("api/v1/files/filter", _) when Query["folder_id"] == "66" => FirstPage ? $$"""{"documentList":[{{Document(63, 630, 21, "Motion").Replace("\"folderId\":null", "\"folderId\":66")}}]}""" : "{}",
				("api/v1/files/filter", _) when Query["folder_id"] is not null => "{}",
				// A source without a name is named NA.
				("api/CrmSource/listDropDownValues", _) => """{"CrmSources":[{"CrmSourceId":91,"CrmSourceName":"Website","IsDefault":true},{"CrmSourceId":92,"CrmSourceName":null,"IsDefault":false}]}""",
				("api/expenses", _) => FirstPage ? """{"Expenses":[{"Id":81,"MatterId":21,"UserId":7,"CostType":"Filing","Date":1709251200000,"Description":"Court fee","Amount":25,"Billable":"true"},{"Id":82,"MatterId":22,"UserId":8,"CostType":"Copies","Date":1709337600000,"Description":"Copies","Amount":4}]}""" : "{}",
				("Admin/Reports/OutstandingActivities", _) => FirstPage ? """{"FlatFees":[{"FlatFeeEntryId":83,"MatterId":21,"UserId":7,"ServiceName":"Filing","Quantity":1,"Rate":500,"Total":500,"CreatedOn":1709251200000,"Description":"Flat filing"},{"FlatFeeEntryId":84,"MatterId":22,"UserId":8,"ServiceName":"Will","Quantity":2,"Rate":300,"Total":600,"CreatedOn":1709337600000,"Description":"Will drafting"}]}""" : "{}",
				// The lease is at version 2: its group lists the current record and version 1 (64), each with its own bytes.
				// The versions' route names page 1 whatever page the walker asks, so every page answers alike.
				("api/v1/files/filter", _) when Query["group_id"] == "610" => $$"""{"documentList":[{{Lease(61, "2")}},{{Lease(64, "1")}}]}""",
				("api/v1/files/filter", "21") => FirstPage ? $$"""{"documentList":[{{Lease(61, "2")}}]}""" : "{}",
				("api/v1/files/filter", "22") => FirstPage ? $$"""{"documentList":[{{Document(62, 620, 22, "Will")}}]}""" : "{}",
				("api/v1/files/61/stream", _) => """{"filename":"Lease.txt","contentType":"text/plain","presignedUrl":"https://files.zola.test/61"}""",
				("api/v1/files/62/stream", _) => """{"filename":"Will.txt","contentType":"text/plain","presignedUrl":"https://files.zola.test/62"}""",
				("api/v1/files/63/stream", _) => """{"filename":"Motion.txt","contentType":"text/plain","presignedUrl":"https://files.zola.test/63"}""",
				("api/v1/files/64/stream", _) => """{"filename":"Lease.txt","contentType":"text/plain","presignedUrl":"https://files.zola.test/64"}""",
				("61" or "62" or "63" or "64", _) => $"bytes{Path}",
				_ => null,
			};
			// The export answers an archive with no entries: its entries' names are not in this repository.
			if (Request.Method == HttpMethod.Post && Path.EndsWith("Admin/Reports/Workbook/Export"))
			{
				var Zip = new MemoryStream();
				new System.IO.Compression.ZipArchive(Zip, System.IO.Compression.ZipArchiveMode.Create, true).Dispose();
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Zip.ToArray()) };
			}
			return new HttpResponseMessage(Body is null ? HttpStatusCode.NotFound : HttpStatusCode.OK) { Content = new StringContent(Body ?? "", Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// The custom screens of contacts and practice areas come from routes whose text is not in this
	/// repository: the stand-in does not answer them, and their endpoints read the missing list.
	/// </summary>
	private static bool Unserved(Exception Error) => Error is InvalidOperationException && Error.StackTrace is { } Trace
		&& (Trace.Contains(nameof(ContactCustomFieldDefinitionEndpoint)) || Trace.Contains(nameof(PracticeAreaCustomFieldDefinitionEndpoint)));

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Client = (ApiClient)Activator.CreateInstance(typeof(ApiClient), BindingFlags.NonPublic | BindingFlags.Instance, null,
			[HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Host())), new Shard { Name = "local", HostName = "zola.test" }], null)!;
		await EngineRun.RunAsync(EngineRun.EveryInclude(new ZolaSuiteOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent = new() { Enabled = true, Value = Cache },
		}), Store, new RunLog(), Unserved);

		using var Context = Store.Connect();
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status));
		// First names are trimmed; the second user's status is inactive.
		Assert.Equal([
			("7", "Ann", "Lee", "ann@firm.example", PacketStatus.Active),
			("8", "Bob", "Ray", "bob@firm.example", PacketStatus.Inactive)], Users);
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.Id);
		Assert.Equal([("21", "M-21", "Lee v. Ray", "Lease dispute", "31", PacketStatus.Inactive), ("22", "M-22", "Estate of Fox", "Probate", "32", PacketStatus.Active)],
			Matters.Select(x => (x.Id, x.ReferenceCode, x.Subject, x.Description, x.ClientContact.Id, x.Status)));
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("21", "7", "BillingAttorney"), ("21", "8", "ManagingAttorney"), ("22", "7", "BillingAttorney")],
			Participants.Where(x => x.Participant.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)).Order());
		Assert.Equal([("21", "31", "Client"), ("22", "32", "Executor")],
			Participants.Where(x => x.Participant.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Matter.Id, x.Participant.Id, x.Participant.Role)).Order());
		Assert.Equal([("41", "File answer", TaskEntryPacketStage.Close), ("42", "Call court", TaskEntryPacketStage.Open)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)).Order());
		Assert.Equal([("41", "21"), ("42", "22")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("41", "7"), ("41", "8"), ("42", "8")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		// A no-charge entry stays billable with a zero total.
		Assert.Equal([("51", "21", "7", 300m, true), ("52", "22", "8", 0m, true)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.Total.Override, x.Final.IsBillable)).Order());
		string NoteId(string Id) => Frame.AggregateId(MigrationDbContextTables.NotePacket, Id);
		Assert.Equal([(NoteId("71"), "21", "7"), (NoteId("72"), "21", "Nobody Known"), (NoteId("73"), "22", "8")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Created.By.Id)).Order());
		Assert.Equal([(Frame.PrefixId(MigrationDbContextTables.ContactReferralPacket, 91), "Website"), (Frame.PrefixId(MigrationDbContextTables.ContactReferralPacket, 92), "NA")],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("81", "21", "7", "Filing", 25m), ("82", "22", "8", "Copies", 4m)],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.Unit.Kind, x.Final.Total.Override)).Order());
		Assert.Equal([("83", "21", "7", "Filing", 500m), ("84", "22", "8", "Will", 600m)],
			(await Context.DbSet<FeeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.Unit.Kind, x.Final.Total.Override)).Order());
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.File.Name).ToList();
		// A file in a subfolder keeps its folder path.
		Assert.Equal([("Lease", "21", "/"), ("Motion", "21", "/Pleadings/Drafts/"), ("Will", "22", "/")], Files.Select(x => (x.File.Name, x.Parent.Id, x.Folder.RelativePath)));
		// Each version holds its own bytes, under the file of its group.
		string VersionId(long Group, long Id) => Frame.AggregateId(Frame.AggregateId(MigrationDbContextTables.DocumentFilePacket, $"{Group}"), $"{Id}");
		Assert.Equal([(VersionId(610, 61), 2L, "bytes61"), (VersionId(610, 64), 1L, "bytes64"), (VersionId(620, 62), 1L, "bytes62"), (VersionId(630, 63), 1L, "bytes63")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.DisplayOrder, File.ReadAllText(x.Final.Content.FromPath))).Order());
	}
}
