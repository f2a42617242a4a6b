/*
 * Runs the service's extractor end to end against an in-memory HTTP handler and checks every kind
 * of row it stores. The handler returns canned JSON for each exact path and query, and an empty
 * array for anything else. The engine run fills the test store, and the test then reopens the
 * store and compares the stored frames, sorted by id, with what the canned data should produce.
 * Users, contacts, groups, roles and tags are found through dictionaries built from the stored
 * rows rather than by source id. Case files, practice areas, rate classes, codes, notes and
 * entries are compared by their source ids.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Galnonix;

namespace UniversalMigrator.Tests.Extract.Galnonix;

/// <summary>
/// The Galnonix extractor against an in-memory service: the signed-in user is found by the firm's
/// correspondence e-mail, then the users and their groups, the contacts with their roles, tags and
/// phone list (split into phone numbers, e-mail, web and messaging addresses), the practice areas,
/// rate classes and case files, the task and activity codes, the time entries and the bank
/// accounts are extracted through the engine's phases.
/// </summary>
public sealed class ExtractGalnonixTests : IDisposable
{
	/// <summary>
	/// One store per test-class instance. xUnit builds a fresh instance for each test and calls
	/// Dispose afterwards, so runs never share stored rows.
	/// </summary>
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers by path and query; the preferences have no path of their own (the shard's root), and
	/// every other listing is empty.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Keys are matched against the whole path and query string. A listing asked with any other
		/// query string therefore falls through to the empty-array default.
		/// </summary>
		private static readonly Dictionary<string, string> Answers = new()
		{
			["/"] = GalnonixService.Preferences,
			["/User/Data/ListInternalAsync/0/1/asc/0.json?record_deleted=False"] = """
				[{"Id":"u1","FullName":"Ann Lee","DisplayName":"alee","EMail":"ann@firm.test","EmployeeNumber":"E1","Groups":["g1"]},
				 {"Id":"u2","FullName":"Bob Ray","DisplayName":"bray","EMail":"bob@firm.test","Disabled":true,"Groups":["g1","g2"]}]
				""",
			["/dynamic/API/V1/groups"] = """[{"Id":"g1","Name":"Partners","Description":"Equity"},{"Id":"g2","Name":"Staff","Description":""}]""",
			["/dynamic/API/V1/roles"] = """[{"Id":"r1","Name":"Client","Description":"","Status":1},{"Id":"r2","Name":"Witness","Description":"","Status":1}]""",
			["/dynamic/API/V1/tags"] = """[{"Id":"t1","Name":"VIP","Status":1},{"Id":"t2","Name":"Referral","Status":1}]""",
			["/dynamic/API/V1/contacts"] = """
				[{"Id":"k1","ActivityStatus":"Active","DisplayName":"Cy Dow","ContactNumber":"C-7","ReferralSourceName":"Web","ReferralUser":"u1",
				  "Roles":[{"Id":"r1","ContactId":"k1","RoleContactId":"rc1"}],"Tags":[{"TagId":"t1","TagContactId":"tc1","Name":"VIP"}],
				  "Addresses":[{"AddressUsage":"Home","Address1":"1 Main St","City":"Austin","Region":"TX","Zip":"78701","Country":"US"}],
				  "Notes":[{"NoteId":"n1","NoteText":"Prefers mail"}],
				  "Phones":[{"PhoneType":"Work","Value":"555-0100"},{"PhoneType":"Home","Value":"cy@dow.test"},{"PhoneType":"Website","Value":"dow.test"},{"PhoneType":"Messaging","Value":"@cydow"}]},
				 {"Id":"k2","ActivityStatus":"Active","DisplayName":"Eve Poe","ContactNumber":"C-8","TaxNumber":"12-345","ReferralContactId":"k1",
				  "Roles":[{"Id":"r2","ContactId":"k2","RoleContactId":"rc2"}],"Tags":[{"TagId":"t2","TagContactId":"tc2","Name":"Referral"}],
				  "Notes":[{"NoteId":"n2","NoteText":"Met at the fair"}],
				  "Phones":[{"PhoneType":"Fax","Value":"555-0299"},{"PhoneType":"Work","Value":"eve@poe.test"}]}]
				""",
			["/dynamic/API/V1/programs"] = """
				[{"Id":"pa1","Name":"LIT","Description":"Litigation","Status":1,"Billable":true,"ExtraFlags":0,"Modified":"2024-01-01T00:00:00Z","TransactionLevyType":""},
				 {"Id":"pa2","Name":"EST","Description":"Estates","Status":1,"Billable":true,"ExtraFlags":0,"Modified":"2024-01-01T00:00:00Z","TransactionLevyType":""}]
				""",
			["/dynamic/API/V1/rateclasses"] = """
				[{"Id":"rc1","Name":"Standard","Description":"Default rates","ParentRateGroupId":"","SubRateGroup":[],"Rates":[{"Id":"rr1","UserId":"u1","TaskId":"","Effective":0,"Rate":250,"RateGroupId":"rc1"}]},
				 {"Id":"rc2","Name":"Discount","Description":"Pro bono","ParentRateGroupId":"","SubRateGroup":[],"Rates":[{"Id":"rr2","UserId":"u2","TaskId":"","Effective":0,"Rate":100,"RateGroupId":"rc2"}]}]
				""",
			["/dynamic/API/V1/casefiles"] = """
				[{"Id":"f1","ActivityStatus":"Active","CasefileNumber":"M-1","Description":"Lease dispute","ContactId":"k1","OpenDate":20240315,"AreaOfLawId":"pa1","RateGroupId":"rc1","Judge":"Hon. Lin",
				  "Staff":[{"UserId":"u1","Responsible":true},{"UserId":"u2","Responsible":false}]},
				 {"Id":"f2","ActivityStatus":"Inactive","CasefileNumber":"M-2","Description":"Old claim","ContactId":"k2","AreaOfLawId":"pa2","RateGroupId":"rc2",
				  "Staff":[{"UserId":"u2","Responsible":true}]}]
				""",
			["/dynamic/API/V1/taskcodes"] = """[{"Id":"tk1","Name":"DR","Description":"Drafting","Explanation":"Drafting papers"},{"Id":"tk2","Name":"CT","Description":"Court","Explanation":""}]""",
			["/dynamic/API/V1/activitycodes"] = """[{"Id":"ac1","Name":"CPY","Description":"Copies"},{"Id":"ac2","Name":"MIL","Description":"Mileage"}]""",
			["/dynamic/API/V1/timeentries"] = """
				[{"Id":"te1","EntryDate":20240320,"Seconds":5400,"Rate":250,"CasefileId":"f1","ActivityId":"tk1","UserId":"u1","Explanation":"Drafted the lease"},
				 {"Id":"te2","EntryDate":20240321,"Seconds":1800,"Rate":100,"CasefileId":"f2","ActivityId":"tk2","UserId":"u2","InvoiceId":"inv1","Explanation":"Hearing"}]
				""",
			["/dynamic/API/V1/bankaccounts"] = """[{"Id":"b1","Name":"Operating","BankAccountKind":"Operating","CurrencyCode":"USD","Status":1},{"Id":"b2","Name":"Trust","BankAccountKind":"Trust","CurrencyCode":"USD","Status":1}]""",
		};

		/// <summary>
		/// Every request succeeds with status 200 and a JSON body. Anything not in the table gets
		/// "[]", so kinds the table leaves out extract as empty listings instead of failing.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
			=> new(HttpStatusCode.OK) { Content = new StringContent(Answers.GetValueOrDefault(Request.RequestUri!.PathAndQuery, "[]"), Encoding.UTF8, "application/json") };
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		// A single API client wraps the in-memory handler, and EveryInclude is applied on top. The
		// assertions below expect every kind to be extracted.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [GalnonixService.Connect(new Service())] },
		});

		// The path of the posting references (the GL categories) is in a text table that is not in
		// this repository; asked at the shard's root, the service answers with the preferences.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is System.Text.Json.JsonException { Message: var Message } && Message.Contains(nameof(PostingReferenceJson)));

		// The store is reopened only after the run has finished, so the assertions read the rows
		// the run left behind.
		using var Context = Store.Connect();
		// Loads every frame of one packet kind and orders it by Id with ordinal comparison, so
		// element order in the assertions does not depend on the database. Each call queries
		// again, which is why the same kind is read more than once below.
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		// Maps first name to stored id so later assertions can name a user instead of an id.
		// ToDictionary throws if two users share a first name. FirstName comes from splitting the
		// source FullName, as the next assertion shows.
		var Users = (await Rows<UserPacket>()).ToDictionary(x => x.Final.FirstName!, x => x.Id);
		var Contacts = (await Rows<ContactPacket>()).ToDictionary(x => x.Final.FirstName!, x => x.Id);
		// u1 keeps its EmployeeNumber as the reference code. u2 has none, which gives an empty
		// string, and its Disabled flag makes it Inactive.
		Assert.Equal([("Ann", "Lee", "E1", PacketStatus.Active), ("Bob", "Ray", "", PacketStatus.Inactive)], (await Rows<UserPacket>()).Select(x => (x.Final.FirstName, x.Final.LastName, x.Final.ReferenceCode, x.Final.Status)));
		var Groups = (await Rows<UserCategoryPacket>()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal(["Partners", "Staff"], Groups.Keys.Order());
		// Each user's Groups array yields one membership per entry. u1 lists g1 and u2 lists g1
		// and g2, so there are three rows, sorted here by group id and then user id.
		Assert.Equal([(Groups["Partners"], Users["Ann"]), (Groups["Partners"], Users["Bob"]), (Groups["Staff"], Users["Bob"])],
			(await Rows<UserCategoryParticipatingEntityPacket>()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).OrderBy(x => x.Item1, StringComparer.Ordinal).ThenBy(x => x.Item2, StringComparer.Ordinal));

		// Contacts with their roles (categories), tags, addresses, notes and fields; a "Home" entry
		// holding an e-mail address becomes an e-mail address, not a phone number.
		Assert.Equal([("Cy", "Dow", "C-7"), ("Eve", "Poe", "C-8")], (await Rows<ContactPacket>()).Select(x => (x.Final.FirstName, x.Final.LastName, x.Final.ReferenceCode)));
		// Role names become contact categories. Each contact's Roles entry links it to the
		// category of that role id: r1 to k1 and r2 to k2.
		var Roles = (await Rows<ContactCategoryPacket>()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal([(Roles["Client"], Contacts["Cy"]), (Roles["Witness"], Contacts["Eve"])], (await Rows<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).OrderBy(x => x.Item2, StringComparer.Ordinal));
		var Tags = (await Rows<TagPacket>()).ToDictionary(x => x.Final.Subject, x => x.Id);
		Assert.Equal([(Tags["VIP"], Contacts["Cy"]), (Tags["Referral"], Contacts["Eve"])], (await Rows<TagRelatedEntityPacket>()).Select(x => (x.Final.Tag.Id, x.Final.RelatedTo.Id)));
		// Only the entries holding a number become phone rows. k1's numeric Work entry is a Phone
		// and k2's Fax entry is a Fax, while entries whose value is an e-mail address are left out
		// here.
		Assert.Equal([(Contacts["Cy"], "555-0100", PhoneAddressPacketKind.Phone), (Contacts["Eve"], "555-0299", PhoneAddressPacketKind.Fax)], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Kind)));
		// The e-mail's location follows the entry's PhoneType, Home to Home and Work to Work, even
		// though the value is an address.
		Assert.Equal([(Contacts["Cy"], "cy@dow.test", AddressPacketLocation.Home), (Contacts["Eve"], "eve@poe.test", AddressPacketLocation.Work)], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.Location)));
		// Single() fails if more than one row exists. So this also proves that the Website entry
		// gives one web address, the Messaging entry one social alias, and k1's single Addresses
		// item one postal address.
		Assert.Equal((Contacts["Cy"], "dow.test", "@cydow", "Austin"), ((await Rows<WebAddressPacket>()).Single().Final.Parent.Id, (await Rows<WebAddressPacket>()).Single().Final.Value, (await Rows<SocialAddressPacket>()).Single().Final.Alias, (await Rows<PostalAddressPacket>()).Single().Final.City));
		// Notes keep the source NoteId as their stored id and carry the note text as their
		// description.
		Assert.Equal([("n1", Contacts["Cy"], "Prefers mail"), ("n2", Contacts["Eve"], "Met at the fair")], (await Rows<NotePacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Description.Text)));
		// Loaded once and filtered below by the parent's table, since contacts and case files both
		// produce values.
		var Values = await Rows<CustomFieldValuePacket>();
		// Definition ids hold the field name after the first comma. The contact fields come from
		// ReferralSourceName, ReferralUser (resolved to the stored user id), ReferralContactId
		// (resolved to the stored contact id) and TaxNumber. Each contact gets only the fields its
		// source record sets.
		Assert.Equal([(Contacts["Cy"], "Referral_Source", "Web"), (Contacts["Cy"], "SourcedBy", Users["Ann"]), (Contacts["Eve"], "ReferredBy", Contacts["Cy"]), (Contacts["Eve"], "Tax_IdentificationNumber", "12-345")],
			Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id.Split(',')[1], x.Final.Value)).OrderBy(x => x.Item1, StringComparer.Ordinal).ThenBy(x => x.Item2, StringComparer.Ordinal));
		// Assert.Subset checks that every definition id a value uses is among the stored
		// definitions, so no value names a definition that was not stored.
		Assert.Subset((await Rows<CustomFieldDefinitionPacket>()).Select(x => x.Id).ToHashSet(), Values.Select(x => x.Final.CustomFieldDefinition.Id).ToHashSet());

		// Case files with their client, practice area and rate class; only the responsible staff
		// take part.
		Assert.Equal([("pa1", "Litigation"), ("pa2", "Estates")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// ActivityStatus maps to the packet status, ContactId to the stored contact, and
		// AreaOfLawId keeps the practice-area id. The integer OpenDate becomes midnight UTC. f2
		// has no OpenDate, so it gets null.
		Assert.Equal([("f1", PacketStatus.Active, Contacts["Cy"], "pa1", (DateTimeOffset?)new DateTimeOffset(2024, 3, 15, 0, 0, 0, TimeSpan.Zero)), ("f2", PacketStatus.Inactive, Contacts["Eve"], "pa2", null)],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Date_Opened)));
		// f1 lists two staff, but only u1 is Responsible, so each case file has exactly one
		// participant.
		Assert.Equal([("f1", Users["Ann"]), ("f2", Users["Bob"])], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		// CasefileNumber becomes CourtCase_Number and Judge becomes Judge_Name. f2 has no Judge,
		// so it gets only the number. Order() sorts the tuples by case file and then by field
		// name.
		Assert.Equal([("f1", "CourtCase_Number", "M-1"), ("f1", "Judge_Name", "Hon. Lin"), ("f2", "CourtCase_Number", "M-2")],
			Values.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id.Split(',')[1], x.Final.Value)).Order());
		Assert.Equal([("rc1", "Standard"), ("rc2", "Discount")], (await Rows<RateClassPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Each item of a rate class's Rates array links its UserId to the class, with Rate as a
		// decimal hourly rate: 250 for rc1 and 100 for rc2.
		Assert.Equal([("rc1", Users["Ann"], 250m), ("rc2", Users["Bob"], 100m)], (await Rows<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)));
		// The case file's RateGroupId assigns the rate class to that case file: rc1 to f1 and rc2
		// to f2.
		Assert.Equal([("rc1", "f1"), ("rc2", "f2")], (await Rows<RateClassAssignedToEntityPacket>()).Select(x => (x.Final.RateClass.Id, x.Final.AssignedTo.Id)));

		// Task codes are time templates, activity codes expense templates; each time entry keeps
		// its case file, user and template.
		Assert.Equal([("tk1", "Drafting"), ("tk2", "Court")], (await Rows<TimeActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Activity codes become expense templates, keyed by source id with Description as the
		// subject, the same way the task codes above become time templates.
		Assert.Equal([("ac1", "Copies"), ("ac2", "Mileage")], (await Rows<ExpenseActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Seconds become the duration: 5400 / 60 = 90 minutes for te1 and 1800 / 60 = 30 minutes
		// for te2. ActivityId points at the task-code template, and CasefileId is the parent.
		Assert.Equal([("te1", "f1", Users["Ann"], "tk1", TimeSpan.FromMinutes(90)), ("te2", "f2", Users["Bob"], "tk2", TimeSpan.FromMinutes(30))],
			(await Rows<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.TimeActivityTemplate.Id, x.Final.Duration)));
		// Bank accounts keep Name as the subject, BankAccountKind as the kind and CurrencyCode as
		// the currency.
		Assert.Equal([("Operating", "Operating", "USD"), ("Trust", "Trust", "USD")], (await Rows<GlBankAccountPacket>()).Select(x => (x.Final.Subject, x.Final.Kind, x.Final.Currency)));
	}
}
