/*
 * Runs the case database extraction once, end to end, and checks every packet kind it stores. The
 * constructor writes a SQLite file and a folder holding two document files. The nested Database
 * subclass puts fixed in-memory rows ahead of the base class's own sources. The single test runs
 * the engine over both, then reads each packet set back from the store and compares it with
 * expected tuples, sorted so that write order does not matter. Dispose removes the store, the file
 * and the folder, so each test instance works on files of its own.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.TelteFen.Legacy;
using Module = UniversalMigrator.Extract.TelteFen;

namespace UniversalMigrator.Tests.Extract.TelteFen;

/// <summary>
/// The case database extractor through its engine's own phase list with every include on, against
/// a SQLite database and a folder the test builds. Read by their own queries: matter stages,
/// participant roles, practice areas (each row at each of the three levels), people, users, offices,
/// note categories, phones and their types, contact matter notes and their types, the defendant,
/// distributee, doctor, expert, hospital, insurer, lienor and disbursement participants, state,
/// body type and make presets, vehicles, document categories and documents with their files. The
/// harmless mistakes: a defendant of an unknown role, a user of office 0, a deleted document. Handed
/// in as rows in place of their hidden query texts: matters, matter notes, companies, contact
/// categories, contact e-mail and web addresses, activity and expense templates, expenses, calendar
/// entries, e-mails and SMS; and, because SQLite cannot run their SQL Server text (a dbo schema or a
/// table hint), matter users, police reports, related attorneys, other case contacts, time, standard
/// and critical tasks and their categories, vehicle models and statutes of limitation; and the
/// postal addresses, whose query gives a contact kind as text ('Client', 'Person') that the parser
/// reads as a number. Unserved here: incidents, the related case staff, court, co-counsel, contact,
/// deceased defendant, plaintiff, witness and other participants (hidden texts, whose readers log a
/// syntax error).
/// </summary>
public sealed class ExtractTelteFenTests : IDisposable
{
	/// <summary>
	/// Receives everything the run writes. The test reads it back through Connect, and Dispose
	/// releases it before the files are removed.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new GUID in the file name keeps concurrent runs from sharing one database. The file does
	/// not exist until the constructor's connection opens it.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"teltefen-{Guid.NewGuid():N}.sqlite");
	/// <summary>
	/// Created at once in the temp directory with a unique suffix. The document rows store absolute
	/// paths under it, so the extractor finds the files wherever the temp directory lies.
	/// </summary>
	private readonly string Files = Directory.CreateTempSubdirectory("teltefen-docs-").FullName;

	/// <summary>
	/// xUnit builds a fresh instance for every test, so this setup runs before each test and no two
	/// tests share a database or folder.
	/// </summary>
	public ExtractTelteFenTests()
	{
		// The connection is only needed while building. Disposing it at the end of the constructor
		// releases it, though a pooled connection may still hold the file until Dispose clears the
		// pools.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		// Opening creates the database file at Source, because SQLite creates a missing file by
		// default.
		Connection.Open();
		// One command serves both batches. The second batch gets new text and then its parameters,
		// so the first batch runs without any.
		using var Command = Connection.CreateCommand();
		// Columns are declared without types, which SQLite allows, so each value keeps the storage
		// class of its literal: dates stay text and flags stay integers, for the readers to
		// convert. The values carry the cases the assertions check. Defendant 7 has role 99, which
		// no participant role row holds. User 2 has office 0. User 3 points at contact 12, whose
		// CompanyType is 2. Disbursement 48 has contact kind 3. Vehicle 61 has model 0 and no
		// license expiry.
		Command.CommandText = """
			CREATE TABLE tblMatterStatus (kMatterStatusID, acMatterStatusRefCode, acMatterStatusDescr, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblMatterStatus VALUES (4, 'OPEN', 'Open file', 1, '2024-01-02', 1, '2024-01-03'), (5, 'CLOSED', 'Closed file', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE tblParticipantRole (kParticipantRoleID, acRefCode, acSubject, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblParticipantRole VALUES (3, 'DRV', 'Driver', 1, '2024-01-02', 1, '2024-01-03'), (4, 'OWN', 'Owner', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE practice_areas (id, parent_id, reference_code, subject, expected_resolution_days, created_by_id, created_at, updated_by_id, updated_at);
			INSERT INTO practice_areas VALUES (1, NULL, 'PI', 'Personal injury', NULL, 1, '2024-01-02', 1, '2024-01-03'), (2, 1, 'AUTO', 'Auto', 90, 1, '2024-01-02', 1, '2024-01-03'), (3, 2, 'REAR', 'Rear-end', NULL, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedDefendant (Id, MatterId, ContactKind, ContactId, ContactRoleId, IsPrimary, DateFrom, DateTill, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedDefendant VALUES
				(5, 70, 1, 11, 3, 1, NULL, NULL, 1, '2024-01-02', 1, '2024-01-03'),
				(6, 70, 2, 12, 4, 0, '2020-01-01', '2020-06-01', 1, '2024-01-02', 1, '2024-01-03'),
				(7, 71, 1, 13, 99, 0, NULL, NULL, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE tblPerson (kSAPersonTypeID, kPersonID, cCategory, acPrefix, acFirstName, acMiddleName, acLastName, acSuffix, acNickName, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblPerson VALUES (1, 11, 30, 'Mr', 'Cy', 'J', 'Dow', 'Jr', 'Cyd', 1, '2024-01-02', 1, '2024-01-03'), (1, 13, 0, '', 'Ann', '', 'Lee', '', '', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE tblOffice (kOfficeID, cInactive, cDefaultOffice, vcRefCode, vcSubject, vcPhoneNumber, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblOffice VALUES (2, 1, 1, 'MAIN', 'Main office', '555-0001', 1, '2024-01-02', 1, '2024-01-03'), (3, 0, 0, 'WEST', 'West office', '555-0002', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE tblNoteCategory (kCategoryID, acRefCode, acSubject, kDisplayOrder, kSAUserID_Create, dSACreateDateTime, kSAUserID_Update, dSAUpdateDateTime);
			INSERT INTO tblNoteCategory VALUES (8, 'CALL', 'Calls', 1, 1, '2024-01-02', 1, '2024-01-03'), (9, 'MAIL', 'Mail', 2, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE contact (id, CompanyType);
			INSERT INTO contact VALUES (11, 1), (13, 1), (12, 2);
			CREATE TABLE users (id, PersonContactID, OfficeID, WinUserName, CreatedBy, CreatedDate, LastChangedBy, LastChangedDate);
			INSERT INTO users VALUES (1, 11, 2, 'cdow', 1, '2024-01-02', 1, '2024-01-03'), (2, 13, 0, 'alee', 1, '2024-01-02', 1, '2024-01-03'), (3, 12, 2, 'acme', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE ContactPhoneType (ContactPhoneTypeID, ContactTypeID, PhoneTypeCode, PhoneType);
			INSERT INTO ContactPhoneType VALUES (1, 1, 'C', 'cell phone'), (2, 2, 'F', 'fax line');
			CREATE TABLE ContactPhone (ContactPhoneID, ContactTypeID, ContactID, ContactPhoneTypeID, PhoneNum, PhoneExt, IsPrimary, Description, CreatedBy, CreatedDate, UpdatedBy, UpdatedDate);
			INSERT INTO ContactPhone VALUES (20, 1, 11, 1, '555-0101', '', 1, '', 1, '2024-01-02', 1, '2024-01-03'), (21, 2, 12, 2, '555-0102', '9', 0, '', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterNoteType (MatterNoteTypeID, NoteType);
			INSERT INTO MatterNoteType VALUES (1, 'Intake'), (2, 'Follow-up');
			CREATE TABLE MatterNote (MatterNoteID, MatterID, ContactType, ContactID, MatterNoteTypeID, NoteHTML, CreatedBy, CreatedDate, UpdatedBy, UpdatedDate);
			INSERT INTO MatterNote VALUES (30, 70, 1, 11, 1, '<p>Met client</p>', 1, '2024-01-02', 1, '2024-01-03'), (31, 71, 2, 12, 2, '<p>Sent letter</p>', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedDistributee (Id, MatterId, ContactKind, ContactId, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedDistributee VALUES (40, 70, 1, 11, 1, '2024-01-02', 1, '2024-01-03'), (41, 71, 2, 12, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedHospital (Id, MatterId, ContactKind, ContactId, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedHospital VALUES (42, 70, 2, 14, 1, '2024-01-02', 1, '2024-01-03'), (43, 71, 2, 12, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedLienor (Id, MatterId, ContactKind, ContactId, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedLienor VALUES (44, 70, 2, 12, 1, '2024-01-02', 1, '2024-01-03'), (45, 71, 1, 13, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedDisbursement (Id, MatterId, ContactKind, ContactId, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedDisbursement VALUES (46, 70, 2, 14, 1, '2024-01-02', 1, '2024-01-03'), (47, 71, 1, 11, 1, '2024-01-02', 1, '2024-01-03'), (48, 71, 3, 11, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedDoctor (Id, MatterID, DoctorID, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedDoctor VALUES (50, 70, 11, 1, '2024-01-02', 1, '2024-01-03'), (51, 71, 13, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedExpertContact (Id, MatterID, ExpertContactID, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedExpertContact VALUES (52, 70, 13, 1, '2024-01-02', 1, '2024-01-03'), (53, 71, 11, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE MatterRelatedInsuranceCompany (Id, MatterId, InsuranceCoId, Created_ById, Created_At, Updated_ById, Updated_At);
			INSERT INTO MatterRelatedInsuranceCompany VALUES (54, 70, 12, 1, '2024-01-02', 1, '2024-01-03'), (55, 71, 14, 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE preset_state (id, reference_code, subject, created_by_id, created_at, updated_by_id, updated_at);
			INSERT INTO preset_state VALUES (1, 'TX', 'Texas', 1, '2024-01-02', 1, '2024-01-03'), (2, 'OK', 'Oklahoma', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE preset_vehicle_body_types (id, reference_code, subject, created_by_id, created_at, updated_by_id, updated_at);
			INSERT INTO preset_vehicle_body_types VALUES (1, 'SED', 'Sedan', 1, '2024-01-02', 1, '2024-01-03'), (2, 'TRK', 'Truck', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE preset_vehicle_makes (id, reference_code, subject, created_by_id, created_at, updated_by_id, updated_at);
			INSERT INTO preset_vehicle_makes VALUES (1, 'FRD', 'Ford', 1, '2024-01-02', 1, '2024-01-03'), (2, 'TOY', 'Toyota', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE vehicle (id, MatterID, PlaintiffIsOwner, OwnerIsPerson, OwnerContactID, RegistrantIsPerson, RegistrantContactID, OperatorIsPerson, OperatorContactID, License, LicenseState, LicenseExpires,
				MakeID, ModelYear, ModelID, BodyTypeID, Color, RegNbr, Comment, CreatedBy, CreatedDate, LastChangedBy, LastChangedDate);
			INSERT INTO vehicle VALUES
				(60, 70, 1, 1, 11, 1, 11, 1, 11, 'ABC123', 1, '2026-05-01', 1, '2019', 1, 1, 'Red', 'VIN1', 'Rear bumper', 1, '2024-01-02', 1, '2024-01-03'),
				(61, 70, 0, 2, 12, 2, 12, 1, 13, 'XYZ789', 2, NULL, 2, '2021', 0, 2, 'Blue', 'VIN2', '', 1, '2024-01-02', 1, '2024-01-03');
			""";
		// Microsoft.Data.Sqlite runs every statement of a multi-statement text in one
		// ExecuteNonQuery, so all the tables and rows above exist after this single call.
		Command.ExecuteNonQuery();
		// The documents point at files in the test's folder; the deleted one gives nothing.
		File.WriteAllText(Path.Combine(Files, "claim.txt"), "claim");
		// Only two files are written. The third document row names old.txt, which is never
		// written, and that row is marked deleted, so the assertions expect two document files and
		// two versions.
		File.WriteAllText(Path.Combine(Files, "photo.jpg"), "photo");
		// The document rows take their file paths as parameters because the paths depend on the
		// folder made at run time. Row 1 sets both folder names to Claims, while row 2 has an
		// empty PathFolderName and a NULL BasicFolderName.
		Command.CommandText = """
			CREATE TABLE Sa_Document_Category (Id, ReferenceCode, Subject, Create_By, Create_Date, Modify_By, Modify_Date);
			INSERT INTO Sa_Document_Category VALUES (1, 'CLM', 'Claims', 1, '2024-01-02', 1, '2024-01-03'), (2, 'PIC', 'Photos', 1, '2024-01-02', 1, '2024-01-03');
			CREATE TABLE Docu2Matter (Id, isDelete, Matter_Id, DocCategory_Id, orginalName, Description, PathFolderName, OriginalPath, BasicFolderName, Comment, Create_By, Create_Date, Modify_By, Modify_Date);
			INSERT INTO Docu2Matter VALUES
				(1, 0, 70, 1, 'claim.txt', '', 'Claims', @Claim, 'Claims', '', 1, '2024-01-02', 1, '2024-01-03'),
				(2, 0, 71, 2, 'photo.jpg', '', '', @Photo, NULL, '', 1, '2024-01-02', 1, '2024-01-03'),
				(3, 1, 71, 2, 'old.txt', '', '', @Old, NULL, '', 1, '2024-01-02', 1, '2024-01-03');
			""";
		// AddWithValue binds each full path as text under the name of its @ placeholder, so each
		// Docu2Matter row stores an absolute path under the test folder.
		Command.Parameters.AddWithValue("@Claim", Path.Combine(Files, "claim.txt"));
		Command.Parameters.AddWithValue("@Photo", Path.Combine(Files, "photo.jpg"));
		Command.Parameters.AddWithValue("@Old", Path.Combine(Files, "old.txt"));
		// Runs the second batch. The document category and document tables exist only after this
		// call.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// Runs after the test whether it passed or failed, because xUnit disposes each test class
	/// instance.
	/// </summary>
	public void Dispose()
	{
		// The store is released first, ahead of the file cleanup.
		Store.Dispose();
		// Pooled connections can keep the database file open after their owners are disposed.
		// Clearing every pool first lets the delete below succeed on platforms that lock open
		// files.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		// Deletes the folder recursively, together with both written files.
		Directory.Delete(Files, true);
	}

	/// <summary>
	/// A fixed day keeps every expected date exact. The handed rows offset it; for example, expense
	/// 81's check date is Day plus one day, and that becomes its expected date.
	/// </summary>
	private static readonly DateTime Day = new(2024, 3, 1);

	/// <summary>Rows in place of the queries whose texts are not in this repository.</summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps a fixed array as an async stream, yielding the rows in array order, so each source
		/// lambda can return the asynchronous sequence the invokers take.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		/// <summary>
		/// Each lambda ignores its connection, type and token arguments and returns the same fixed
		/// rows on every call, so no SQL is run for these kinds.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// Matter 70 carries every optional link: practice area 3, office 2, stage 4 and total
			// liability 1500. Matter 71 has none of them, so the practice area, office and total
			// liability assertions each expect only matter 70. The two matter notes differ in
			// IsActive and category: note 2 is inactive and has no category.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(
					new Legacy.Matter { Id = 70, PracticeArea3Id = 3, OfficeId = 2, StatusValue1Id = 4, StatusValue2Id = null, Date_Opened = Day, Date_Closed = null, ReferenceCode = "M-70", Subject = "Dow v. Poe", Custom_IncidentDate = Day.AddDays(-30), Custom_TotalLiability = 1500m, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.Matter { Id = 71, PracticeArea3Id = null, OfficeId = null, StatusValue1Id = 5, StatusValue2Id = null, Date_Opened = Day, Date_Closed = Day.AddDays(9), ReferenceCode = "M-71", Subject = "Ray estate", Custom_IncidentDate = null, Custom_TotalLiability = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterNote { Id = 1, IsActive = true, MatterId = 70, CategoryId = 8, DisplayOrder = 1, Description = "Client called", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.MatterNote { Id = 2, IsActive = false, MatterId = 71, CategoryId = null, DisplayOrder = 2, Description = "Old note", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.Company { Id = 12, ReferenceCode = "ACME", FullName = "Acme Inc", Category_Id = 30, Comment = "Insurer", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.Company { Id = 14, ReferenceCode = "BOLT", FullName = "Bolt LLC", Category_Id = 31, Comment = "Body shop", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ContactCategory { Id = 30, ReferenceCode = "INS", Subject = "Insurers", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ContactCategory { Id = 31, ReferenceCode = "SHOP", Subject = "Shops", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ContactEmailUrl { Id = 40, URLKind = Legacy.URLKind.Email, ContactKind = Legacy.ContactKind.Person, ContactId = 11, EmailURL = "cy@dow.test", IsPrimary = true, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ContactEmailUrl { Id = 41, URLKind = Legacy.URLKind.Email, ContactKind = Legacy.ContactKind.Company, ContactId = 12, EmailURL = "info@acme.test", IsPrimary = false, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ContactEmailUrl { Id = 42, URLKind = Legacy.URLKind.Website, ContactKind = Legacy.ContactKind.Company, ContactId = 12, EmailURL = "https://acme.test", IsPrimary = true, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ContactEmailUrl { Id = 43, URLKind = Legacy.URLKind.Website, ContactKind = Legacy.ContactKind.Company, ContactId = 14, EmailURL = "https://bolt.test", IsPrimary = true, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ActivityTemplate { Id = 50, Subject = "Research" }, new Legacy.ActivityTemplate { Id = 51, Subject = "Court time" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ExpenseActivityTemplate { Id = 60, ReferenceCode = "COPY", Subject = "Copies" }, new Legacy.ExpenseActivityTemplate { Id = 61, ReferenceCode = "FILE", Subject = "Filing fee" }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ExpenseActivity { Id = 80, Category_Id = 60, Invoice_Id = "", Amount = 12.5m, Description = "Copies", Comments = "Copies", CheckNumber = "", IsBillable = true, Matter_Id = 70, Contact_Id = null, CheckDate = null, Date = Day, BillDate = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ExpenseActivity { Id = 81, Category_Id = 61, Invoice_Id = "", Amount = 300m, Description = "Filing fee", Comments = "Paid by check", CheckNumber = "1001", IsBillable = false, Matter_Id = 71, Contact_Id = null, CheckDate = Day.AddDays(1), Date = Day, BillDate = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ExpenseActivity { Id = 82, Category_Id = 60, Invoice_Id = "", Amount = 2m, Description = "Postage", Comments = "", CheckNumber = "", IsBillable = true, Matter_Id = null, Contact_Id = 11, CheckDate = null, Date = Day, BillDate = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.CalendarEntry { Id = 90, AppointmentType_Id = null, ActivityTypeId = null, Matter_Id = 70, Status_Id = null, Judge_Id = null, Parent_Id = null, IsAllDay = false, Comments = "Bring file", Location = "Room 2", Subject = "Deposition", EmailAddresses = ["cy@dow.test", "info@acme.test"], Date_From = Day.AddHours(9), Date_Till = Day.AddHours(11), Date_Completed = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.CalendarEntry { Id = 91, AppointmentType_Id = null, ActivityTypeId = null, Matter_Id = null, Status_Id = null, Judge_Id = null, Parent_Id = null, IsAllDay = true, Comments = null, Location = null, Subject = "Office closed", EmailAddresses = [], Date_From = Day.AddDays(3), Date_Till = Day.AddDays(3), Date_Completed = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.CommunicationEmail { Id = 100, CommunicationDirection = Legacy.CommunicationDirection.Received, MatterId = 70, DateSent = Day, Subject = "Offer", BodyHTML = "<p>Our offer</p>", EmailRecipientAddress = "info@acme.test", ContactToKind = Legacy.ContactKind.Company, ContactToId = 12, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.CommunicationEmail { Id = 101, CommunicationDirection = Legacy.CommunicationDirection.Sent, MatterId = 71, DateSent = Day, Subject = "Reply", BodyHTML = "<p>No</p>", EmailRecipientAddress = "cy@dow.test", ContactToKind = Legacy.ContactKind.Person, ContactToId = 11, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.CommunicationSms { Id = 110, MatterId = 70, PhoneNumber = "555-0100", Description = "On my way", Date = Day, ConversationId = "C1" },
					new Legacy.CommunicationSms { Id = 111, MatterId = 70, PhoneNumber = "555-0100", Description = "Here", Date = Day.AddMinutes(5), ConversationId = "C1" }) },
				// The SQL Server-only readers (dbo schema, table hints) and the postal addresses, whose
				// query gives the contact kind as text that the parser reads as a number.
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterParticipatingUser { Id = 70, MatterId = 70, OriginatingId = 11, ParalegalId = 13, CaseManagerId = null, Role1_Id = null, Role2_Id = null, Role3_Id = null, Role4_Id = null, Role5_Id = null, Role6_Id = null, Role7_Id = null, Role8_Id = null, Role9_Id = null, Role10_Id = null },
					new Legacy.MatterParticipatingUser { Id = 71, MatterId = 71, OriginatingId = null, ParalegalId = null, CaseManagerId = 13, Role1_Id = 11, Role2_Id = null, Role3_Id = null, Role4_Id = null, Role5_Id = null, Role6_Id = null, Role7_Id = null, Role8_Id = null, Role9_Id = null, Role10_Id = null }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterPoliceReport { Id = 120, MatterId = 70, Subject = "Crash", Description = "Rear-ended at light", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.MatterPoliceReport { Id = 121, MatterId = 71, Subject = "Theft", Description = "Car stolen", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterRelatedAttorney { Id = 130, MatterId = 70, UserId = 11, UserRoleId = 3, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.MatterRelatedAttorney { Id = 131, MatterId = 71, UserId = 13, UserRoleId = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterRelatedCaseContactOther { Id = 140, MatterId = 70, ContactKind = Legacy.ContactKind.Person, ContactId = 13, ContactRoleId = null, IsPrimary = false, DateFrom = null, DateTill = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.MatterRelatedCaseContactOther { Id = 141, MatterId = 71, ContactKind = Legacy.ContactKind.Company, ContactId = 14, ContactRoleId = null, IsPrimary = false, DateFrom = null, DateTill = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.TimeActivity { Id = 150, IsActive = true, Matter_Id = 70, Contact_Id = null, User_Id = 1, InvoiceDate = null, Date_From = Day, Date_Till = Day.AddHours(2), Duration = TimeSpan.FromHours(2), Hourly_Rate = 100m, Total = 200m, Invoice_Id = "", Description = "Drafting", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.TimeActivity { Id = 151, IsActive = false, Matter_Id = 71, Contact_Id = null, User_Id = 2, InvoiceDate = null, Date_From = Day.AddDays(1), Date_Till = null, Duration = TimeSpan.FromMinutes(30), Hourly_Rate = null, Total = null, Invoice_Id = "", Description = "Call", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.TaskEntryStandard { Id = 160, MatterId = 70, CategoryId = 170, Due_At = Day.AddDays(7), Start_At = Day, Completed_At = null, IsCompleted = false, Assigned_By_Id = 2, Assigned_To_Id = 1, DescriptionHTML = "<p>Call adjuster</p>", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.TaskEntryStandard { Id = 161, MatterId = 71, CategoryId = 171, Due_At = Day.AddDays(3), Start_At = Day, Completed_At = Day.AddDays(2), IsCompleted = true, Assigned_By_Id = 1, Assigned_To_Id = 2, DescriptionHTML = "<p>File probate</p>", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.TaskEntryCritical { Id = 180, MatterId = 70, CategoryId = 190, DisplayOrder = 1, DateDue = Day.AddDays(30), DateCompleted = null, Description = "Statute check", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.TaskEntryCritical { Id = 181, MatterId = 71, CategoryId = 191, DisplayOrder = 2, DateDue = Day.AddDays(10), DateCompleted = Day.AddDays(9), Description = "Notice of claim", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(new Legacy.TaskEntryStandardCategory { Id = 170, Subject = "Calls" }, new Legacy.TaskEntryStandardCategory { Id = 171, Subject = "Filings" }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.TaskEntryCriticalCategory { Id = 190, IsActive = true, DislplayOrder = 1, ReferenceCode = "SOL", Description = "Statutes", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.TaskEntryCriticalCategory { Id = 191, IsActive = false, DislplayOrder = 2, ReferenceCode = "NOC", Description = "Notices", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.PresetVehicleModel { Id = 1, MakeId = 1, ReferenceCode = "F150", Subject = "F-150", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.PresetVehicleModel { Id = 2, MakeId = 2, ReferenceCode = "CAM", Subject = "Camry", Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.StatuteOfLimitation { Id = 200, MatterId = 70, SOLDate = new DateOnly(2026, 2, 1), Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.StatuteOfLimitation { Id = 201, MatterId = 71, SOLDate = new DateOnly(2027, 5, 1), Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ContactPostal { Id = 210, ContactKind = Legacy.ContactKind.Person, ContactId = 11, PostalKind = "Home", IsResidence = true, IsMailing = true, IsPrimary = true, Date_From = null, Date_Till = null, Address_1 = "1 Main St", Address_2 = null, Address_3 = null, City = "Austin", Region = "TX", Zip = "78701", County = null, Country = "US", Note = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day },
					new Legacy.ContactPostal { Id = 211, ContactKind = Legacy.ContactKind.Company, ContactId = 12, PostalKind = "Work", IsResidence = false, IsMailing = false, IsPrimary = false, Date_From = null, Date_Till = null, Address_1 = "9 Oak Ave", Address_2 = "Suite 4", Address_3 = null, City = "Tulsa", Region = "OK", Zip = "74103", County = "Tulsa", Country = "US", Note = null, Created_ById = 1, Created_At = Day, Updated_ById = 1, Updated_At = Day }) },
			};
			// The base class's sources are appended after the handed entries, so the returned list
			// holds both, with every handed entry first.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// The single test runs the whole extraction once, then checks each packet kind the run stored.
	/// A failing assertion stops the test at the first kind that differs.
	/// </summary>
	[Fact]
	public async Task Extract_MattersContactsCommunicationsAndExpenses()
	{
		// EveryInclude turns on each include of the options passed in. Only the database
		// connection is set here, pointing at the SQLite file the constructor built, and the
		// Database instance gets that same connection. The predicate given to RunAsync accepts any
		// SqliteException whose code is 1, SQLite's generic error code, which a syntax error or an
		// absent table yields.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		// A hidden query text or a table the test does not make is an expected error of its reader.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException { SqliteErrorCode: 1 }, new Database { Connection = Options.Target_Database });

		// Opens the store after the run has finished. Every assertion below loads a whole packet
		// set into memory, shapes it into tuples and sorts it with Order or OrderBy, so the
		// comparison does not depend on write order.
		using var Context = Store.Connect();
		// A stage id is the tblMatterStatus kMatterStatusID under the stage prefix, so rows 4 and
		// 5 become the two expected ids, ordered by Id.
		Assert.Equal(
			[(MigrationDbContextTables.MatterStagePacket.PrefixId(4L), "OPEN", "Open file"), (MigrationDbContextTables.MatterStagePacket.PrefixId(5L), "CLOSED", "Closed file")],
			(await Context.DbSet<MatterStagePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)));

		// Each defendant is a participant of its matter under the defendant kind's prefix, pointing at
		// its person or company, named by its cached role. The second's dates lie in the past, so it is
		// kept apart as sequestered; the third's role is unknown (the mistake), so it has none.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// Defendants share one packet set with every other participant kind, so this prefix alone
		// tells them apart in the filters below.
		string Prefix = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDefendant;
		// The selector maps an empty role to null, so a participant without a role compares equal
		// whether its role was stored as null or as empty text. Defendant 6 has ContactKind 2 and
		// points at the company contact prefix. Defendants 5 and 7, with kind 1, point at the
		// person prefix.
		Assert.Equal(
			[
				(Prefix.PrefixId(5L), "70", MigrationDbContextTables.PersonContactPacket.PrefixId(11L), "Driver", PacketStatus.Active),
				(Prefix.PrefixId(6L), "70", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), "Owner", PacketStatus.Sequestered),
				(Prefix.PrefixId(7L), "71", MigrationDbContextTables.PersonContactPacket.PrefixId(13L), (string?)null, PacketStatus.Active),
			],
			Participants.Where(x => x.Id.StartsWith(Prefix)).Select(x => (x.Id, x.Final.Matter.Id, x.Final.Participant.Id, string.IsNullOrEmpty(x.Final.Participant.Role) ? null : x.Final.Participant.Role, x.Final.Status)));
		// The other related participants read by their own queries, each under its kind's prefix (a
		// disbursement's under the expense entry prefix, as the agent names it); the disbursement of
		// an unknown contact kind (3) is left out by its query.
		string Person(long Id) => MigrationDbContextTables.PersonContactPacket.PrefixId(Id);
		// Helpers that build the contact ids the agents write, so each expected tuple states only
		// the legacy contact id.
		string Company(long Id) => MigrationDbContextTables.CompanyContactPacket.PrefixId(Id);
		// Excluding defendants and user participants leaves the other related kinds, each a pair
		// of rows for matters 70 and 71. ContactKind 1 or 2 picks person or company, while doctors
		// and experts always point at people and insurers at companies. Disbursement 48 is absent.
		// The expected list is written in the order that Order gives the tuples, because only the
		// actual side is sorted.
		Assert.Equal(
			[
				(MigrationDbContextTables.ExpenseEntryPacket.PrefixId(46L), "70", Company(14)), (MigrationDbContextTables.ExpenseEntryPacket.PrefixId(47L), "71", Person(11)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCaseContactOther.PrefixId(140L), "70", Person(13)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCaseContactOther.PrefixId(141L), "71", Company(14)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDistributee.PrefixId(40L), "70", Person(11)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDistributee.PrefixId(41L), "71", Company(12)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDoctor.PrefixId(50L), "70", Person(11)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDoctor.PrefixId(51L), "71", Person(13)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedExpertContact.PrefixId(52L), "70", Person(13)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedExpertContact.PrefixId(53L), "71", Person(11)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedHospital.PrefixId(42L), "70", Company(14)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedHospital.PrefixId(43L), "71", Company(12)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedInsuranceCompany.PrefixId(54L), "70", Company(12)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedInsuranceCompany.PrefixId(55L), "71", Company(14)),
				(MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedLienor.PrefixId(44L), "70", Company(12)), (MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedLienor.PrefixId(45L), "71", Person(13)),
			],
			Participants.Where(x => !x.Id.StartsWith(Prefix) && x.Final.Participant.Type != MigrationDbContextTables.UserPacket).Select(x => (x.Id, x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// The handed case staff: each filled slot of a case a user participant found through the
		// user's contact, named by its slot (a numbered slot by its literal text name); the related
		// attorneys under the user table, named by their cached role or else as co-counsel.
		Assert.Equal(
			[
				("MatterParticipatingUserPacket,70,1", "70", "1", "OriginatingAttorney"), ("MatterParticipatingUserPacket,70,3", "70", "2", "Paralegal"),
				("MatterParticipatingUserPacket,71,2", "71", "2", "ResponsibleAttorney"), ("MatterParticipatingUserPacket,71,4", "71", "1", "Participant1TypeName"),
				("mm_usr_User,130,70", "70", "1", "Driver"), ("mm_usr_User,131,71", "71", "2", "CoCounsel"),
			],
			Participants.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Id, x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// People with their nickname and category; users from the people they name (the user of a
		// company contact is left out by its query), with their office (none for office 0);
		// offices (cInactive's own sense, as the agent reads it) and note categories.
		Assert.Equal([(Person(11), "Mr", "Cy", "J", "Dow", "Jr"), (Person(13), "", "Ann", "", "Lee", "")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Where(x => x.Id.StartsWith(MigrationDbContextTables.PersonContactPacket)).Select(x => (x.Id, x.Final.Prefix, x.Final.FirstName, x.Final.MiddleName, x.Final.LastName, x.Final.Suffix)).Order());
		// Only person 11 has a nickname value; person 13's nickname is empty and yields none. The
		// definition is matched by the end of its id, so the definition's prefix plays no part.
		Assert.Equal([(Person(11), "Cyd")], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.CustomFieldDefinition.Id.EndsWith(CustomFieldDefinitionPacketNames.Name_Nickname)).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		// User ids are the users table's own ids as text, with no prefix. Names come from the
		// person each PersonContactID points at: user 1 takes person 11's first and last name, and
		// user 2 takes person 13's. User 3, whose contact 12 has CompanyType 2, is not expected.
		Assert.Equal([("1", "cdow", "Cy", "Dow"), ("2", "alee", "Ann", "Lee")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.FirstName, x.Final.LastName)).Order());
		// Only user 1 links to an office, office 2. User 2's OfficeID of 0 yields no link rather
		// than a link to an office that does not exist.
		Assert.Equal([("1", MigrationDbContextTables.OfficePacket.PrefixId(2L))],
			(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Final.Participant.Id, x.Final.Office.Id)));
		// The expected statuses follow cInactive as the agent reads it: office 2, with cInactive
		// 1, is Active, and office 3, with cInactive 0, is Inactive. Changing that reading would
		// flip both.
		Assert.Equal([(MigrationDbContextTables.OfficePacket.PrefixId(2L), "MAIN", "Main office", PacketStatus.Active), (MigrationDbContextTables.OfficePacket.PrefixId(3L), "WEST", "West office", PacketStatus.Inactive)],
			(await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Status)).Order());
		// Note category ids are kCategoryID under the note category prefix. kDisplayOrder is not
		// compared.
		Assert.Equal([(MigrationDbContextTables.NoteCategoryPacket.PrefixId(8L), "CALL", "Calls"), (MigrationDbContextTables.NoteCategoryPacket.PrefixId(9L), "MAIL", "Mail")],
			(await Context.DbSet<NoteCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());

		// Practice areas: each row of the one table at each of the three levels, a level's parent
		// at the level above (none for a row without a parent).
		Assert.Equal(
			[
				(MigrationDbContextTables.MatterPracticeArea2Packet.PrefixId(1L), "Personal injury", ""), (MigrationDbContextTables.MatterPracticeArea2Packet.PrefixId(2L), "Auto", MigrationDbContextTables.MatterPracticeAreaPacket.PrefixId(1L)),
				(MigrationDbContextTables.MatterPracticeArea2Packet.PrefixId(3L), "Rear-end", MigrationDbContextTables.MatterPracticeAreaPacket.PrefixId(2L)),
				(MigrationDbContextTables.MatterPracticeArea3Packet.PrefixId(1L), "Personal injury", ""), (MigrationDbContextTables.MatterPracticeArea3Packet.PrefixId(2L), "Auto", MigrationDbContextTables.MatterPracticeArea2Packet.PrefixId(1L)),
				(MigrationDbContextTables.MatterPracticeArea3Packet.PrefixId(3L), "Rear-end", MigrationDbContextTables.MatterPracticeArea2Packet.PrefixId(2L)),
				(MigrationDbContextTables.MatterPracticeAreaPacket.PrefixId(1L), "Personal injury", ""), (MigrationDbContextTables.MatterPracticeAreaPacket.PrefixId(2L), "Auto", ""), (MigrationDbContextTables.MatterPracticeAreaPacket.PrefixId(3L), "Rear-end", ""),
			],
			(await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.ParentPracticeArea.Id ?? "")).Order());

		// Phones under their person or company, their kind from their type of the same contact kind.
		Assert.Equal([("20", Person(11), "555-0101", PhoneAddressPacketKind.Phone), ("21", Company(12), "555-0102", PhoneAddressPacketKind.Fax)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Kind)).Order());
		// Each contact matter note stands on its matter and on its contact, named by its type.
		Assert.Equal(
			[
				(Frame.AggregateId(MigrationDbContextTables.ContactPacket, "30"), Person(11), "Intake", "Met client"), (Frame.AggregateId(MigrationDbContextTables.ContactPacket, "31"), Company(12), "Follow-up", "Sent letter"),
				(Frame.AggregateId(MigrationDbContextTables.MatterPacket, "30"), "70", "Intake", "Met client"), (Frame.AggregateId(MigrationDbContextTables.MatterPacket, "31"), "71", "Follow-up", "Sent letter"),
			],
			(await Context.DbSet<NotePacket>().ToListAsync()).Where(x => (x.Id.StartsWith(MigrationDbContextTables.ContactPacket) || x.Id.StartsWith(MigrationDbContextTables.MatterPacket)) && !x.Final.Subject.StartsWith("PoliceReport")).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Subject, x.Final.Description.Text)).Order());
		// The handed police reports: notes of their case, subject and id under the report's prefix.
		Assert.Equal([("mm_mat_Matter,mm_mat_Matter,PoliceReport,120", "70", "PoliceReport,Crash", "Rear-ended at light"), ("mm_mat_Matter,mm_mat_Matter,PoliceReport,121", "71", "PoliceReport,Theft", "Car stolen")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Subject.StartsWith("PoliceReport")).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Subject, x.Final.Description.Text)).Order());

		// Document categories; each undeleted document a file of its matter in its folder, with its
		// category, and its version's content from its path.
		Assert.Equal([(MigrationDbContextTables.DocumentCategoryPacket.PrefixId(1L), "Claims"), (MigrationDbContextTables.DocumentCategoryPacket.PrefixId(2L), "Photos")],
			(await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// A document file's parent is its Matter_Id as text. The folder path is Claims for row 1
		// and empty for row 2, whose PathFolderName is empty and BasicFolderName NULL. The
		// original name splits at the dot into name and extension, so photo.jpg gives photo and
		// jpg. Deleted row 3 yields no file.
		Assert.Equal([(MigrationDbContextTables.DocumentPacket.PrefixId(1L), "70", "Claims", "claim", "txt", MigrationDbContextTables.DocumentCategoryPacket.PrefixId(1L)), (MigrationDbContextTables.DocumentPacket.PrefixId(2L), "71", "", "photo", "jpg", MigrationDbContextTables.DocumentCategoryPacket.PrefixId(2L))],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.DocumentCategory.Id)).Order());
		// Reading each version's FromPath back gives the text the constructor wrote, which ties
		// each version's content to the absolute OriginalPath stored in its row.
		Assert.Equal([(MigrationDbContextTables.DocumentPacket.PrefixId(1L), "claim"), (MigrationDbContextTables.DocumentPacket.PrefixId(2L), "photo")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))).Order());

		// The state, body type and make presets under the custom fields that use them; each vehicle
		// a custom object of its matter, with its owner, make and the other fields as values.
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.ReferenceCode)).ToList();
		// Ten state presets means each of the two state codes appears under five field
		// definitions. Changing how many custom fields use the state presets changes this count.
		Assert.Equal(10, Presets.Count(x => x.ReferenceCode is "TX" or "OK"));
		// Body type presets are picked by the end of their definition id, so only the two codes
		// from preset_vehicle_body_types are expected there.
		Assert.Equal(["SED", "TRK"], Presets.Where(x => x.Id.EndsWith("Custom_Matter_Vehicle_BodyType")).Select(x => x.ReferenceCode).Order());
		// Make presets come from preset_vehicle_makes in the same way, one per row.
		Assert.Equal(["FRD", "TOY"], Presets.Where(x => x.Id.EndsWith("Custom_Matter_Vehicle_Make")).Select(x => x.ReferenceCode).Order());
		// Both vehicles belong to matter 70, so both custom object instances relate to the same
		// matter. An instance id is the custom object type joined with the vehicle row's id.
		Assert.Equal([("CustomObject_Matter_Vehicle,60", "70"), ("CustomObject_Matter_Vehicle,61", "70")],
			(await Context.DbSet<CustomObjectInstanceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CustomObjectInstance.Id, x.Final.RelatedTo.Id)).Order());
		// Keeps the field values whose parent is a vehicle instance. The owner, make and model
		// assertions below all filter this list.
		var Vehicles = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == "CustomObject_Matter_Vehicle").ToList();
		// Vehicle 60 has OwnerIsPerson 1 and owner 11, which gives a person id. Vehicle 61 has
		// OwnerIsPerson 2 and owner 12, which gives a company id, so the flag chooses the contact
		// prefix.
		Assert.Equal([("CustomObject_Matter_Vehicle,60", Person(11)), ("CustomObject_Matter_Vehicle,61", Company(12))],
			Vehicles.Where(x => x.Final.CustomFieldDefinition.Id.EndsWith("Custom_Matter_Vehicle_Owner")).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// A make value is the id of its preset under the make definition, so MakeID 1 and 2 become
		// the two preset ids rather than the make codes.
		Assert.Equal(["CustomObject_Matter_Vehicle,Custom_Matter_Vehicle_Make,1", "CustomObject_Matter_Vehicle,Custom_Matter_Vehicle_Make,2"],
			Vehicles.Where(x => x.Final.CustomFieldDefinition.Id.EndsWith("Custom_Matter_Vehicle_Make")).Select(x => x.Final.Value).Order());
		// The handed vehicle models: presets of the model field, the first vehicle's model pointing at one.
		Assert.Equal([("CustomObject_Matter_Vehicle,Custom_Matter_Vehicle_Model,1", "F150", "F-150"), ("CustomObject_Matter_Vehicle,Custom_Matter_Vehicle_Model,2", "CAM", "Camry")],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Where(x => x.Final.CustomFieldDefinition.Id.EndsWith("Custom_Matter_Vehicle_Model")).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)));
		// Only vehicle 60 gets a model value. Vehicle 61 has ModelID 0, and no model value is
		// expected for it.
		Assert.Equal([("CustomObject_Matter_Vehicle,60", "CustomObject_Matter_Vehicle,Custom_Matter_Vehicle_Model,1")],
			Vehicles.Where(x => x.Final.CustomFieldDefinition.Id.EndsWith("Custom_Matter_Vehicle_Model") && x.Final.Parent.Id.EndsWith(",60")).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		// The handed statutes of limitation: each a statute date value of its case.
		Assert.Equal([(MigrationDbContextTables.MatterStatuteOfLimitationsPacket.PrefixId(200L), "70", new DateTime(2026, 2, 1)), (MigrationDbContextTables.MatterStatuteOfLimitationsPacket.PrefixId(201L), "71", new DateTime(2027, 5, 1))],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.CustomFieldDefinition.Id == Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Statute_Date)).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, DateTimeOffset.Parse(x.Final.Value!).DateTime)));
			// The handed rows: each case with its stage, its fixed custom fields and its office; the
		// notes under their case (an inactive one deleted); companies with their note and category;
		// addresses by kind under their person or company.
		string T = MigrationDbContextTables.MatterPacket;
		// Matter ids are the legacy ids as text with no prefix. The stage comes from
		// StatusValue1Id: 4 for matter 70 and 5 for matter 71.
		Assert.Equal([("70", "M-70", "Dow v. Poe", MigrationDbContextTables.MatterStagePacket.PrefixId(4L)), ("71", "M-71", "Ray estate", MigrationDbContextTables.MatterStagePacket.PrefixId(5L))],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.MatterStage.Id)));
		// Only matter 70 is checked, since matter 71's PracticeArea3Id is null. Its id of 3
		// resolves to the third-level packet of practice area row 3, not to the first or second
		// level.
		Assert.Equal(MigrationDbContextTables.MatterPracticeArea3Packet.PrefixId(3L), (await Context.DbSet<MatterPacket>().ToListAsync()).Single(x => x.Id == "70").Final.PracticeArea.Id);
		// A case without a total liability gets no value.
		Assert.Equal([("70", "1500")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.CustomFieldDefinition.Id == Frame.AggregateId(T, "Custom_Matter_TotalLiability")).Select(x => (x.Final.Parent.Id, x.Final.Value ?? "")).Order());
		// Matter 70's OfficeId of 2 gives one office link. Matter 71's null OfficeId gives none,
		// so a single row is expected.
		Assert.Equal([("70", MigrationDbContextTables.OfficePacket.PrefixId(2L))],
			(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Where(x => x.Final.Participant.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Participant.Id, x.Final.Office.Id)));
		// Sorted once by Id and reused below. The following filter drops the contact and matter
		// aggregate notes that were compared earlier.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// What remains are the company comments and the matter notes. A company's comment becomes
		// a note whose id and parent are both that company's own contact id, so 12 and 14 each
		// appear twice in their tuple.
		Assert.Equal(
			[
				(MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), "Insurer", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), PacketStatus.Active),
				(MigrationDbContextTables.CompanyContactPacket.PrefixId(14L), "Body shop", MigrationDbContextTables.CompanyContactPacket.PrefixId(14L), PacketStatus.Active),
				(MigrationDbContextTables.MatterNotePacket.PrefixId(1L), "Client called", "70", PacketStatus.Active),
				(MigrationDbContextTables.MatterNotePacket.PrefixId(2L), "Old note", "71", PacketStatus.Deleted),
			],
			Notes.Where(x => !x.Id.StartsWith(MigrationDbContextTables.ContactPacket) && !x.Id.StartsWith(MigrationDbContextTables.MatterPacket)).Select(x => (x.Id, x.Final.Description.Text, x.Final.Parent.Id, x.Final.Status)).Order());
		// Only note 1 has a category, 8, so only it gets a category link. Note 2's null CategoryId
		// gives none.
		Assert.Equal([(MigrationDbContextTables.MatterNotePacket.PrefixId(1L), MigrationDbContextTables.NoteCategoryPacket.PrefixId(8L))],
			(await Context.DbSet<NoteCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.NoteCategory.Id)));
		// Company contacts take FullName from the handed rows. The person contacts were compared
		// earlier by their name parts.
		Assert.Equal([(MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), "Acme Inc"), (MigrationDbContextTables.CompanyContactPacket.PrefixId(14L), "Bolt LLC")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Where(x => x.Id.StartsWith(MigrationDbContextTables.CompanyContactPacket)).Select(x => (x.Id, x.Final.FullName)).Order());
		// Contact category ids are the legacy ids as text with no prefix, unlike most other packet
		// kinds here.
		Assert.Equal([("30", "INS", "Insurers"), ("31", "SHOP", "Shops")], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());
		// Companies 12 and 14 take their Category_Id, 30 and 31. Person 11 takes its cCategory of
		// 30 from tblPerson, while person 13's cCategory of 0 gives no link.
		Assert.Equal([(MigrationDbContextTables.CompanyContactPacket.PrefixId(12L), "30"), (MigrationDbContextTables.CompanyContactPacket.PrefixId(14L), "31"), (MigrationDbContextTables.PersonContactPacket.PrefixId(11L), "30")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// Rows of the e-mail kind land here, and rows of the website kind land in the web address
		// set below. Ids stay the legacy ids, and ContactKind picks the person or company parent.
		Assert.Equal([("40", "cy@dow.test", MigrationDbContextTables.PersonContactPacket.PrefixId(11L)), ("41", "info@acme.test", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L))],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Value, x.Final.Parent.Id)).Order());
		// Rows 42 and 43 are both of the website kind and both belong to companies, so only
		// company parents appear.
		Assert.Equal([("42", "https://acme.test", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L)), ("43", "https://bolt.test", MigrationDbContextTables.CompanyContactPacket.PrefixId(14L))],
			(await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Value, x.Final.Parent.Id)).Order());
		// The handed postal addresses under their person or company; a residence is a home address,
		// any other takes its kind's text ("Work" is not matched: the shared parser is case-sensitive).
		Assert.Equal(
			[
				(Frame.AggregateId(Company(12), "211"), Company(12), "9 Oak Ave", "Tulsa", AddressPacketLocation.Other, false),
				(Frame.AggregateId(Person(11), "210"), Person(11), "1 Main St", "Austin", AddressPacketLocation.Home, true),
			],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Street1, x.Final.City, x.Final.Location, x.Final.IsPrimary)));

		// The templates; the expenses under their case (or, without one, their contact) and template,
		// dated by the check date first.
		Assert.Equal([("50", "Research"), ("51", "Court time")], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Expense templates carry their ids under a prefix, while the time activity templates
		// above keep bare ids.
		Assert.Equal([(MigrationDbContextTables.ExpenseActivityTemplatePacket.PrefixId(60L), "COPY", "Copies"), (MigrationDbContextTables.ExpenseActivityTemplatePacket.PrefixId(61L), "FILE", "Filing fee")],
			(await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());
		// Expense 81's comments differ from its description and are appended after a line break.
		// Expense 80's comments repeat its description and add nothing. Expense 82 has no matter,
		// so its parent is contact 11's bare id. Expense 81's check date, one day after Day, takes
		// the place of its Date.
		Assert.Equal(
			[
				(MigrationDbContextTables.ExpenseEntryPacket.PrefixId(80L), "Copies", 12.5m, "70", MigrationDbContextTables.ExpenseActivityTemplatePacket.PrefixId(60L), Day),
				(MigrationDbContextTables.ExpenseEntryPacket.PrefixId(81L), $"Filing fee{Environment.NewLine}Paid by check", 300m, "71", MigrationDbContextTables.ExpenseActivityTemplatePacket.PrefixId(61L), Day.AddDays(1)),
				(MigrationDbContextTables.ExpenseEntryPacket.PrefixId(82L), "Postage", 2m, "11", MigrationDbContextTables.ExpenseActivityTemplatePacket.PrefixId(60L), Day),
			],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Description, x.Final.Total.Override, x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Date!.Value.DateTime)));

		// The handed time entries under their case (an inactive one locked); the standard tasks with
		// their user, case and category, and the critical ones under their own prefixes.
		Assert.Equal([(MigrationDbContextTables.TimeEntryPacket.PrefixId(150L), "Drafting", 200m, "70", PacketStatus.Active), (MigrationDbContextTables.TimeEntryPacket.PrefixId(151L), "Call", 0m, "71", PacketStatus.Locked)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Description, x.Final.Total.Override, x.Final.Parent.Id, x.Final.Status)));
		// Builds critical task ids, which carry a prefix while standard task ids stay bare.
		string Critical(long Id) => MigrationDbContextTables.TaskEntryCriticalPacket.PrefixId(Id);
		// Builds critical task category ids. The standard categories 170 and 171 keep bare ids.
		string CriticalCategory(long Id) => MigrationDbContextTables.TaskEntryCategoryCriticalPacket.PrefixId(Id);
		// The selector takes the HTML description when it is non-empty and the text otherwise,
		// because standard tasks come with HTML and critical ones with plain text. Task 160, not
		// completed, is Open, and task 161 is Completed. Critical task 180, without a completion
		// date, is InProgress; critical task 181, completed on Day plus nine days, is Completed.
		Assert.Equal(
			[
				("160", "<p>Call adjuster</p>", TaskEntryPacketStage.Open), ("161", "<p>File probate</p>", TaskEntryPacketStage.Completed),
				(Critical(180), "Statute check", TaskEntryPacketStage.InProgress), (Critical(181), "Notice of claim", TaskEntryPacketStage.Completed),
			],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Description.Html is { Length: > 0 } Html ? Html : x.Final.Description.Text, x.Final.Stage)));
		// Assigned_To_Id is kept as the bare user id: task 160 goes to user 1 and task 161 to user
		// 2. Critical tasks have no assignee and give no rows.
		Assert.Equal([("160", "1"), ("161", "2")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));
		// Every task, standard or critical, relates to its matter id, so four links are expected.
		Assert.Equal([("160", "70"), ("161", "71"), (Critical(180), "70"), (Critical(181), "71")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// Standard categories carry no activity flag and are all Active. Critical category 191,
		// with IsActive false, is Archived rather than Inactive.
		Assert.Equal([("170", "Calls", PacketStatus.Active), ("171", "Filings", PacketStatus.Active), (CriticalCategory(190), "Statutes", PacketStatus.Active), (CriticalCategory(191), "Notices", PacketStatus.Archived)],
			(await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		// Each task links to its own category: standard tasks to the bare category ids, critical
		// tasks to the prefixed critical category ids.
		Assert.Equal([("160", "170"), ("161", "171"), (Critical(180), CriticalCategory(190)), (Critical(181), CriticalCategory(191))],
			(await Context.DbSet<TaskEntryCategoryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Participant.Id, x.Final.TaskEntryCategory.Id)));

		// Calendar entries with their case and invited addresses; e-mails and SMS with their parties and case.
		Assert.Equal([(MigrationDbContextTables.CalendarEntryPacket.PrefixId(90L), "Deposition", "Room 2", false), (MigrationDbContextTables.CalendarEntryPacket.PrefixId(91L), "Office closed", "", true)],
			(await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Location, x.Final.Kind == CalendarEntryPacketKind.AllDay)));
		// Only entry 90 has a matter, 70, so entry 91 gives no related link.
		Assert.Equal([(MigrationDbContextTables.CalendarEntryPacket.PrefixId(90L), "70")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// Entry 90 invites two addresses and entry 91's list is empty, so exactly those two
		// addresses are expected.
		Assert.Equal(["cy@dow.test", "info@acme.test"], (await Context.DbSet<CalendarEntryParticipatingEmailAddressPacket>().ToListAsync()).Select(x => x.Final.Participant.Email).Order());
		// Builds SMS ids, which carry a prefix while e-mail ids stay bare.
		string Sms(long Id) => MigrationDbContextTables.CommunicationSmsPacket.PrefixId(Id);
		// Text messages have no subject, so the selector maps a null subject to empty text before
		// comparing.
		Assert.Equal([("100", "Offer", CommunicationPacketKind.Email), ("101", "Reply", CommunicationPacketKind.Email), (Sms(110), "", CommunicationPacketKind.TextMessage), (Sms(111), "", CommunicationPacketKind.TextMessage)],
			(await Context.DbSet<CommunicationPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject ?? "", x.Final.Kind)).Order());
		// A received e-mail lists its recipient address as From and a sent one as To: message 100
		// is Received and message 101 is Sent.
		Assert.Equal([("100", "info@acme.test", CommunicationParticipatingPacketRole.From), ("101", "cy@dow.test", CommunicationParticipatingPacketRole.To)],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email, x.Final.Role)).Order());
		// These are the contacts the e-mails are addressed to: ContactToKind picks company 12 for
		// message 100 and person 11 for message 101.
		Assert.Equal([("100", MigrationDbContextTables.CompanyContactPacket.PrefixId(12L)), ("101", MigrationDbContextTables.PersonContactPacket.PrefixId(11L))],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		// Each text message gets its PhoneNumber as a participant. Both rows share one number and
		// one conversation, yet each stays a communication of its own.
		Assert.Equal([(Sms(110), "555-0100"), (Sms(111), "555-0100")], (await Context.DbSet<CommunicationParticipatingPhoneNumberPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.PhoneNumber)).Order());
		// E-mails relate to their MatterId, and both text messages relate to matter 70, giving one
		// link per communication.
		Assert.Equal([("100", "70"), ("101", "71"), (Sms(110), "70"), (Sms(111), "70")], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());
}
}
