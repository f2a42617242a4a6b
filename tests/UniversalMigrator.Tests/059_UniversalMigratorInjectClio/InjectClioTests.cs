/*
 * Seeds a test store with two records of every kind the loader handles, runs the engine against an
 * in-memory service that records each request and its reply, then checks what went over the wire
 * and what the store kept. Names maps the service's ids back to store ids, and Sent turns each
 * request into a line that reads by those store ids. The expected lines can then be compared as
 * fixed text even though the service hands out its own ids. The test then reads the store through
 * a second context: records must hold the ids they were given, links must hold the record they
 * were written into, and only the one unknown user may fail.
 */
using System.Net.Http;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.Clio;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.Clio;

namespace UniversalMigrator.Tests.Inject.Clio;

/// <summary>
/// The Clio loader through the engine's phases, every include on, against an in-memory service
/// that answers like the Clio API. Not served: new tags (the tag agent writes only through the
/// web application's session, which an API client has not; the test's tags carry the site's ids
/// from an earlier run, and their links to contacts and matters are written), invoices, ledger
/// activities and users invited through the web application (their agents run only with the
/// unofficial agents switched on, through that session).
/// </summary>
public sealed class InjectClioTests : IDisposable
{
	/// <summary>
	/// Owned by this test instance. It is seeded through one context, handed to the engine, and
	/// then read back through another, so every step sees the same data.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// The service the engine talks to. Listings holds what the site already has; Writes, Answers
	/// and Uploaded are what the test inspects after the run.
	/// </summary>
	private readonly ClioService Service = new();

	/// <summary>
	/// xUnit creates a new instance for each test and disposes it afterwards, so each test gets a
	/// fresh store and service.
	/// </summary>
	public void Dispose()
	{
		// Disposed here so the store is not shared with the next test instance.
		Store.Dispose();
		Service.Dispose();
	}

	/// <summary>
	/// Wraps a packet as the Original of a new frame and returns the result of Create, so each
	/// seeded row goes into the store in the same form the engine reads.
	/// </summary>
	private static Frame<TPacket> Row<TPacket>(TPacket Packet) where TPacket : Packet, new() => new Frame<TPacket> { Original = Packet }.Create();

	/// <summary>
	/// A polymorphic reference typed as a contact. Parent and RelatedTo need the table as well as
	/// the id, because the same field can point at a matter, document or folder.
	/// </summary>
	private static PolymorphicId Contact(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket);

	/// <summary>
	/// The matter counterpart of Contact, used for parents and related-to links on matters.
	/// </summary>
	private static PolymorphicId Matter(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.MatterPacket);

	private static readonly JsonSerializerOptions Plain = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	/// <summary>
	/// The site's ids by the store's: each record's result (a custom field's by its field id), the
	/// root folder of each new contact and matter, and each new document's upload.
	/// </summary>
	private Dictionary<string, string> Names(List<Frame> Records)
	{
		// Keys each record by the id the site gave it and maps that to the store id. A result held
		// as a JSON object, such as a custom field's, is keyed by its Custom_Field_Id member.
		// Blank results, from records that were never written, are dropped. ToDictionary throws if
		// two records share one site id, so a duplicate id from the service fails the test here.
		var Names = Records.Select(x => (x.Id, Result: x.Result.Id.StartsWith('{') ? $"{JsonNode.Parse(x.Result.Id)!["Custom_Field_Id"]}" : x.Result.Id))
			.Where(x => x.Result.IsNotBlank()).ToDictionary(x => x.Result, x => x.Id);
		// Answers can hold nulls for requests that got no body back, so those are skipped. Only
		// answers whose id is already a known record add extra names.
		foreach (var Answer in Service.Answers.WhereIsNotNull())
			if (Names.TryGetValue($"{Answer["id"]}", out var Name))
			{
				// When the site creates a contact or matter it returns that record's root folder.
				// Mapping the folder to "c1/" is why the folder POST for fo2 reads parent "c1/".
				// TryAdd keeps a name already taken, so a record id is never overwritten.
				if (Answer["folder"]?["id"] is { } Folder)
					Names.TryAdd($"{Folder}", $"{Name}/");
				// A new document's latest version carries the uuid of its upload. It is named "df1
				// upload" so the PATCH that finishes the upload can be checked against that exact
				// uuid.
				if (Answer["latest_document_version"]?["uuid"] is { } Upload)
					Names.TryAdd($"{Upload}", $"{Name} upload");
			}
		// Maps site id to store id: record results, plus the root folders and uploads added above.
		return Names;
	}

	/// <summary>
	/// A write as method, path, the record it names, what it sends (ids by the store's names, no
	/// nulls or empty objects) and what it got back: the record's name and those of the entries
	/// it added.
	/// </summary>
	private static string Sent((HttpMethod Method, string Path, string? Body) Write, JsonNode? Answer, Dictionary<string, string> Names)
	{
		// Falls back to the raw id. Ids the store never held, such as calendars 5, 6 and 7,
		// therefore stay as the site's numbers in the expected lines.
		string Name(JsonNode? Id) => Names.GetValueOrDefault($"{Id}", $"{Id}");
		// Rebuilds the body with every "id", "uuid" or "*_id" value replaced by its store name,
		// and drops null values and objects left empty. A key such as "custom_field_ids" does not
		// end in "_id", so it is walked into instead, and the id inside each of its objects gets
		// named. For example, a damage's "matter_id" becomes "m1", while {"matter":{"id":...}}
		// becomes {"matter":{"id":"m1"}}.
		JsonNode? Named(JsonNode? Node) => Node switch
		{
			JsonObject Object => new JsonObject(Object.Select(x => KeyValuePair.Create(x.Key, x.Key is "id" or "uuid" || x.Key.EndsWith("_id") ? x.Value is null ? null : JsonValue.Create(Name(x.Value)) : Named(x.Value)))
				.Where(x => x.Value is not null and not JsonObject { Count: 0 })),
			JsonArray Array => new JsonArray([.. Array.Select(Named)]),
			_ => Node?.DeepClone(),
		};
		// A write with no body is read as an empty object, so GET-like or body-less requests still
		// format without throwing.
		var Body = JsonNode.Parse(Write.Body ?? "{}")!;
		// Finds each key under "data" holding a non-empty array of objects, then names the entries
		// the answer returns under the same key. For a contact PATCH that sends
		// "addresses":[{...}], a returned address id that maps to a1 gives " addresses:a1". The
		// key is dropped if any returned id is unknown, as with calendar attendees, or if the
		// array sent is empty, as with "senders":[]. That is why those lines end at the record
		// name.
		var Added = (Body["data"] as JsonObject ?? []).Where(x => x.Value is JsonArray { Count: > 0 } Sent && Sent.All(y => y is JsonObject))
			.Select(x => (x.Key, Ids: Answer?[x.Key]?.AsArray().Select(y => Names.GetValueOrDefault($"{y?["id"]}")).ToList() ?? []))
			.Where(x => x.Ids.All(y => y is not null))
			.Select(x => $" {x.Key}:{string.Join(",", x.Ids)}");
		// Builds "METHOD path [target] data => answered-record added". The target is the top-level
		// "id" of the body, which PATCH requests carry. An example is "PATCH /api/v4/matters m1
		// {...} => m1 tags:tg1".
		return $"{Write.Method} {Write.Path}{(Body["id"] is { } Id ? $" {Name(Id)}" : "")} {Named(Body["data"])?.ToJsonString(Plain)} => {Name(Answer?["id"])}{string.Concat(Added)}";
	}

	/// <summary>
	/// Sorted by id so every list comes back in a fixed order. The activity-tag check numbers its
	/// results at1 and at2 by position and depends on this.
	/// </summary>
	private static async Task<List<Frame>> Read<TPacket>(MigrationDbContext Context) where TPacket : Packet, new()
		=> [.. await Context.DbSet<TPacket>().OrderBy(x => x.Id).ToListAsync()];

	/// <summary>
	/// Each record is written once, in the order of the engine's phases, naming the records it
	/// links to by the ids the service gave them, and stores the id it got back; links and
	/// addresses are written into the records they belong to. Users, practice areas, categories
	/// and activity tags the site has are found by name or e-mail and not written; a user whose
	/// e-mail the site does not know is stored as failed. A document goes up in parts to the
	/// addresses the site names and stays in its folder.
	/// </summary>
	[Fact]
	public async Task Inject_EveryKind_WritesEachRecordWithTheIdsTheSiteGave()
	{
		// A fixed UTC moment, so every date in the expected request bodies is predictable. ce2 is
		// set one day later, and both calendar entries end one hour after they start.
		var Day = new DateTimeOffset(2024, 3, 1, 9, 0, 0, TimeSpan.Zero);
		// The seeding context is disposed before the engine runs, so nothing the engine writes is
		// hidden behind this context's tracked entities.
		using (var Context = Store.Connect())
		{
			// Creates the schema in the test store before any row is added.
			await Context.EnsureCreatedAsync();
			// Rows in pairs, one of each kind per site record, so one-to-one mix-ups show up. The
			// tags get Result.Id 501 and 502 up front, as if written in an earlier run, so only
			// their links are expected. f3 is a picklist whose two presets are added to it
			// afterwards. u4's e-mail differs from the site's only in letter case.
			Context.AddRange(
				Row(new UserPacket { Id = "u1", Email = "ann@firm.test", FirstName = "Ann" }),
				Row(new UserPacket { Id = "u2", Email = "bo@firm.test", FirstName = "Bo" }),
				Row(new UserPacket { Id = "u3", Email = "gone@firm.test", FirstName = "Gone" }),
				// The site keeps this user's e-mail in other letter case.
				Row(new UserPacket { Id = "u4", Email = "cy@firm.test", FirstName = "Cy" }),
				Row(new PracticeAreaPacket { Id = "pa1", Subject = "Estates" }),
				Row(new PracticeAreaPacket { Id = "pa2", Subject = "Leases", ReferenceCode = "LS" }),
				Row(new TaskEntryCategoryPacket { Id = "tc1", Subject = "Filing" }),
				Row(new TaskEntryCategoryPacket { Id = "tc2", Subject = "Review" }),
				Row(new CalendarEntryCategoryPacket { Id = "cc1", Subject = "Court" }),
				Row(new CalendarEntryCategoryPacket { Id = "cc2", Subject = "Meeting" }),
				Row(new CustomFieldDefinitionPacket { Id = "f1", Subject = "Referral", Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CustomFieldDefinitionPacket { Id = "f2", Subject = "Court", Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.MatterPacket } }),
				Row(new CustomFieldCategoryPacket { Id = "g1", Subject = "Intake", Visibility = CustomFieldCategoryPacketVisibility.Visible, Parent = { Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CustomFieldCategoryPacket { Id = "g2", Subject = "Hearing", Parent = { Type = MigrationDbContextTables.MatterPacket } }),
				Row(new CustomFieldCategoryParticipatingEntityPacket { Id = "gf1", CustomFieldCategory = { Id = "g1" }, Participant = { Id = "f1", Type = MigrationDbContextTables.CustomFieldDefinitionPacket } }),
				Row(new CustomFieldCategoryParticipatingEntityPacket { Id = "gf2", CustomFieldCategory = { Id = "g2" }, Participant = { Id = "f2", Type = MigrationDbContextTables.CustomFieldDefinitionPacket } }),
				Row(new CustomFieldDefinitionPacket { Id = "f3", Subject = "Source", Kind = MigrationDbContextTables.CustomFieldPresetPacket, Parent = { Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CustomFieldPresetPacket { Id = "o1", Subject = "Web", CustomFieldDefinition = { Id = "f3" } }),
				Row(new CustomFieldPresetPacket { Id = "o2", Subject = "Print", CustomFieldDefinition = { Id = "f3" } }),
				Row(new DocumentCategoryPacket { Id = "dc1", Subject = "Pleadings" }),
				Row(new DocumentCategoryPacket { Id = "dc2", Subject = "Letters" }),
				Row(new ActivityTagPacket { Id = "at1", Subject = "Court appearance" }),
				Row(new ActivityTagPacket { Id = "at2", Subject = "Couriers" }),
				Row(new TimeActivityTemplatePacket { Id = "tt1", Subject = "Drafting" }),
				Row(new TimeActivityTemplatePacket { Id = "tt2", Subject = "Research" }),
				Row(new ExpenseActivityTemplatePacket { Id = "et1", Subject = "Postage", Kind = ExpenseActivityPacketKind.HardCost }),
				Row(new ExpenseActivityTemplatePacket { Id = "et2", Subject = "Copies", Kind = ExpenseActivityPacketKind.SoftCost }),
				Row(new FeeActivityTemplatePacket { Id = "ft1", Subject = "Filing fee" }),
				Row(new FeeActivityTemplatePacket { Id = "ft2", Subject = "Search fee" }),
				Row(new GlBankAccountPacket { Id = "b1", Subject = "Operating", Kind = GlBankAccountPacketKinds.Operating, ReferenceCode = "111" }),
				Row(new GlBankAccountPacket { Id = "b2", Subject = "Trust", Kind = GlBankAccountPacketKinds.Trust, ReferenceCode = "222" }),
				Row(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Cy", LastName = "Dow" }),
				Row(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Company, FullName = "Dow Ltd" }),
				Row(new ContactPacket { Id = "c3", Kind = ContactPacketKind.Person, FirstName = "Di", LastName = "Roe" }),
				Row(new ContactRelatedEntityPacket { Id = "r1", Parent = { Id = "c2", Type = MigrationDbContextTables.ContactPacket, Kind = ContactRelatedEntityPacketKind.Employer }, Child = { Id = "c1", Type = MigrationDbContextTables.ContactPacket, Role = "Director" } }),
				Row(new ContactRelatedEntityPacket { Id = "r2", Parent = { Id = "c2", Type = MigrationDbContextTables.ContactPacket, Kind = ContactRelatedEntityPacketKind.Employer }, Child = { Id = "c3", Type = MigrationDbContextTables.ContactPacket, Role = "Clerk" } }),
				Row(new EmailAddressPacket { Id = "e1", Value = "cy@dow.test", Location = AddressPacketLocation.Home, IsPrimary = true, Parent = Contact("c1") }),
				Row(new EmailAddressPacket { Id = "e2", Value = "info@dow.test", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				Row(new PhoneAddressPacket { Id = "t1", PhoneNumber = "555-0101", Location = AddressPacketLocation.Mobile, Parent = Contact("c1") }),
				Row(new PhoneAddressPacket { Id = "t2", PhoneNumber = "555-0102", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				Row(new PostalAddressPacket { Id = "a1", Street1 = "1 Main St", City = "Perth", PostalCode = "6000", Location = AddressPacketLocation.Home, Parent = Contact("c1") }),
				Row(new PostalAddressPacket { Id = "a2", Street1 = "9 High St", City = "Perth", PostalCode = "6001", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				Row(new WebAddressPacket { Id = "w1", Value = "cy.test", Parent = Contact("c1") }),
				Row(new WebAddressPacket { Id = "w2", Value = "dow.test", Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				Row(new SocialAddressPacket { Id = "s1", Alias = "cydow", Platform = "Skype", Parent = Contact("c1") }),
				Row(new SocialAddressPacket { Id = "s2", Alias = "dowltd", Platform = "Skype", Parent = Contact("c2") }),
				Row(new CustomFieldValuePacket { Id = "v1", Value = "Web", CustomFieldDefinition = { Id = "f1" }, Parent = Contact("c1") }),
				Row(new CustomFieldValuePacket { Id = "v2", Value = "Ad", CustomFieldDefinition = { Id = "f1" }, Parent = Contact("c2") }),
				Row(new MatterPacket { Id = "m1", Status = PacketStatus.Active, ReferenceCode = "00001", Description = "Lease dispute", ClientContact = { Id = "c1" }, PracticeArea = { Id = "pa2" } }),
				Row(new MatterPacket { Id = "m2", Status = PacketStatus.Closed, ReferenceCode = "00002", Description = "Estate", ClientContact = { Id = "c2" }, PracticeArea = { Id = "pa1" } }),
				Row(new CustomFieldValuePacket { Id = "v3", Value = "Perth", CustomFieldDefinition = { Id = "f2" }, Parent = Matter("m1") }),
				Row(new CustomFieldValuePacket { Id = "v4", Value = "Fremantle", CustomFieldDefinition = { Id = "f2" }, Parent = Matter("m2") }),
				Row(new MatterParticipatingEntityPacket { Id = "mc1", Matter = { Id = "m1" }, Participant = { Id = "c3", Type = MigrationDbContextTables.ContactPacket, Role = "Witness" } }),
				Row(new MatterParticipatingEntityPacket { Id = "mc2", Matter = { Id = "m2" }, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket, Role = "Executor" } }),
				Row(new MatterParticipatingEntityPacket { Id = "mu1", Matter = { Id = "m1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket, Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney } }),
				Row(new MatterParticipatingEntityPacket { Id = "mu2", Matter = { Id = "m2" }, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket, Role = CustomFieldDefinitionPacketNames.OriginatingAttorney } }),
				Row(new DamagePacket { Id = "d1", Kind = "General", Subject = "Pain", Total = { Override = 1000m }, Parent = Matter("m1") }),
				Row(new DamagePacket { Id = "d2", Kind = "Special", Subject = "Wages", Total = { Override = 250m }, Parent = Matter("m2") }),
				Row(new TagPacket { Id = "tg1", Subject = "Urgent" }).With(x => x.Result.Id = "501"),
				Row(new TagPacket { Id = "tg2", Subject = "Pro bono" }).With(x => x.Result.Id = "502"),
				Row(new TagRelatedEntityPacket { Id = "tm1", Tag = { Id = "tg1" }, RelatedTo = Matter("m1") }),
				Row(new TagRelatedEntityPacket { Id = "tm2", Tag = { Id = "tg2" }, RelatedTo = Matter("m2") }),
				Row(new TagRelatedEntityPacket { Id = "tn1", Tag = { Id = "tg2" }, RelatedTo = Contact("c1") }),
				Row(new TagRelatedEntityPacket { Id = "tn2", Tag = { Id = "tg1" }, RelatedTo = Contact("c2") }),
				Row(new NotePacket { Id = "n1", Subject = "Called", Description = "Left a message".FromText(), Date = Day, Parent = Contact("c1") }),
				Row(new NotePacket { Id = "n2", Subject = "Met", Description = "<p>Signed</p>".FromHtml(), Date = Day, Parent = Contact("c2") }),
				Row(new NotePacket { Id = "n3", Subject = "Filed", Description = "Lodged".FromText(), Date = Day, Parent = Matter("m1") }),
				Row(new NotePacket { Id = "n4", Subject = "Closed", Description = "Done".FromText(), Date = Day, Parent = Matter("m2") }),
				Row(new TaskEntryPacket { Id = "k1", Subject = "File lease", Due = { At = Day } }),
				Row(new TaskEntryPacket { Id = "k2", Subject = "Close estate", Stage = TaskEntryPacketStage.Completed, Due = { At = Day } }),
				Row(new TaskEntryRelatedEntityPacket { Id = "km1", TaskEntry = { Id = "k1" }, RelatedTo = Matter("m1") }),
				Row(new TaskEntryRelatedEntityPacket { Id = "km2", TaskEntry = { Id = "k2" }, RelatedTo = Matter("m2") }),
				Row(new TaskEntryCategoryParticipatingEntityPacket { Id = "kc1", TaskEntryCategory = { Id = "tc1" }, Participant = { Id = "k1", Type = MigrationDbContextTables.TaskEntryPacket } }),
				Row(new TaskEntryCategoryParticipatingEntityPacket { Id = "kc2", TaskEntryCategory = { Id = "tc2" }, Participant = { Id = "k2", Type = MigrationDbContextTables.TaskEntryPacket } }),
				Row(new TaskEntryAssignedToEntityPacket { Id = "ku1", TaskEntry = { Id = "k1" }, AssignedTo = PolymorphicIds.From("u1", MigrationDbContextTables.UserPacket) }),
				Row(new TaskEntryAssignedToEntityPacket { Id = "ku2", TaskEntry = { Id = "k2" }, AssignedTo = PolymorphicIds.From("u2", MigrationDbContextTables.UserPacket) }),
				Row(new TaskEntryAssignedToEntityPacket { Id = "kn1", TaskEntry = { Id = "k1" }, AssignedTo = Contact("c1") }),
				Row(new TaskEntryAssignedToEntityPacket { Id = "kn2", TaskEntry = { Id = "k2" }, AssignedTo = Contact("c3") }),
				Row(new CalendarEntryPacket { Id = "ce1", Subject = "Hearing", Date = { From = Day, Till = Day.AddHours(1) }, Location = "Court 3" }),
				Row(new CalendarEntryPacket { Id = "ce2", Subject = "Meeting", Date = { From = Day.AddDays(1), Till = Day.AddDays(1).AddHours(1) } }),
				Row(new CalendarEntryRelatedEntityPacket { Id = "cm1", CalendarEntry = { Id = "ce1" }, RelatedTo = Matter("m1") }),
				Row(new CalendarEntryRelatedEntityPacket { Id = "cm2", CalendarEntry = { Id = "ce2" }, RelatedTo = Matter("m2") }),
				Row(new CalendarEntryCategoryParticipatingEntityPacket { Id = "ck1", CalendarEntryCategory = { Id = "cc1" }, Participant = { Id = "ce1", Type = MigrationDbContextTables.CalendarEntryPacket } }),
				Row(new CalendarEntryCategoryParticipatingEntityPacket { Id = "ck2", CalendarEntryCategory = { Id = "cc2" }, Participant = { Id = "ce2", Type = MigrationDbContextTables.CalendarEntryPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cp1", CalendarEntry = { Id = "ce1" }, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cp2", CalendarEntry = { Id = "ce2" }, Participant = { Id = "c3", Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cu1", CalendarEntry = { Id = "ce1" }, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } }),
				Row(new CalendarEntryParticipatingEntityPacket { Id = "cu2", CalendarEntry = { Id = "ce2" }, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket } }),
				Row(new CommunicationPacket { Id = "co1", Kind = CommunicationPacketKind.Email, Subject = "Lease", Body = "Please sign".FromText(), Date = { From = Day } }),
				Row(new CommunicationPacket { Id = "co2", Kind = CommunicationPacketKind.PhoneCall, Subject = "Call", Body = "Rang back".FromText(), Date = { From = Day } }),
				Row(new CommunicationRelatedEntityPacket { Id = "om1", Communication = { Id = "co1" }, RelatedTo = Matter("m1") }),
				Row(new CommunicationRelatedEntityPacket { Id = "om2", Communication = { Id = "co2" }, RelatedTo = Matter("m2") }),
				Row(new CommunicationParticipatingEntityPacket { Id = "op1", Communication = { Id = "co1" }, Role = CommunicationParticipatingPacketRole.To, Participant = { Id = "c1", Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CommunicationParticipatingEntityPacket { Id = "op2", Communication = { Id = "co2" }, Role = CommunicationParticipatingPacketRole.From, Participant = { Id = "c3", Type = MigrationDbContextTables.ContactPacket } }),
				Row(new CommunicationParticipatingEntityPacket { Id = "ou1", Communication = { Id = "co1" }, Role = CommunicationParticipatingPacketRole.From, Participant = { Id = "u1", Type = MigrationDbContextTables.UserPacket } }),
				Row(new CommunicationParticipatingEntityPacket { Id = "ou2", Communication = { Id = "co2" }, Role = CommunicationParticipatingPacketRole.To, Participant = { Id = "u2", Type = MigrationDbContextTables.UserPacket } }),
				Row(new TimeActivityPacket { Id = "ta1", Subject = "Drafted lease", Duration = TimeSpan.FromHours(2), HourlyRate = 300m, Total = { Override = 600m }, Date = Day, User = { Id = "u1" }, Parent = Matter("m1"), TimeActivityTemplate = { Id = "tt1" } }),
				Row(new TimeActivityPacket { Id = "ta2", Subject = "Searched title", Duration = TimeSpan.FromHours(1), HourlyRate = 200m, Total = { Override = 200m }, Date = Day, User = { Id = "u2" }, Parent = Matter("m2"), TimeActivityTemplate = { Id = "tt2" } }),
				Row(new ExpenseActivityPacket { Id = "ea1", Subject = "Stamps", Total = { Override = 12m }, Date = Day, User = { Id = "u1" }, Parent = Matter("m1"), ExpenseActivityTemplate = { Id = "et1" } }),
				Row(new ExpenseActivityPacket { Id = "ea2", Subject = "Copies", Total = { Override = 3m }, Date = Day, User = { Id = "u2" }, Parent = Matter("m2"), ExpenseActivityTemplate = { Id = "et2" } }),
				Row(new FeeActivityPacket { Id = "fa1", Description = "Lodgement", Total = { Override = 150m }, Date = Day, User = { Id = "u1" }, Parent = Matter("m1"), FeeActivityTemplate = { Id = "ft1" } }),
				Row(new FeeActivityPacket { Id = "fa2", Description = "Title search", Total = { Override = 80m }, Date = Day, User = { Id = "u2" }, Parent = Matter("m2"), FeeActivityTemplate = { Id = "ft2" } }),
				Row(new CustomFieldDefinitionPacket { Id = "f4", Subject = CustomFieldDefinitionPacketNames.Author_Name, Kind = CustomFieldDefinitionPacketKind.TextLine, Parent = { Type = MigrationDbContextTables.DocumentFilePacket } }),
				Row(new DocumentFolderPacket { Id = "fo1", Parent = Matter("m1"), Folder = { RelativePath = "/Pleadings/" }, DocumentCategory = { Id = "dc1" } }),
				Row(new DocumentFolderPacket { Id = "fo2", Parent = Contact("c1"), Folder = { RelativePath = "/Identity/" } }),
				Row(new DocumentFilePacket { Id = "df1", Parent = Matter("m1"), Folder = { RelativePath = "/Pleadings/" }, File = { Name = "lease", Extension = "txt" }, DocumentCategory = { Id = "dc2" } }),
				Row(new DocumentFilePacket { Id = "df2", Parent = Contact("c1"), Folder = { RelativePath = "/" }, File = { Name = "passport", Extension = "txt" } }),
				Row(new DocumentFileVersionPacket { Id = "dv1", DocumentFile = { Id = "df1" }, Content = { FromText = "the lease" } }),
				Row(new DocumentFileVersionPacket { Id = "dv2", DocumentFile = { Id = "df2" }, Content = { FromText = "the passport" } }),
				Row(new CustomFieldValuePacket { Id = "v5", Value = "Ann Lee", CustomFieldDefinition = { Id = "f4" }, Parent = PolymorphicIds.From("df1", MigrationDbContextTables.DocumentFilePacket) }),
				Row(new CustomFieldValuePacket { Id = "v6", Value = "Bo Ray", CustomFieldDefinition = { Id = "f4" }, Parent = PolymorphicIds.From("df2", MigrationDbContextTables.DocumentFilePacket) }),
				Row(new NotePacket { Id = "n5", Subject = "Signed copy", Parent = PolymorphicIds.From("df1", MigrationDbContextTables.DocumentFilePacket) }),
				Row(new NotePacket { Id = "n6", Subject = "Expires 2030", Parent = PolymorphicIds.From("df2", MigrationDbContextTables.DocumentFilePacket) }),
				Row(new NotePacket { Id = "n7", Subject = "Court copies", Parent = PolymorphicIds.From("fo1", MigrationDbContextTables.DocumentFolderPacket) }),
				Row(new NotePacket { Id = "n8", Subject = "Certified", Parent = PolymorphicIds.From("fo2", MigrationDbContextTables.DocumentFolderPacket) }),
				Row(new CommunicationRelatedDocumentFilePacket { Id = "od1", Communication = { Id = "co1" }, DocumentFile = { Id = "df1" } }),
				Row(new CommunicationRelatedDocumentFilePacket { Id = "od2", Communication = { Id = "co2" }, DocumentFile = { Id = "df2" } }),
				Row(new TextSnippetPacket { Id = "x1", ReferenceCode = "tyvm", Description = "Thank you very much" }),
				Row(new TextSnippetPacket { Id = "x2", ReferenceCode = "asap", Description = "As soon as possible" }),
				Row(new TextSnippetAssignedToEntityPacket { Id = "xu1", TextSnippet = { Id = "x1" }, AssignedTo = PolymorphicIds.From("u1", MigrationDbContextTables.UserPacket) }),
				Row(new TextSnippetAssignedToEntityPacket { Id = "xu2", TextSnippet = { Id = "x2" }, AssignedTo = PolymorphicIds.From("u1", MigrationDbContextTables.UserPacket) }));
			// Saved so the engine, which opens its own connection to the store, sees every seeded
			// row.
			await Context.SaveChangesAsync();
		}
		// The users the site already has. Entries 1 and 2 match u1 and u2 by e-mail. Entry 3
		// matches u4 only when case is ignored. No entry matches u3, which is why u3 fails and no
		// user is ever posted.
		Service.Listings["/api/v4/users"] = """{"id":1,"name":"Ann Lee","email":"ann@firm.test","enabled":true,"etag":"u1"},{"id":2,"name":"Bo Ray","email":"bo@firm.test","enabled":true,"etag":"u2"},{"id":3,"name":"Cy Fox","email":"Cy@Firm.test","enabled":true,"etag":"u3"}""";
		// The site already has "Pleadings", so dc1 is found by name and only dc2, "Letters", is
		// posted.
		Service.Listings["/api/v4/document_categories"] = """{"id":88,"name":"Pleadings","etag":"d88"}""";
		// An existing activity description named like at1. The activity-tag check below expects
		// at1 to resolve to 61.
		Service.Listings["/api/v4/activity_descriptions"] = """{"id":61,"name":"Court appearance","etag":"a61"}""";
		// An existing expense category named like at2. at2 resolves to 62 here rather than to an
		// activity description.
		Service.Listings["/api/v4/expense_categories"] = """{"id":62,"name":"Couriers","etag":"e62"}""";
		// "Estates" exists on the site, so pa1 is found by name and only pa2, "Leases", is posted.
		Service.Listings["/api/v4/practice_areas"] = """{"id":77,"name":"Estates","etag":"p77"}""";
		// Calendar 5, the account calendar, is the owner in both calendar-entry POSTs. Calendars 6
		// and 7 belong to site users 1 and 2. So cu1, which names u1 and therefore site user 1, is
		// written as attendee {"id":"6","type":"Calendar"} on ce1, and cu2 becomes calendar 7 on
		// ce2.
		Service.Listings["/api/v4/calendars"] = """{"id":5,"name":"Firm","type":"AccountCalendar","etag":"k5"},{"id":6,"name":"Ann","type":"UserCalendar","creator":{"id":1},"etag":"k6"},{"id":7,"name":"Bo","type":"UserCalendar","creator":{"id":2},"etag":"k7"}""";

		// Runs every phase with inserts switched on and the in-memory service as the only API
		// client. The RunLog passed in is not inspected afterwards.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Insert = new() { Enabled = true },
		}), Store, new RunLog());

		// A fresh context, so the reads below come from what the engine saved rather than from
		// entities tracked while seeding.
		using var Check = Store.Connect();
		// Records that get their own id from the site. Contact participants (mc) are posted as
		// relationships and included here. User participants (mu) and the document author values
		// v5 and v6 are written into other records, so they are checked with the links below.
		List<Frame> Records = [
			.. await Read<UserPacket>(Check), .. await Read<PracticeAreaPacket>(Check), .. await Read<TaskEntryCategoryPacket>(Check),
			.. await Read<CalendarEntryCategoryPacket>(Check), .. await Read<CustomFieldDefinitionPacket>(Check), .. await Read<CustomFieldPresetPacket>(Check),
			.. await Read<CustomFieldCategoryPacket>(Check), .. await Read<DocumentCategoryPacket>(Check), .. await Read<TimeActivityTemplatePacket>(Check),
			.. await Read<ExpenseActivityTemplatePacket>(Check), .. await Read<FeeActivityTemplatePacket>(Check), .. await Read<GlBankAccountPacket>(Check),
			.. await Read<ContactPacket>(Check), .. await Read<EmailAddressPacket>(Check), .. await Read<PhoneAddressPacket>(Check),
			.. await Read<PostalAddressPacket>(Check), .. await Read<WebAddressPacket>(Check), .. await Read<SocialAddressPacket>(Check),
			.. await Read<MatterPacket>(Check), .. await Read<NotePacket>(Check), .. await Read<TaskEntryPacket>(Check),
			.. await Read<CalendarEntryPacket>(Check), .. await Read<CommunicationPacket>(Check), .. await Read<TimeActivityPacket>(Check),
			.. await Read<ExpenseActivityPacket>(Check), .. await Read<FeeActivityPacket>(Check), .. await Read<DamagePacket>(Check),
			.. await Read<DocumentFolderPacket>(Check), .. await Read<DocumentFilePacket>(Check), .. await Read<DocumentFileVersionPacket>(Check),
			.. await Read<TextSnippetAssignedToEntityPacket>(Check), .. await Read<TagPacket>(Check),
			.. (await Read<MatterParticipatingEntityPacket>(Check)).Where(x => x.Id.StartsWith("mc")),
			.. (await Read<CustomFieldValuePacket>(Check)).Where(x => x.Id is not ("v5" or "v6"))];
		// The "this." qualifier calls the method; the local variable of the same name would
		// otherwise hide it.
		var Names = this.Names(Records);
		// Pairs each write with the answer at the same position, which depends on the service
		// appending both for every request. The assertion sorts the lines ordinally, so the
		// expected list checks content and count, while the check below covers the order.
		var Sent = Service.Writes.Zip(Service.Answers, (x, y) => InjectClioTests.Sent(x, y, Names)).ToList();
		// Every write (the site's own users, calendars and found records keep their ids there).
		Assert.Equal([
			"""PATCH /api/v4/calendar_entries ce1 {"calendar_entry_event_type":{"id":"cc1"}} => ce1""",
			"""PATCH /api/v4/calendar_entries ce1 {"matter":{"id":"m1"}} => ce1""",
			"""PATCH /api/v4/calendar_entries ce1 {"send_email_notification":false,"attendees":[{"id":"6","type":"Calendar"}]} => ce1""",
			"""PATCH /api/v4/calendar_entries ce1 {"send_email_notification":false,"attendees":[{"id":"c1","type":"Contact","selected_notification_type":{"value":"no_notification_type"},"notification_types":{"sms":{"notify":false},"email":{"notify":false},"clio_for_clients":{"notify":false},"clio_for_cocounsel":{"notify":false}}}]} => ce1 attendees:c1""",
			"""PATCH /api/v4/calendar_entries ce2 {"calendar_entry_event_type":{"id":"cc2"}} => ce2""",
			"""PATCH /api/v4/calendar_entries ce2 {"matter":{"id":"m2"}} => ce2""",
			"""PATCH /api/v4/calendar_entries ce2 {"send_email_notification":false,"attendees":[{"id":"7","type":"Calendar"}]} => ce2""",
			"""PATCH /api/v4/calendar_entries ce2 {"send_email_notification":false,"attendees":[{"id":"c3","type":"Contact","selected_notification_type":{"value":"no_notification_type"},"notification_types":{"sms":{"notify":false},"email":{"notify":false},"clio_for_clients":{"notify":false},"clio_for_cocounsel":{"notify":false}}}]} => ce2 attendees:c3""",
			"""PATCH /api/v4/communications co1 {"matter":{"id":"m1"}} => co1""",
			"""PATCH /api/v4/communications co1 {"senders":[],"receivers":[{"id":"c1","type":"Contact"}]} => co1 receivers:c1""",
			"""PATCH /api/v4/communications co1 {"senders":[{"id":"u1","type":"User"}],"receivers":[]} => co1 senders:u1""",
			"""PATCH /api/v4/communications co2 {"matter":{"id":"m2"}} => co2""",
			"""PATCH /api/v4/communications co2 {"senders":[],"receivers":[{"id":"u2","type":"User"}]} => co2 receivers:u2""",
			"""PATCH /api/v4/communications co2 {"senders":[{"id":"c3","type":"Contact"}],"receivers":[]} => co2 senders:c3""",
			"""PATCH /api/v4/contacts c1 {"addresses":[{"name":"Home","street":"1 Main St","city":"Perth","province":"","postal_code":"6000","country":"","primary":false}]} => c1 addresses:a1""",
			"""PATCH /api/v4/contacts c1 {"company":{"id":"c2"},"title":"Director"} => c1""",
			"""PATCH /api/v4/contacts c1 {"custom_field_values":[{"custom_field":{"id":"f1"},"value":"Web"}]} => c1 custom_field_values:v1""",
			"""PATCH /api/v4/contacts c1 {"email_addresses":[{"name":"Home","address":"cy@dow.test","default_email":true}]} => c1 email_addresses:e1""",
			"""PATCH /api/v4/contacts c1 {"instant_messengers":[{"name":"Skype","address":"cydow"}]} => c1 instant_messengers:s1""",
			"""PATCH /api/v4/contacts c1 {"phone_numbers":[{"name":"Mobile","number":"555-0101","default_number":false}]} => c1 phone_numbers:t1""",
			"""PATCH /api/v4/contacts c1 {"tags":[{"id":"tg2"}]} => c1 tags:tg2""",
			"""PATCH /api/v4/contacts c1 {"web_sites":[{"name":"Work","address":"cy.test","default_web_site":false}]} => c1 web_sites:w1""",
			"""PATCH /api/v4/contacts c2 {"addresses":[{"name":"Work","street":"9 High St","city":"Perth","province":"","postal_code":"6001","country":"","primary":false}]} => c2 addresses:a2""",
			"""PATCH /api/v4/contacts c2 {"custom_field_values":[{"custom_field":{"id":"f1"},"value":"Ad"}]} => c2 custom_field_values:v2""",
			"""PATCH /api/v4/contacts c2 {"email_addresses":[{"name":"Work","address":"info@dow.test","default_email":false}]} => c2 email_addresses:e2""",
			"""PATCH /api/v4/contacts c2 {"instant_messengers":[{"name":"Skype","address":"dowltd"}]} => c2 instant_messengers:s2""",
			"""PATCH /api/v4/contacts c2 {"phone_numbers":[{"name":"Work","number":"555-0102","default_number":false}]} => c2 phone_numbers:t2""",
			"""PATCH /api/v4/contacts c2 {"tags":[{"id":"tg1"}]} => c2 tags:tg1""",
			"""PATCH /api/v4/contacts c2 {"web_sites":[{"name":"Work","address":"dow.test","default_web_site":false}]} => c2 web_sites:w2""",
			"""PATCH /api/v4/contacts c3 {"company":{"id":"c2"},"title":"Clerk"} => c3""",
			"""PATCH /api/v4/custom_field_sets g1 {"custom_field_ids":[{"id":"f1"}]} => g1 custom_field_ids:f1""",
			"""PATCH /api/v4/custom_field_sets g2 {"custom_field_ids":[{"id":"f2"}]} => g2 custom_field_ids:f2""",
			"""PATCH /api/v4/custom_fields f3 {"picklist_options":[{"option":"Print"}]} => f3 picklist_options:o2""",
			"""PATCH /api/v4/custom_fields f3 {"picklist_options":[{"option":"Web"}]} => f3 picklist_options:o1""",
			"""PATCH /api/v4/documents df1 {"author":"Ann Lee"} => df1""",
			"""PATCH /api/v4/documents df1 {"communication_id":"co1"} => df1""",
			"""PATCH /api/v4/documents df1 {"document_category":{"id":"dc2"},"author":"System","fully_uploaded":true,"uuid":"df1 upload"} => df1""",
			"""PATCH /api/v4/documents df2 {"author":"Bo Ray"} => df2""",
			"""PATCH /api/v4/documents df2 {"author":"System","fully_uploaded":true,"uuid":"df2 upload"} => df2""",
			"""PATCH /api/v4/documents df2 {"communication_id":"co2"} => df2""",
			"""PATCH /api/v4/folders fo1 {"document_category":{"id":"dc1"}} => fo1""",
			"""PATCH /api/v4/matters m1 {"custom_field_values":[{"custom_field":{"id":"f2"},"value":"Perth"}]} => m1 custom_field_values:v3""",
			"""PATCH /api/v4/matters m1 {"responsible_attorney":{"id":"u1"}} => m1""",
			"""PATCH /api/v4/matters m1 {"tags":[{"id":"tg1"}]} => m1 tags:tg1""",
			"""PATCH /api/v4/matters m2 {"custom_field_values":[{"custom_field":{"id":"f2"},"value":"Fremantle"}]} => m2 custom_field_values:v4""",
			"""PATCH /api/v4/matters m2 {"originating_attorney":{"id":"u2"}} => m2""",
			"""PATCH /api/v4/matters m2 {"tags":[{"id":"tg2"}]} => m2 tags:tg2""",
			"""PATCH /api/v4/tasks k1 {"assignee":{"id":"c1","type":"Contact"}} => k1""",
			"""PATCH /api/v4/tasks k1 {"assignees":[{"id":"u1"}]} => k1 assignees:u1""",
			"""PATCH /api/v4/tasks k1 {"matter":{"id":"m1"}} => k1""",
			"""PATCH /api/v4/tasks k1 {"task_type":{"id":"tc1"}} => k1""",
			"""PATCH /api/v4/tasks k2 {"assignee":{"id":"c3","type":"Contact"}} => k2""",
			"""PATCH /api/v4/tasks k2 {"assignees":[{"id":"u2"}]} => k2 assignees:u2""",
			"""PATCH /api/v4/tasks k2 {"matter":{"id":"m2"}} => k2""",
			"""PATCH /api/v4/tasks k2 {"task_type":{"id":"tc2"}} => k2""",
			"""POST /api/v4/activities {"activity_description":{"id":"tt1"},"matter":{"id":"m1"},"user":{"id":"u1"},"date":"2024-03-01T09:00:00+00:00","non_billable":false,"note":"Drafted lease","price":300.0,"quantity":7200,"type":"Time"} => ta1""",
			"""POST /api/v4/activities {"activity_description":{"id":"tt2"},"matter":{"id":"m2"},"user":{"id":"u2"},"date":"2024-03-01T09:00:00+00:00","non_billable":false,"note":"Searched title","price":200.0,"quantity":3600,"type":"Time"} => ta2""",
			"""POST /api/v4/activities {"expense_category":{"id":"et1"},"matter":{"id":"m1"},"user":{"id":"u1"},"date":"2024-03-01T09:00:00+00:00","non_billable":false,"note":"Stamps","price":12.0,"type":"Expense"} => ea1""",
			"""POST /api/v4/activities {"expense_category":{"id":"et2"},"matter":{"id":"m2"},"user":{"id":"u2"},"date":"2024-03-01T09:00:00+00:00","non_billable":false,"note":"Copies","price":3.0,"type":"Expense"} => ea2""",
			"""POST /api/v4/activities {"fixed_fee_category":{"id":"ft1"},"matter":{"id":"m1"},"user":{"id":"u1"},"date":"2024-03-01T09:00:00+00:00","non_billable":false,"note":"Lodgement","price":150.0,"type":"Fee"} => fa1""",
			"""POST /api/v4/activities {"fixed_fee_category":{"id":"ft2"},"matter":{"id":"m2"},"user":{"id":"u2"},"date":"2024-03-01T09:00:00+00:00","non_billable":false,"note":"Title search","price":80.0,"type":"Fee"} => fa2""",
			"""POST /api/v4/activity_descriptions {"name":"Drafting"} => tt1""",
			"""POST /api/v4/activity_descriptions {"name":"Research"} => tt2""",
			"""POST /api/v4/bank_accounts {"account_number":"111","currency":"USD","name":"Operating","type":"Operating"} => b1""",
			"""POST /api/v4/bank_accounts {"account_number":"222","currency":"USD","name":"Trust","type":"Trust"} => b2""",
			"""POST /api/v4/calendar_entries {"calendar_owner":{"id":"5"},"all_day":false,"description":"NoDescription","end_at":"2024-03-01T10:00:00+00:00","location":"Court 3","send_email_notification":false,"start_at":"2024-03-01T09:00:00+00:00","summary":"Hearing"} => ce1""",
			"""POST /api/v4/calendar_entries {"calendar_owner":{"id":"5"},"all_day":false,"description":"NoDescription","end_at":"2024-03-02T10:00:00+00:00","location":"","send_email_notification":false,"start_at":"2024-03-02T09:00:00+00:00","summary":"Meeting"} => ce2""",
			"""POST /api/v4/calendar_entry_event_types {"color":"#367B9C","name":"Court"} => cc1""",
			"""POST /api/v4/calendar_entry_event_types {"color":"#367B9C","name":"Meeting"} => cc2""",
			"""POST /api/v4/comments {"item":{"id":"df1"},"message":"Signed copy"} => n5""",
			"""POST /api/v4/comments {"item":{"id":"df2"},"message":"Expires 2030"} => n6""",
			"""POST /api/v4/comments {"item":{"id":"fo1"},"message":"Court copies"} => n7""",
			"""POST /api/v4/comments {"item":{"id":"fo2"},"message":"Certified"} => n8""",
			"""POST /api/v4/communications {"type":"EmailCommunication","subject":"Lease","body":"Please sign","received_at":"2024-03-01T09:00:00+00:00","senders":[],"receivers":[],"external_properties":[{"name":"MessageID","value":"D75FEF64AD2D193B2C9EB6914D2D3A26BB98E369"}]} => co1""",
			"""POST /api/v4/communications {"type":"PhoneCommunication","subject":"Call","body":"Rang back","received_at":"2024-03-01T09:00:00+00:00","senders":[],"receivers":[],"external_properties":[{"name":"MessageID","value":"0B0DE2212C9B8D0BD1398C4FC162EDF7BEAD72DA"}]} => co2""",
			"""POST /api/v4/contacts {"type":"Company","name":"Dow Ltd"} => c2""",
			"""POST /api/v4/contacts {"type":"Person","prefix":"","title":"","first_name":"Cy","middle_name":"","last_name":"Dow"} => c1""",
			"""POST /api/v4/contacts {"type":"Person","prefix":"","title":"","first_name":"Di","middle_name":"","last_name":"Roe"} => c3""",
			"""POST /api/v4/custom_field_sets {"parent_type":"Contact","name":"Intake","displayed":true,"custom_field_ids":[{"id":"f1"}]} => g1 custom_field_ids:f1""",
			"""POST /api/v4/custom_field_sets {"parent_type":"Matter","name":"Hearing","displayed":false,"custom_field_ids":[{"id":"f2"}]} => g2 custom_field_ids:f2""",
			"""POST /api/v4/custom_fields {"parent_type":"Contact","name":"Referral","field_type":"Text_Line","displayed":false,"required":false} => f1""",
			"""POST /api/v4/custom_fields {"parent_type":"Contact","name":"Source","field_type":"Picklist","displayed":false,"required":false,"picklist_options":[{"option":"TemporaryName1"},{"option":"TemporaryName2"}]} => f3""",
			"""POST /api/v4/custom_fields {"parent_type":"Matter","name":"Court","field_type":"Text_Line","displayed":false,"required":false} => f2""",
			"""POST /api/v4/damages {"matter_id":"m1","amount":1000.0,"description":"Pain","damage_type":"general"} => d1""",
			"""POST /api/v4/damages {"matter_id":"m2","amount":250.0,"description":"Wages","damage_type":"special"} => d2""",
			"""POST /api/v4/document_categories {"name":"Letters"} => dc2""",
			"""POST /api/v4/documents {"parent":{"id":"c1","type":"Contact"},"name":"passport.txt","multiparts":[{"part_number":1,"content_length":12}]} => df2""",
			"""POST /api/v4/documents {"parent":{"id":"fo1","type":"Folder"},"name":"lease.txt","multiparts":[{"part_number":1,"content_length":9}]} => df1""",
			"""POST /api/v4/expense_categories {"entry_type":"hard_cost","name":"Postage","rate":0.0} => et1""",
			"""POST /api/v4/expense_categories {"entry_type":"soft_cost","name":"Copies","rate":0.0} => et2""",
			"""POST /api/v4/fixed_fee_categories {"name":"Filing fee","amount":0.0} => ft1""",
			"""POST /api/v4/fixed_fee_categories {"name":"Search fee","amount":0.0} => ft2""",
			"""POST /api/v4/folders {"parent":{"id":"c1/","type":"Folder"},"name":"Identity"} => fo2""",
			"""POST /api/v4/folders {"parent":{"id":"m1/","type":"Folder"},"name":"Pleadings"} => fo1""",
			"""POST /api/v4/matters {"client":{"id":"c1"},"practice_area":{"id":"pa2"},"custom_number":"00001","description":"Lease dispute","display_number":"00001","status":"Open"} => m1""",
			"""POST /api/v4/matters {"client":{"id":"c2"},"practice_area":{"id":"pa1"},"custom_number":"00002","description":"Estate","display_number":"00002","status":"Closed","close_date":"1900-01-01T00:00:00+00:00"} => m2""",
			"""POST /api/v4/notes {"contact":{"id":"c1"},"type":"Contact","date":"2024-03-01T09:00:00+00:00","subject":"Called","detail":"Left a message","detail_text_type":"plain_text"} => n1""",
			"""POST /api/v4/notes {"contact":{"id":"c2"},"type":"Contact","date":"2024-03-01T09:00:00+00:00","subject":"Met","detail":"<p>Signed</p>","detail_text_type":"rich_text"} => n2""",
			"""POST /api/v4/notes {"matter":{"id":"m1"},"type":"Matter","date":"2024-03-01T09:00:00+00:00","subject":"Filed","detail":"Lodged","detail_text_type":"plain_text"} => n3""",
			"""POST /api/v4/notes {"matter":{"id":"m2"},"type":"Matter","date":"2024-03-01T09:00:00+00:00","subject":"Closed","detail":"Done","detail_text_type":"plain_text"} => n4""",
			"""POST /api/v4/practice_areas {"code":"LS","name":"Leases"} => pa2""",
			"""POST /api/v4/relationships {"contact":{"id":"c1"},"matter":{"id":"m2"},"description":"Executor"} => mc2""",
			"""POST /api/v4/relationships {"contact":{"id":"c3"},"matter":{"id":"m1"},"description":"Witness"} => mc1""",
			"""POST /api/v4/settings/text_snippets {"phrase":"As soon as possible","snippet":"asap","whole_word":false} => xu2""",
			"""POST /api/v4/settings/text_snippets {"phrase":"Thank you very much","snippet":"tyvm","whole_word":false} => xu1""",
			"""POST /api/v4/task_types {"name":"Filing"} => tc1""",
			"""POST /api/v4/task_types {"name":"Review"} => tc2""",
			"""POST /api/v4/tasks {"assignee":{"id":"u1","type":"User"},"description":"","description_text_type":"plain_text","due_at":"2024-03-01T09:00:00+00:00","name":"Close estate","notify_completion":false,"status":"Complete"} => k2""",
			"""POST /api/v4/tasks {"assignee":{"id":"u1","type":"User"},"description":"","description_text_type":"plain_text","due_at":"2024-03-01T09:00:00+00:00","name":"File lease","notify_completion":false,"status":"Pending"} => k1"""], Sent.Order(StringComparer.Ordinal));
		// A record is named only after the write that made it.
		var Made = Sent.Select((x, i) => (Record: x[(x.LastIndexOf("=> ") + 3)..].Split(' ')[0], Index: i)).Where(x => Sent[x.Index].StartsWith("POST")).ToDictionary(x => x.Record, x => x.Index);
		// Made maps each record to the position of the POST that answered it. This check flags any
		// write that names a record, either quoted in its body or as the target after the path,
		// before that record's POST. For example, PATCH contacts c1 with company c2 must come
		// after the POST that returned c2. Names such as "c1/" appear in no POST, get -1 and are
		// never flagged.
		Assert.Empty(Sent.SelectMany((x, i) => Names.Values.Where(y => x[..x.LastIndexOf("=> ")].Contains($"\"{y}\"") || x.Contains($" {y} {{")).Where(y => Made.GetValueOrDefault(y, -1) > i).Select(y => $"{y} named by {x}")));
		// Each upload key's second path segment is looked up in Names and must resolve to its
		// document. The stored bytes are decoded as UTF-8 and must equal the content seeded on its
		// version. "the lease" is 9 bytes, matching the content_length 9 in the lease document's
		// POST, and "the passport" is 12. The strict indexer throws if an upload cannot be named.
		Assert.Equal([("/df1/1", "the lease"), ("/df2/1", "the passport")], Service.Uploaded.Select(x => ($"/{Names[x.Key.Split('/')[1]]}/1", System.Text.Encoding.UTF8.GetString(x.Value))).Order());
		// Links written into another record instead of getting their own. Each link's result must
		// name that record: for example, tm1 holds tg1 through the preset 501, and r1 holds c1,
		// the contact whose PATCH carried the company. An unmapped result becomes null and fails
		// the comparison.
		List<Frame> Links = [
			.. await Read<ContactRelatedEntityPacket>(Check), .. await Read<CustomFieldCategoryParticipatingEntityPacket>(Check), .. (await Read<MatterParticipatingEntityPacket>(Check)).Where(x => x.Id.StartsWith("mu")),
			.. await Read<TaskEntryRelatedEntityPacket>(Check), .. await Read<TaskEntryCategoryParticipatingEntityPacket>(Check), .. await Read<TaskEntryAssignedToEntityPacket>(Check),
			.. await Read<CalendarEntryRelatedEntityPacket>(Check), .. await Read<CalendarEntryCategoryParticipatingEntityPacket>(Check), .. await Read<CalendarEntryParticipatingEntityPacket>(Check),
			.. await Read<CommunicationRelatedEntityPacket>(Check), .. await Read<CommunicationParticipatingEntityPacket>(Check), .. await Read<CommunicationRelatedDocumentFilePacket>(Check),
			.. (await Read<CustomFieldValuePacket>(Check)).Where(x => x.Id is "v5" or "v6"), .. await Read<TagRelatedEntityPacket>(Check)];
		// Each link stored the record it was written into.
		Assert.Equal([
			("r1", "c1"), ("r2", "c3"), ("gf1", "g1"), ("gf2", "g2"), ("mu1", "m1"), ("mu2", "m2"), ("km1", "k1"), ("km2", "k2"), ("kc1", "k1"), ("kc2", "k2"),
			("kn1", "c1"), ("kn2", "c3"), ("ku1", "u1"), ("ku2", "u2"), ("cm1", "ce1"), ("cm2", "ce2"), ("ck1", "ce1"), ("ck2", "ce2"), ("cp1", "ce1"), ("cp2", "ce2"),
			("cu1", "ce1"), ("cu2", "ce2"), ("om1", "co1"), ("om2", "co2"), ("op1", "co1"), ("op2", "co2"), ("ou1", "co1"), ("ou2", "co2"), ("od1", "df1"), ("od2", "df2"),
			("v5", "df1"), ("v6", "df2"), ("tm1", "tg1"), ("tm2", "tg2"), ("tn1", "tg2"), ("tn2", "tg1")], Links.Select(x => (x.Id, Names.GetValueOrDefault(x.Result.Id))));
		// The activity tags are the site's activity description and expense category of their names.
		Assert.Equal([("at1", "[61]", null), ("at2", null, "[62]")], (await Read<ActivityTagPacket>(Check)).Select(x => JsonNode.Parse(x.Result.Id)!)
			.Select((x, i) => ($"at{i + 1}", x["ActivityDescriptions"]?["Values"]?.ToJsonString(), x["ExpenseCategories"]?["Values"]?.ToJsonString())));
		// The user whose e-mail the site keeps in other letter case is found; only the user whose
		// e-mail the site does not know failed.
		Assert.Equal("3", Records.Single(x => x.Id == "u4").Result.Id);
		// Records and links are both searched, so a failed link would also show up here. The
		// expected message is the stored error subject verbatim, so a change to its wording must
		// be made here too.
		Assert.Equal([("u3", "Input.Final.Email Value \"gone@firm.test\" Maybe More Than One Match.")], Records.Concat(Links).Where(x => x.Error.Subject.IsNotBlank()).Select(x => (x.Id, x.Error.Subject)));
	}
}
