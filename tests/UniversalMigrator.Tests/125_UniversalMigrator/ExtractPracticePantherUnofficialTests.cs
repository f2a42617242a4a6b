using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PracticePanther.Unofficial;

namespace UniversalMigrator.Tests.Extract.PracticePanther.Unofficial;

/// <summary>
/// The PracticePanther extractor that reads the site's own pages, against a local site that answers
/// like the service: the contact grid, its CSV export and the activity list (routes in this
/// repository), and the attachment, download, company field, feed, expense, fee and invoice lists,
/// whose routes the shard gives (the test's shard names the local site's own). The sign-in form's
/// address and the user, person, matter, field definition, participant and time entry lists are
/// reached through the `Weltalor.Endpoints.Json` routes, texts not in this repository, so the
/// client is made as the sign-in makes it, the client info is handed on in place of the signed-in
/// user's, and those lists' rows are handed to their caches.
/// </summary>
public sealed class ExtractPracticePantherUnofficialTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-ppu-").FullName;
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
		Directory.Delete(Cache, true);
	}

	private const long Day = 1714557600000;

	/// <summary>
	/// Two companies and a person's account (one without a name) in the grid, their addresses in the
	/// export; two company fields; a matter note, a contact note and a blank one in the feed; two
	/// expenses, fees, invoices and attachments, the second attachment's file missing; two of each
	/// kind of activity: events, tasks, a call and an e-mail (and a call of no matter), matter notes,
	/// and contact notes (notes without a matter).
	/// </summary>
	private static readonly Dictionary<string, string> Answers = new()
	{
		["/contact/gridList3"] = $$$"""
			{"Data":[
			 {"Guid":"a1","Name":"Acme Ltd","Number":7,"Primary_contact":{"Guid":"p1"},"Custom_field_values":[{"CustomFieldGuid":"cf1","ValueString":"Gold"}],"ActivityType":-1,"Created_date":{{{Day}}},"Last_modified_date":{{{Day}}},"Paid":0,"Trust_balance":0,"Balance":0,"Billable":0,"Utbms_is_enabled":false},
			 {"Guid":"a2","Name":"","Number":8,"Primary_contact":{"Guid":"p2"},"ActivityType":-1,"Created_date":{{{Day}}},"Last_modified_date":{{{Day}}},"Paid":0,"Trust_balance":0,"Balance":0,"Billable":0,"Utbms_is_enabled":false},
			 {"Guid":"a3","Name":"Dow Inc","Number":9,"Primary_contact":{"Guid":"p3"},"ActivityType":-1,"Created_date":{{{Day}}},"Last_modified_date":{{{Day}}},"Paid":0,"Trust_balance":0,"Balance":0,"Billable":0,"Utbms_is_enabled":false}],
			 "Total":3}
			""",
		["/contact/export_csv"] = """
			Display Name,Contact: Number,Contact: CompanyName,Contact: FirstName,Contact: MiddleName,Contact: LastName,Contact: Email,Contact: HomeNumber,Contact: MobileNumber,Contact: OfficeNumber,Contact: FaxNumber,Contact: Street1,Contact: Street2,Contact: City,Contact: ProvinceState,Contact: Country,Contact: ZipPostalCode,Contact: ContactNotes,Contact: CompanyNotes,Contact: Website,Contact: AssignedTo,Contact: Tags,URL
			Acme Ltd,7,Acme Ltd,,,,,,,,,1 Main St,,Austin,TX,US,78701,,,,,,ID_PREFIXa1
			Cy Dow,7,,Cy,,Dow,,,,,,2 High St,,Dallas,TX,US,75201,,,,,,ID_PREFIXp1

			""",
		["/company-fields"] = $$$"""
			{"Data":[{"Guid":"cf1","Name":"Tier","ObjectType":1,"ValueType":1,"CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}}},
			 {"Guid":"cf2","Name":"Size","ObjectType":1,"ValueType":7,"DropDownListValues":"Small,Large","CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}}}],"Total":2}
			""",
		["/feed"] = $$$"""
			{"Data":[{"Guid":"fd1","ProjectGuid":"m1","Text":"Called the court","CreatedByGuid":"u1","CreatedDate":{{{Day}}}},
			 {"Guid":"fd2","AccountGuid":"a1","Text":"Sent a letter","CreatedByGuid":"u2","CreatedDate":{{{Day}}}},
			 {"Guid":"fd3","AccountGuid":"a1","Text":"","CreatedByGuid":"u2","CreatedDate":{{{Day}}}}],"Total":3}
			""",
		["/expenses"] = $$$"""
			{"Data":[{"Guid":"x1","Description":"Courier","Project":{"Guid":"m1"},"User":{"Guid":"u1"},"Date":{{{Day}}},"Amount":10,"Qty":2,"TotalAmount":20,"Status":1,"CreatedDate":{{{Day}}}},
			 {"Guid":"x2","Description":"Filing","Project":{"Guid":"m2"},"User":{"Guid":"u2"},"Date":{{{Day}}},"Amount":50,"Qty":1,"TotalAmount":50,"Status":2,"SaleDocumentItem":{"Guid":"i1"},"CreatedDate":{{{Day}}}}],"Total":2}
			""",
		["/fees"] = $$$"""
			{"Data":[{"Guid":"fe1","Description":"Flat fee","Project":{"Guid":"m1"},"User":{"Guid":"u1"},"Date":{{{Day}}},"Qty":1,"Price":300,"Total":300,"Status":1,"CreatedDate":{{{Day}}}},
			 {"Guid":"fe2","Description":"Review","Project":{"Guid":"m2"},"User":{"Guid":"u2"},"Date":{{{Day}}},"Qty":1,"Price":80,"Total":80,"Status":4,"CreatedDate":{{{Day}}}}],"Total":2}
			""",
		["/invoices"] = $$$"""
			{"Data":[{"Guid":"i1","Name":"INV-1","Project":{"Guid":"m2"},"AmountDue":50,"Total":130,"CreatedDate":{{{Day}}},"Date":{{{Day}}}},
			 {"Guid":"i2","Name":"INV-2","Project":{"Guid":"m1"},"AmountDue":0,"Total":300,"CreatedDate":{{{Day}}},"Date":{{{Day}}}}],"Total":2}
			""",
		["/attachments"] = $$$"""
			{"Data":[
			 {"Guid":"f1","Name":"Lease.pdf","Size":5,"Description":"Signed","CreatedDate":{{{Day}}},"LastModifiedDate":1714644000000,"CreatedBy":{"Guid":"u1"},"Project":{"Guid":"m1"}},
			 {"Guid":"f2","Name":"Gone.docx","Size":3,"CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}},"Project":{"Guid":"m2"}}],
			 "Total":2}
			""",
		["/attachments/download/f1"] = "lease",
		["/Services/MainGridService.svc/GetActivityList"] = $$$"""
			{"Data":[{"Guid":"e1","ActivityType":2,"Name":"Hearing","Project":{"Guid":"m1"},"StartDateTime":{{{Day}}},"EndDateTime":{{{Day + 3600000}}},"AssignedToUsers":[{"Guid":"u1"}],"AssignedToContacts":[{"Guid":"p1"}],"CreatedBy":{"Guid":"u1"},"CreatedDate":{{{Day}}}},
			 {"Guid":"e2","ActivityType":2,"Name":"Meeting","IsAllDayActivity":true,"Project":{"Guid":"m2"},"StartDateTime":{{{Day}}},"AssignedToUsers":[{"Guid":"u2"}],"CreatedBy":{"Guid":"u2"},"CreatedDate":{{{Day}}}},
			 {"Guid":"k1","ActivityType":1,"Name":"File brief","Status":2,"Project":{"Guid":"m1"},"DueDate":{{{Day}}},"AssignedToUsers":[{"Guid":"u1"}],"CreatedBy":{"Guid":"u1"},"CreatedDate":{{{Day}}}},
			 {"Guid":"k2","ActivityType":1,"Name":"Call back","Status":0,"Project":{"Guid":"m2"},"AssignedToContacts":[{"Guid":"p2"}],"CreatedBy":{"Guid":"u2"},"CreatedDate":{{{Day}}}},
			 {"Guid":"c1","ActivityType":0,"Name":"Call with Cy","Description":"Terms","Project":{"Guid":"m1"},"Date":{{{Day}}},"AssignedToContacts":[{"Guid":"p1"}],"CreatedBy":{"Guid":"u1"},"CreatedDate":{{{Day}}}},
			 {"Guid":"c2","ActivityType":3,"Name":"Mail to Eve","Project":{"Guid":"m2"},"Date":{{{Day}}},"AssignedToUsers":[{"Guid":"u2"}],"CreatedBy":{"Guid":"u2"},"CreatedDate":{{{Day}}}},
			 {"Guid":"c3","ActivityType":0,"Name":"Cold call","Date":{{{Day}}},"CreatedBy":{"Guid":"u1"},"CreatedDate":{{{Day}}}},
			 {"Guid":"n1","ActivityType":4,"Name":"Strategy","Description":"Settle","Project":{"Guid":"m1"},"CreatedBy":{"Guid":"u1"},"CreatedDate":{{{Day}}}},
			 {"Guid":"n2","ActivityType":4,"Name":"Estate","Description":"Assets","Project":{"Guid":"m2"},"CreatedBy":{"Guid":"u2"},"CreatedDate":{{{Day}}}},
			 {"Guid":"cn1","ActivityType":4,"Name":"Prefers mail","Account":{"Guid":"a1"},"CreatedBy":{"Guid":"u1"},"CreatedDate":{{{Day}}}},
			 {"Guid":"cn2","ActivityType":4,"Name":"Night owl","Account":{"Guid":"a2"},"CreatedBy":{"Guid":"u2"},"CreatedDate":{{{Day}}}}],
			 "Total":11}
			""",
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			lock (Asked)
				Asked.Add($"{Context.Request.HttpMethod} {Context.Request.Url!.AbsolutePath}");
			var Body = Answers.GetValueOrDefault(Context.Request.Url!.AbsolutePath);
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

	private static IAsyncEnumerable<T> Rows<T>(string Json) => ConfiguredJsonSerializers.Default.Deserialize<ImmutableArray<T>>(Json).ToAsyncEnumerable();

	// The lists whose routes are not in this repository, handed to their caches.
	private sealed class Users : UserListApiCache
	{
		protected override IAsyncEnumerable<UserListJson> GetValuesAsync(ApiClient ApiClient) => Rows<UserListJson>("""
			[{"Guid":"u1","FirstName":"Ann","LastName":"Lee","Email":"ann@firm.example","IsEnabled":true},{"Guid":"u2","FirstName":"Bob","LastName":"Ray","Email":"bob@firm.example","IsEnabled":false}]
			""");
	}

	private sealed class People : PersonListApiCache
	{
		protected override IAsyncEnumerable<PersonListJson> GetValuesAsync(ApiClient ApiClient) => Rows<PersonListJson>("""
			[{"Guid":"p1","FirstName":"Cy","LastName":"Dow","DisplayName":"Cy Dow","AccountGuid":"a1","Email":"cy@acme.example","Mobile":"555-0101","CustomFieldValues":[{"CustomFieldGuid":"pf1","ValueString":"Blue"}]},
			 {"Guid":"p2","FirstName":"Eve","LastName":"Poe","DisplayName":"Eve Poe","AccountGuid":"a2","Office":"555-0202","CustomFieldValues":[{"CustomFieldGuid":"pf2","ValueBoolean":true}]}]
			""");
	}

	private sealed class Matters : MatterListApiCache
	{
		protected override IAsyncEnumerable<MatterListJson> GetValuesAsync(ApiClient ApiClient) => Rows<MatterListJson>($$$"""
			[{"Guid":"m1","Name":"Acme lease","Number":1,"AccountGuid":"a1","Status":4,"OriginatedBy":{"Guid":"u1"},"TrustBalance":100,"CreatedDate":{{{Day}}},"CustomFieldValues":[{"CustomFieldGuid":"mf1","ValueNumber":5}]},
			 {"Guid":"m2","Name":"Poe estate","Number":2,"AccountGuid":"a2","Status":2,"OriginatedBy":{"Guid":"u2"},"TrustBalance":0,"CreatedDate":{{{Day}}},"CustomFieldValues":[{"CustomFieldGuid":"mf2","ValueString":"B"}]}]
			""");
	}

	private sealed class PersonFields : PersonCustomFieldDefinitionListApiCache
	{
		protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetValuesAsync(ApiClient ApiClient) => Rows<CustomFieldDefinitionListJson>($$$"""
			[{"Guid":"pf1","Name":"Colour","ObjectType":3,"ValueType":1,"CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}}},{"Guid":"pf2","Name":"Retired","ObjectType":3,"ValueType":8,"CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}}}]
			""");
	}

	private sealed class MatterFields : MatterCustomFieldDefinitionListApiCache
	{
		protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetValuesAsync(ApiClient ApiClient) => Rows<CustomFieldDefinitionListJson>($$$"""
			[{"Guid":"mf1","Name":"Floors","ObjectType":2,"ValueType":4,"CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}}},{"Guid":"mf2","Name":"Grade","ObjectType":2,"ValueType":7,"DropDownListValues":"A,B","CreatedDate":{{{Day}}},"LastModifiedDate":{{{Day}}}}]
			""");
	}

	private sealed class Participants : MatterParticipatingContactListApiCache
	{
		protected override IAsyncEnumerable<MatterParticipatingContactListJson> GetValuesAsync(ApiClient ApiClient) => Rows<MatterParticipatingContactListJson>("""
			[{"Guid":"mp1","project_guid":"m1","contact_guid":"p1","relationship_name":"Client"},{"Guid":"mp2","project_guid":"m2","contact_guid":"p2","relationship_name":"Witness"}]
			""");
	}

	private sealed class Times : TimeActivityListApiCache
	{
		protected override IAsyncEnumerable<TimeActivityListJson> GetValuesAsync(ApiClient ApiClient) => Rows<TimeActivityListJson>($$$"""
			[{"Guid":"t1","Description":"Drafting","Project":{"Guid":"m1"},"User":{"Guid":"u1"},"Date":{{{Day}}},"Hours":1.5,"HourlyRate":200,"Total":300,"Status":1,"CreatedDate":{{{Day}}}},
			 {"Guid":"t2","Description":"Hearing","Project":{"Guid":"m2"},"User":{"Guid":"u2"},"Date":{{{Day}}},"Hours":2,"HourlyRate":40,"Total":80,"Status":2,"SaleDocumentItem":{"Guid":"i1"},"CreatedDate":{{{Day}}}}]
			""");
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		var Shard = new Shard
		{
			Name = "local", HostName = HostName, AttachmentListApi = "/attachments", AttachmentDownloadApi = "/attachments/download/", CompanyCustomFields = "/company-fields",
			FeedListApi = "/feed", ActivityExpenseListApi = "/expenses", ActivityFeeListApi = "/fees", InvoiceListApi = "/invoices",
		};
		var Client = new ApiClient(new HttpClient(new OverHttp()).SendUsingHttpClient(), Shard, "ann@firm.example");
		var Info = new ApiClientInfoResults { ApiClients = [Client], DefaultClient = Client };
		var Log = new RunLog();
		var Matters = new Matters { ApiClients = Info, Logger = Log };

		// The client info agent asks for the user list by its route, a text not in this repository,
		// which makes no address.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		}), Store, Log, x => x is UriFormatException, Info, Matters,
			new Users { ApiClients = Info, Logger = Log }, new People { ApiClients = Info, Logger = Log }, new PersonFields { ApiClients = Info, Logger = Log },
			new MatterFields { ApiClients = Info, Logger = Log }, new Participants { ApiClients = Info, Logger = Log, Matters = Matters },
			new Times { ApiClients = Info, Logger = Log });

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();
		Assert.Contains("POST /contact/gridList3", Asked);
		Assert.Equal([("u1", "Ann", PacketStatus.New), ("u2", "Bob", PacketStatus.Ignore)], (await All<UserPacket>()).Select(x => (x.Id, x.Final.FirstName, x.Final.Status)).Order());

		// The accounts with a name are companies; the one without is its person's, who comes from the
		// person list with the numbers, e-mail address and employer given there and the address of
		// the export's row.
		Assert.Equal([("a1", ContactPacketKind.Company, "Acme Ltd"), ("a3", ContactPacketKind.Company, "Dow Inc"), ("p1", ContactPacketKind.Person, "Cy Dow"), ("p2", ContactPacketKind.Person, "Eve Poe")],
			(await All<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).Order());
		Assert.Equal([("p1", "555-0101"), ("p2", "555-0202")], (await All<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("p1", "cy@acme.example")], (await All<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		Assert.Equal([("a1", "Austin"), ("p1", "Dallas")], (await All<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.City)).Order());
		Assert.Equal([("a1", "p1"), ("a2", "p2")], (await All<ContactRelatedEntityPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)).Order());

		// Fields of companies, people and matters; a drop-down list's choices are its presets and a
		// value is read by its field's type.
		Assert.Equal([("cf1", MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine), ("cf2", MigrationDbContextTables.ContactPacket, MigrationDbContextTables.CustomFieldPresetPacket),
			("mf1", MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketKind.Number), ("mf2", MigrationDbContextTables.MatterPacket, MigrationDbContextTables.CustomFieldPresetPacket),
			("pf1", MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine), ("pf2", MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.CheckBox)],
			(await All<CustomFieldDefinitionPacket>()).Select(x => (x.Id, x.Final.Parent.Type, x.Final.Kind)).Order());
		Assert.Equal([("cf2", "Large"), ("cf2", "Small"), ("mf2", "A"), ("mf2", "B")], (await All<CustomFieldPresetPacket>()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject)).Order());
		Assert.Equal([("a1", "cf1", "Gold"), ("m1", "mf1", "5"), ("m2", "mf2", "B"), ("p1", "pf1", "Blue"), ("p2", "pf2", "True")],
			(await All<CustomFieldValuePacket>()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// A matter's client is its account, or the person of a person's account; an open or moved
		// matter is active, a closed one inactive, the others are cancelled.
		Assert.Equal([("m1", "a1", PacketStatus.Active), ("m2", "p2", PacketStatus.Inactive)], (await All<MatterPacket>()).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.Status)).Order());
		Assert.Equal([("m1", "p1", "Client"), ("m1", "u1", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("m2", "p2", "Witness"), ("m2", "u2", CustomFieldDefinitionPacketNames.OriginatingAttorney)],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		Assert.Equal([("m1", 100m), ("m2", 0m)], (await All<GlActivityPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Amount)).Order());

		// Notes of matters and contacts, from the activities and the feed; the blank feed entry makes
		// none.
		Assert.Equal([("cn1", "a1"), ("cn2", "p2"), ("fd1", "m1"), ("fd2", "a1"), ("n1", "m1"), ("n2", "m2")], (await All<NotePacket>()).Select(x => (x.Id, x.Final.Parent.Id)).Order());
		Assert.Equal([("e1", "m1"), ("e2", "m2")], (await All<CalendarEntryRelatedEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("e1", "p1"), ("e1", "u1"), ("e2", "u2")], (await All<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("e1", "Hearing"), ("e2", "Meeting")], (await All<CalendarEntryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("k1", TaskEntryPacketStage.Closed), ("k2", TaskEntryPacketStage.Open)], (await All<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Stage)).Order());
		Assert.Equal([("k1", "m1"), ("k2", "m2")], (await All<TaskEntryRelatedEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("k1", "u1"), ("k2", "p2")], (await All<TaskEntryAssignedToEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		Assert.Equal([("c1", CommunicationPacketKind.PhoneCall), ("c2", CommunicationPacketKind.Email), ("c3", CommunicationPacketKind.PhoneCall)], (await All<CommunicationPacket>()).Select(x => (x.Id, x.Final.Kind)).Order());
		// The call of no matter is related to none.
		Assert.Equal([("c1", "m1"), ("c2", "m2")], (await All<CommunicationRelatedEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("c1", "p1"), ("c2", "u2")], (await All<CommunicationParticipatingEntityPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id)).Order());

		// Activities and invoices; an expense or fee outside an invoice names the invoice "A".
		Assert.Equal([("t1", "m1", "", 300m), ("t2", "m2", "i1", 80m)], (await All<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)).Order());
		Assert.Equal([("x1", "m1", "A", 20m), ("x2", "m2", "i1", 50m)], (await All<ExpenseActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)).Order());
		Assert.Equal([("fe1", "m1", true), ("fe2", "m2", false)], (await All<FeeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.IsBillable)).Order());
		Assert.Equal([("i1", "INV-1", 50m), ("i2", "INV-2", 0m)], (await All<ArInvoicePacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Outstanding.Override)).Order());
		Assert.Equal([("i1", "m2"), ("i2", "m1")], (await All<ArInvoiceRelatedEntityPacket>()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());

		// The attachments become files of their matters, the content downloaded into the cache path;
		// the one whose file the site does not give becomes an error record. The agent nests each
		// file's one version in the file, so no versions are stored.
		var Files = (await All<DocumentFilePacket>()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("f1", "m1", "Lease", "pdf", "u1"), ("f2", "m2", "Gone", "docx", "")], Files.Select(x => (x.Id, x.Final.Parent.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Created.By.Id)));
		Assert.Equal((Files[0].Final.Created.At, "Signed", 5L), (Files[0].Final.Updated.At, Files[0].Final.GetProperty<string>("Description"), Files[0].Final.GetProperty<long>("Size")));
		Assert.Empty(await All<DocumentFileVersionPacket>());
		var Cached = Assert.Single(Directory.GetFiles(Cache, "*", SearchOption.AllDirectories));
		Assert.Equal(("Lease.pdf", "lease"), (Path.GetFileName(Cached), File.ReadAllText(Cached)));
		Assert.Equal(["Unable to locate original file for `Gone.docx` at `f2`."], (await All<ErrorPacket>()).Select(x => x.Final.Subject));
	}
}
