using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LorraVex;
using LegacyDatabase = UniversalMigrator.Extract.LorraVex.LegacyDatabase;
using Matter = UniversalMigrator.Extract.LorraVex.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.LorraVex;

/// <summary>
/// The LorraVex extractor. Its queries are SQL Server's or sit in text tables that are not in this
/// repository (`Names`, `Scripts`, `Constants`), so the legacy database hands the agents rows given
/// as records, in place of its readers; the agents convert them as a run does.
/// </summary>
public sealed class ExtractLorraVexTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static readonly DateTime At = new(2024, 1, 2);

	private sealed class Rows : LegacyDatabase
	{
		private static IAsyncEnumerable<T> Of<T>(params T[] Items) => Items.ToAsyncEnumerable();

		private static Contact Contact(string Id, string First, string Last, bool IsCompany = false) => new()
		{
			Id = Id, NamesId = long.Parse(Id), IsCompany = IsCompany, CompanyName = IsCompany ? Last : null, Name_First = First, Name_Last = Last, PrefixId = "p1", SuffixId = null, Name_Middle = null,
			AKA_First = null, AKA_Last = null, AKA_Full = null, SSN_Number = null, TIN_Number = null, Date_Of_Birth = null, Date_Of_Death = null, IsDeceased = false, Gender = ContactGender.Unknown, BarNumber = null,
			Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		private static Matter Matter(string Id, string Name, bool IsClosed) => new()
		{
			Id = Id, CaseNumber = long.Parse(Id), CaseNumber_Alternate1 = "", CaseNumber_Alternate2 = "", Incident_Date = null, Opened_At = At, Closed_At = IsClosed ? At : null, Limitation_Date = null,
			Intake_Date = null, Intake_By_StaffId = "", Description = $"{Name} case", CourtCaseNumber = "", CourtCaseCaption = "", Special_Note = "", PracticeAreaId = "pa1", ClassId = "", ReferredBy_ContactId = "",
			ReferredTo_ContactId = "", Reassign_Date = null, Court_ContactId = "", Judge_ContactId = "", BillTo_ContactId = "", CaseName = Name, IsClosed = IsClosed, Stage = 0, MarketingSourceId = "",
			MarketingCampaignId = "", IsArchived = false, IsOpen = !IsClosed, IntakeComment = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		private static DocumentFile Document(string Id, long MatterId, string Name, string? NoteSubject) => new()
		{
			Id = Id, MatterId = MatterId, DocumentTypeId = null, DocumentCategoryId = "7", File_Name = Name, File_Path = $@"\\server\docs\{Name}", DocumentType_Id = null, DocumentCategory_Id = "7",
			OneDriveItemId = null, Note_Subject = NoteSubject, Note_Description = NoteSubject is null ? null : "by counsel", Note_Summary = null, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s2",
		};

		private static Party Party(string Id, string ContactId, string MatterId, bool OurClient) => new()
		{
			Id = Id, DisplayOrder = 1, ContactId = ContactId, MatterId = MatterId, PartyRoleId = OurClient ? "r1" : "r2", OurClient = OurClient, PartyRoleName = OurClient ? "Plaintiff" : "Witness",
			Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		private static User User(string Id, string First, string Last, bool IsActive) => new()
		{
			Id = Id, ReferenceCode = Id.ToUpperInvariant(), Name_Full = $"{First} {Last}", Name_First = First, Name_Middle = "", Name_Last = Last, Initials = $"{First[0]}{Last[0]}", Title = "",
			Email = $"{First.ToLowerInvariant()}@firm.test", Phone_Work = "", Phone_Fax = "", Phone_Mobile = "", IsActive = IsActive, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1",
		};

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			// A company without a first name.
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(Contact("1", "Ann", "Lee"), Contact("2", "", "Bolt Inc", IsCompany: true)) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new ContactEmailAddress { Id = "e1", ContactId = "1", DisplayOrder = 1, Type = "Work", Value = "ann@lee.test", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new ContactEmailAddress { Id = "e2", ContactId = "2", DisplayOrder = 1, Type = "Work", Value = "info@bolt.test", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new ContactPhoneAddress { Id = "t1", ContactId = "1", Type = "Cell", DisplayOrder = 1, Number = "555-0101", Extension = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new ContactPhoneAddress { Id = "t2", ContactId = "2", Type = "Work", DisplayOrder = 1, Number = "555-0202", Extension = "12", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new ContactPostalAddress { Id = "a1", ContactId = "1", Type = "Home", IsDefault = true, Salutation = "", Company = "", Street1 = "1 Main St", Street2 = "", City = "Austin", Region = "TX", PostalCode = "78701", County = "", Country = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new ContactPostalAddress { Id = "a2", ContactId = "2", Type = "Work", IsDefault = true, Salutation = "", Company = "Bolt Inc", Street1 = "2 Elm St", Street2 = "", City = "Dallas", Region = "TX", PostalCode = "75201", County = "", Country = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new Prefix { Id = "p1", IsActive = true, Value = "Dr", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new Prefix { Id = "p2", IsActive = true, Value = "Ms", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new Suffix { Id = "x1", IsActive = true, Value = "Jr", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new Suffix { Id = "x2", IsActive = true, Value = "Sr", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new DateLabel { Id = "d1", Subject = "Trial", IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new DateLabel { Id = "d2", Subject = "Hearing", IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new DocumentCategory { Id = "7", Subject = "Reports", IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new DocumentCategory { Id = "8", Subject = "Letters", IsActive = false, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(Document("D1", 42, "Report.final.pdf", "Reviewed"), Document("D2", 43, "Letter.docx", null)) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(new DocumentFileNote { Id = 1, DocumentId = 1, Note = "Filed" }, new DocumentFileNote { Id = 2, DocumentId = 2, Note = "Sent" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(Matter("42", "Lee v. Bolt", false), Matter("43", "Bolt estate", true)) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCategory { Id = "3", Subject = "Injury", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCategory { Id = "4", Subject = "Estate", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCategoryParticipant { Id = "c1", MatterCategoryId = "3", MatterId = "42", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCategoryParticipant { Id = "c2", MatterCategoryId = "4", MatterId = "43", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCustomFieldDefinition { Id = "f1", Subject = "Venue", Kind = CustomFieldDefinitionKind.Picklist, MaxLength = 0, PicklistId = "l1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCustomFieldDefinition { Id = "f2", Subject = "Adjuster", Kind = CustomFieldDefinitionKind.Contact, MaxLength = 0, PicklistId = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new PicklistItem { Id = "i1", IsActive = true, Subject = "County court", PicklistId = "l1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new PicklistItem { Id = "i2", IsActive = false, Subject = "District court", PicklistId = "l1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterValueCode { Id = "v1", ReferenceCode = "MED", Subject = "Medical", Type = MatterValueCodeType.Debit, IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterValueCode { Id = "v2", ReferenceCode = "SET", Subject = "Settlement", Type = MatterValueCodeType.Credit, IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterCustomFieldValue { Id = "g1", MatterId = "42", MatterCustomFieldDefinitionId = "f1", Value_Other = "", Value_ContactId = "", Value_PicklistItemId = "i1", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterCustomFieldValue { Id = "g2", MatterId = "43", MatterCustomFieldDefinitionId = "f2", Value_Other = "", Value_ContactId = "2", Value_PicklistItemId = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterDate { Id = "m1", MatterId = "42", DateLabelId = "d1", Date = new(2024, 6, 1), Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterDate { Id = "m2", MatterId = "43", DateLabelId = "d2", Date = new(2024, 7, 1), Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new MatterNote { Id = "n1", MatterId = "42", StaffId = "s1", NoteCategoryId = "", DisplayOrder = 1, Date = At, Subject = "Call", Description = "Called the adjuster", Type = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new MatterNote { Id = "n2", MatterId = "43", StaffId = "s2", NoteCategoryId = "", DisplayOrder = 1, Date = At, Subject = "Visit", Description = "Met the heirs", Type = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(Party("q1", "1", "42", OurClient: true), Party("q2", "2", "42", OurClient: false), Party("q3", "2", "43", OurClient: true)) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new PartyRole { Id = "r1", IsActive = true, Subject = "Plaintiff", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new PartyRole { Id = "r2", IsActive = true, Subject = "Witness", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new InsurancePolicy { Id = "ip1", DisplayOrder = 1, Policy_Number = "P-1", Claim_Number = "C-1", Insured = "Ann Lee", Claim_Limits = "", Agent = "", Comments = "", InsurerContactId = "2", InsuranceTypeId = "", AdjusterContactId = "", PartyId = "q1", MatterId = "42", ResolutionId = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new InsurancePolicy { Id = "ip2", DisplayOrder = 1, Policy_Number = "P-2", Claim_Number = "C-2", Insured = "Bolt Inc", Claim_Limits = "", Agent = "", Comments = "", InsurerContactId = "1", InsuranceTypeId = "", AdjusterContactId = "", PartyId = "q3", MatterId = "43", ResolutionId = "", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new PracticeArea { Id = "pa1", ReferenceCode = "PI", Subject = "Personal injury", Description = "", AltCaseNumber1_Label = "", AltCaseNumber2_Label = "", DoI_Label = "", IsActive = true, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new PracticeArea { Id = "pa2", ReferenceCode = "ES", Subject = "Estates", Description = "", AltCaseNumber1_Label = "", AltCaseNumber2_Label = "", DoI_Label = "", IsActive = false, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(
				new TaskEntry { Id = "k1", Description = "File the claim", Due_Date = At, Status = TaskEntryStatus.Open, MatterId = "42", Staff_Assigned = "s1", Notes = null, Completed_At = null, Completed_By = null, Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" },
				new TaskEntry { Id = "k2", Description = "Close the estate", Due_Date = At, Status = TaskEntryStatus.Open, MatterId = "43", Staff_Assigned = "s2", Notes = null, Completed_At = At, Completed_By = "s2", Created_At = At, Created_By_StaffId = "s1", Updated_At = At, Updated_By_StaffId = "s1" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Of(User("s1", "Sam", "Fox", true), User("s2", "Tia", "Moss", false)) },
		};
	}

	private static Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions());

	[Fact]
	public async Task Extract_EveryKind()
	{
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Rows { Connection = new() { ConnectionString = "", ConnectionType = DatabaseConnectionType.Sqlite } });

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();
		// A person keeps no company name; a company is named by it. The prefix comes from its table.
		Assert.Equal([("1", ContactPacketKind.Individual, "Ann", "Dr"), ("2", ContactPacketKind.Company, "Bolt Inc", "Dr")],
			(await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.Kind == ContactPacketKind.Company ? x.Final.FullName : x.Final.FirstName, x.Final.Prefix)).Order());
		Assert.Equal([("1", "ann@lee.test"), ("2", "info@bolt.test")], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("1", "555-0101", ""), ("2", "555-0202", "12")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Extension ?? "")).Order());
		Assert.Equal([("1", "Austin"), ("2", "Dallas")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.City)).Order());

		// A closed matter is archived; its client is the contact of its own-client party.
		Assert.Equal([("42", "Lee v. Bolt", PacketStatus.Active, "1", "pa1"), ("43", "Bolt estate", PacketStatus.Archived, "2", "pa1")],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)).Order());
		Assert.Equal([("42", "1"), ("42", "2"), ("43", "2")], (await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("pa1", "Personal injury", PacketStatus.Active), ("pa2", "Estates", PacketStatus.Archived)], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		var Categories = (await Rows<MatterCategoryPacket>()).ToDictionary(x => x.Id, x => x.Final.Subject);
		Assert.Equal([(Frame.PrefixId(MigrationDbContextTables.MatterParticipantCategoryPacket, "3"), "Injury"), (Frame.PrefixId(MigrationDbContextTables.MatterParticipantCategoryPacket, "4"), "Estate")], Categories.Select(x => (x.Key, x.Value)).Order());
		Assert.Equal([("42", "Injury"), ("43", "Estate")], (await Rows<MatterCategoryParticipatingEntityPacket>()).Select(x => (x.Final.Participant.Id, Categories[x.Final.MatterCategory.Id])).Order());
		Assert.Equal([("42", "Call"), ("43", "Visit")], (await Rows<NotePacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Parent.Id, x.Final.Subject)).Order());

		// A picklist field's items are its presets (an inactive one deleted), and its value names one.
		Assert.Equal([("f1", "Venue"), ("f2", "Adjuster")], (await Rows<CustomFieldDefinitionPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("f1", "County court", PacketStatus.Active), ("f1", "District court", PacketStatus.Deleted)], (await Rows<CustomFieldPresetPacket>()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject, x.Final.Status)).Order());
		Assert.Equal([("42", "f1", Frame.AggregateId("f1", "i1")), ("43", "f2", "2")],
			(await Rows<CustomFieldValuePacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// A matter date is an all-day entry in its label's category. (Its related-matter record
		// carries its id alone: the agent fills in no matter.)
		Assert.Equal([("m1", "Trial", new DateTime(2024, 6, 1)), ("m2", "Hearing", new DateTime(2024, 7, 1))], (await Rows<CalendarEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.From!.Value.DateTime)).Order());
		Assert.Equal([("d1", "m1"), ("d2", "m2")], (await Rows<CalendarEntryCategoryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal(["Hearing", "Trial"], (await Rows<CalendarEntryCategoryPacket>()).Select(x => x.Final.Subject).Order());

		Assert.Equal([("ip1", "P-1", "42", "2"), ("ip2", "P-2", "43", "1")], (await Rows<InsurancePolicyPacket>()).Join(await Rows<InsurancePolicyRelatedEntityPacket>(), x => x.Id, x => x.Final.InsurancePolicy.Id, (x, y) => (Id: x.Id, x.Final.ReferenceCode, Matter: y.Final.RelatedTo.Id))
			.Join(await Rows<InsurancePolicyParticipatingEntityPacket>(), x => x.Id, x => x.Final.InsurancePolicy.Id, (x, y) => (x.Id, x.ReferenceCode, x.Matter, y.Final.Participant.Id)).Order());

		// Document categories (an inactive one deleted); a file under its matter, its one version
		// the content at the stored path, and its note where it has one.
		Assert.Equal([("7", PacketStatus.Active), ("8", PacketStatus.Deleted)], (await Rows<DocumentCategoryPacket>()).Select(x => (x.Id, x.Final.Status)).Order());
		Assert.Equal([("D1", "Report.final", "pdf", "42", "7"), ("D2", "Letter", "docx", "43", "7")], (await Rows<DocumentFilePacket>()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.DocumentCategory.Id)).Order());
		Assert.Equal([("D1", @"\\server\docs\Report.final.pdf", "s2"), ("D2", @"\\server\docs\Letter.docx", "s2")], (await Rows<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath, x.Final.Updated.By.Id)).Order());
		Assert.Equal([("D1", "Reviewed", "by counsel")], (await Rows<NotePacket>()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).Select(x => (x.Final.Parent.Id, x.Final.Subject, x.Final.Description.Text)));

		// An inactive user is archived; a task with a completion time is complete.
		Assert.Equal([("s1", "Sam Fox", PacketStatus.Active), ("s2", "Tia Moss", PacketStatus.Archived)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());
		Assert.Equal([("k1", "File the claim", TaskEntryPacketStage.Incomplete), ("k2", "Close the estate", TaskEntryPacketStage.Complete)], (await Rows<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)).Order());
	}
}
