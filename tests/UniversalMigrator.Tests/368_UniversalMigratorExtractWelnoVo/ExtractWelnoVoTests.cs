/*
 * Runs the WelnoVo extractor end to end against two kinds of input: a per-test SQLite file whose
 * tables the extractor's own queries read, and fixed in-memory rows that a LegacyDatabase subclass
 * hands in alongside the base class's readers. The rows cross-reference one another. Clients CL1
 * and CL2 map to contacts 7 and 8, accounts A1 and A2 name users U1 and U2 and referrals RF1 and
 * RF2, matter CD1 points at A1, and matter CD2 points at an account A9 that no row provides. After
 * the run, each packet kind in the store is projected to strings, sorted ordinally and compared
 * with an exact list, so any missing, extra or differently keyed packet fails. Expected ids are a
 * type prefix, a comma and the source id.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.WelnoVo;
using Records = UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Tests.Extract.WelnoVo;

/// <summary>
/// The WelnoVo extractor with every include on, against a SQLite database holding the tables whose
/// queries run here: courts, contact referrals, debtor kinds, deposits, filing and judgment fees,
/// histories and invoices. Rows are handed in place of the readers that cannot run here: the
/// matter, bankruptcy-case and matter-account-link queries and the journal's are in text tables
/// that are not in this repository (`Queries`, `Journal_`); accounts, phone and postal addresses,
/// bank accounts, calendar categories and entries, charts of accounts, clients, judgment dates,
/// matter participants and their roles, matter stages, rate classes, trust balances and users are
/// read by SQL Server's queries (`dbo` schema, `COLLATE SQL_Latin1_General_CP850_CI_AI`). Contacts
/// (an empty query), contact categories and judgments are read by no agent.
/// </summary>
public sealed class ExtractWelnoVoTests : IDisposable
{
	/// <summary>
	/// The store is made per test instance and receives every packet the run writes.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A GUID in the file name gives each test instance its own database file in the temp folder,
	/// so concurrent runs cannot share one.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"welnovo-{Guid.NewGuid():N}.sqlite");

	public ExtractWelnoVoTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Columns are declared without types, so SQLite stores each value as the literal gives it:
		// text, integer, real or NULL. The edge cases are deliberate. F3 has is_active 0 and F2
		// and H2 have NULL, history H2 and invoice I2 have an empty file_parent_id, debtor kind
		// DK2 has Delete_Fl 1, and invoice I3 copies I1 and is listed in DeduplicateInvoices.
		Command.CommandText = """
			CREATE TABLE Contact (Contact_ID);
			INSERT INTO Contact VALUES ('7'), ('8');
			CREATE TABLE Court (Court_ID, Borrower_ID, Court_Cd, Department_Txt, Custom_Contact_Clerk_Name, Note_Txt);
			INSERT INTO Court VALUES ('CT1', '7', 'NYS', 'Civil', 'Jo Clerk', 'Call ahead'), ('CT2', '8', 'KGS', 'Family', 'Al Clerk', 'Closed Mondays');
			CREATE TABLE Contact_Refr (Contact_Referral_ID, Contact_Referral_Cd, Borrower_ID);
			INSERT INTO Contact_Refr VALUES ('RF1', 'REF1', '9'), ('RF2', 'REF2', '10');
			CREATE TABLE Bor_Kind (Borrower_Kind_ID, Borrower_Kind_Cd, Subject, Delete_Fl);
			INSERT INTO Bor_Kind VALUES ('DK1', 'IND', 'Individual', 0), ('DK2', 'OLD', 'Retired kind', 1);
			CREATE TABLE Dep_Rec (Deposit_Rec_ID, Deposit_Rec_Cd, Subject, Bank_Account_ID, Deposit_Rec_Amt, Deposit_Rec_Dt);
			INSERT INTO Dep_Rec VALUES ('DP1', 'D-1', 'Retainer', 'B1', 250.5, '2024-03-01'), ('DP2', 'D-2', 'Payment', 'B2', 100, '2024-03-02');
			CREATE TABLE filing (ID, File_Parent_ID, Entry_Reference_Id, Description, Date, Principal, Interest, fees, costs, other, is_active);
			INSERT INTO filing VALUES ('F1', 'CD1', 'FR1', 'Filed claim', '2024-02-01', 1000, 50, 25, 10, 0, 1), ('F2', 'CD2', 'FR2', 'Second claim', '2024-02-02', 500, 0, 0, 0, 5, NULL),
				('F3', 'CD2', 'FR3', 'Withdrawn', '2024-02-03', 1, 1, 1, 1, 1, 0);
			CREATE TABLE judgment (ID, File_Parent_ID, Entry_Reference_Id, Description, exhibit_date, Principal, Interest, fees, costs, other, is_active);
			INSERT INTO judgment VALUES ('J1', 'CD1', 'JR1', 'Judgment entered', '2024-04-01', 1200, 60, 30, 15, 0, 1), ('J2', 'CD2', 'JR2', 'Default judgment', '2024-04-02', 700, NULL, 0, 0, 0, 1);
			CREATE TABLE history (ID, client_id, file_parent_id, Description, Date, Created_At, Created_By_Id, is_active);
			INSERT INTO history VALUES ('H1', 'CL1', 'CD1', 'Served papers', '2024-05-01', '20240501093000', 'U1', 1), ('H2', 'CL2', '', 'Called debtor', '2024-05-02', '20240502100000', 'U2', NULL);
			CREATE TABLE invoice (ID, client_id, file_parent_id, invoice_num, date_entered, date_due, invoice_amt, invoice_balance);
			INSERT INTO invoice VALUES ('I1', 'CL1', 'CD1', 'INV-1', '20240601000000', '2024-07-01', 300, 100), ('I2', 'CL2', '', 'INV-2', '20240602000000', '2024-07-02', 80, 0),
				('I3', 'CL1', 'CD1', 'INV-1-copy', '20240601000000', '2024-07-01', 300, 100);
			CREATE TABLE DeduplicateInvoices (invoice_id);
			INSERT INTO DeduplicateInvoices VALUES ('I3');
			""";
		// Microsoft.Data.Sqlite runs every statement in the command text, so one call creates and
		// fills all the tables.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections keep the database file open, so the pools are cleared before the file
		// is deleted.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The legacy database with the rows whose queries cannot run here in place of those queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps fixed rows as an async stream, the shape a reader returns.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		/// <summary>
		/// Reference codes are "R" plus the id, so U1 becomes RU1 in the user assertion; the group
		/// G1 goes through the same helper but with Kind Group.
		/// </summary>
		private static Records.User User(string Id, string TeamId, Records.UserKind Kind, string Name) => new()
		{
			Id = Id, TeamId = TeamId, Kind = Kind, FullName = Name, ReferenceCode = $"R{Id}", Password = "pw", Email = $"{Id}@firm.test", Phone1 = "555-0100", Phone1_Extension = "", Fax = "",
		};

		// Matter CD2 names an account that is not there: it keeps its own number and has no attorneys.
		private static Records.Matter Matter(string Id, string AccountId, string ClientId, string Stage, string Rate, string Court) => new()
		{
			Id = Id, ReferenceCode = $"N{Id}", Subject = $"Matter {Id}", ARootId = AccountId, ClientId = ClientId, MatterStageId = Stage, RateClassId = Rate, Date_Opened = new DateTime(2024, 1, 2),
			Custom_Matter_FileNumber = $"FN-{Id}", Custom_Matter_BeginDate = new DateTime(2024, 1, 3), Custom_Matter_CurrentDate = null, Custom_Matter_Court = Court,
		};

		/// <summary>
		/// Every case uses contact 7. BK1 has no closed date and comes out Current; BK2 has a
		/// closed date and comes out Closed. BK2 also points at the absent account A9.
		/// </summary>
		private static Records.MatterBankruptcy Case(string Id, string AccountId, DateTime? Closed) => new()
		{
			Id = Id, ReferenceCode = $"B{Id}", Subject = $"Case {Id}", AccountId = AccountId, ContactId = "7", Date_Opened = new DateTime(2020, 1, 2), Date_Closed = Closed,
			Custom_Matter_BankruptcyStatus = "Filed", Custom_Matter_BankruptcyLocation = "", Custom_Matter_CourtName = $"Court {Id}", Custom_Matter_Division = "", Custom_Matter_District = "",
			Custom_Matter_BankruptcyHearingDate = null,
		};

		/// <summary>
		/// Each entry ignores its three arguments and returns the same fixed rows every time it is
		/// called.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows<Records.Account?>(
					new Records.Account { Id = "A1", ReferenceCode = "ACC1", ClientId = "CL1", OriginatingAttorneyId = "U1", ResponsibleAttorneyId = "U2", ReferralSourceId = "RF1", Created_By_Id = "U1" },
					new Records.Account { Id = "A2", ReferenceCode = "ACC2", ClientId = "CL2", OriginatingAttorneyId = "U2", ResponsibleAttorneyId = "U1", ReferralSourceId = "RF2", Created_By_Id = "U2" }) },
				{ (_, _, _) => Rows(
					new Records.AddressPhone { Id = "P1", PhoneType = Records.PhoneType.Mobile, Contact_Id = "7", ARoot_Id = "", AComp_Id = "", Created_By_Id = "U1", ReferenceCode = "PH1", PhoneNumber = "555-0101", PhoneNumber_Extension = "", Created_At = new DateOnly(2024, 1, 5) },
					new Records.AddressPhone { Id = "P2", PhoneType = Records.PhoneType.Fax, Contact_Id = "8", ARoot_Id = "", AComp_Id = "", Created_By_Id = "U2", ReferenceCode = "PH2", PhoneNumber = "555-0102", PhoneNumber_Extension = "12", Created_At = null }) },
				{ (_, _, _) => Rows(
					new Records.AddressPostal { Id = "AP1", Contact_Id = "7", ARoot_Id = "", AComp_Id = "", Street_1 = "1 Main St", Street_2 = "", City = "Albany", Region = "NY", County = "Albany", PostalCode = "12207", Created_By_Id = "U1", Created_At = new DateOnly(2024, 1, 6), Updated_At = null },
					new Records.AddressPostal { Id = "AP2", Contact_Id = "8", ARoot_Id = "", AComp_Id = "", Street_1 = "2 Elm St", Street_2 = "Apt 3", City = "Troy", Region = "NY", County = "Rensselaer", PostalCode = "12180", Created_By_Id = "U2", Created_At = null, Updated_At = null }) },
				{ (_, _, _) => Rows(
					new Records.AddressPostal_2 { Id = "AQ1", DisplayOrder = 1, ContactId = "7", Street_1 = "9 Farm Rd", Street_2 = "", City = "Hudson", State = "NY", PostalCode = "12534", County = "Columbia", Comment = "", ParcelId = "PAR-1" },
					new Records.AddressPostal_2 { Id = "AQ2", DisplayOrder = 2, ContactId = "8", Street_1 = "5 Lake Ave", Street_2 = "", City = "Utica", State = "NY", PostalCode = "13501", County = "Oneida", Comment = "", ParcelId = "PAR-2" }) },
				{ (_, _, _) => Rows(
					new Records.BankAccount { Id = "B1", ContactId = "7", Subject = "Trust account", Description = "IOLA", ReferenceCode = "TR", BankAccountType = Records.BankAccountType.Trust },
					new Records.BankAccount { Id = "B2", ContactId = "8", Subject = "Operating account", Description = "Main", ReferenceCode = "OP", BankAccountType = Records.BankAccountType.Operating }) },
				{ (_, _, _) => Rows(
					new Records.CalendarCategory { Id = "K1", ReferenceCode = "HRG", Subject = "Hearing", IsDeleted = false, IsPrivate = false },
					new Records.CalendarCategory { Id = "K2", ReferenceCode = "OLD", Subject = "Old kind", IsDeleted = true, IsPrivate = false }) },
				{ (_, _, _) => Rows(
					new Records.CalendarEntry { Id = "E1", Date_From = new DateTime(2024, 8, 1, 9, 0, 0), Category_Id = "K1", ARootId = "A1", Court_Id = "CT1", User_Id = "U1", Client_Id = "CL1", Matter_Id = "CD1", RoomNumber = "12" },
					new Records.CalendarEntry { Id = "E2", Date_From = new DateTime(2024, 8, 2, 9, 0, 0), Category_Id = "K2", ARootId = "A2", Court_Id = "CT2", User_Id = "U2", Client_Id = "CL2", Matter_Id = "CD2", RoomNumber = "3" }) },
				{ (_, _, _) => Rows(new Records.ChartOfAccount { Id = "4000", ReferenceCode = "4000" }, new Records.ChartOfAccount { Id = "5000", ReferenceCode = "5000" }) },
				{ (_, _, _) => Rows(new Records.Client { Id = "CL1", ContactId = "7" }, new Records.Client { Id = "CL2", ContactId = "8" }) },
				{ (_, _, _) => Rows(
					new Records.Journal { Id = "JN1", MatterId = "CD1", CategoryId = "4000", Date_Transaction = new DateTime(2024, 3, 1), RemitId = null, DisplayOrder = 1, BankAccountId = "B1", DepositId = "DP1" },
					new Records.Journal { Id = "JN2", MatterId = "CD2", CategoryId = "5000", Date_Transaction = new DateTime(2024, 3, 2), RemitId = null, DisplayOrder = 2, BankAccountId = "B2", DepositId = null }) },
				{ (_, _, _) => Rows(Matter("CD1", "A1", "CL1", "S1", "RC1", "CT1"), Matter("CD2", "A9", "CL2", "S2", "RC2", "CT2")) },
				{ (_, _, _) => Rows(new Records.MatterAccountLink { Id = "CD1", AccountId = "A1" }, new Records.MatterAccountLink { Id = "CD2", AccountId = "A2" }) },
				{ (_, _, _) => Rows(Case("BK1", "A1", null), Case("BK2", "A9", new DateTime(2021, 5, 6))) },
				{ (_, _, _) => Rows(new Records.MatterJmtDate { Id = "CD1", MatterId = "CD1", Custom_Matter_JmtDate = new DateOnly(2024, 9, 1) }, new Records.MatterJmtDate { Id = "CD2", MatterId = "CD2", Custom_Matter_JmtDate = new DateOnly(2024, 9, 2) }) },
				{ (_, _, _) => Rows(
					new Records.MatterParticipant { Id = "MP1", DisplayOrder = 1, AccountId = "A1", ParticipantId = "L27", RoleReferenceCode = "DEF" },
					new Records.MatterParticipant { Id = "MP2", DisplayOrder = 2, AccountId = "A2", ParticipantId = "L1U2", RoleReferenceCode = "ATT" },
					new Records.MatterParticipant { Id = "MP3", DisplayOrder = 3, AccountId = "A1", ParticipantId = "BL5", RoleReferenceCode = "DEF" }) },
				{ (_, _, _) => Rows(
					new Records.MatterParticipantRoles { Id = "MR1", ReferenceCode = "DEF", Subject = "Defendant", Description = "Defendant party" },
					new Records.MatterParticipantRoles { Id = "MR2", ReferenceCode = "ATT", Subject = "Attorney", Description = "Opposing attorney" }) },
				{ (_, _, _) => Rows(new Records.MatterStage { Id = "S1", ReferenceCode = "OPN", Subject = "Open" }, new Records.MatterStage { Id = "S2", ReferenceCode = "JDG", Subject = "Judgment" }) },
				{ (_, _, _) => Rows(new Records.RateClass { Id = "RC1", ReferenceCode = "STD", Subject = "Standard" }, new Records.RateClass { Id = "RC2", ReferenceCode = "PRM", Subject = "Premium" }) },
				{ (_, _, _) => Rows(
					new Records.TrustBalance { Id = "T1", MatterId = "CD1", Date = new DateTime(2024, 6, 1), Amount = 10 },
					new Records.TrustBalance { Id = "T2", MatterId = "CD1", Date = new DateTime(2024, 6, 9), Amount = 40 },
					new Records.TrustBalance { Id = "T3", MatterId = "CD2", Date = new DateTime(2024, 6, 5), Amount = 7 }) },
				{ (_, _, _) => Rows(User("U1", "G1", Records.UserKind.User, "Ann Lee"), User("U2", "", Records.UserKind.User, "Bo Kim"), User("G1", "", Records.UserKind.Group, "Litigation")) },
			};
			// The readers whose queries run here read the test's database.
			Sources.AddRange(base.GetSources());
			// The returned collection holds both the handed-in rows and the base class's readers,
			// and the run draws on both.
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		// The target database is the SQLite file made in the constructor; the same settings go to
		// Database below so that the base readers query that file.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The run writes all packets into Store, and the assertions read them back only after it
		// has finished.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Loads every packet of one type, turns each into a string and sorts the strings
		// ordinally. Ordinal order is culture-independent and puts capitals before lower case,
		// which is why "Court" comes before "DefaultCategory" and "InvoicePacket" before
		// lower-case "mm_" ids.
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Users and their team (a group row makes a user category), rate classes, stages, calendar
		// categories (a deleted one is deleted), debtor kinds (a deleted one inactive) beside the
		// court category, and the fixed practice areas and fee templates.
		Assert.Equal(["mm_usr_User,U1 Ann Lee RU1", "mm_usr_User,U2 Bo Kim RU2"], await Rows<UserPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName} {x.Final.ReferenceCode}"));
		// G1 has Kind Group, so it becomes a user category, not a user. U1, whose TeamId is G1,
		// becomes its one participant; U2, with an empty TeamId, is in no category.
		Assert.Equal(["mm_usr_User,G1 Litigation"], await Rows<UserCategoryPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["mm_usr_User,G1 mm_usr_User,U1"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}"));
		Assert.Equal(["mm_acc_ar_RateClass,RC1 Standard", "mm_acc_ar_RateClass,RC2 Premium"], await Rows<RateClassPacket>(x => $"{x.Id} {x.Final.Subject}"));
		Assert.Equal(["mm_mat_MatterStage,S1 Open", "mm_mat_MatterStage,S2 Judgment"], await Rows<MatterStagePacket>(x => $"{x.Id} {x.Final.Subject}"));
		// K2, marked IsDeleted, keeps its packet but with status Deleted, while K1 is Active.
		Assert.Equal([$"CalendarCategoryPacket,K1 Hearing {PacketStatus.Active}", $"CalendarCategoryPacket,K2 Old kind {PacketStatus.Deleted}"],
			await Rows<CalendarEntryCategoryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Status}"));
		// DK2's Delete_Fl of 1 makes it Inactive, not Deleted; the court category's id is simply
		// "Court".
		Assert.Equal([$"Court Court {PacketStatus.Active}", $"DefaultCategory,DK1 Individual {PacketStatus.Active}", $"DefaultCategory,DK2 Retired kind {PacketStatus.Inactive}"],
			await Rows<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Status}"));
		// Practice areas, fee templates and the count of custom field definitions are fixed sets,
		// the same whatever rows are read.
		Assert.Equal(["BN", "IT"], await Rows<PracticeAreaPacket>(x => x.Id));
		Assert.Equal(["CF", "CJ", "FF", "FJ", "IJ", "IR", "OJ", "OT", "PJ", "PR"], await Rows<FeeActivityTemplatePacket>(x => x.Id));
		Assert.Equal(27, (await Rows<CustomFieldDefinitionPacket>(x => x.Id)).Count);

		// Courts give their contacts the court category, their code, department and clerk, and a
		// note; addresses and phones of the contacts.
		Assert.Equal(["mm_cnt_Contact,7 Court", "mm_cnt_Contact,8 Court"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.ContactCategory.Id}"));
		// Court notes go on their contacts (CT1 on 7, CT2 on 8). History H1 names matter CD1 and
		// goes on that matter. H2 has an empty parent, so it goes on contact 8, the contact of its
		// client CL2, and its NULL is_active does not drop it.
		Assert.Equal(["mm_cnt_Contact,7 Call ahead", "mm_cnt_Contact,8 Called debtor", "mm_cnt_Contact,8 Closed Mondays", "mm_mat_Matter,CD1 Served papers"],
			await Rows<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));
		// Each contact gets one address from each of the two postal-address readers, which makes
		// four in all.
		Assert.Equal(["mm_cnt_Contact,7 1 Main St Albany", "mm_cnt_Contact,7 9 Farm Rd Hudson", "mm_cnt_Contact,8 2 Elm St Troy", "mm_cnt_Contact,8 5 Lake Ave Utica"],
			await Rows<PostalAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));
		// P1, whose phone type is Mobile, comes out with kind Work; P2 stays Fax.
		Assert.Equal([$"mm_cnt_Contact,7 555-0101 {PhoneAddressPacketKind.Work}", $"mm_cnt_Contact,8 555-0102 {PhoneAddressPacketKind.Fax}"],
			await Rows<PhoneAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Kind}"));

		// Matters take their account's number and attorneys, the referral of the account and the
		// client's contact; CD2's account is not there, so it keeps its own number and has no
		// attorneys. Bankruptcy cases are matters too (keyed under the custom value prefix, as their
		// id helper does); a closed date closes one.
		Assert.Equal([$"mm_cst_CustomFieldValue,BK1 BBK1-ACC1 mm_cnt_Contact,7  BN {PacketStatus.Current}", $"mm_cst_CustomFieldValue,BK2 BBK2 mm_cnt_Contact,7  BN {PacketStatus.Closed}",
			$"mm_mat_Matter,CD1 NCD1-ACC1 mm_cnt_Contact,7 mm_mat_MatterStage,S1 IT {PacketStatus.Active}", $"mm_mat_Matter,CD2 NCD2 mm_cnt_Contact,8 mm_mat_MatterStage,S2 IT {PacketStatus.Active}"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id} {x.Final.Status}"));
		// Each role shows its Description, not its Subject, for example "Defendant party". MP1 and
		// MP3 sit on account A1, and CD1 links to A1, so both join CD1, one keyed as a contact and
		// one as a custom field value. MP2 sits on A2, which the link rows give to CD2. BK1 takes
		// A1's two attorneys; BK2 and CD2, which point at A9, get none.
		Assert.Equal(["mm_cst_CustomFieldValue,BK1 mm_usr_User,U1 OriginatingAttorney", "mm_cst_CustomFieldValue,BK1 mm_usr_User,U2 ResponsibleAttorney",
			"mm_mat_Matter,CD1 mm_cnt_Contact,L27 Defendant party", "mm_mat_Matter,CD1 mm_cst_CustomFieldValue,BL5 Defendant party",
			"mm_mat_Matter,CD1 mm_usr_User,U1 OriginatingAttorney", "mm_mat_Matter,CD1 mm_usr_User,U2 ResponsibleAttorney",
			"mm_mat_Matter,CD2 mm_usr_User,L1U2 Opposing attorney"], await Rows<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Id} {x.Final.Participant.Role}"));
		// The custom-value check after this cuts any value longer than ten characters whose fifth
		// character is a dash to its first ten, so a date-time compares as its date alone. In that
		// check the referral source is traced through the account: A1's referral RF1 has
		// Borrower_ID 9, which gives contact 9.
		Assert.Equal(["mm_mat_Matter,CD1 mm_acc_ar_RateClass,RC1", "mm_mat_Matter,CD2 mm_acc_ar_RateClass,RC2"], await Rows<RateClassAssignedToEntityPacket>(x => $"{x.Final.AssignedTo.Id} {x.Final.RateClass.Id}"));

		// Custom values of courts, matters and cases (the referral source is the contact of the
		// account's referral; CD2 and BK2, without an account, have none), judgment dates and
		// calendar entries.
		Assert.Equal(["mm_cal_CalendarEntry,E1 mm_cal_CalendarEntry,Court mm_cnt_Contact,7", "mm_cal_CalendarEntry,E2 mm_cal_CalendarEntry,Court mm_cnt_Contact,8",
			"mm_cnt_Contact,7 mm_cnt_Contact,CD Civil", "mm_cnt_Contact,7 mm_cnt_Contact,CU NYS", "mm_cnt_Contact,7 mm_cnt_Contact,Clerk_Name Jo Clerk",
			"mm_cnt_Contact,8 mm_cnt_Contact,CD Family", "mm_cnt_Contact,8 mm_cnt_Contact,CU KGS", "mm_cnt_Contact,8 mm_cnt_Contact,Clerk_Name Al Clerk",
			"mm_cst_CustomFieldValue,BK1 mm_mat_Matter,BS Filed", "mm_cst_CustomFieldValue,BK1 mm_mat_Matter,Court_Name Court BK1", "mm_cst_CustomFieldValue,BK1 mm_mat_Matter,Referral_Source mm_cnt_Contact,9",
			"mm_cst_CustomFieldValue,BK2 mm_mat_Matter,BS Filed", "mm_cst_CustomFieldValue,BK2 mm_mat_Matter,Court_Name Court BK2",
			"mm_mat_Matter,CD1 mm_mat_Matter,BD 2024-01-03", "mm_mat_Matter,CD1 mm_mat_Matter,Court mm_cnt_Contact,7", "mm_mat_Matter,CD1 mm_mat_Matter,File_Number FN-CD1",
			"mm_mat_Matter,CD1 mm_mat_Matter,JD 2024-09-01", "mm_mat_Matter,CD1 mm_mat_Matter,Referral_Source mm_cnt_Contact,9",
			"mm_mat_Matter,CD2 mm_mat_Matter,BD 2024-01-03", "mm_mat_Matter,CD2 mm_mat_Matter,Court mm_cnt_Contact,8", "mm_mat_Matter,CD2 mm_mat_Matter,File_Number FN-CD2",
			"mm_mat_Matter,CD2 mm_mat_Matter,JD 2024-09-02"],
			await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {(x.Final.Value.Length > 10 && x.Final.Value[4] == '-' ? x.Final.Value[..10] : x.Final.Value)}"));

		// Calendar entries with their category, court location, user, client contact and matter.
		Assert.Equal(["mm_cal_CalendarEntry,E1 Hearing NYS-12 mm_usr_User,U1", "mm_cal_CalendarEntry,E2 Old kind KGS-3 mm_usr_User,U2"],
			await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Description.Text} {x.Final.Location} {x.Final.Created.By.Id}"));
		// In the entry check just above, E1's location joins court CT1's code NYS and room 12 with
		// a dash. Both entries link to their category, including K2, which is deleted.
		Assert.Equal(["mm_cal_CalendarEntry,E1 CalendarCategoryPacket,K1", "mm_cal_CalendarEntry,E2 CalendarCategoryPacket,K2"],
			await Rows<CalendarEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.CalendarEntryCategory.Id}"));
		// Each entry's participants are its user and its client's contact, for example CL1 gives
		// contact 7.
		Assert.Equal(["mm_cal_CalendarEntry,E1 mm_cnt_Contact,7", "mm_cal_CalendarEntry,E1 mm_usr_User,U1", "mm_cal_CalendarEntry,E2 mm_cnt_Contact,8", "mm_cal_CalendarEntry,E2 mm_usr_User,U2"],
			await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Id}"));
		// Each entry is related to the matter named by its Matter_Id.
		Assert.Equal(["mm_cal_CalendarEntry,E1 mm_mat_Matter,CD1", "mm_cal_CalendarEntry,E2 mm_mat_Matter,CD2"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Id}"));

		// Fees: five amounts per filing (archived; the inactive filing makes none) and per judgment.
		Assert.Equal(20, (await Rows<FeeActivityPacket>(x => x.Id)).Count);
		// F1 and F2 (is_active 1 and NULL) give five amounts each and F3 (is_active 0) gives none;
		// J1 and J2 give five each, so the total is 20. Only ids starting with 'P' are kept,
		// leaving one per source row with its Principal amount: 1000, 500, 1200 and 700.
		Assert.Equal([$"PJ,MatterInvoicingActivityPacket,J1 mm_mat_Matter,CD1 1200 {PacketStatus.Normal}", $"PJ,MatterInvoicingActivityPacket,J2 mm_mat_Matter,CD2 700 {PacketStatus.Normal}",
			$"PR,MatterInvoicingActivityPacket,F1 mm_mat_Matter,CD1 1000 {PacketStatus.Archived}", $"PR,MatterInvoicingActivityPacket,F2 mm_mat_Matter,CD2 500 {PacketStatus.Archived}"],
			(await Rows<FeeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Total.Override:0} {x.Final.Status}")).Where(x => x.StartsWith('P')));

		// Invoices (the deduplicated one left out) on their matter, or on the client's contact when
		// they have none.
		Assert.Equal(["InvoicePacket,I1 INV-1 300 100", "InvoicePacket,I2 INV-2 80 0"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Total.Override:0} {x.Final.Outstanding.Override:0}"));
		// I3 is absent because it is listed in DeduplicateInvoices. I1 relates to matter CD1; I2
		// has an empty parent, so it relates to contact 8, the contact of client CL2.
		Assert.Equal(["InvoicePacket,I1 mm_mat_Matter,CD1", "InvoicePacket,I2 mm_cnt_Contact,8"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Final.ArInvoice.Id} {x.Final.RelatedTo.Id}"));

		// Ledger: bank accounts by type, account categories, journal transactions, a deposit's line
		// and each matter's latest trust balance.
		Assert.Equal(["BankAccountPacket,B1 Trust mm_cnt_Contact,7 TR Trust account", "BankAccountPacket,B2 Operating mm_cnt_Contact,8 OP Operating account"],
			await Rows<GlBankAccountPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.Parent.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		// One category per chart-of-accounts row, keyed by its id.
		Assert.Equal(["AccountCategoryPacket,4000", "AccountCategoryPacket,5000"], await Rows<GlCategoryPacket>(x => x.Id));
		// One transaction per journal row, whether or not the row has a deposit.
		Assert.Equal(["JournalPacket,JN1", "JournalPacket,JN2"], await Rows<GlTransactionPacket>(x => x.Id));
		// JN1's deposit DP1 gives one line of 250.50 with its bank account, category and
		// transaction; JN2 has no deposit and gives no line. Of CD1's two trust balances only T2,
		// the later one (40), is kept. Trust lines leave the last three fields empty, hence the
		// trailing spaces.
		Assert.Equal(["JournalPacket,JN1 mm_mat_Matter,CD1 250.50 BankAccountPacket,B1 AccountCategoryPacket,4000 JournalPacket,JN1",
			"TrustBalancePacket,T2 mm_mat_Matter,CD1 40.00   ", "TrustBalancePacket,T3 mm_mat_Matter,CD2 7.00   "],
			await Rows<GlActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Amount:0.00} {x.Final.GlBankAccount.Id} {x.Final.GlCategory.Id} {x.Final.GlTransaction.Id}"));
	}
}
