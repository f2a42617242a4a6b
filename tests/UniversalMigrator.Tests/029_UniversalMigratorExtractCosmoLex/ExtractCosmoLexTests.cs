/*
 * Runs the extractor end to end against an in-process HttpListener that stands in for the remote
 * service, then reads every packet kind back from the test store and compares it with what the
 * canned answers imply. The constructor finds a free loopback port, starts the listener there and
 * launches AnswerAsync in the background. The extractor's client reaches that listener through
 * LocalApiClient, whose ToLocalSite handler turns each https request into http. AnswerAsync serves
 * Items by exact path, Pages only for the first range, and an empty JSON array otherwise, so every
 * paged read stops after one page. Dispose closes the listener, which stops the answer loop, then
 * releases the store and the cache directory.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Module = UniversalMigrator.Extract.CosmoLex;

namespace UniversalMigrator.Tests.Extract.CosmoLex;

/// <summary>
/// The CosmoLex extractor on a local site that answers like the service: a signed-in client of a
/// shard whose host is the site, its current user checked, then every kind the options offer. The
/// paths of most reads are texts not in this repository; each stands as its own name (`SQ`, `PD`,
/// …), and the site answers there. The client joins hosts with https, which the site does not
/// speak, so its requests are handed on over http.
/// </summary>
public sealed class ExtractCosmoLexTests : IDisposable
{
	/// <summary>
	/// The migration store the run writes into; the test reads every packet back from it through
	/// Store.Connect after the run completes.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new temporary directory given to the run as the document-content cache path. Dispose
	/// removes it recursively, together with whatever the run wrote there.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-cosmolex-").FullName;
	/// <summary>
	/// Plays the remote service for the whole test: started in the constructor, closed first in
	/// Dispose.
	/// </summary>
	private readonly HttpListener Listener = new();
	/// <summary>
	/// The listener's host and port without a scheme, which is the form a shard's HostName takes.
	/// The test appends the trailing slash when it builds the shard.
	/// </summary>
	private readonly string HostName;

	public ExtractCosmoLexTests()
	{
		// Binding to port 0 lets the system choose a free loopback port. The TcpListener is
		// started only so that LocalEndpoint reports which port was chosen.
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		// The port is released again so the HttpListener can register a prefix on it.
		Port.Stop();
		// HttpListener prefixes must end with a slash; this one accepts every path on the host.
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		// The answer loop runs on the thread pool for as long as the listener listens, and its
		// task is not awaited.
		_ = Task.Run(AnswerAsync);
	}

	/// <summary>
	/// The listener is closed before the store and the cache go away, so no late request is
	/// answered while they are being released.
	/// </summary>
	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// User 7 is active and user 8 is not. The user list, the current-user check and the single
	/// read of user 7 all reuse these texts, so every read agrees.
	/// </summary>
	private const string Ann = """{"id":7,"userName":"ann","firstName":"Ann","lastName":"Lee","fullName":"Ann Lee","emailAddress":"ann@firm.example","active":true,"userGlobalId":"g7"}""";
	/// <summary>
	/// Its active flag is false, so its user packet comes out Archived.
	/// </summary>
	private const string Bob = """{"id":8,"userName":"bob","firstName":"Bob","lastName":"Ray","fullName":"Bob Ray","emailAddress":"bob@firm.example","active":false,"userGlobalId":"g8"}""";

	/// <summary>
	/// The first page (the range from item 0) of each list; every later page is empty. The tree: the
	/// root container holds a container per matter; the first holds a folder with a file, the
	/// second a file. A file's download token names the file, and its content answers the token.
	/// </summary>
	private static readonly Dictionary<string, string> Pages = new()
	{
		["/SQ"] = $"[{Ann},{Bob}]",
		// The second attorney's name is no user's: the user is found by the initials.
		["/attorneys"] = """[{"attorneyId":"A1","attorneyName":"Ann Lee","inactiveFlag":false,"active":true,"initials":"AL"},{"attorneyId":"A2","attorneyName":"Robert Ray","inactiveFlag":true,"active":false,"initials":"BR"}]""",
		["/SA"] = """[{"id":"T1","name":"Ann Lee","initials":"AL","emailAddress":"ann@firm.example","active":true},{"id":"T2","name":"Cy Poe","initials":"CP","emailAddress":"cy@firm.example","active":false}]""",
		["/activitycodetasks"] = """[{"taskId":"K1","taskCode":"A101","name":"Plan","description":"Planning","defaultRate":200,"inactiveFlag":false},{"taskId":"K2","name":"Draft","description":"Drafting","defaultRate":150,"inactiveFlag":true}]""",
		["/RP"] = """[{"id":"S1","code":"ty","description":"Thank you"},{"id":"S2","code":"br","description":"Best regards"}]""",
		["/contacts/categories"] = """[{"id":"CC1","label":"Client"},{"id":"CC2","label":"Vendor"}]""",
		["/group"] = """[{"id":1,"title":"Personal","description":"About the person","resourceType":"Contact","isDefault":true,"selectionType":"one","customFieldDefinitions":[{"id":11}]},{"id":2,"title":"Court","description":"","resourceType":"Matter","isDefault":false,"selectionType":"one","customFieldDefinitions":[{"id":12}]}]""",
		["/customfielddefinitions"] = """[{"id":11,"label":"Hobby","field":"hobby","description":"Free time","active":true,"required":false,"resourceType":"Contact","renderer":"STRING_MULTI_LINE"},{"id":12,"label":"Court","field":"court","description":"","active":false,"required":true,"resourceType":"Matter","renderer":"PICKLIST","listItems":[{"id":"P1","label":"District"},{"id":"P2","label":"Supreme"}]}]""",
		// The second contact's first party has no e-mail address and its field value is blank:
		// neither makes a record. Its null party is skipped.
		["/contacts"] = """
			[{"id":"C1","code":"DOW","displayName":"Cy Dow","contactType":"CC1","clientAsEntity":false,"notes":"Prefers mail",
			  "parties":[{"name":"Cy Dow","emailAddress":"cy@dow.test","address1":"1 Main St","city":"Austin","zip":"78701","countryLongName":"USA","workPhone":"555-0100","fax":"555-0199","partyLabel":"Main"}],
			  "customFieldPages":[{"id":1,"ordinal":1,"pageTemplateTitle":"Personal","customFieldValues":[{"value":"Chess","customFieldDefinitionId":11,"definitionId":11,"field":"hobby","renderer":"STRING_MULTI_LINE","ordinal":1}]}]},
			 {"id":"C2","code":"ACME","name":"Acme Inc","contactType":"CC2","clientAsEntity":true,"notes":"Vendor",
			  "parties":[null,{"name":"Desk","partyLabel":"Front","cellPhone":"555-0200"},{"name":"Eve Poe","emailAddress":"eve@acme.test","partyLabel":"Billing"}],
			  "customFieldPages":[{"id":2,"ordinal":1,"pageTemplateTitle":"Personal","customFieldValues":[{"value":" ","customFieldDefinitionId":11,"definitionId":11,"field":"hobby","renderer":"STRING_MULTI_LINE","ordinal":1}]}]}]
			""",
		["/PD"] = """
			[{"id":"m1","matterFileNumber":"0001","matterName":"Lee v. Acme","clientId":"C1","areaOfLawId":3,"active":true,"matterOwnerId":"A1",
			  "customFieldPages":[{"id":3,"ordinal":1,"pageTemplateTitle":"Court","customFieldValues":[{"value":"P2","customFieldDefinitionId":12,"definitionId":12,"field":"court","renderer":"PICKLIST","ordinal":1}]}]},
			 {"id":"m2","matterFileNumber":"0002","matterName":"Acme lease","clientId":"C2","active":false,"matterOwnerId":"A2"}]
			""",
		["/QV"] = """[{"id":1,"subject":"Call","description":"Called the court","noteDate":"2024-01-02T00:00:00","insertedAt":"2024-01-02T00:00:00","lastModifiedAt":"2024-01-03T00:00:00","insertByUserName":"ann","lastModifiedBy":"Bob Ray","matterId":"m1"},{"id":2,"subject":"Lease","description":"Signed","noteDate":"2024-02-02T00:00:00","insertedAt":"2024-02-02T00:00:00","lastModifiedAt":"2024-02-02T00:00:00","insertByUserName":"bob","lastModifiedBy":"Ann Lee","matterId":"m2"}]""",
		// The second task names its assignee twice: one assignment.
		["/RN"] = """[{"id":1,"name":"File motion","description":"By Friday","status":"Completed","priority":"High","assignedToUserId":7,"additionalAssignees":[{"assignedToUserId":8}],"matterId":"m1","insDate":"2024-01-02T00:00:00","updDate":"2024-01-03T00:00:00"},{"id":2,"name":"Sign lease","status":"NotStarted","priority":"Low","assignedToUserId":8,"additionalAssignees":[{"assignedToUserId":8}],"matterId":"m2","insDate":"2024-02-02T00:00:00","updDate":"2024-02-02T00:00:00"}]""",
		["/TO"] = """[{"id":"I1","invoiceNumber":"1001","invoiceAmount":500,"invoiceBalance":100,"invoiceDate":"2024-03-01T00:00:00","dueDate":"2024-03-31T00:00:00","description":"March","matterId":"m1"},{"id":"I2","invoiceNumber":"1002","invoiceAmount":80,"invoiceBalance":0,"invoiceDate":"2024-04-01T00:00:00","dueDate":"2024-04-30T00:00:00","description":"April","matterId":"m2"}]""",
	};

	/// <summary>
	/// Single reads, answered by exact path whatever the Range header says. The tree is read
	/// container by container: root lists M1 and M2, M1 lists folder F1, F1 lists file D1, and M2
	/// lists the deleted file D2. /Lc/t-D1 and /Lc/t-D2 are the contents for the tokens the /Lc
	/// answer builds. TM gives token J1, Op/J1 reports state Success with token AT1, and
	/// attachments/AT1 is the content. Because TM always gives J1, both invoices end up with the
	/// same content.
	/// </summary>
	private static readonly Dictionary<string, string> Items = new()
	{
		["/SQ/AWSCIDENTITYHEADER"] = Ann,
		["/SQ/7"] = Ann,
		["/Le/Leroot"] = """{"id":"root","isContainer":true,"children":[{"id":"M1","isContainer":true,"matterId":"m1","name":"Lee v. Acme"},{"id":"M2","isContainer":true,"matterId":"m2","name":"Acme lease"}]}""",
		["/Le/LeM1"] = """{"id":"M1","isContainer":true,"matterId":"m1","name":"Lee v. Acme","children":[{"id":"F1","isFolder":true,"matterId":"m1","name":"Pleadings"}]}""",
		["/Le/LeF1"] = """{"id":"F1","isFolder":true,"matterId":"m1","name":"Pleadings","children":[{"id":"D1","matterId":"m1","name":"Motion.pdf","bytes":6,"path":"/Pleadings/Motion.pdf","revision":"r2","modified":"2024-01-02T03:04:05"}]}""",
		["/Le/LeM2"] = """{"id":"M2","isContainer":true,"matterId":"m2","name":"Acme lease","children":[{"id":"D2","matterId":"m2","name":"Lease.docx","bytes":5,"path":"/Lease.docx","revision":"r1","deleted":true,"modified":"2024-02-02T03:04:05"}]}""",
		["/Lc/t-D1"] = "motion",
		["/Lc/t-D2"] = "lease",
		["/TM"] = """{"token":"J1"}""",
		["/Op/J1"] = """{"id":"J1","stateId":"Success","token":"AT1"}""",
		["/attachments/AT1"] = "<html>invoice</html>",
	};

	/// <summary>
	/// Handles one request at a time while the listener listens. Every reply keeps the default
	/// status 200 and carries a UTF-8 body chosen by the path, so an unknown path reads as an empty
	/// list rather than as an error.
	/// </summary>
	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			// Only the path is matched and the query string is dropped, so the pages of a list are
			// told apart by the Range header alone.
			var Path = Context.Request.Url!.AbsolutePath;
			// Only a POST body is read, because /Lc is the one path whose answer depends on it;
			// other requests get an empty body.
			var Body = Context.Request.HttpMethod == "POST" ? await new StreamReader(Context.Request.InputStream).ReadToEndAsync() : "";
			// The cases are tried in order: /Lc first, then the single reads, then the pages. A
			// page is returned only when the Range header starts with bookmark=0-0;. Any later
			// range, and any other path, gets an empty array, which ends paging. For example, a
			// POST to /Lc with the body {"La":"D1"} is answered with {"token":"t-D1"}, and a later
			// GET of /Lc/t-D1 returns motion.
			var Answer = Path switch
			{
				"/Lc" => $$"""{"token":"t-{{JsonDocument.Parse(Body).RootElement.GetProperty("La").GetString()}}"}""",
				_ when Items.TryGetValue(Path, out var Item) => Item,
				_ when Pages.TryGetValue(Path, out var Page) && (Context.Request.Headers["Range"]?.StartsWith("bookmark=0-0;") ?? false) => Page,
				_ => "[]",
			};
			// No content type or length is set. The body is written straight to the output stream,
			// and Close then completes the response.
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Answer));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// A client as the sign-in makes it, whose requests go to the local site over http.
	/// </summary>
	private sealed class LocalApiClient(Shard Shard) : ApiClient(Shard,
		new HttpClient(new ToLocalSite()).SendUsingHttpClient(),
		HttpRequestMessageBuilders.Default,
		new ApiClientToken { AccessToken = "access", RefreshToken = "refresh" });

	/// <summary>
	/// Wraps a SocketsHttpHandler and changes only the scheme of each outgoing request. The host,
	/// the explicit port and the path are kept, so the client's https URLs reach the plain-http
	/// listener.
	/// </summary>
	private sealed class ToLocalSite() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			// The shard's host carries an explicit port, so setting the scheme leaves that port in
			// place and only http replaces https.
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = Uri.UriSchemeHttp }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	/// <summary>
	/// A single run with every include enabled; each packet table is then checked in turn. The last
	/// assertion requires that the run wrote no ErrorPacket.
	/// </summary>
	[Fact]
	public async Task Extract_Everything()
	{
		// The path texts follow the host directly, so the host setting ends with a slash.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new LocalApiClient(new Shard { Name = "local", HostName = $"{HostName}/" })] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, new ListLogger());

		// A fresh context on the same store, opened only after the run has finished writing.
		using var Context = Store.Connect();
		// Users, attorneys and timekeepers all land in the UserPacket table, so their ids carry a
		// kind prefix from Frame.PrefixId. These helpers build the expected ids: for example,
		// User(7) is the prefixed id of user 7.
		static string User(long Id) => Frame.PrefixId(nameof(UserJson), Id);
		static string Attorney(string Id) => Frame.PrefixId(nameof(AttorneyJson), Id);
		static string Timekeeper(string Id) => Frame.PrefixId(nameof(TimeKeeperJson), Id);
		// An inactive user is archived, an inactive attorney or timekeeper terminated; an attorney
		// whose name is no user's takes the e-mail of the user with the same initials.
		Assert.Equal([(Attorney("A1"), "Ann Lee", "ann@firm.example", PacketStatus.Normal), (Attorney("A2"), "Robert Ray", "bob@firm.example", PacketStatus.Terminated),
			(Timekeeper("T1"), "Ann Lee", "ann@firm.example", PacketStatus.Normal), (Timekeeper("T2"), "Cy Poe", "cy@firm.example", PacketStatus.Terminated),
			(User(7), "Ann Lee", "ann@firm.example", PacketStatus.Available), (User(8), "Bob Ray", "bob@firm.example", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Email, x.Final.Status)).Order());
		// Task K2 has no taskCode, so its reference code falls back to
		// ActivityCodeTaskApiCache.DefaultID. The inactive task comes out Inactive, and the active
		// one NotMigrated.
		Assert.Equal([("K1", "A101", "Plan", 200m, PacketStatus.NotMigrated), ("K2", UniversalMigrator.Common.CosmoLex.Agents.ActivityCodeTaskApiCache.DefaultID, "Draft", 150m, PacketStatus.Inactive)],
			(await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.HourlyRate, x.Final.Status)).Order());
		// Each /RP entry passes its id, code and description straight through.
		Assert.Equal([("S1", "ty", "Thank you"), ("S2", "br", "Best regards")], (await Context.DbSet<TextSnippetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)).Order());

		// Contacts, their categories, addresses and notes.
		Assert.Equal([("CC1", "Client"), ("CC2", "Vendor")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// C1 has clientAsEntity false, so it becomes a person with a last name. C2 becomes an
		// organization, and its last name reads Unavailable.
		Assert.Equal([("C1", "Cy Dow", ContactPacketKind.Person, "Dow"), ("C2", "Acme Inc", ContactPacketKind.Organization, "Unavailable")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Kind, x.Final.LastName)).Order());
		// Each contact's contactType is the id of its category.
		Assert.Equal([("C1", "CC1"), ("C2", "CC2")], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// C2's only e-mail carries display order 1, while C1's carries 0.
		Assert.Equal([("C1", "cy@dow.test", 0), ("C2", "eve@acme.test", 1)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.DisplayOrder)).Order());
		// workPhone and fax both come out at the Work location, as a phone kind and a fax kind.
		// C2's cellPhone becomes a Mobile phone.
		Assert.Equal([("C1", "555-0100", AddressPacketLocation.Work, PhoneAddressPacketKind.PhoneKindPhysical), ("C1", "555-0199", AddressPacketLocation.Work, PhoneAddressPacketKind.FaxKindPhysical), ("C2", "555-0200", AddressPacketLocation.Mobile, PhoneAddressPacketKind.PhoneKindPhysical)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Location, x.Final.Kind)).Order());
		// Only C1's party has postal fields, so there is one row and no ordering is needed.
		Assert.Equal([("C1", "Austin", "78701")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.City, x.Final.PostalCode)));

		// Matters, their responsible attorneys and notes.
		Assert.Equal([("m1", "0001", "Lee v. Acme", "C1", PacketStatus.Normal), ("m2", "0002", "Acme lease", "C2", PacketStatus.Archived)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description, x.Final.ClientContact.Id, x.Final.Status)).Order());
		// Each matter's matterOwnerId links it to that attorney's packet, including the inactive
		// attorney A2.
		Assert.Equal([("m1", Attorney("A1")), ("m2", Attorney("A2"))], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// A contact note comes from its notes field and has neither creator nor updater, so both
		// ids are empty. For a matter note, insertByUserName picks the user by user name and
		// lastModifiedBy picks the user by full name. Note 1, for example, is created by user 7
		// and updated by user 8.
		Assert.Equal([("C1", "Prefers mail", "", ""), ("C2", "Vendor", "", ""), ("m1", "Called the court", User(7), User(8)), ("m2", "Signed", User(8), User(7))],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text, x.Final.Created.By.Id, x.Final.Updated.By.Id)).Order());

		// Custom fields: the groups, their definitions, the pick list's presets, and the values
		// (a pick list's value is its preset's id); the blank value makes none.
		Assert.Equal([("1", "Personal", MigrationDbContextTables.ContactPacket), ("2", "Court", MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Parent.Type)).Order());
		// Each group's customFieldDefinitions ids link that definition to the group as its
		// category.
		Assert.Equal([("1", "11"), ("2", "12")], (await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CustomFieldCategory.Id, x.Final.Participant.Id)).Order());
		// The STRING_MULTI_LINE renderer gives a TextArea. The PICKLIST definition reports the
		// preset table as its kind, and active false makes it Unavailable.
		Assert.Equal([("11", "Hobby", CustomFieldDefinitionPacketKind.TextArea, PacketStatus.Available), ("12", "Court", MigrationDbContextTables.CustomFieldPresetPacket, PacketStatus.Unavailable)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind, x.Final.Status)).Order());
		// A preset id aggregates the definition id and the list item id. For example, item P2
		// under definition 12 becomes AggregateId of 12 and P2.
		Assert.Equal([(Frame.AggregateId(["12", "P1"]), "District"), (Frame.AggregateId(["12", "P2"]), "Supreme")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// m1's pick-list value P2 is stored as its preset id. C2's blank hobby value produces no
		// row.
		Assert.Equal([("C1", "11", "Chess"), ("m1", "12", Frame.AggregateId(["12", "P2"]))], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// Tasks, their matters and assignees (one assignment per user).
		Assert.Equal([("1", "File motion", TaskEntryPacketStage.Complete, TaskEntryPacketPriority.High), ("2", "Sign lease", TaskEntryPacketStage.New, TaskEntryPacketPriority.Low)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage, x.Final.Priority)).Order());
		// Each task's matterId relates it to that matter.
		Assert.Equal([("1", "m1"), ("2", "m2")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		// Task 1 gets one row for its assignee and one for its additional assignee.
		Assert.Equal([("1", User(7)), ("1", User(8)), ("2", User(8))], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());

		// Invoices, their matters, and each invoice's document.
		Assert.Equal([("I1", "1001", 500m, 100m), ("I2", "1002", 80m, 0m)], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)).Order());
		// Each invoice's matterId relates it to that matter.
		Assert.Equal([("I1", "m1"), ("I2", "m2")], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());

		// The tree's containers make nothing; the folder and files hang under their matters, each
		// file with its latest version and content; a deleted file is kept as deleted.
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		// The folder hangs under matter m1 rather than under container M1, and its relative path
		// is its name wrapped in slashes.
		Assert.Equal(("F1", "m1", "/Pleadings/"), (Folder.Id, Folder.Final.Parent.Id, Folder.Final.Folder.RelativePath));
		// An invoice document's id aggregates the document-file packet id with the invoice id, so
		// it cannot collide with file ids such as D1.
		string Invoice(string Id) => Frame.AggregateId(Module.Agents.DB.DocumentFilePacket.Id(), Id);
		// File names lose their extension. D2 sits in the root folder and comes out Deleted,
		// because the tree marks it deleted. Invoice documents go in the invoices folder under
		// their matter and are named by the separator followed by the invoice number.
		Assert.Equal([("D1", "m1", "/Pleadings/", "Motion", PacketStatus.Active), ("D2", "m2", "/", "Lease", PacketStatus.Deleted), (Invoice("I1"), "m1", FolderNames.InvoicesFolder(), $"{Module.Agents.DB.DefaultNameSeparator}1001", PacketStatus.Active), (Invoice("I2"), "m2", FolderNames.InvoicesFolder(), $"{Module.Agents.DB.DefaultNameSeparator}1002", PacketStatus.Active)],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.Status)).OrderBy(x => x.Item1));
		// Each file has one version, and its content path holds what the site served: the /Lc
		// contents for D1 and D2, and the attachment for both invoices.
		Assert.Equal([("D1", "motion"), ("D2", "lease"), (Invoice("I1"), "<html>invoice</html>"), (Invoice("I2"), "<html>invoice</html>")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))).OrderBy(x => x.Item1));
		// A failed read or mapping anywhere in the run would leave an ErrorPacket here.
		Assert.Empty(await Context.DbSet<ErrorPacket>().ToListAsync());
	}
}
