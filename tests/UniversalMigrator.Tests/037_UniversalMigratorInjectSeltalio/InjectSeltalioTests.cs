/*
 * Seeds the store with users, categories, custom field definitions and values, contacts, matters,
 * notes, participants, calendar entries, e-mails, tasks, their links, invoices and activities. It
 * then runs the injector against an in-memory service and checks every write. Each write becomes a
 * table, an id, an update flag and a field map: table assertions fix what falls in each phase, and
 * later assertions tie stored result ids and link fields to those writes. Rows already in the
 * service, one user and one case type, are found rather than created. A participant whose role is
 * missing from the role picklist ends with an error.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.Seltalio;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Inject.Seltalio;

namespace UniversalMigrator.Tests.Inject.Seltalio;

/// <summary>
/// The Seltalio injector against an in-memory service: the store's records created (or found) as
/// the service's records, each naming the records it links to by the ids the service gave them.
/// </summary>
public sealed class InjectSeltalioTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own store, which is disposed after the test.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// A fixed UTC time makes the one-hour calendar entries span the same From and Till on every
	/// run.
	/// </summary>
	private static readonly DateTimeOffset Day = new(2024, 3, 1, 9, 0, 0, TimeSpan.Zero);

	/// <summary>
	/// Wraps a packet as the Original of a new frame and calls Create, which every seeded record
	/// goes through before it is added.
	/// </summary>
	private static Frame<T> F<T>(T Packet) where T : Packet, new() => new Frame<T> { Original = Packet }.Create();

	/// <summary>
	/// Builds a polymorphic reference to a contact by its source id, used for Parent and RelatedTo
	/// links.
	/// </summary>
	private static PolymorphicId Contact(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket);

	/// <summary>
	/// Same as the contact helper, but the reference points into the matter table.
	/// </summary>
	private static PolymorphicId Matter(string Id) => PolymorphicIds.From(Id, MigrationDbContextTables.MatterPacket);

	[Fact]
	public async Task Inject_Everything()
	{
		using (var Context = Store.Connect())
		{
			// Ids need only be unique within a kind; "i1" is both an invoice and its related
			// entity. u1's e-mail matches the user already in the service, while u2's does not.
			// The custom field definitions' Subjects, Referral__c on contacts and Court__c on
			// matters, are the columns the updates below carry.
			Context.AddRange(
				F(new UserPacket { Id = "u1", Email = "ann@firm.test", FirstName = "Ann", LastName = "Lee" }),
				F(new UserPacket { Id = "u2", Email = "bob@firm.test", FirstName = "Bob", LastName = "Ray" }),
				F(new PracticeAreaPacket { Id = "pa1", Subject = "Family" }),
				F(new PracticeAreaPacket { Id = "pa2", Subject = "Estates" }),
				F(new NoteCategoryPacket { Id = "nc1", Subject = "Call" }),
				F(new NoteCategoryPacket { Id = "nc2", Subject = "Meeting" }),
				F(new CalendarEntryCategoryPacket { Id = "cc1", Subject = "Hearing" }),
				F(new CalendarEntryCategoryPacket { Id = "cc2", Subject = "Deadline" }),
				F(new CustomFieldDefinitionPacket { Id = "cf1", Subject = "Referral__c", Parent = { Type = MigrationDbContextTables.ContactPacket }, Kind = CustomFieldDefinitionPacketKind.TextLine }),
				F(new CustomFieldDefinitionPacket { Id = "cf2", Subject = "Court__c", Parent = { Type = MigrationDbContextTables.MatterPacket }, Kind = CustomFieldDefinitionPacketKind.TextLine }),
				F(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Bob", LastName = "Roe" }),
				F(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Organization, FullName = "Acme Inc" }),
				F(new EmailAddressPacket { Id = "em1", Value = "bob@roe.test", Parent = Contact("c1") }),
				F(new PhoneAddressPacket { Id = "ph1", PhoneNumber = "555-0100", Kind = PhoneAddressPacketKind.Phone, Location = AddressPacketLocation.Work, Parent = Contact("c2") }),
				// The second matter has no practice area.
				F(new MatterPacket { Id = "m1", ReferenceCode = "Roe v. Smith", Status = PacketStatus.Closed, ClientContact = { Id = "c1" }, PracticeArea = { Id = "pa1" } }),
				F(new MatterPacket { Id = "m2", ReferenceCode = "Acme estate", ClientContact = { Id = "c2" } }),
				F(new CustomFieldValuePacket { Id = "v1", CustomFieldDefinition = { Id = "cf1" }, Value = "Web", Parent = Contact("c1") }),
				F(new CustomFieldValuePacket { Id = "v2", CustomFieldDefinition = { Id = "cf1" }, Value = "Friend", Parent = Contact("c2") }),
				F(new CustomFieldValuePacket { Id = "v3", CustomFieldDefinition = { Id = "cf2" }, Value = "County", Parent = Matter("m1") }),
				F(new CustomFieldValuePacket { Id = "v4", CustomFieldDefinition = { Id = "cf2" }, Value = "District", Parent = Matter("m2") }),
				F(new NotePacket { Id = "n1", Subject = "Called", Parent = Contact("c1") }),
				F(new NotePacket { Id = "n2", Subject = "Visited", Parent = Contact("c2") }),
				// A matter note written by a user is owned by that user as the service knows them.
				F(new NotePacket { Id = "n3", Subject = "Hearing set", Parent = Matter("m1"), Created = { By = { Id = "u2" } } }),
				F(new NotePacket { Id = "n4", Subject = "Closing", Parent = Matter("m2") }),
				// The second matter's witness is a role the service's role list does not have.
				F(new MatterParticipatingEntityPacket { Id = "p1", Matter = { Id = "m1" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c2", Role = "Opponent" } }),
				F(new MatterParticipatingEntityPacket { Id = "p2", Matter = { Id = "m2" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c1", Role = "Witness" } }),
				F(new MatterParticipatingEntityPacket { Id = "p3", Matter = { Id = "m1" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u1", Role = "ResponsibleAttorney" } }),
				F(new MatterParticipatingEntityPacket { Id = "p4", Matter = { Id = "m2" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u2", Role = "ResponsibleAttorney" } }),
				F(new CalendarEntryPacket { Id = "e1", Subject = "Trial", Date = { From = Day, Till = Day.AddHours(1) } }),
				F(new CalendarEntryPacket { Id = "e2", Subject = "Kickoff", Date = { From = Day, Till = Day.AddHours(1) } }),
				F(new CommunicationPacket { Id = "k1", Subject = "Offer", Date = { From = Day } }),
				F(new CommunicationPacket { Id = "k2", Subject = "Reply", Date = { From = Day } }),
				F(new TaskEntryPacket { Id = "t1", Subject = "File the claim", Due = { At = Day } }),
				F(new TaskEntryPacket { Id = "t2", Subject = "Sign the lease", Due = { At = Day } }),
				F(new CalendarEntryParticipatingEntityPacket { Id = "ep1", CalendarEntry = { Id = "e1" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c1" } }),
				F(new CalendarEntryParticipatingEntityPacket { Id = "ep2", CalendarEntry = { Id = "e2" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c2" } }),
				F(new CalendarEntryParticipatingEntityPacket { Id = "ep3", CalendarEntry = { Id = "e1" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u1" } }),
				F(new CalendarEntryParticipatingEntityPacket { Id = "ep4", CalendarEntry = { Id = "e2" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u2" } }),
				F(new CommunicationParticipatingEntityPacket { Id = "kp1", Communication = { Id = "k1" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c1" } }),
				F(new CommunicationParticipatingEntityPacket { Id = "kp2", Communication = { Id = "k2" }, Participant = { Type = MigrationDbContextTables.ContactPacket, Id = "c2" } }),
				F(new CommunicationParticipatingEntityPacket { Id = "kp3", Communication = { Id = "k1" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u1" } }),
				F(new CommunicationParticipatingEntityPacket { Id = "kp4", Communication = { Id = "k2" }, Participant = { Type = MigrationDbContextTables.UserPacket, Id = "u2" } }),
				F(new CalendarEntryRelatedEntityPacket { Id = "er1", CalendarEntry = { Id = "e1" }, RelatedTo = Contact("c1") }),
				F(new CalendarEntryRelatedEntityPacket { Id = "er2", CalendarEntry = { Id = "e2" }, RelatedTo = Contact("c2") }),
				F(new CalendarEntryRelatedEntityPacket { Id = "er3", CalendarEntry = { Id = "e1" }, RelatedTo = Matter("m1") }),
				F(new CalendarEntryRelatedEntityPacket { Id = "er4", CalendarEntry = { Id = "e2" }, RelatedTo = Matter("m2") }),
				F(new TaskEntryRelatedEntityPacket { Id = "tr1", TaskEntry = { Id = "t1" }, RelatedTo = Contact("c1") }),
				F(new TaskEntryRelatedEntityPacket { Id = "tr2", TaskEntry = { Id = "t2" }, RelatedTo = Contact("c2") }),
				F(new TaskEntryRelatedEntityPacket { Id = "tr3", TaskEntry = { Id = "t1" }, RelatedTo = Matter("m1") }),
				F(new TaskEntryRelatedEntityPacket { Id = "tr4", TaskEntry = { Id = "t2" }, RelatedTo = Matter("m2") }),
				F(new ArInvoicePacket { Id = "i1", ReferenceCode = "INV-1", Total = { Override = 300 } }),
				F(new ArInvoicePacket { Id = "i2", ReferenceCode = "INV-2", Total = { Override = 100 } }),
				F(new ArInvoiceRelatedEntityPacket { Id = "i1", ArInvoice = { Id = "i1" }, RelatedTo = Matter("m1") }),
				F(new ArInvoiceRelatedEntityPacket { Id = "i2", ArInvoice = { Id = "i2" }, RelatedTo = Matter("m2") }),
				// The second time and expense entries are on no invoice.
				F(new TimeActivityPacket { Id = "ta1", Description = "Drafting", Date = Day, Duration = TimeSpan.FromHours(2), HourlyRate = 100, Parent = Matter("m1"), User = { Id = "u1" }, ArInvoice = { Id = "i1" } }),
				F(new TimeActivityPacket { Id = "ta2", Description = "Call", Date = Day, Duration = TimeSpan.FromHours(1), HourlyRate = 100, Parent = Matter("m2"), User = { Id = "u2" } }),
				F(new ExpenseActivityPacket { Id = "ea1", Description = "Copies", Date = Day, Parent = Matter("m1"), User = { Id = "u1" }, ArInvoice = { Id = "i1" } }),
				F(new ExpenseActivityPacket { Id = "ea2", Description = "Courier", Date = Day, Parent = Matter("m2"), User = { Id = "u2" } }));
			// Committed before the run, which reads the seeded records from the store.
			await Context.SaveChangesAsync();
		}
		// Tables gives each table the three-character prefix of the ids created in it;
		// EventRelation and EventAttendee share "0RE". Records are the rows already present, and
		// the Account and matter rows carry the Referral__c and Court__c columns. Picklists list
		// the allowed values per table and field. The role category list has "Opponent" but not
		// "Witness", which is why p2 fails.
		var Service = new SeltalioService
		{
			Tables =
			{
				["User"] = "005", ["RecordType"] = "012", ["Account"] = "001", ["seltalio_pm__Matter__c"] = "a0M", ["seltalio_pm__Case_Type__c"] = "a0C",
				["seltalio_pm__Note__c"] = "a0N", ["seltalio_pm__Role__c"] = "a0R", ["Event"] = "00U", ["EventRelation"] = "0RE", ["Task"] = "00T",
				["EmailMessage"] = "02s", ["EmailMessageRelation"] = "0EM", ["seltalio_pm__Bill__c"] = "a0B", ["seltalio_pm__Time_Activity__c"] = "a0T",
				["seltalio_pm__Expense_Activity__c"] = "a0E", ["seltalio_pm__lit_Note__c"] = "a0L", ["EventAttendee"] = "0RE", ["Deprecated_Expense_Activity"] = "a0X",
			},
			Records =
			{
				// Ann and the Family case type are there already.
				["User"] = ["""{"Id":"005000000000001AAA","FirstName":"Ann","LastName":"Lee","Username":"ann@firm.test","Email":"ann@firm.test","IsActive":true}"""],
				["RecordType"] = [
					"""{"Id":"012000000000001AAA","Name":"Individual","DeveloperName":"Individual","NamespacePrefix":"seltalio_pm","SobjectType":"Account","IsActive":true}""",
					"""{"Id":"012000000000002AAA","Name":"Business","DeveloperName":"Business","NamespacePrefix":"seltalio_pm","SobjectType":"Account","IsActive":true}"""],
				["seltalio_pm__Case_Type__c"] = ["""{"Id":"a0C000000000001AAA","Name":"Family"}"""],
				["Account"] = ["""{"Id":"001000000000900AAA","Referral__c":""}"""],
				["seltalio_pm__Matter__c"] = ["""{"Id":"a0M000000000900AAA","Court__c":""}"""],
			},
			Picklists =
			{
				[("seltalio_pm__Matter__c", "seltalio_pm__Status__c")] = ["Open", "Closed"],
				[("seltalio_pm__lit_Note__c", "seltalio_pm__Topic__c")] = ["Call", "Meeting"],
				[("Event", "seltalio_pm__Event_Type__c")] = ["Hearing", "Deadline"],
				[("seltalio_pm__Role__c", "seltalio_pm__Role_Category__c")] = ["Client", "Opponent", "Other"],
				[("EmailMessage", "Status")] = ["0", "1", "2", "3", "4", "5"],
			},
		};
		// The run is given the service's connected client as its only API client, with inserting
		// enabled.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Insert = new() { Enabled = true },
		}), Store, new RunLog());

		// Each write is its table, the record it updates (none for a create) and its fields; a
		// created record's id is its table's prefix and its place in the writes. The agents of a
		// phase write side by side, the phases one after another.
		var Writes = Service.Written.Select((x, i) => (x.Table, Id: x.Id ?? $"{Service.Tables[x.Table]}{i + 1:000000000000}", Updated: x.Id is not null, Fields: System.Text.Json.JsonDocument.Parse(x.Body).RootElement.EnumerateObject().ToDictionary(y => y.Name, y => $"{y.Value}"))).ToList();
		// A created write gets its table's prefix and its one-based place in the writes, padded to
		// twelve digits; for example, the write at index 2 into Account gets "001000000000003".
		// Such ids never end in "AAA", unlike the existing rows. Tables sorts a slice ordinally
		// and marks updates with "*", so order within a phase does not matter; uppercase sorts
		// first, so "User" precedes "seltalio_pm__Case_Type__c".
		string[] Tables(int From, int To) => [.. Writes[From..To].Select(x => x.Updated ? $"{x.Table}*" : x.Table).Order(StringComparer.Ordinal)];
		// Only u2 and pa2 are written; u1 and pa1 matched existing rows and produce no write.
		Assert.Equal(["User", "seltalio_pm__Case_Type__c"], Tables(0, 2));
		// Both contacts and both matters are created in one phase.
		Assert.Equal(["Account", "Account", "seltalio_pm__Matter__c", "seltalio_pm__Matter__c"], Tables(2, 6));
		// Eleven writes: two Account updates and four matter updates (custom field values or the
		// principal attorney), four created notes and one role. p2's Witness role is not sent, so
		// only p1 makes a role.
		Assert.Equal(["Account*", "Account*", "seltalio_pm__Matter__c*", "seltalio_pm__Matter__c*", "seltalio_pm__Matter__c*", "seltalio_pm__Matter__c*", "seltalio_pm__Note__c", "seltalio_pm__Note__c", "seltalio_pm__Note__c", "seltalio_pm__Note__c", "seltalio_pm__Role__c"], Tables(6, 17));
		// E-mails, events and tasks are created side by side, each with two records.
		Assert.Equal(["EmailMessage", "EmailMessage", "Event", "Event", "Task", "Task"], Tables(17, 23));
		// Only the user participants become EventAttendee and EmailMessageRelation rows; contact
		// participants are written elsewhere.
		Assert.Equal(["EmailMessageRelation", "EmailMessageRelation", "EventAttendee", "EventAttendee"], Tables(23, 27));
		// Each related entity becomes an update of its event or task setting WhatId. Every entry
		// relates to both a contact and a matter, which gives four updates per table.
		Assert.Equal(["Event*", "Event*", "Event*", "Event*", "Task*", "Task*", "Task*", "Task*"], Tables(27, 35));
		// Expense activities are written to "Deprecated_Expense_Activity", which sorts first
		// ordinally, not to seltalio_pm__Expense_Activity__c.
		Assert.Equal(["Deprecated_Expense_Activity", "Deprecated_Expense_Activity", "seltalio_pm__Bill__c", "seltalio_pm__Bill__c", "seltalio_pm__Time_Activity__c", "seltalio_pm__Time_Activity__c"], Tables(35, 41));
		// 2 + 4 + 11 + 6 + 4 + 8 + 6 = 41, so no write falls outside the slices checked above.
		Assert.Equal(41, Writes.Count);

		// Every record the service took keeps the id it gave; Ann and the Family case type were
		// found, not created; the witness of a role the service does not have is not sent.
		using var Results = Store.Connect();
		// Loads every frame of a kind keyed by its source id, which is unique within a kind.
		async Task<Dictionary<string, Frame<T>>> All<T>() where T : Packet, new() => await Results.DbSet<T>().ToDictionaryAsync(x => x.Id);
		// The four kinds whose ids the later assertions use most are loaded once.
		var (Users, Areas, Contacts, Matters) = (await All<UserPacket>(), await All<PracticeAreaPacket>(), await All<ContactPacket>(), await All<MatterPacket>());
		// Reads a frame's result id; a missing key throws rather than comparing a null.
		string Id<T>(Dictionary<string, Frame<T>> Set, string Key) where T : Packet, new() => Set[Key].Result.Id;
		// The found user and case type keep the ids the service already had.
		Assert.Equal(["005000000000001AAA", "a0C000000000001AAA"], new[] { Id(Users, "u1"), Id(Areas, "pa1") });
		// Only created writes count; updates reuse ids the service gave earlier.
		var Created = Writes.Where(x => x.Updated == false).Select(x => x.Id).ToHashSet();
		// The created u2 and pa2 and both contacts and matters each took the id of one of their
		// own creates.
		Assert.All(new[] { Id(Users, "u2"), Id(Areas, "pa2"), Id(Contacts, "c1"), Id(Contacts, "c2"), Id(Matters, "m1"), Id(Matters, "m2") }, x => Assert.Contains(x, Created));
		// The p2 participant, whose role is not in the picklist, carries the error reference
		// "SQL_InvalidValue" rather than a result id.
		Assert.Equal("SQL_InvalidValue", (await All<MatterParticipatingEntityPacket>())["p2"].Error.ReferenceCode);
		// Created ids and stored result ids must match one-for-one. Blank result ids, from user
		// participants and p2, and ids ending in "AAA", from found rows, are filtered out, since
		// no create made them.
		Assert.Equal(Writes.Where(x => x.Updated == false).Select(x => x.Id).Order(), new IEnumerable<Frame>[] { Users.Values, Areas.Values, Contacts.Values, Matters.Values, (await All<NotePacket>()).Values, (await All<MatterParticipatingEntityPacket>()).Values.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket), (await All<CalendarEntryPacket>()).Values, (await All<TaskEntryPacket>()).Values, (await All<CommunicationPacket>()).Values, (await All<CalendarEntryParticipatingEntityPacket>()).Values, (await All<CommunicationParticipatingEntityPacket>()).Values, (await All<ArInvoicePacket>()).Values, (await All<TimeActivityPacket>()).Values, (await All<ExpenseActivityPacket>()).Values }
			.SelectMany(x => x).Select(x => x.Result.Id).Where(x => x.IsNotBlank() && x.EndsWith("AAA") == false).Order());

		// A person is an individual account with their names, an organization a business account;
		// each matter names its client, its case type where it has one, and its status.
		var Accounts = Writes.Where(x => x.Table == "Account" && x.Updated == false).ToDictionary(x => x.Id, x => x.Fields);
		// A person gets the Individual record type, their first name, and the e-mail from its own
		// EmailAddressPacket.
		Assert.Equal(("012000000000001AAA", "Bob", "bob@roe.test"), (Accounts[Id(Contacts, "c1")]["RecordTypeId"], Accounts[Id(Contacts, "c1")]["seltalio_pm__First_Name__c"], Accounts[Id(Contacts, "c1")]["seltalio_pm__Email__c"]));
		// An organization gets the Business record type, its full name as Name, and the phone from
		// its PhoneAddressPacket.
		Assert.Equal(("012000000000002AAA", "Acme Inc", "555-0100"), (Accounts[Id(Contacts, "c2")]["RecordTypeId"], Accounts[Id(Contacts, "c2")]["Name"], Accounts[Id(Contacts, "c2")]["Phone"]));
		// Only creates are kept, so the later matter updates do not collide on the same id.
		var MatterWrites = Writes.Where(x => x.Table == "seltalio_pm__Matter__c" && x.Updated == false).ToDictionary(x => x.Id, x => x.Fields);
		// m1's case type is the found Family row's id, and PacketStatus.Closed maps to the
		// picklist value "Closed".
		Assert.Equal((Id(Contacts, "c1"), "a0C000000000001AAA", "Closed"), (MatterWrites[Id(Matters, "m1")]["seltalio_pm__Client__c"], MatterWrites[Id(Matters, "m1")]["seltalio_pm__Case_Type__c"], MatterWrites[Id(Matters, "m1")]["seltalio_pm__Status__c"]));
		// m2 has no practice area, so its create has no case-type key at all; with no status set
		// it is written as "Open".
		Assert.Equal((Id(Contacts, "c2"), false, "Open"), (MatterWrites[Id(Matters, "m2")]["seltalio_pm__Client__c"], MatterWrites[Id(Matters, "m2")].ContainsKey("seltalio_pm__Case_Type__c"), MatterWrites[Id(Matters, "m2")]["seltalio_pm__Status__c"]));

		// The updates and links name the ids the service gave: custom field values on their
		// records, the matters' attorneys, notes, the role, attendees, relations and related
		// records, bills, time and expense entries (an entry on no bill names none).
		(string, string, string) Update(int Index, string Field) => (Writes[Index].Table, Writes[Index].Id, Writes[Index].Fields.GetValueOrDefault(Field, ""));
		// Update returns a write's table, id and one field, or "" when the field is absent. Link
		// finds the single write in a table whose SubjectField equals Subject, and throws if there
		// is none or more than one.
		string Link(string Table, string Field, string Subject, string SubjectField) => Writes.Single(x => x.Table == Table && x.Fields.GetValueOrDefault(SubjectField) == Subject).Fields.GetValueOrDefault(Field, "");
		// Range(6, 11) covers indexes 6 to 16, the third phase. Writes with no such column, such
		// as notes and the role, give "" and are filtered out.
		Assert.Equal(new[] { ("Account", Id(Contacts, "c1"), "Web"), ("Account", Id(Contacts, "c2"), "Friend"), ("seltalio_pm__Matter__c", Id(Matters, "m1"), "County"), ("seltalio_pm__Matter__c", Id(Matters, "m2"), "District") }.Order(),
			Enumerable.Range(6, 11).Select(x => Update(x, Writes[x].Table == "Account" ? "Referral__c" : "Court__c")).Where(x => x.Item3 != "").Order());
		// The ResponsibleAttorney participants set each matter's principal attorney: Ann's
		// existing id for m1, and u2's created id for m2.
		Assert.Equal(new[] { (Id(Matters, "m1"), "005000000000001AAA"), (Id(Matters, "m2"), Id(Users, "u2")) }.Order(), Enumerable.Range(6, 11).Select(x => Update(x, "seltalio_pm__Principal_Attorney__c")).Where(x => x.Item3 != "").Select(x => (x.Item2, x.Item3)).Order());
		// Contact notes link through the account field and matter notes through the matter field,
		// each found by its Name.
		Assert.Equal([Id(Contacts, "c1"), Id(Contacts, "c2"), Id(Matters, "m1"), Id(Matters, "m2")], new[] { ("Called", "seltalio_pm__lit_Account__c"), ("Visited", "seltalio_pm__lit_Account__c"), ("Hearing set", "seltalio_pm__lit_Matter__c"), ("Closing", "seltalio_pm__lit_Matter__c") }.Select(x => Link("seltalio_pm__Note__c", x.Item2, x.Item1, "Name")));
		// n3 was created by u2, so its OwnerId is u2's created id.
		Assert.Equal(Id(Users, "u2"), Link("seltalio_pm__Note__c", "OwnerId", "Hearing set", "Name"));
		// p1 is the only role write; it names the matter, the contact as party, and the role
		// "Opponent".
		Assert.Equal((Id(Matters, "m1"), Id(Contacts, "c2"), "Opponent"), (Writes[6..17].Single(x => x.Table == "seltalio_pm__Role__c").Fields["seltalio_pm__Matter__c"], Writes[6..17].Single(x => x.Table == "seltalio_pm__Role__c").Fields["seltalio_pm__Party__c"], Writes[6..17].Single(x => x.Table == "seltalio_pm__Role__c").Fields["seltalio_pm__Role__c"]));
		var (Events, Tasks, Emails) = (await All<CalendarEntryPacket>(), await All<TaskEntryPacket>(), await All<CommunicationPacket>());
		// Only users appear as attendees: u1 by Ann's existing id, and u2 by its created id.
		Assert.Equal(new[] { (Id(Events, "e1"), "005000000000001AAA"), (Id(Events, "e2"), Id(Users, "u2")) }.Order(), Writes.Where(x => x.Table == "EventAttendee").Select(x => (x.Fields["EventId"], x.Fields["RelationId"])).Order());
		// As with the attendees, each e-mail relation names its e-mail and its user.
		Assert.Equal(new[] { (Id(Emails, "k1"), "005000000000001AAA"), (Id(Emails, "k2"), Id(Users, "u2")) }.Order(), Writes.Where(x => x.Table == "EmailMessageRelation").Select(x => (x.Fields["EmailMessageId"], x.Fields["RelationId"])).Order());
		// Each event and task is listed twice, paired in turn with its contact and its matter
		// link. This matches the eight WhatId updates written after the attendees.
		Assert.Equal(new[] { Id(Events, "e1"), Id(Events, "e2"), Id(Tasks, "t1"), Id(Tasks, "t2") }.SelectMany(x => new[] { x, x }).Zip(new[] { "c1", "m1", "c2", "m2", "c1", "m1", "c2", "m2" }, (x, y) => (x, y.StartsWith('c') ? Id(Contacts, y) : Id(Matters, y))).Order(),
			Writes[27..35].Select(x => (x.Id, x.Fields["WhatId"])).Order());
		// The contact taking part in an e-mail is among its addresses.
		Assert.Equal("bob@roe.test", Link("EmailMessage", "ToAddress", "Offer", "Subject"));
		// An e-mail is created as a draft, status code 5 of Salesforce's e-mail status list.
		Assert.Equal("5", Link("EmailMessage", "Status", "Offer", "Subject"));
		// Bills are keyed by source id, like the other kinds.
		var Bills = await All<ArInvoicePacket>();
		// Each bill names the matter its invoice relates to.
		Assert.Equal(new[] { (Id(Bills, "i1"), Id(Matters, "m1")), (Id(Bills, "i2"), Id(Matters, "m2")) }.Order(), Writes.Where(x => x.Table == "seltalio_pm__Bill__c").Select(x => (x.Id, x.Fields["seltalio_pm__Matter__c"])).Order());
		// A time entry carries its description in seltalio_pm__Time_Entry_Description_Long__c, and
		// an expense in seltalio_pm__Note__c, so ?? reads whichever is present. Entries on no
		// invoice give "" for the bill.
		Assert.Equal(new[] { ("Call", Id(Matters, "m2"), ""), ("Copies", Id(Matters, "m1"), Id(Bills, "i1")), ("Courier", Id(Matters, "m2"), ""), ("Drafting", Id(Matters, "m1"), Id(Bills, "i1")) }.Order(),
			Writes[35..].Where(x => x.Table != "seltalio_pm__Bill__c").Select(x => (x.Fields.GetValueOrDefault("seltalio_pm__Time_Entry_Description_Long__c") ?? x.Fields["seltalio_pm__Note__c"], x.Fields["seltalio_pm__Matter__c"], x.Fields.GetValueOrDefault("seltalio_pm__Bill__c", ""))).Order());
	}
}
