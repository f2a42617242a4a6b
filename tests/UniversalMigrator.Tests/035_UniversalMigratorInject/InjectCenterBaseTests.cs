/*
 * Seeds a test store with two records of each kind and runs the injector, with every agent
 * included, against an in-memory service that holds object definitions, JSON field layouts and two
 * existing users. Each posted form is turned into a definition, an id and a field map. The
 * ordering assertions check which definitions are saved in each phase, and the id assertions tie
 * each stored record's result id to the save that produced it. The store is shared by the seeding
 * context, the engine run and the results context, and is disposed with the test class.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.CenterBase;
using UniversalMigrator.Tests.Folder;
using CenterOptions = UniversalMigrator.Inject.CenterBase.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Inject.CenterBase;

/// <summary>
/// The injector against an in-memory service: the store's records saved as instances of the
/// service's object definitions, each linked by the ids the service gave the records it links to.
/// </summary>
public sealed class InjectCenterBaseTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new class instance for each test and disposes it afterward, so every test
	/// gets its own store.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// A fixed UTC midnight keeps due dates and activity dates the same on every run and on every
	/// machine's time zone.
	/// </summary>
	private static readonly DateTimeOffset Day = new(2024, 3, 1, 0, 0, 0, TimeSpan.Zero);

	[Fact]
	public async Task Inject_Everything()
	{
		// The seeding context is closed before the run, so nothing it tracks is shared with the
		// engine or with the results context opened later.
		using (var Context = Store.Connect())
		{
			// Each record is the Original of a Frame, and Create() is called on every frame before
			// it is added. Ids need only be unique within a kind: "pa1" names both a postal
			// address and a practice area, and the invoice links reuse "i1" and "i2". The result
			// lookup below therefore keys by type name as well as id.
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c2", Kind = ContactPacketKind.Organization, FullName = "Acme Inc" } }.Create(),
				new Frame<EmailAddressPacket> { Original = new() { Id = "em1", Value = "ann@lee.test", Parent = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<EmailAddressPacket> { Original = new() { Id = "em2", Value = "info@acme.test", Parent = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<PhoneAddressPacket> { Original = new() { Id = "ph1", PhoneNumber = "555-0100", Parent = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<PhoneAddressPacket> { Original = new() { Id = "ph2", PhoneNumber = "555-0200", Parent = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<WebAddressPacket> { Original = new() { Id = "w1", Value = "lee.test", Parent = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<WebAddressPacket> { Original = new() { Id = "w2", Value = "acme.test", Parent = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<PostalAddressPacket> { Original = new() { Id = "pa1", Street1 = "1 Main St", City = "Austin", Parent = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<PostalAddressPacket> { Original = new() { Id = "pa2", Street1 = "2 Elm St", City = "Dallas", Parent = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "pa1", Subject = "Family" } }.Create(),
				new Frame<PracticeAreaPacket> { Original = new() { Id = "pa2", Subject = "Estates" } }.Create(),
				new Frame<DocumentCategoryPacket> { Original = new() { Id = "dc1", Subject = "Pleadings" } }.Create(),
				new Frame<DocumentCategoryPacket> { Original = new() { Id = "dc2", Subject = "Letters" } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u1", Status = PacketStatus.Active, Email = "sam@firm.test", FirstName = "Sam", LastName = "Poe" } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u2", Status = PacketStatus.Active, Email = "tia@firm.test", FirstName = "Tia", LastName = "Roe" } }.Create(),
				new Frame<UserCategoryPacket> { Original = new() { Id = "ug1", Subject = "Attorneys" } }.Create(),
				new Frame<UserCategoryPacket> { Original = new() { Id = "ug2", Subject = "Staff" } }.Create(),
				new Frame<TaskEntryPacket> { Original = new() { Id = "t1", Subject = "File the claim", Due = { At = Day } } }.Create(),
				new Frame<TaskEntryPacket> { Original = new() { Id = "t2", Subject = "Sign the lease", Stage = TaskEntryPacketStage.Completed } }.Create(),
				// The second matter has no practice area.
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease dispute", ClientContact = { Id = "c1" }, PracticeArea = { Id = "pa1" } } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m2", Subject = "Acme estate", ClientContact = { Id = "c2" } } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n1", Subject = "Call", Parent = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n2", Subject = "Visit", Parent = PolymorphicIds.From("c2", MigrationDbContextTables.ContactPacket) } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n3", Subject = "Hearing", Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<NotePacket> { Original = new() { Id = "n4", Subject = "Closing", Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<ArInvoicePacket> { Original = new() { Id = "i1", ReferenceCode = "INV-1", Due = { At = Day } } }.Create(),
				new Frame<ArInvoicePacket> { Original = new() { Id = "i2", ReferenceCode = "INV-2", Due = { At = Day } } }.Create(),
				new Frame<ArInvoiceRelatedEntityPacket> { Original = new() { Id = "i1", ArInvoice = { Id = "i1" }, RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<ArInvoiceRelatedEntityPacket> { Original = new() { Id = "i2", ArInvoice = { Id = "i2" }, RelatedTo = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "p1", Matter = { Id = "m1" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u1", Role = "Attorney" } } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "p2", Matter = { Id = "m2" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u2", Role = "Paralegal" } } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "p3", Matter = { Id = "m1" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c2", Role = "Opponent" } } }.Create(),
				new Frame<MatterParticipatingEntityPacket> { Original = new() { Id = "p4", Matter = { Id = "m2" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c1", Role = "Witness" } } }.Create(),
				// The second time entry is on no invoice.
				new Frame<TimeActivityPacket> { Original = new() { Id = "ta1", Description = "Drafting", Date = Day, Duration = TimeSpan.FromHours(2), HourlyRate = 200, Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket), User = { Id = "u1" }, ArInvoice = { Id = "i1" } } }.Create(),
				new Frame<TimeActivityPacket> { Original = new() { Id = "ta2", Description = "Call", Date = Day, Duration = TimeSpan.FromHours(1), HourlyRate = 100, Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket), User = { Id = "u2" } } }.Create(),
				new Frame<ExpenseActivityPacket> { Original = new() { Id = "ea1", Description = "Copies", Date = Day, Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket), User = { Id = "u1" }, ArInvoice = { Id = "i1" } } }.Create(),
				new Frame<ExpenseActivityPacket> { Original = new() { Id = "ea2", Description = "Courier", Date = Day, Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket), User = { Id = "u2" } } }.Create(),
				new Frame<FeeActivityPacket> { Original = new() { Id = "fa1", Description = "Filing fee", Date = Day, Parent = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket), User = { Id = "u1" }, ArInvoice = { Id = "i1" } } }.Create(),
				new Frame<FeeActivityPacket> { Original = new() { Id = "fa2", Description = "Flat fee", Date = Day, Parent = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket), User = { Id = "u2" } } }.Create(),
				new Frame<TaskEntryRelatedEntityPacket> { Original = new() { Id = "t1", TaskEntry = { Id = "t1" }, RelatedTo = PolymorphicIds.From("m1", MigrationDbContextTables.MatterPacket) } }.Create(),
				new Frame<TaskEntryRelatedEntityPacket> { Original = new() { Id = "t2", TaskEntry = { Id = "t2" }, RelatedTo = PolymorphicIds.From("m2", MigrationDbContextTables.MatterPacket) } }.Create());
			// The run reads these records from the store, so they must be committed before it
			// starts.
			await Context.SaveChangesAsync();
		}
		// Definitions map definition ids to names, and Fields gives the JSON field layout per
		// definition. A Lookup field names the definition it points to by LookupType; for example,
		// the matter's f-client has LookupType 3, the contact definition. The postal address
		// layout (53) supplies the child fields of a contact's Postal field. Several definitions,
		// such as 1010, 1014 and 1020, have no layout at all.
		var Service = new CenterService
		{
			Definitions =
			{
				[1] = "User", [2] = "EventEntry", [3] = "Contact", [14] = "Note", [30] = "Invoice", [1001] = "Matter", [1010] = "Practice Area", [1014] = "Document Code",
				[1020] = "User Category", [1039] = "Participating Contact", [1050] = "Billing Entry", [1051] = "Billing Code", [53] = "Postal Address",
			},
			Fields =
			{
				[1] = """[{"FieldId":"f-email","ObjectType":1,"Label":"Work Email","DataType":"Text"}]""",
				[53] = """[{"FieldId":"p-street","ItemType":1027,"ObjectType":53,"Label":"Address1","DataType":"Text"},{"FieldId":"p-city","ItemType":1030,"ObjectType":53,"Label":"City","DataType":"Text"}]""",
				[3] = """
					[{"FieldId":"f-first","ItemType":1000389,"ObjectType":3,"Label":"First Name","DataType":"Text"},
					{"FieldId":"f-last","ItemType":1000390,"ObjectType":3,"Label":"Last Name","DataType":"Text"},
					{"FieldId":"f-type","ItemType":1001807,"ObjectType":3,"Label":"Category","DataType":"SingleSelect","DropDownValues":[{"Key":"P","Value":"Person"},{"Key":"C","Value":"Company"}]},
					{"FieldId":"f-email","ObjectType":3,"Label":"Work Email","DataType":"Email"},{"FieldId":"f-phone","ObjectType":3,"Label":"Work Phone","DataType":"Phone"},
					{"FieldId":"f-web","ObjectType":3,"Label":"Website","DataType":"Web"},{"FieldId":"f-address","ObjectType":3,"Label":"Work Address","DataType":"Postal"}]
					""",
				[1001] = """
					[{"FieldId":"f-title","ItemType":1026,"ObjectType":1001,"Label":"Title","DataType":"Text"},
					{"FieldId":"f-client","ItemType":1000022,"ObjectType":1001,"Label":"Client Contact ID","DataType":"Lookup","LookupType":3}]
					""",
				[2] = """[{"FieldId":"f-matter","ItemType":1000066,"ObjectType":2,"Label":"Matter ID","DataType":"Lookup","LookupType":1001}]""",
				[14] = """
					[{"FieldId":"f-contact","ItemType":1001427,"ObjectType":14,"Label":"Contact","DataType":"Lookup","LookupType":3},
					{"FieldId":"f-matter","ItemType":1000902,"ObjectType":14,"Label":"Matter","DataType":"Lookup","LookupType":1001}]
					""",
				[30] = """
					[{"FieldId":"f-client","ItemType":3004,"ObjectType":30,"Label":"Client","DataType":"Lookup","LookupType":3},
					{"FieldId":"f-matter","ItemType":100151,"ObjectType":30,"Label":"Matter ID","DataType":"Lookup","LookupType":1001}]
					""",
				[1039] = """[{"FieldId":"f-matter","ItemType":9001,"ObjectType":1039,"Label":"Matter","DataType":"Lookup","LookupType":1001}]""",
				[1050] = """
					[{"FieldId":"f-bill","ItemType":9002,"ObjectType":1050,"Label":"Bill","DataType":"Lookup","LookupType":30},
					{"FieldId":"f-matter","ItemType":9003,"ObjectType":1050,"Label":"Matter","DataType":"Lookup","LookupType":1001},
					{"FieldId":"f-user","ItemType":9004,"ObjectType":1050,"Label":"User","DataType":"Lookup","LookupType":1}]
					""",
			},
			// The users are there already: each is found by its e-mail address.
			Instances =
			{
				[1] = """[{"ObjectId":"U7","ObjectType":1,"Fields":[{"FieldId":"f-email","DataValue":"sam@firm.test"}]},{"ObjectId":"U8","ObjectType":1,"Fields":[{"FieldId":"f-email","DataValue":"tia@firm.test"}]}]""",
			},
		};

		// The in-memory service is the run's only API client, and inserting is enabled. The run
		// finishes before any save is inspected.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new CenterOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new CenterClient(Service)] },
			Data_Insert = new() { Enabled = true },
		}), Store, new RunLog());

		// Each save posts its definition, the instance it updates (if any) and its field values as
		// numbered key/value pairs; a new instance's id is its definition and its place in the
		// saves. The agents of a phase save side by side, the phases one after another.
		var Saves = Service.Saved.Select((Form, Index) => (
			Definition: long.Parse(Form.First(x => x.Key == "objectDefinitionId").Value),
			Id: Form.FirstOrDefault(x => x.Key == "objectInstanceId").Value ?? $"{Form.First(x => x.Key == "objectDefinitionId").Value}-{Index + 1}",
			Fields: Form.Where(x => x.Key.EndsWith("].Key")).Select(x => x.Value).Zip(Form.Where(x => x.Key.EndsWith("].Value")).Select(x => x.Value)).ToDictionary())).ToList();
		// A save with no objectInstanceId gets a made-up id, its definition joined to its
		// one-based place in Service.Saved; for example, the fourth save with definition 3 becomes
		// "3-4". Keys and values are paired by Zip, so they must be posted in the same order. The
		// first ten saves are sorted because agents in a phase save side by side: tasks, contacts,
		// practice areas, document codes and user categories. No definition 1 appears, since both
		// users were found.
		Assert.Equal([2, 2, 3, 3, 1010, 1010, 1014, 1014, 1020, 1020], Saves[..10].Select(x => x.Definition).Order());
		// The two matters form a phase of their own, after the contacts whose ids their client
		// lookups carry. Both saves have definition 1001, so the slice needs no sorting.
		Assert.Equal([1001, 1001], Saves[10..12].Select(x => x.Definition));
		// Eight saves: four notes, two invoices and two participating contacts. The two
		// participants that are users produce no save, which is why only two 1039 saves appear.
		Assert.Equal([14, 14, 14, 14, 30, 30, 1039, 1039], Saves[12..20].Select(x => x.Definition).Order());
		// Two task saves, which carry the objectInstanceId of the tasks created in the first
		// phase, and six billing entries: two time, two expense and two fee.
		Assert.Equal([2, 2, 1050, 1050, 1050, 1050, 1050, 1050], Saves[20..].Select(x => x.Definition).Order());
		// 10 + 2 + 8 + 8 = 28, so no save falls outside the slices checked above.
		Assert.Equal(28, Saves.Count);

		// A new context reads what the run wrote back to the store, rather than anything cached
		// while seeding.
		using var Results = Store.Connect();
		// Ids maps "TypeName:sourceId" to the result id the run stored, for example
		// "ContactPacket:c1" to the id of that contact's save.
		var Ids = new Dictionary<string, string>();
		// Every frame of the kind is recorded, including those without a save of their own, such
		// as the users whose ids were found.
		void Add<T>(IEnumerable<Frame<T>> Frames) where T : Packet, new() { foreach (var Frame in Frames) Ids[$"{typeof(T).Name}:{Frame.Id}"] = Frame.Result.Id; }
		// Postal, e-mail, phone, web, participant and related-entity records are not added here,
		// so the comparison of all ids below covers only kinds that map to their own instance.
		Add(await Results.DbSet<ContactPacket>().ToListAsync());
		Add(await Results.DbSet<MatterPacket>().ToListAsync());
		Add(await Results.DbSet<UserPacket>().ToListAsync());
		Add(await Results.DbSet<ArInvoicePacket>().ToListAsync());
		Add(await Results.DbSet<TaskEntryPacket>().ToListAsync());
		Add(await Results.DbSet<NotePacket>().ToListAsync());
		Add(await Results.DbSet<TimeActivityPacket>().ToListAsync());
		Add(await Results.DbSet<FeeActivityPacket>().ToListAsync());
		Add(await Results.DbSet<ExpenseActivityPacket>().ToListAsync());
		Add(await Results.DbSet<PracticeAreaPacket>().ToListAsync());
		Add(await Results.DbSet<DocumentCategoryPacket>().ToListAsync());
		Add(await Results.DbSet<UserCategoryPacket>().ToListAsync());
		// These helpers use the dictionary indexer, so a record that never got into Ids makes the
		// test throw KeyNotFoundException rather than compare a null.
		string Contact(string Id) => Ids[$"{nameof(ContactPacket)}:{Id}"];
		string Matter(string Id) => Ids[$"{nameof(MatterPacket)}:{Id}"];
		string Invoice(string Id) => Ids[$"{nameof(ArInvoicePacket)}:{Id}"];
		string Task(string Id) => Ids[$"{nameof(TaskEntryPacket)}:{Id}"];
		// The users were found, not saved.
		Assert.Equal(["U7", "U8"], new[] { Ids[$"{nameof(UserPacket)}:u1"], Ids[$"{nameof(UserPacket)}:u2"] });
		// Every other record took the id of its own save.
		Assert.Equal(Saves[..20].Concat(Saves[20..].Where(x => x.Definition == 1050)).Where(x => x.Definition != 1039).Select(x => x.Id).Order(), Ids.Where(x => x.Key.StartsWith(nameof(UserPacket)) == false).Select(x => x.Value).Order());
		// MatterParticipatingEntityPacket is not in Ids, so participants are checked here instead.
		// The 1039 saves must match exactly the result ids of the participants whose type is
		// ContactPacket.
		Assert.Equal(Saves.Where(x => x.Definition == 1039).Select(x => x.Id).Order(), (await Results.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket).Select(x => x.Result.Id).Order());

		// The contacts and matters with their fields; each matter names its client by the id the
		// service gave the contact, and has no practice area where the store has none.
		var Contacts = Saves.Where(x => x.Definition == 3).ToDictionary(x => x.Id);
		// A person's Category holds the drop-down key "P", not its value "Person". The next
		// assertion finds a postal child value by the one key that holds both the address field id
		// and the child field id.
		Assert.Equal(("Ann", "Lee", "P"), (Contacts[Contact("c1")].Fields["f-first"], Contacts[Contact("c1")].Fields["f-last"], Contacts[Contact("c1")].Fields["f-type"]));
		// Each contact's addresses go in the fields of their kinds; a postal address in the child
		// fields of its address field.
		Assert.Equal([("ann@lee.test", "555-0100", "lee.test", "Austin"), ("info@acme.test", "555-0200", "acme.test", "Dallas")],
			new[] { Contact("c1"), Contact("c2") }.Select(x => Contacts[x].Fields).Select(x => (x["f-email"], x["f-phone"], x["f-web"], x.Single(y => y.Key.Contains("f-address") && y.Key.Contains("p-city")).Value)));
		// Tuples sort by title first, so "Acme estate" comes before "Lease dispute". The matter
		// layout has no practice-area field, so m2's missing practice area shows only as nothing
		// extra being posted.
		Assert.Equal([("Acme estate", Contact("c2")), ("Lease dispute", Contact("c1"))], Saves.Where(x => x.Definition == 1001).Select(x => (x.Fields["f-title"], x.Fields["f-client"])).Order());
		// The matters' result ids are exactly the ids of the two 1001 saves, so the client and
		// matter ids used in the other assertions come from the same source.
		Assert.Equal(new[] { Matter("m1"), Matter("m2") }.Order(), Saves.Where(x => x.Definition == 1001).Select(x => x.Id).Order());
		// Notes on their contacts and matters; invoices on their matters and the matters' clients;
		// participating contacts on their matters.
		Assert.Equal(new[] { ("f-contact", Contact("c1")), ("f-contact", Contact("c2")), ("f-matter", Matter("m1")), ("f-matter", Matter("m2")) }.Order(),
			Saves.Where(x => x.Definition == 14).SelectMany(x => x.Fields.Where(y => y.Value != "")).Select(x => (x.Key, x.Value)).Order());
		// The store gives invoices no client; f-client is the client of the matter the invoice
		// relates to. For example, i1 relates to m1, whose client is c1.
		Assert.Equal(new[] { (Contact("c1"), Matter("m1")), (Contact("c2"), Matter("m2")) }.Order(), Saves.Where(x => x.Definition == 30).Select(x => (x.Fields["f-client"], x.Fields["f-matter"])).Order());
		// Only the contact participants appear; each names its matter by the id from the matter's
		// own save.
		Assert.Equal(new[] { Matter("m1"), Matter("m2") }.Order(), Saves.Where(x => x.Definition == 1039).Select(x => x.Fields["f-matter"]).Order());
		// The time, expense and fee entries on their matters, users and invoices (an entry on no
		// invoice names none); the tasks updated with their matters.
		Assert.Equal(new[] { (Matter("m1"), "U7", Invoice("i1")), (Matter("m1"), "U7", Invoice("i1")), (Matter("m1"), "U7", Invoice("i1")), (Matter("m2"), "U8", ""), (Matter("m2"), "U8", ""), (Matter("m2"), "U8", "") }.Order(),
			Saves.Where(x => x.Definition == 1050).Select(x => (x.Fields["f-matter"], x.Fields["f-user"], x.Fields.GetValueOrDefault("f-bill", ""))).Order());
		// Only saves from index 20 on are used, because the first phase also has definition 2
		// saves, the creates. Here the Id is the posted objectInstanceId, which must equal the
		// task's result id from that first phase.
		Assert.Equal(new[] { (Task("t1"), Matter("m1")), (Task("t2"), Matter("m2")) }.Order(), Saves[20..].Where(x => x.Definition == 2).Select(x => (x.Id, x.Fields["f-matter"])).Order());
	}
}
