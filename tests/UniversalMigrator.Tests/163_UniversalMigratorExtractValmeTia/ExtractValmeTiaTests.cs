/*
 * Runs the ValmeTia extractor through every phase against a throwaway SQLite file, then checks
 * each packet type it leaves in the test store. The constructor creates the file and seeds two
 * rows in each legacy table. The nested Database puts fixed in-memory sequences ahead of the base
 * class's readers and returns both. Options points the target database at that same file. The
 * single test runs the engine, opens the store, and compares ids, links and statuses for each
 * packet type, sorted so that the order of writing doesn't matter. Dispose clears the connection
 * pools before it deletes the file.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ValmeTia;

namespace UniversalMigrator.Tests.Extract.ValmeTia;

/// <summary>
/// The ValmeTia extractor through its engine's own phase list with every include on. Users, stages,
/// notes, people, matters, their clients and participants, practice areas, tasks, locations, risk
/// levels, relationship types and invoice payments are read by their own queries from a SQLite
/// database the test builds. The `oow` views (postal addresses, companies, related contacts) are SQL
/// Server's, and the phone and e-mail addresses, time entries and templates (`Sources`) and the
/// departments, entities, genders, ethnicities and invoices (`a.bi`) are read by queries in text
/// tables not in this repository, so their rows are handed in place of those queries.
/// </summary>
public sealed class ExtractValmeTiaTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance of the class for every test, so each run gets its own store and
	/// its own database file, and Dispose releases both.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A GUID in N format is 32 hex digits without hyphens, so each instance gets a fresh file name
	/// and concurrent runs never share a database. The same path goes into the connection string
	/// here, into Options, and to File.Delete.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"valmetia-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// The file is seeded before the test runs, so these rows are all the test's database holds
	/// when the engine reads it.
	/// </summary>
	public ExtractValmeTiaTests()
	{
		// Opening a Microsoft.Data.Sqlite connection to a path that does not exist creates the
		// file. The connection is disposed when the constructor ends, leaving only the written
		// schema and rows.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		// SQLite accepts columns declared without types, and each value keeps the storage class it
		// was inserted with: delStatus 0 stays an integer while IsMatterResponsibleLawyer '1'
		// stays text. Inserts that list columns leave the rest NULL, as with CloseDate on both
		// matters.
		using var Command = Connection.CreateCommand();
		// The harmless mistake: person C2 has no sex, ethnicity or birth date, so those values are left out.
		Command.CommandText = """
			CREATE TABLE tUser (UserID, delStatus, UserPassword, UserLoginName);
			INSERT INTO tUser VALUES ('U1', 0, 'pw', ' ann '), ('U2', 1, '', 'bob');
			CREATE TABLE tblMatterStages (MatterStageID, Description);
			INSERT INTO tblMatterStages VALUES ('S1', 'Live'), ('S2', 'Closed');
			CREATE TABLE tblNotes (NoteId, ParentId, UserId, Note);
			INSERT INTO tblNotes VALUES ('N1', 'C1', 'U1', 'Called back'), ('N2', 'M1', 'U2', 'Filed');
			CREATE TABLE tblMatterParticipatingUserRelationshipTypes (RelationshipTypeId, Description);
			INSERT INTO tblMatterParticipatingUserRelationshipTypes VALUES ('0', 'Assistant'), ('1', 'Responsible lawyer');
			CREATE TABLE tblMatterParticipatingUsers (MatterId, UserId, IsMatterResponsibleLawyer);
			INSERT INTO tblMatterParticipatingUsers VALUES ('M1', 'U1', '1'), ('M2', 'U2', '0');
			CREATE TABLE tTaskStatus (cStatus, tDescription);
			INSERT INTO tTaskStatus VALUES ('O', 'Not Started'), ('C', 'Completed');
			CREATE TABLE tTask (TaskID, cStatus, MatterID, cSubject, tDescription, dtTaskDate, dtToBeRestarted);
			INSERT INTO tTask VALUES ('T1', 'O', 'M1', 'File answer', 'By Friday', '2024-03-01', NULL), ('T2', 'C', 'M2', 'Call client', '', '2024-03-02', NULL);
			CREATE TABLE tTaskUser (TaskID, UserID);
			INSERT INTO tTaskUser VALUES ('T1', 'U1'), ('T2', 'U2');
			CREATE TABLE tContactRelationshipType (ID, delStatus, cRelTypeDescription);
			INSERT INTO tContactRelationshipType VALUES ('R1', 0, 'Spouse'), ('R2', 0, 'Employer');
			CREATE TABLE tMatterRiskAssessmentLevel (ID, cRiskLevelDescr);
			INSERT INTO tMatterRiskAssessmentLevel VALUES ('K1', 'Low'), ('K2', 'High');
			CREATE TABLE Location (Id, Subject, Enabled, Category);
			INSERT INTO Location VALUES ('L1', 'Leeds', 0, 'Engineer'), ('L2', 'York', 0, 'Engineer');
			CREATE TABLE InvoicePayment (Id, InvoiceId, TransactionId, BillStatusId, ContraId, PayBillCancelledId, Paid_Disbs_ORate, Paid_Disbs_XRate, BillPaymentType, Paid_Costs, Paid_Costs_VAT, Paid_Disbs, Paid_Disbs_VAT);
			INSERT INTO InvoicePayment VALUES ('P1', 'I1', 'X1', '', '', '', 0, 0, '', 100, 20, 0, 0), ('P2', 'I2', 'X2', '', '', '', 0, 0, '', 50, 10, 0, 0);
			CREATE TABLE tblPracticeAreas (PracticeAreaId, DepartmentId, IsArchived, Description);
			INSERT INTO tblPracticeAreas VALUES ('PA1', 'D1', 0, 'Conveyancing'), ('PA2', 'D1', 1, 'Probate');
			CREATE TABLE tblPeople (UserId, CreatedBySystemUserId, CreatedByUserId, ModifiedBySystemUserId, ModifiedByUserId, CreatedOn, ModifiedOn, PortalUserId, SexId, Tel, EthnicityId, PlayUserId, MobileTel, FaxTel, UserDivisionId, IsAdministrator, IsFileManager, AreInformationPackMattersVisible, IsMatterLinkingAdministrator, ClientCode, HasAllMatterRelationship, CutOffAllocationAmount, CostRateAmount, UserLocationTypeId, ReferenceCode, IsIncludedInDiaryInformationPack, IsArchived, IsAllocationControlAuthorizer, IsAllAllocationAuthorizer, IsAllAllocationCalculator, IsAllAllocationApprover, MaxDailyAppointmentBookingAmount, MaxAllocationThresholdAmount, MaxInvoiceThresholdAmount, IsAnonymised, Code, IsApprover, IsMatterCopier, Title, Firstname, Lastname, BarCouncilNumber, NationalInsuranceNumber, DateOfBirth, HomeAddress, DefaultDepartmentId, MatterChargeRateGradeId, DefaultMatterSourceId, MatterManagerCostRateAmount);
			INSERT INTO tblPeople (UserId, SexId, EthnicityId, ReferenceCode, Title, Firstname, Lastname, NationalInsuranceNumber, DateOfBirth) VALUES ('C1', 'G1', 'E1', 'LEE1', 'Ms', 'Bo', 'Ray', 'AB123456C', '1980-05-06'), ('C2', '', '', 'POE1', '', 'Eve', 'Poe', '', NULL);
			CREATE TABLE Matters (MatterId, MatterRef, MatterStatusId, MatterDesc, OpenDate, CloseDate, LocationId, PracticeAreaId, ArchiveLocation, AlternateRef, ClientBankId, ChargeRateId, DateArchived, DateToDestroy, DepositBankId, DateDestroyed, ReferralSourceId, OfficeBankId, ReviewPeriod, RiskAssessmentId);
			INSERT INTO Matters (MatterId, MatterRef, MatterStatusId, MatterDesc, OpenDate, LocationId, PracticeAreaId, RiskAssessmentId) VALUES ('M1', 'RAY/1', 'S1', 'Ray purchase', '2024-01-02', 'L1', 'PA1', 'K1'), ('M2', 'POE/1', 'S2', 'Poe estate', '2024-02-03', 'L2', 'PA2', 'K2');
			CREATE TABLE MatterChildDetails (ValueId, ConnectedValue, MatterId, RelationshipTypeID, DimId);
			INSERT INTO MatterChildDetails VALUES ('V1', 'C1', 'M1', '', 3), ('V2', 'C2', 'M2', '', 3), ('V3', 'CO1', 'M1', 'R2', 6), ('V4', 'C2', 'M1', 'R1', 6);
			""";
		// One ExecuteNonQuery runs the whole script, stepping through every CREATE and INSERT in
		// order. A failing statement throws, and the test then fails in its constructor.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// Order matters here: the store goes first, the pools are cleared next, and only then is the
	/// file deleted.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections keep the file handle open after the constructor's connection is
		// disposed. Clearing every pool releases them so File.Delete can remove the file; on
		// Windows the delete would otherwise fail because the file is locked.
		SqliteConnection.ClearAllPools();
		// File.Delete does nothing if the file is already gone.
		File.Delete(Source);
	}

	/// <summary>
	/// A record with every text member empty, for the records with many members the test leaves unset.
	/// </summary>
	private static T Blank<T>()
	{
		// GetUninitializedObject runs no constructor and no field initializer, so every member
		// starts at its default (null, 0 or false). The loop then puts an empty string into each
		// writable string property; init-only ones are included, since reflection can set them.
		// The with expressions at the call sites copy that object and set the named members.
		var Output = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
		foreach (var Property in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite))
			Property.SetValue(Output, "");
		return (T)Output;
	}

	/// <summary>
	/// Every reader added here yields fixed rows, and the base class's readers follow them in the
	/// same collection.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps the given records as an async sequence. Each entry's lambda discards its three
		/// arguments, so every call yields the same rows whatever connection or token it is given.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each braced entry is a collection-initializer call to Add with one lambda. The
			// records tie to the seeded tables by id: contact C1, matter M1, user U1, and invoices
			// I1 and I2, which the InvoicePayment rows name.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(
					new AddressPhoneEmailContact_Relate { Id = ("C1", "A1", "T1"), ContactId = "C1", AddressId = "A1", AddressTypeId = "T1", IsPrimary = true },
					new AddressPhoneEmailContact_Relate { Id = ("C1", "A2", "T2"), ContactId = "C1", AddressId = "A2", AddressTypeId = "T2", IsPrimary = false }) },
				{ (_, _, _) => Rows(new AddressPhoneEmail { Id = "A1", Value = "bo@ray.test" }, new AddressPhoneEmail { Id = "A2", Value = "555-0111" }) },
				{ (_, _, _) => Rows(new AddressPhoneEmail_Type { Id = "T1", Subject = "Work email" }, new AddressPhoneEmail_Type { Id = "T2", Subject = "Home Phone" }) },
				{ (_, _, _) => Rows(
					Blank<AddressPostal>() with { Id = "AP1", Address_Line1 = "1 Main St", City = "Leeds", PostalCode = "LS1" },
					Blank<AddressPostal>() with { Id = "AP2", Address_Line1 = "2 Elm St", City = "York", PostalCode = "YO1" }) },
				{ (_, _, _) => Rows(new AddressPostal_Type { Id = "PT1", Subject = "Home" }, new AddressPostal_Type { Id = "PT2", Subject = "Work" }) },
				{ (_, _, _) => Rows(
					new AddressPostalContact_Relate { Id = ("C1", "AP1", "PT1"), ContactId = "C1", AddressId = "AP1", AddressTypeId = "PT1", IsPrimary = true },
					new AddressPostalContact_Relate { Id = ("CO1", "AP2", "PT2"), ContactId = "CO1", AddressId = "AP2", AddressTypeId = "PT2", IsPrimary = true }) },
				{ (_, _, _) => Rows(new Company { Id = "CO1", FullName = "Ray Holdings" }, new Company { Id = "CO2", FullName = "Poe Trust" }) },
				{ (_, _, _) => Rows(new ContactRelatedContact_Type { Id = "R1", Subject = "Spouse" }, new ContactRelatedContact_Type { Id = "R2", Subject = "Employer" }) },
				{ (_, _, _) => Rows(
					new ContactRelatedContact { Id = "RC1", ParentId = "C1", ChildId = "C2", RelationshipTypeID = "R1" },
					new ContactRelatedContact { Id = "RC2", ParentId = "C1", ChildId = "CO1", RelationshipTypeID = "R2" }) },
				{ (_, _, _) => Rows(new ActivityTimeTemplate { Id = "TT1", IsActive = true, ReferenceCode = "DRF", Subject = "Drafting" }, new ActivityTimeTemplate { Id = "TT2", IsActive = false, ReferenceCode = "ATT", Subject = "Attendance" }) },
				{ (_, _, _) => Rows(
					new ActivityTime { Id = "A9", Subject = "Drafting", ActivityDate = new(2024, 3, 1), Duration = TimeSpan.FromHours(2), TotalOverride = 300m, MatterId = "M1", ActivityTimeTemplateId = "TT1", UserId = "U1" },
					new ActivityTime { Id = "A8", Subject = "Attendance", ActivityDate = new(2024, 3, 2), Duration = TimeSpan.FromHours(1), TotalOverride = 90m, MatterId = "M2", ActivityTimeTemplateId = "TT2", UserId = "U2" },
					new ActivityTime { Id = "A7", Subject = "Drafting", ActivityDate = new(2024, 3, 3), Duration = TimeSpan.Zero, TotalOverride = 40m, MatterId = "M1", ActivityTimeTemplateId = "TT1", UserId = "U1" }) },
				{ (_, _, _) => Rows(Blank<Department>() with { Id = "D1", Subject = "Property", Enabled = true }, Blank<Department>() with { Id = "D2", Subject = "Private client", Enabled = true }) },
				{ (_, _, _) => Rows(Blank<Gender>() with { Id = "G1", Subject = "Female" }, Blank<Gender>() with { Id = "G2", Subject = "Male" }) },
				{ (_, _, _) => Rows(Blank<Ethnicity>() with { Id = "E1", Subject = "Other" }, Blank<Ethnicity>() with { Id = "E2", Subject = "Not stated" }) },
				{ (_, _, _) => Rows(Blank<Entity>() with { Id = "C1", Enabled = true }, Blank<Entity>() with { Id = "C2", Enabled = false }, Blank<Entity>() with { Id = "CO1", Enabled = true }) },
				{ (_, _, _) => Rows(
					Blank<Invoice>() with { Id = "I1", MatterId = "M1", ReferenceCode = "INV1", DateIssued = new(2024, 4, 1), Description = "Fees" },
					Blank<Invoice>() with { Id = "I2", MatterId = "M2", ReferenceCode = "INV2", DateIssued = new(2024, 4, 2), Description = "Fees" }) },
			};
			// The readers whose query runs on the test's database keep their own.
			Sources.AddRange(base.GetSources());
			// The returned collection holds the in-memory readers first and the base ones after
			// them.
			return Sources;
		}
	}

	/// <summary>
	/// Rebuilt on every read. Target_Database names the file the constructor seeded, and
	/// EveryInclude is applied to the new options.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_EveryKind_ComesWithItsLinks()
	{
		// One instance is shared by the engine and by the Database's Connection, so both see the
		// same target.
		var Options = this.Options;
		// The run must finish before the store is opened. RunAsync gets the options, the store
		// that receives packets, a fresh run log, and the database whose readers supply the rows.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		// Each assertion loads one packet set, projects it to tuples and sorts them with Order, so
		// the expected lists are written in tuple order.
		using var Context = Store.Connect();
		// A deleted account is kept out of use; the login name is read trimmed.
		Assert.Equal([("U1", "ann", PacketStatus.Active), ("U2", "bob", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)).Order());
		// The stage subjects are the tblMatterStages descriptions unchanged.
		Assert.Equal([("S1", "Live"), ("S2", "Closed")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// IsArchived 1 on PA2 gives Archived and 0 on PA1 gives Active. In the next assertion, CO2
		// has no entity row at all and is expected Void, while C2's entity is disabled and gives
		// Inactive.
		Assert.Equal([("PA1", "Conveyancing", PacketStatus.Active), ("PA2", "Probate", PacketStatus.Archived)], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		// People and companies; an enabled entity of the same id makes a contact active.
		Assert.Equal([("C1", "Ray", PacketStatus.Active), ("C2", "Poe", PacketStatus.Inactive), ("CO1", "", PacketStatus.Active), ("CO2", "", PacketStatus.Void)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName, x.Final.Status)).Order());
		// A live matter is enabled, a closed one archived.
		Assert.Equal([("M1", "RAY/1", "C1", "PA1", "S1", PacketStatus.Enabled), ("M2", "POE/1", "C2", "PA2", "S2", PacketStatus.Archived)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.MatterStage.Id, x.Final.Status)).Order());
		// Participants come from two tables. MatterChildDetails rows with DimId 6 put C2 on M1 as
		// Spouse (type R1) and CO1 as Employer (R2). tblMatterParticipatingUsers gives U1 the
		// ResponsibleAttorney role for '1' and U2 Assistant for '0'. The DimId 3 rows V1 and V2
		// pair each matter with the client asserted above and add no participant.
		Assert.Equal([("M1", "C2", "Spouse"), ("M1", "CO1", "Employer"), ("M1", "U1", "ResponsibleAttorney"), ("M2", "U2", "Assistant")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// Both ContactRelatedContact rows have parent C1. Each child's role is the subject of its
		// relationship type: R1 is Spouse and R2 is Employer.
		Assert.Equal([("C1", "C2", "Spouse"), ("C1", "CO1", "Employer")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id, x.Final.Child.Role)).Order());
		// A note whose parent is no matter hangs under the contact.
		Assert.Equal([("N1", "C1", MigrationDbContextTables.ContactPacket), ("N2", "M1", MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Parent.Type)).Order());
		// The type's subject decides between an e-mail address and a phone number.
		Assert.Equal([("bo@ray.test", true)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.IsPrimary)));
		// A2's type T2 is the only phone type, so exactly one phone is expected, parented to the
		// relate row's ContactId C1.
		Assert.Equal([("555-0111", "C1")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id)));
		// Postal addresses follow the AddressPostalContact_Relate rows: AP1 goes to C1 and AP2 to
		// company CO1.
		Assert.Equal([("1 Main St", "C1"), ("2 Elm St", "CO1")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Street1, x.Final.Parent.Id)).Order());
		// Split(',')[1] keeps only the second comma-separated part of each definition id. Eight
		// values are expected: four on C1 from its sex, ethnicity, national insurance number and
		// birth date, plus a location and a risk level on each of M1 and M2.
		Assert.Equal([("C1", "Birth_Date"), ("C1", "Ethnicity"), ("C1", "Gender"), ("C1", "NationalInsuranceNumber"), ("M1", "Location"), ("M1", "Risk Assessment Level"), ("M2", "Location"), ("M2", "Risk Assessment Level")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id.Split(',')[1])).Order());
		// The risk assessment choices belong to the stored matter field.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Id).ToHashSet();
		// K1 and K2 are the tMatterRiskAssessmentLevel ids. Each preset's definition id must be
		// among the stored definitions, so a preset that points at a definition never written
		// fails here.
		Assert.Equal([("K1", true), ("K2", true)], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, Definitions.Contains(x.Final.CustomFieldDefinition.Id))).Order());
		// Both templates are expected even though TT2 is inactive. In the time entries below, the
		// rate is TotalOverride divided by the hours: A9 gives 300 over 2, which is 150, and A8
		// gives 90 over 1, which is 90. A7 has zero duration and is expected at 0.
		Assert.Equal(["TT1", "TT2"], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => x.Id).Order());
		// An entry of no duration has no hourly rate.
		Assert.Equal([("A7", 0m, "M1", "TT1"), ("A8", 90m, "M2", "TT2"), ("A9", 150m, "M1", "TT1")],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.HourlyRate, x.Final.Parent.Id, x.Final.TimeActivityTemplate.Id)).Order());
		// A tTask cStatus of 'O' is expected as Open and 'C' as Closed.
		Assert.Equal([("T1", TaskEntryPacketStage.Open), ("T2", TaskEntryPacketStage.Closed)], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Stage)).Order());
		// Each task relates to the matter named in its tTask MatterID.
		Assert.Equal([("T1", "M1"), ("T2", "M2")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		// An assignment names its task.
		Assert.Equal([("T1", "U1"), ("T2", "U2")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		// The invoices come from the two in-memory Invoice records and are matched by reference
		// code.
		Assert.Equal(["INV1", "INV2"], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => x.Final.ReferenceCode).Order());
		// Each invoice relates to the matter named by its MatterId.
		Assert.Equal([("I1", "M1"), ("I2", "M2")], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());
	}
}
