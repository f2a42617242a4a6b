/*
 * Checks end to end that the ProLaw extractor, run with every include on, turns a temporary SQLite
 * file and a set of rows built in code into the expected migration packets. The constructor writes
 * that file for each test instance. The nested `Database` supplies the built rows and then appends
 * the base readers, which query the same file through the options' connection. The test runs the
 * engine into `Store`, letting only the SQLite error near "ORDER" pass. It then reads each packet
 * kind back and compares ordinally sorted one-line renderings. `Dispose` releases the store and
 * the pooled connections before it deletes the file.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ProLaw;

namespace UniversalMigrator.Tests.Extract.ProLaw;

/// <summary>
/// The ProLaw extractor with every include on, against a SQLite database the test builds with the
/// tables whose queries are in this repository (users, dockets and their attendees, matters and
/// contacts, ledgers, invoices, accounts, trust deposits, settings, custom tabs and tables, task
/// codes, snippets, time zones, matter participants, originating users and category members). Rows
/// are handed in place of the readers SQLite cannot run: contacts, companies, phone numbers, postal
/// addresses, picklist items and column definitions read through queries in a text table that is
/// not in this repository (`src/Legacy/Texts.cs`); activities, activity codes, code categories and
/// components read tables of another schema (`LIFETIME.`); matters read through SQL Server's
/// CONVERT. The custom table rows are read with a query whose filter and order texts are not in
/// this repository, so that reader fails with a SqliteException near "ORDER" and its values are
/// not served.
/// </summary>
public sealed class ExtractProLawTests : IDisposable
{
	/// <summary>
	/// Receives every packet the engine writes; the test reads them back through `Store.Connect()`
	/// and `Dispose` releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// The GUID gives each test instance its own database file, so runs never share tables or rows.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"prolaw-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// These are all the columns of the docket table. Each value `Docket` leaves out stays null, so
	/// a row only sets what its case needs.
	/// </summary>
	private static readonly string[] DocketColumns = ["dkt_id", "dkt_parent_dkt_id", "dkt_gw_type", "dkt_type", "dkt_date_from", "dkt_date_to", "dkt_time_zone", "dkt_time_zone_2", "dkt_date_from_2",
		"dkt_date_to_2", "dkt_is_main", "dkt_activity_codes", "dkt_date_scheduled", "dkt_is_single_uoa", "dkt_estimated_hours", "dkt_total_charge", "dkt_total_expenses", "dkt_total_fees",
		"dkt_date_must_done_completion", "dkt_deadline_extension_reason", "dkt_date_done", "dkt_dag_id", "dkt_file_id", "dkt_file_ref", "dkt_description", "dkt_active_role", "dkt_plaintiff_role",
		"dkt_defendant_role", "dkt_version", "dkt_mapi_event_class", "dkt_file_ref_linked_obj", "dkt_mapi_last_client_version", "dkt_mapi_last_client_type", "dkt_mapi_icon_id", "dkt_is_echo_based",
		"dkt_cd", "dkt_cd_by", "dkt_file_ref_simple", "dkt_service_id", "dkt_subject", "dkt_display_number", "dkt_global_uid", "dkt_location", "dkt_timepoint"];

	/// <summary>
	/// A docket row: the named columns set, the others null.
	/// </summary>
	private static string Docket(params (string Column, string Value)[] Values)
		=> $"INSERT INTO docket ({string.Join(", ", Values.Select(x => x.Column))}) VALUES ({string.Join(", ", Values.Select(x => $"'{x.Value}'"))});";

	/// <summary>
	/// Creates the tables and rows in a single batch, which `ExecuteNonQuery` runs statement by
	/// statement. A table with no rows here would give its reader nothing, so each kind asserted
	/// below needs matching rows. The raw string keeps backslashes as written, so the setting
	/// `\\server\invoices` is stored exactly as the invoice path assertion expects.
	/// </summary>
	public ExtractProLawTests()
	{
		// This connection only seeds the file; the engine opens its own through `Target_Database`.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE [User] (UserId, UserType, UserCategory, Title, FirstName, MiddleName, LastName, Initials, EmailAddress, UserName, PhoneNumber, FaxNumber, Active);
			INSERT INTO [User] VALUES ('U1', 'Staff', 'Partners', 'Esq', 'Ann', '', 'Lee', 'AL', 'ann@firm.test', 'alee', '555-0100', '', 'Y');
			INSERT INTO [User] VALUES ('U2', 'Staff', 'Clerks', '', 'Bob', '', 'Ray', 'BR', '', 'bray', '', '', 'N');
			CREATE TABLE docket ({string.Join(", ", DocketColumns)});
			{Docket(("dkt_id", "D1"), ("dkt_type", "A&P"), ("dkt_gw_type", "A"), ("dkt_dag_id", "G1"), ("dkt_subject", "Hearing"), ("dkt_location", "Court 4"), ("dkt_date_from", "2024-03-01 09:00:00"), ("dkt_date_to", "2024-03-01 10:00:00"), ("dkt_cd", "2024-02-01 00:00:00"), ("dkt_cd_by", "U1"))}
			{Docket(("dkt_id", "D2"), ("dkt_type", "A&P"), ("dkt_gw_type", "A"), ("dkt_subject", "Deposition"), ("dkt_date_from", "2024-04-02 00:00:00"), ("dkt_cd", "2024-02-01 00:00:00"), ("dkt_cd_by", "U2"))}
			{Docket(("dkt_id", "D3"), ("dkt_type", "A&P"), ("dkt_gw_type", "T"), ("dkt_dag_id", "G2"), ("dkt_subject", "File brief"), ("dkt_date_from", "2024-03-05 00:00:00"), ("dkt_date_done", "2024-03-04 00:00:00"), ("dkt_cd", "2024-02-01 00:00:00"), ("dkt_cd_by", "U1"))}
			{Docket(("dkt_id", "D4"), ("dkt_type", "A&P"), ("dkt_gw_type", "T"), ("dkt_subject", "Call client"), ("dkt_date_from", "2024-03-06 00:00:00"), ("dkt_date_to", "2024-03-05 12:00:00"), ("dkt_cd", "2024-02-01 00:00:00"), ("dkt_cd_by", "U2"))}
			{Docket(("dkt_id", "D5"), ("dkt_type", "D"), ("dkt_subject", "Matter note"), ("dkt_description", "Spoke to court"), ("dkt_date_from", "2024-03-07 00:00:00"), ("dkt_cd", "2024-03-07 00:00:00"), ("dkt_cd_by", "U1"))}
			{Docket(("dkt_id", "D6"), ("dkt_type", "D"), ("dkt_subject", "Contact note"), ("dkt_description", "Left message"), ("dkt_date_from", "2024-03-08 00:00:00"), ("dkt_cd", "2024-03-08 00:00:00"), ("dkt_cd_by", "U2"))}
			{Docket(("dkt_id", "D7"), ("dkt_type", "N"), ("dkt_subject", "Complaint"), ("dkt_description", "As filed"), ("dkt_file_ref_simple", @"C:\docs\complaint.pdf"), ("dkt_mapi_event_class", "Pleading"), ("dkt_cd", "2024-01-10 00:00:00"), ("dkt_cd_by", "U1"))}
			{Docket(("dkt_id", "D8"), ("dkt_parent_dkt_id", "D7"), ("dkt_type", "N"), ("dkt_subject", "Letter"), ("dkt_file_ref_simple", @"C:\docs\letter.docx"), ("dkt_mapi_event_class", "Correspondence"), ("dkt_cd", "2024-01-11 00:00:00"), ("dkt_cd_by", "U2"))}
			CREATE TABLE docket_attendee (dav_id, dav_dag_id, dav_owner_id, dav_comment);
			INSERT INTO docket_attendee VALUES ('V1', 'G1', 'U1', ''), ('V2', 'G1', 'U2', ''), ('V3', 'G2', 'U2', '');
			CREATE TABLE docket_contact (dac_id, dkt_id, con_id);
			INSERT INTO docket_contact VALUES ('DC1', 'D6', 'C1'), ('DC2', 'D8', 'C3');
			CREATE TABLE docket_matter (dkm_id, dkt_id, uoa_id);
			INSERT INTO docket_matter VALUES ('DM1', 'D1', 'M1'), ('DM2', 'D3', 'M2'), ('DM3', 'D5', 'M1'), ('DM4', 'D7', 'M1');
			CREATE TABLE ptkSL (slRcd, acctNum, subject, type, isTrust);
			INSERT INTO ptkSL VALUES ('S1', '1000', 'Operating', 'A', 'N'), ('S2', '2000', 'Client trust', 'A', 'Y');
			CREATE TABLE ptkLedger (id, referenceCode, Type, matID, billingDate, fees, cost, cost2, cost3, total, feesP, costP, cost2P, cost3P, totalP);
			INSERT INTO ptkLedger VALUES ('L1', 101, 'B', 'M1', '2024-03-31', 300, 0, 0, 0, 300, 100, 0, 0, 0, 100), ('L2', 102, 'B', 'M2', '2024-04-30', 50, 10, 0, 0, 60, 0, 0, 0, 0, 0),
				('L3', 103, 'P', 'M1', '2024-04-02', 0, 0, 0, 0, 100, 0, 0, 0, 0, 0);
			CREATE TABLE ptkInvoice (id, referenceCode, matID, billingDate, filename);
			INSERT INTO ptkInvoice VALUES ('L1', 101, 'M1', '2024-03-31', 'inv101.pdf'), ('L2', 102, 'M2', '2024-04-30', 'inv102.pdf');
			CREATE TABLE DEPOSITS_TAKEN (DIARY_NUMBER, CASE_ID, ACCOUNT_ID, DIFFERENCE, NUMBER, LOG_SEQUENCE);
			INSERT INTO DEPOSITS_TAKEN VALUES ('T1', 'M1', 'S2', 100, 'R1', 1), ('T1', 'M1', 'S2', 50, 'R2', 2), ('T2', 'M2', 'S2', 75, 'R3', 1), ('T2', 'M2', 'S2', 999, 'TM9', -1);
			CREATE TABLE UDF_CONTACT (USERCHAR10);
			INSERT INTO UDF_CONTACT VALUES ('Litigation'), ('Estates'), ('Litigation'), ('');
			CREATE TABLE INITIAL_SETUP (S_PKID, S_ID, NAME, VALUE);
			INSERT INTO INITIAL_SETUP VALUES ('1', NULL, 'Invoice_Image_Folder', '\\server\invoices'), ('2', 'General', 'FirmName', 'Lee & Ray');
			CREATE TABLE CASCADE_TABS (CT_ID, TAB_TYPE, RPT_NAME, IsCustom, UDF_ID, NAME, POS);
			INSERT INTO CASCADE_TABS VALUES ('TB1', 'Personal', '', 'Y', '', 'Personal', 1), ('TB2', 'Witness', '', 'Y', '', 'Witness', 2);
			CREATE TABLE CASCADE_TABLES (CT_ID, TABLE_NAME, IsCustom, TAB_NAME, DESCRIP, CT_ID_PARENT, FORM_NAME);
			INSERT INTO CASCADE_TABLES VALUES ('T1', 'CONTACT', 'N', 'Contacts', '', '', ''), ('T2', 'UDF_WITNESS', 'Y', 'Witnesses', 'Trial witnesses', '', ''), ('T3', 'UDF_EXPERT', 'Y', 'Experts', 'Expert list', '', '');
			CREATE TABLE TaskCode (TaskCodeId, ReferenceCode, Description, TaskCodeCategoryId);
			INSERT INTO TaskCode VALUES ('TC1', 'L110', 'Fact investigation', 'TK1'), ('TC2', 'L120', 'Analysis', 'TK2');
			CREATE TABLE TaskCodeCategory (TaskCodeCategoryId, Description);
			INSERT INTO TaskCodeCategory VALUES ('TK1', 'Case assessment'), ('TK2', 'Pre-trial');
			CREATE TABLE TextSnippet (TextSnippetId, UserId, Abbreviation, Expansion);
			INSERT INTO TextSnippet VALUES ('X1', 'U1', 'asap', 'as soon as possible'), ('X2', 'U2', 'fyi', 'for your information');
			CREATE TABLE MatterMiscActivity (TimeZone);
			INSERT INTO MatterMiscActivity VALUES ('CST'), ('CST'), ('EST');
			CREATE TABLE MatOriginatingUser (matorigmatid, matoriginatingid, matoriginatinguserid, matoriginatingrole, matoriginatingpct);
			INSERT INTO MatOriginatingUser VALUES ('M1', 'O1', 'U1', 'Originator', 60), ('M2', 'O2', 'U2', 'Paralegal', 40);
			CREATE TABLE MatterParticipatingContact (matpartcontid, matpartcontmatid, matpartcontcontid, matpartcontrole, matpartcontdscr, matpartcontclientyn, matpartcontinvocyn, matpartcontbillableyn, matpartcontrate);
			INSERT INTO MatterParticipatingContact VALUES ('P1', 'M1', 'C1', 'Client', '', 'Y', 'Y', 'Y', 0), ('P2', 'M2', 'C3', 'Executor', '', 'N', 'Y', 'N', 0);
			CREATE TABLE CategoryMemberAssignment (catmematid, catmematmatid, catmematmatid2, catmematdscr);
			INSERT INTO CategoryMemberAssignment VALUES ('A1', 'M1', 'M2', 'Related'), ('A2', 'M2', 'M1', 'Related');
			""";
		// The SQLite table declarations carry no column types, so values keep the type they were
		// written with (text, integer).
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// The order matters: pooled SQLite connections keep the file open, so `ClearAllPools` must run
	/// before `File.Delete` or the delete can fail while a handle is still held.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// Replaces the readers SQLite cannot run with fixed rows. Every lambda ignores its three
	/// arguments and returns the same rows on every call.
	/// </summary>
	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		/// <summary>
		/// Wraps an array as an async sequence, the shape each invoker returns.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		/// <summary>
		/// `FullName` is the first and last name joined and trimmed. For C2, with both names null,
		/// it is the empty string, which leaves only the company name "Acme Ltd".
		/// </summary>
		private static Contact Contact(string Id, string? Category, string? First, string? Last, string? Company) => new()
		{
			Id = Id, ContactCategory = Category, Prefix = null, FullName = $"{First} {Last}".Trim(), FirstName = First, MiddleName = null, LastName = Last,
			Suffix = null, Title = null, Note = null, CompanyName = Company, CompanyId = null, Created_At = new(2024, 1, 2, 0, 0, 0, TimeSpan.Zero), Created_By = "U1",
		};

		/// <summary>
		/// The address lines become the streets in order. A1's two lines fill `Street1` and
		/// `Street2`. A2 has one line, so its rendering below shows a double space for the empty
		/// second street.
		/// </summary>
		private static ContactPostalAddress Address(string Id, string Contact, string City, bool IsMailing, params string[] Lines) => new()
		{
			Id = Id, ContactId = Contact, City = City, State = "", IsMailing = IsMailing, Zip = "LS1", Country = "UK", Lines = [.. Lines], Type = "Home",
		};

		/// <summary>
		/// `Type` decides which packet the row becomes: Work gives a phone number, Email an email
		/// address and URL a web address.
		/// </summary>
		private static ContactPhoneNumber Phone(string Id, string Contact, string Number, string Type, bool IsMain) => new()
		{
			Id = Id, ContactId = Contact, Number = Number, Extension = "", Type = Type, IsMain = IsMain,
		};

		/// <summary>
		/// `SubTotal` and `BilledTotal` are units times price: E1 is 1.5 × 200 = 300 and E2 is 2 ×
		/// 10 = 20. `Date` has no offset, so the time zone the extractor chooses decides the stored
		/// time.
		/// </summary>
		private static Activity Activity(string Id, string Matter, string User, string Component, string Stage, string Invoice, decimal Units, decimal Price, string Code, string Task) => new()
		{
			Id = Id, ReferenceCode = 1, MatterId = Matter, UserId = User, InvoiceId = Invoice, ActivityComponentId = Component, Stage = ActivityStages.Parse(Stage), Date = new(2024, 3, 1, 12, 0, 0),
			ActualUnitPrice = Price, ActualUnits = Units, SubTotal = Units * Price, Discount = 0, BilledTotal = Units * Price, BilledUnitPrice = Price, BilledUnits = Units,
			Description = $"Work {Id}", TaskCode = Task, ActivityCode = Code,
		};

		/// <summary>
		/// `DbColumnName` is the name in upper case. `IsPicklist` is true only when a picklist type
		/// is passed, which links F2 to the "Side" picklist items.
		/// </summary>
		private static ColumnDefinition Column(string Id, string Table, string Name, ControlType Type, string? Picklist = null) => new()
		{
			Id = Id, TableDefinitionId = Table, CustomTabId = "TB1", DbColumnName = Name.ToUpperInvariant(), Subject = Name, ControlType_Actual = Type, ControlType_Computed = Type,
			ColumnType = ColumnType.VarChar, CustomReportType = "", IsCustom = true, IsCalculated = false, IsRequired = false, IsRtf = false, IsContactLink = false,
			IsCheckbox = false, IsPicklist = Picklist is not null, Picklist_Custom_Type = Picklist, CustomReportQuery = null,
		};

		/// <summary>
		/// Starts with the built rows, one invoker per legacy row kind, and then adds the base
		/// readers for the tables the constructor created.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// The contact C2 and the company C2 share an id and name; the single C2 in the contact
			// assertion checks they merge.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(Contact("C1", "Client", "Cy", "Doe", null), Contact("C2", "Vendor", null, null, "Acme Ltd"), Contact("C3", "Client", "Di", "Fox", null)) },
				// A company that is a contact already is not made twice.
				{ (_, _, _) => Rows(new ContactCompany { Id = "C2", Name = "Acme Ltd" }, new ContactCompany { Id = "K9", Name = "Zeta LLC" }) },
				{ (_, _, _) => Rows(Address("A1", "C1", "Leeds", true, "1 Main St", "Floor 2"), Address("A2", "C3", "York", false, "9 High St")) },
				{ (_, _, _) => Rows(Phone("PH1", "C1", "555-0101", "Work", true), Phone("PH2", "C3", "di@fox.test", "Email", true), Phone("PH3", "C1", "doe.test", "URL", false)) },
				{ (_, _, _) => Rows(new CustomPicklistItem { Id = "K1", Type = "Side", Subject = "Plaintiff", DisplayOrder = 1 }, new CustomPicklistItem { Id = "K2", Type = "Side", Subject = "Defence", DisplayOrder = 2 }) },
				{ (_, _, _) => Rows(Column("F1", "T1", "Birthday", ControlType.Date), Column("F2", "T2", "Side", ControlType.Picklist_Custom, "Side"), Column("F3", "T2", "Statement", ControlType.TextArea)) },
				{ (_, _, _) => Rows(Activity("E1", "M1", "U1", "AC1", "BIL", "L1", 1.5m, 200, "CODE1", "TC1"), Activity("E2", "M2", "U2", "AC2", "WIP", "", 2, 10, "CODE2", "TC2")) },
				{ (_, _, _) => Rows(new ActivityComponent { Id = "AC1", ReferenceCode = "T100", Subject = "Attorney time", ActivityType = ActivityType.Time, Rate = 200 },
					new ActivityComponent { Id = "AC2", ReferenceCode = "C200", Subject = "Copies", ActivityType = ActivityType.Cost_Hard, Rate = 10 }) },
				{ (_, _, _) => Rows(new ActivityCode { Id = "CODE1", ReferenceCode = "A101", Description = "Plan", ActivityCategoryId = "CAT1" }, new ActivityCode { Id = "CODE2", ReferenceCode = "A102", Description = "Copy", ActivityCategoryId = "CAT2" }) },
				{ (_, _, _) => Rows(new ActivityCodeCategory { Id = "CAT1", Description = "Planning" }, new ActivityCodeCategory { Id = "CAT2", Description = "Office" }) },
				{ (_, _, _) => Rows(
					new Module.Legacy.Matter { Id = "M1", ReferenceCode = "2024-1", Client_ReferenceCode = "CL1", ReferenceCode_Matter1 = "", ReferenceCode_Matter2 = "", Client_Name = "Cy Doe", Subject = "Dow v. Roe",
						Description = "Road accident", Notes = "Urgent", PracticeArea = "Litigation", Opened_At = new(2024, 1, 5, 0, 0, 0, TimeSpan.Zero), Status = "Open" },
					new Module.Legacy.Matter { Id = "M2", ReferenceCode = "2024-2", Client_ReferenceCode = "CL2", ReferenceCode_Matter1 = "", ReferenceCode_Matter2 = "", Client_Name = "Fox Holdings", Subject = "Fox estate",
						Description = "Probate", Notes = "", PracticeArea = "Estates", Opened_At = new(2024, 2, 5, 0, 0, 0, TimeSpan.Zero), Status = "Closed" }) },
			};
			// The readers whose queries are in this repository read the test's database.
			Sources.AddRange(base.GetSources());
			// The base readers query `Connection`, which the test sets to the same options that
			// point at the SQLite file.
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		// `EveryInclude` turns on every extract kind, so every reader runs. The target connection
		// points at the file the constructor built.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The predicate lets only a `SqliteException` whose message contains `near "ORDER"` pass,
		// which is the custom table rows reader failing. Any other exception still ends the run.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException && x.Message.Contains("near \"ORDER\""), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Loads every packet of type `T`, renders each one as a string and sorts them ordinally,
		// so the order in storage never matters. Under ordinal order "Dm,IntakeContact" sorts
		// before "DmsClient,CL1" because ',' comes before 's', and "K9" comes after both.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Maps each snippet packet to its reference code, which holds the abbreviation. This lets
		// the assignment assertion show "asap" instead of an id.
		var Snippets = (await Context.DbSet<TextSnippetPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.ReferenceCode);
		// Maps each invoice id to the entity its relation points at. `ToDictionary` throws on a
		// repeated key, so this also requires one relation per invoice.
		var Invoices = (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).ToDictionary(x => x.Final.ArInvoice.Id, x => x.Final.RelatedTo.Id);
		// Users, their categories and snippets; an inactive user is kept, marked out of use.
		Assert.Equal([$"U1 alee {PacketStatus.Active}", $"U2 bray {PacketStatus.Archived}"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.UserName} {x.Final.Status}"));
		// One category per distinct `UserCategory` text: "Partners" from U1 and "Clerks" from U2.
		Assert.Equal(["Clerks", "Partners"], await Rows<UserCategoryPacket>(x => x.Final.Subject));
		// X1 belongs to U1 and X2 to U2, matching the `UserId` column of `TextSnippet`.
		Assert.Equal(["X1 asap U1", "X2 fyi U2"], await Rows<TextSnippetAssignedToEntityPacket>(x => $"{x.Id} {Snippets[x.Final.TextSnippet.Id]} {x.Final.AssignedTo.Id}"));

		// A contact with only a company name is a company, as is a company that is no contact yet;
		// each matter's client name is an inferred contact; each category text is one category.
		const ContactPacketKind Person = ContactPacketKind.Person, Company = ContactPacketKind.Company;
		// Seven contacts in all: the three built contacts, the company K9, one inferred client per
		// matter keyed by its client reference (CL1, CL2) and named by its client name, and the
		// intake contact.
		Assert.Equal([$"C1 {Person} Cy Doe", $"C2 {Company} Acme Ltd", $"C3 {Person} Di Fox", $"Dm,IntakeContact {Person} IntakeContact", $"DmsClient,CL1 {Person} Cy Doe", $"DmsClient,CL2 {Person} Fox Holdings", $"K9 {Company} Zeta LLC"],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName}"));
		// Categories come from each built contact's `ContactCategory`: C1 and C3 are Client and C2
		// is Vendor.
		Assert.Equal(["Client C1", "Client C3", "Vendor C2"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.ContactCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["A1 C1 1 Main St Floor 2 Leeds", "A2 C3 9 High St  York"], await Rows<PostalAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Street1} {x.Final.Street2} {x.Final.City}"));
		// Only PH1, of type Work, becomes a phone number; PH2 and PH3 show up in the next two
		// assertions.
		Assert.Equal(["PH1 C1 555-0101"], await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.PhoneNumber}"));
		Assert.Equal(["PH2 C3 di@fox.test"], await Rows<EmailAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["PH3 C1 doe.test"], await Rows<WebAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));

		// Matters under the participant chosen as client, in their stage and practice area (the
		// blank practice area is left out), with their notes, numbers and participants.
		Assert.Equal([$"M1 {PacketStatus.Active} Dow v. Roe C1 Open Litigation", $"M2 {PacketStatus.Archived} Fox estate C3 Closed Estates"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.Status} {x.Final.Subject} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id}"));
		// One stage per distinct matter status.
		Assert.Equal(["Closed", "Open"], await Rows<MatterStagePacket>(x => x.Id));
		// The four `UDF_CONTACT` rows give two areas: the repeated "Litigation" counts once and
		// the empty text is dropped.
		Assert.Equal(["Estates", "Litigation"], await Rows<PracticeAreaPacket>(x => x.Id));
		// Each assignment row makes a category named after its first matter. A1 (M1 to M2) gives
		// MatterCategory,M1 with M1 as Parent and M2 as Child, and A2 gives the mirror image for
		// M2.
		Assert.Equal(["MatterCategory,M1 M1 Parent", "MatterCategory,M1 M2 Child", "MatterCategory,M2 M1 Child", "MatterCategory,M2 M2 Parent"],
			await Rows<MatterCategoryParticipatingEntityPacket>(x => $"{x.Final.MatterCategory.Id} {x.Final.Participant.Id} {x.Final.Participant.Kind}"));
		// Eight rows for two matters. For each matter there is its participating contact, the same
		// contact as intake contact, the inferred DmsClient contact and the originating user with
		// the role from `MatOriginatingUser`.
		Assert.Equal(["M1 C1 Client", "M1 C1 Dms,IntakeContact", "M1 DmsClient,CL1 Dms,Client", "M1 U1 Originator", "M2 C3 Dms,IntakeContact", "M2 C3 Executor,Client", "M2 DmsClient,CL2 Dms,Client", "M2 U2 Paralegal"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		// Each matter stores two values: its client reference code and its client name.
		Assert.Equal(["M1 CL1", "M1 Cy Doe", "M2 CL2", "M2 Fox Holdings"], await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));

		// The notes of a matter, of a contact (dockets) and of a document.
		Assert.Equal(["mm_cnt_Contact C1 Left message", "mm_doc_File D7 As filed", "mm_mat_Matter M1 Spoke to court", "mm_mat_Matter M1 Urgent"],
			await Rows<NotePacket>(x => $"{x.Final.Parent.Type} {x.Final.Parent.Id} {x.Final.Description.Text}"));

		// Appointments and tasks with their matters and people.
		Assert.Equal(["D1 Hearing 2024-03-01 09:00", "D2 Deposition 2024-04-02 00:00"], await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Date.From:yyyy-MM-dd HH:mm}"));
		// D2 has no `docket_matter` row, so D1 to M1 is the only link.
		Assert.Equal(["D1 M1"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Id}"));
		// D1's group G1 has attendees U1 and U2. D2 has no group and gets no participants.
		Assert.Equal(["D1 U1", "D1 U2"], await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Id}"));
		// D3 has a done date, so it is Done, while D4 is still queued. The due times match
		// `dkt_date_to` where it is set (D4, 03-05 12:00 instead of its 03-06 start) and
		// `dkt_date_from` otherwise (D3).
		Assert.Equal([$"D3 File brief {TaskEntryPacketStage.Done} 2024-03-05 00:00", $"D4 Call client {TaskEntryPacketStage.Queue} 2024-03-05 12:00"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage} {x.Final.Due.At:yyyy-MM-dd HH:mm}"));
		// D3 is linked to M2 by DM2, and the task D4 has no matter row.
		Assert.Equal(["D3 M2"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Id}"));
		// D3's group G2 has the single attendee U2.
		Assert.Equal(["D3 U2"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));

		// Event documents in folders of their class and parent events, under their matter or
		// contact; invoice documents under their matter.
		Assert.Equal(["D7 Complaint.pdf /Pleading/ M1", "D8 Letter.docx /Correspondence/Complaint/ C3", "InvoiceDocument,L1,mm_mat_Matter,M1 Invoice-101.pdf /Invoice/ M1", "InvoiceDocument,L2,mm_mat_Matter,M2 Invoice-102.pdf /Invoice/ M2"],
			await Rows<DocumentFilePacket>(x => $"{x.Id} {x.Final.File.Name}{x.Final.File.Extension} {x.Final.Folder.RelativePath} {x.Final.Parent.Id}"));
		// An invoice's file is in the invoice image folder of the settings.
		Assert.Equal([@"D7 C:\docs\complaint.pdf", @"D8 C:\docs\letter.docx", @"InvoiceDocument,L1,mm_mat_Matter,M1 \\server\invoices\inv101.pdf", @"InvoiceDocument,L2,mm_mat_Matter,M2 \\server\invoices\inv102.pdf"],
			await Rows<DocumentFileVersionPacket>(x => $"{x.Final.DocumentFile.Id} {x.Final.Content.FromPath}"));
		// One document category per distinct `dkt_mapi_event_class`.
		Assert.Equal(["Correspondence", "Pleading"], await Rows<DocumentCategoryPacket>(x => x.Id));

		// Custom field definitions (of contacts, of a custom table) with a picklist's presets, and
		// the custom tables.
		Assert.Equal(["F1 mm_cnt_Contact Birthday", "F2 T2 Side", "F3 T2 Statement"], await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Subject}"));
		// F2's picklist type "Side" matches both picklist items, so it gets two presets.
		Assert.Equal(["F2 Defence", "F2 Plaintiff"], await Rows<CustomFieldPresetPacket>(x => $"{x.Final.CustomFieldDefinition.Id} {x.Final.Subject}"));
		// Only the tables with IsCustom 'Y' are custom objects, so T1 (CONTACT) is left out.
		Assert.Equal(["T2 Witnesses", "T3 Experts"], await Rows<CustomObjectDefinitionPacket>(x => $"{x.Id} {x.Final.Subject}"));

		// Billing: invoices of their matters, accounts, trust balances per diary, time and
		// expenses (dated in the most frequent time zone) with their templates and tags.
		Assert.Equal(["L1 M1 300 200", "L2 M2 60 60"], await Rows<ArInvoicePacket>(x => $"{x.Id} {Invoices[x.Id]} {x.Final.Total.Override:0} {x.Final.Outstanding.Override:0}"));
		// S2 has isTrust 'Y' and becomes a Trust account; S1 stays Operating.
		Assert.Equal(["S1 Operating", "S2 Trust"], await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Final.Kind}"));
		// Each diary number gives one amount summed over its rows: T1 is 100 + 50 = 150. T2 is 75,
		// because its row with LOG_SEQUENCE -1 and 999 is not counted.
		Assert.Equal(["T1 M1 S2 150", "T2 M2 S2 75"], await Rows<GlActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.GlBankAccount.Id} {x.Final.Amount:0}"));
		// 1.5 units show up as 01:30:00. The 12:00 date is expected as 18:00: CST is in two of the
		// three `MatterMiscActivity` rows, and CST is six hours behind UTC on that date.
		Assert.Equal(["E1 M1 U1 L1 01:30:00 2024-03-01 18:00 MatterComponent,AC1"], await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.Duration} {x.Final.Date:yyyy-MM-dd HH:mm} {x.Final.TimeActivityTemplate.Id}"));
		// E2's component AC2 is a hard cost, so it is an expense, with a total of 2 × 10 = 20 and
		// no invoice.
		Assert.Equal(["E2 M2 U2 20 MatterComponent,AC2"], await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.Total.Override:0} {x.Final.ExpenseActivityTemplate.Id}"));
		// Templates take the component's id with a MatterComponent prefix and its subject; AC1 is
		// time.
		Assert.Equal(["MatterComponent,AC1 Attorney time"], await Rows<TimeActivityTemplatePacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["MatterComponent,AC2 Copies"], await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Final.Subject}"));
		// Tags come from both sources: activity codes under their code categories and task codes
		// under their task code categories.
		Assert.Equal(["ActivityCode,CODE1 ActivityCodeCategory,CAT1", "ActivityCode,CODE2 ActivityCodeCategory,CAT2", "TaskCode,TC1 TaskCodeCategory,TK1", "TaskCode,TC2 TaskCodeCategory,TK2"],
			await Rows<ActivityTagPacket>(x => $"{x.Id} {x.Final.ActivityTagCategory.Id}"));
		// Four categories, two from activity code categories and two from task code categories.
		Assert.Equal(["ActivityCodeCategory,CAT1", "ActivityCodeCategory,CAT2", "TaskCodeCategory,TK1", "TaskCodeCategory,TK2"], await Rows<ActivityTagCategoryPacket>(x => x.Id));
		// Each activity is tagged with its activity code and its task code: E1 with CODE1 and TC1,
		// and E2 with CODE2 and TC2.
		Assert.Equal(["ActivityCode,CODE1 E1", "ActivityCode,CODE2 E2", "TaskCode,TC1 E1", "TaskCode,TC2 E2"], await Rows<ActivityTagRelatedEntityPacket>(x => $"{x.Final.ActivityTag.Id} {x.Final.RelatedTo.Id}"));
	}
}
