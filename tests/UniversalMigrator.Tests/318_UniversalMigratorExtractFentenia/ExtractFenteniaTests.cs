/*
 * Runs the extractor end to end against one temporary SQLite file and checks every packet kind it
 * writes to the store. CreateSource must run first, because the base readers query that file. The
 * nested Database adds fixed rows for the readers whose queries cannot run on SQLite, then appends
 * the base readers. The run writes packets to Store and media bytes into the Cache folder, and the
 * single test reads both back. Dispose then releases the store, the pooled connections, the file
 * and the folder, in that order.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using Legacy = UniversalMigrator.Extract.Fentenia.Legacy;
using Module = UniversalMigrator.Extract.Fentenia;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;

namespace UniversalMigrator.Tests.Extract.Fentenia;

/// <summary>
/// The Fentenia extractor, as its engine joins its agents with every include on. Of the readers
/// whose query text is in the repository and runs on SQLite, the test serves people (contacts,
/// their notes and employers), their assistants and colleagues, communications (with their type
/// lexicon, members, documents and matters), phones (with their label and type lexicons), media
/// (the attachments' bytes), note links to contacts, matters and documents, matter connections,
/// billing codes with their lexicon, and custom field groups, their tables, definitions, group
/// members and values from a SQLite database. Notes, matter participants and their role lexicon
/// (T-SQL `x = y` aliases) are read by their own parsers from SQLite with their queries' own
/// column names. The other readers' queries sit in text tables that are not in this repository,
/// bind a parameter the code never gives (custom field definition lexicon) or are not SQL (custom
/// field pick items), so their rows are handed to the legacy database in their place:
/// matters, invoices, documents, matter documents, document groups and their assignments and
/// lexicon, firms, users, web and postal addresses with their label lexicons, practice areas,
/// UTBMS activities, calendar entries with their people, matters, categories and time zones, time
/// and expense entries, tables, custom objects, pick items and the lexicons named. The billing
/// category and document version readers are read by no agent. The harmless mistakes: a phone with
/// no number, a person of no company (0), a colleague row naming no colleague, a communication
/// recipient id that does not parse, a web address of no known type, a group billing code, a label
/// custom field, one in the full-id set and a blank custom field value.
/// </summary>
public sealed class ExtractFenteniaTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new class instance for each test, so each test gets its own store, and
	/// Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// Builds a matter row where only the id, the activity and the three note texts vary. Practice
	/// area 4, client and contact 9, and responsible attorney 3 are the same for every matter.
	/// IsClosed is always the inverse of IsActive. MatterIdString is "M-" followed by the id, and
	/// the test expects it back as the matter's reference code, so matter 1 gives M-1.
	/// OriginatingAttorneyId is null, so no originating attorney participant is expected.
	/// </summary>
	private static Legacy.Matter Matter(long Id, bool IsActive, string Memo, string Other, string StatusReport) => new()
	{
		Id = Id, PracticeAreaId = 4, ClientId = 9, ClientIdString = "C-9", MatterIdString = $"M-{Id}", ClientName = "Ann Lee", MatterName = "Lee estate",
		IsActive = IsActive, IsClosed = !IsActive, ResponsibleAttorneyUserId = 3, OriginatingAttorneyId = null, ContactId = 9,
		ShortFileName = "Lee estate", Summary = "Probate", StatusReport = StatusReport, Other = Other, Memo = Memo,
		BillingFirstName = "", BillingLastName = "", BillingAddress = "", BillingAddress1 = "", BillingAddress2 = "", BillingCity = "", BillingState = "",
		BillingZip = "", BillingPhone = "", BillingEmail = "",
		Opened_At_Local = new(2024, 1, 2), Closed_At_Local = null, Created_At_Utc = new(2024, 1, 2), Updated_At_Utc = new(2024, 1, 3),
	};

	/// <summary>
	/// The legacy database with rows in place of the queries that cannot run here.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Matter 1 is active, with a memo and a status report but an Other of only a space. Matter
		/// 2 is inactive, with all three texts empty. The assertions expect matter notes only from
		/// matter 1's memo and status report, so empty and whitespace texts give no note, and they
		/// expect matter 2 to be closed.
		/// </summary>
		private static IAsyncEnumerable<Legacy.Matter> Matters(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				Matter(1, IsActive: true, Memo: "Call the court", Other: " ", StatusReport: "Waiting"),
				Matter(2, IsActive: false, Memo: "", Other: "", StatusReport: ""),
			}.ToAsyncEnumerable();

		/// <summary>
		/// Invoice 70 is on matter 1: 100 fee plus 20 expense gives 120 billed, and a 50 payment
		/// leaves 70 outstanding. Invoice 71 is on matter 2 and fully paid: 40 billed, 40 paid, 0
		/// outstanding. The test reads Billed and Outstanding back as the invoice packet's total
		/// and outstanding overrides, and MatterId as its related entity.
		/// </summary>
		private static IAsyncEnumerable<Legacy.Invoice> Invoices(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.Invoice
				{
					// Created_By names user 3, the same active user the Users reader supplies and
					// the time and expense rows name.
					Id = 70, ClientId = 9, MatterId = 1, Display_Number = "INV-70", Description = "January", Created_By = 3,
					Billed_Fee = 100, Billed_Expense = 20, Billed_Tax1 = 0, Billed_Tax2 = 0, Billed_Interest = 0, Billed = 120, Payments = 50, Adjustments = 0,
					Outstanding = 70, InvoiceDate_Local = new(2024, 2, 1), Created_At_Utc = new(2024, 2, 1), Updated_At_Utc = null,
				},
				new Legacy.Invoice
				{
					Id = 71, ClientId = 9, MatterId = 2, Display_Number = "INV-71", Description = "February", Created_By = 3,
					Billed_Fee = 40, Billed_Expense = 0, Billed_Tax1 = 0, Billed_Tax2 = 0, Billed_Interest = 0, Billed = 40, Payments = 40, Adjustments = 0,
					Outstanding = 0, InvoiceDate_Local = new(2024, 3, 1), Created_At_Utc = new(2024, 3, 1), Updated_At_Utc = null,
				},
			}.ToAsyncEnumerable();

		/// <summary>
		/// Every document belongs to firm 5, whose IndexingPath starts the version path;
		/// Content_Folder and Content_File follow it. For example, document 11, with folder 2024
		/// and file abc.bin, is expected at the firm path, 2024 and abc.bin joined by JoinPath.
		/// </summary>
		private static Legacy.Document Document(long Id, Legacy.DocumentKind Kind, string Title, string Name, string Folder, string File) => new()
		{
			Id = Id, FirmId = 5, Kind = Kind, File_Title = Title, File_Name = Name, Content_Folder = Folder, Content_File = File,
			Content_Date = new(2024, 3, 1, 0, 0, 0, TimeSpan.Zero), Folder_IsAbsolutePath = false, AuthorId = 3, Created_At = null, Updated_At = null,
		};

		/// <summary>
		/// Document 10 is a folder with empty name, folder and file. Documents 11 and 12 are files.
		/// Only 11 and 12 are expected as document files, so the folder row gives no packet; its
		/// title only becomes the folder name of the documents under it.
		/// </summary>
		private static IAsyncEnumerable<Legacy.Document> Documents(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				Document(10, Legacy.DocumentKind.Folder, "Pleadings", "", "", ""),
				Document(11, Legacy.DocumentKind.File, "Motion", "motion.docx", "2024", "abc.bin"),
				Document(12, Legacy.DocumentKind.File, "Order", "order.pdf", "2024", "def.bin"),
			}.ToAsyncEnumerable();

		/// <summary>
		/// Ties each document to a matter and a parent row. Document 11 sits under folder 10 in
		/// matter 1, so its relative folder path is folder 10's title alone. Document 12 has no
		/// parent, so its path is the join of no names.
		/// </summary>
		private static IAsyncEnumerable<Legacy.MatterDocument> MatterDocuments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.MatterDocument { Id = 20, DocumentId = 10, MatterId = 1, ParentDocumentId = null },
				new Legacy.MatterDocument { Id = 21, DocumentId = 11, MatterId = 1, ParentDocumentId = 10 },
				new Legacy.MatterDocument { Id = 22, DocumentId = 12, MatterId = 2, ParentDocumentId = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Puts document 11 in group 7 and document 12 in group 8; the test expects these group ids
		/// as each file's document category id.
		/// </summary>
		private static IAsyncEnumerable<Legacy.DocumentGroupAssignment> Assignments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.DocumentGroupAssignment { Id = 30, DocumentGroupId = 7, DocumentId = 11 }, new Legacy.DocumentGroupAssignment { Id = 31, DocumentGroupId = 8, DocumentId = 12 } }.ToAsyncEnumerable();

		/// <summary>
		/// Firm 5 is the only firm and matches every document's FirmId, so every version path is
		/// built under its IndexingPath.
		/// </summary>
		private static IAsyncEnumerable<Legacy.Firm> Firms(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.Firm { Id = 5, Name = "Lee & Co", TimezoneId = 0, IndexingPath = "/idx", DocEncryption_Enabled = false,
				DocEncryption_Password_Encryption1 = null, Created_At_Utc = null, Updated_At_Utc = null } }.ToAsyncEnumerable();

		/// <summary>
		/// Rows of a query's own column names over SQLite, through the record's own parser.
		/// </summary>
		private static IAsyncEnumerable<T> Select<T>(string ConnectionString, DatabaseConnectionType ConnectionType, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(ConnectionString, ConnectionType, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		// The note, matter participant and role queries with their T-SQL `x = y` aliases as `y AS x`.
		private static IAsyncEnumerable<Legacy.NoteEntry> Notes(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> Select<Legacy.NoteEntry>(ConnectionString, ConnectionType, "SELECT id, people_id, matter_id, comment, date, NULL AS created_at, NULL AS updated_at FROM Chronology ORDER BY file_no", Token);

		/// <summary>
		/// Reads the chronology rows that name a person as matter participants. The column aliases
		/// give the record's parser the column names it reads, and the timestamp columns it expects
		/// are supplied as NULL. Only rows 100 and 101 pass the people_id filter. Row 101 puts
		/// person 3 on matter 2 in role 2 and carries the represented text, which the test expects
		/// as the role name, then "representing", then that text.
		/// </summary>
		private static IAsyncEnumerable<Legacy.MatterParticipatingContact> Participants(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> Select<Legacy.MatterParticipatingContact>(ConnectionString, ConnectionType, """
				SELECT ChronologyID AS mpdx_id, file_no, people_id, people_roleid, representedpeopleID AS represent_id, represented AS represent_str, NULL AS created_at, NULL AS updated_at
				FROM Chronology WHERE Chronology.people_id IS NOT NULL ORDER BY file_no
				""", Token);

		/// <summary>
		/// Keeps only rows of the participant role lexicon, so Lexicon row 3 of another lexicon is
		/// never read. key_value is the role number that people_roleid refers to: role 1 and role 2
		/// take their lexicon_char as the participant's role.
		/// </summary>
		private static IAsyncEnumerable<Legacy.MatterParticipatingContactRoleLexicon> Roles(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> Select<Legacy.MatterParticipatingContactRoleLexicon>(ConnectionString, ConnectionType,
				"SELECT id, lexicon, key_value, lexicon_char, NULL AS created_at, NULL AS updated_at FROM Lexicon WHERE lexicon = 'Lex_MatterParticipatingContactRole' ORDER BY lexicon, key_value", Token);

		/// <summary>
		/// User 3 is active and user 4 inactive. The test expects the initials as the reference
		/// code and the first, middle and last names joined by single spaces; user 3's empty middle
		/// name adds no extra space. It also expects an inactive user to be archived.
		/// </summary>
		private static IAsyncEnumerable<Legacy.User> Users(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.User { Id = 3, FirstName = "Kim", MiddleName = "", LastName = "Park", Initials = "KP", Email = "kim@lee.test", Phone = "", IsActive = true, Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.User { Id = 4, FirstName = "Al", MiddleName = "B", LastName = "Cho", Initials = "AC", Email = "", Phone = "", IsActive = false, Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Row 110 is an e-mail field that holds two addresses separated by a comma. It is expected
		/// as two e-mail packets for contact 2, both under label 1. Row 111 is a website for
		/// contact 1 under label 2. Row 112 has the Unknown type and gives no packet of either
		/// kind.
		/// </summary>
		private static IAsyncEnumerable<Legacy.WebAddress> WebAddresses(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.WebAddress { Id = 110, Type = Legacy.WebAddressType.Email, ContactId = 2, WebAddressLabelId = 1, WebAddressTypeId = 1, IsPrimary = true, Value = "ann@lee.test, al@lee.test" },
				new Legacy.WebAddress { Id = 111, Type = Legacy.WebAddressType.Website, ContactId = 1, WebAddressLabelId = 2, WebAddressTypeId = 2, IsPrimary = false, Value = "https://lee.test" },
				new Legacy.WebAddress { Id = 112, Type = Legacy.WebAddressType.Unknown, ContactId = 1, WebAddressLabelId = 2, WebAddressTypeId = 0, IsPrimary = false, Value = "?" },
			}.ToAsyncEnumerable();

		/// <summary>
		/// ForItemId is the label id that WebAddressLabelId refers to, not the row's own Id; the
		/// Subject becomes the address packet's subject, so label 1 names row 110 and label 2 names
		/// row 111.
		/// </summary>
		private static IAsyncEnumerable<Legacy.WebAddressLabelLexicon> WebLabels(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.WebAddressLabelLexicon { Id = 1, ForItemId = 1, LexiconId = 1, Subject = "Work" }, new Legacy.WebAddressLabelLexicon { Id = 2, ForItemId = 2, LexiconId = 1, Subject = "Home" } }.ToAsyncEnumerable();

		/// <summary>
		/// Contacts 2 and 3 each get one address. The packets keep the row id, and the test checks
		/// the city and the Zip as the postal code.
		/// </summary>
		private static IAsyncEnumerable<Legacy.PostalAddress> PostalAddresses(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.PostalAddress { Id = 120, ContactId = 2, AddressLabelId = 1, IsPrimary = true, Street = "1 Main St", City = "Austin", State = "TX", Country = "US", Zip = "78701" },
				new Legacy.PostalAddress { Id = 121, ContactId = 3, AddressLabelId = 2, IsPrimary = false, Street = "9 Elm Rd", City = "Waco", State = "TX", Country = "US", Zip = "76701" },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Matched on ForItemId against AddressLabelId in the same way as the web labels.
		/// </summary>
		private static IAsyncEnumerable<Legacy.PostalAddressLabelLexicon> PostalLabels(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.PostalAddressLabelLexicon { Id = 1, ForItemId = 1, LexiconId = 1, Subject = "Work" }, new Legacy.PostalAddressLabelLexicon { Id = 2, ForItemId = 2, LexiconId = 1, Subject = "Home" } }.ToAsyncEnumerable();

		/// <summary>
		/// Areas 4 and 5 take their names from the lexicon rows whose ForItemId matches their id.
		/// Area 4 is the one every matter row names.
		/// </summary>
		private static IAsyncEnumerable<Legacy.PracticeArea> PracticeAreas(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.PracticeArea { Id = 4, Position = 1, IsSeparator = false, Created_At_Utc = null, Updated_At_Utc = null }, new Legacy.PracticeArea { Id = 5, Position = 2, IsSeparator = false, Created_At_Utc = null, Updated_At_Utc = null } }.ToAsyncEnumerable();

		/// <summary>
		/// The name rows are keyed by ForItemId, which is why rows 1 and 2 name areas 4 and 5.
		/// </summary>
		private static IAsyncEnumerable<Legacy.PracticeAreaLexicon> PracticeAreaNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.PracticeAreaLexicon { Id = 1, ForItemId = 4, LexiconId = 1, Subject = "Probate" }, new Legacy.PracticeAreaLexicon { Id = 2, ForItemId = 5, LexiconId = 1, Subject = "Family" } }.ToAsyncEnumerable();

		/// <summary>
		/// Each activity's ReferenceCode becomes an activity tag's reference and its lexicon name
		/// becomes the tag's subject. Activity 130 is also the one every time entry names.
		/// </summary>
		private static IAsyncEnumerable<Legacy.UtbmsActivity> UtbmsActivities(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.UtbmsActivity { Id = 130, IsSeparator = false, DisplayOrder = 1, ReferenceCode = "A101", Created_At_Utc = null, Updated_At_Utc = null }, new Legacy.UtbmsActivity { Id = 131, IsSeparator = false, DisplayOrder = 2, ReferenceCode = "A102", Created_At_Utc = null, Updated_At_Utc = null } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.UtbmsActivityLexicon> UtbmsNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.UtbmsActivityLexicon { Id = 1, ForItemId = 130, LexiconId = 1, Subject = "Plan" }, new Legacy.UtbmsActivityLexicon { Id = 2, ForItemId = 131, LexiconId = 1, Subject = "Research" } }.ToAsyncEnumerable();

		/// <summary>
		/// Groups 7 and 8 become document categories named through their lexicon rows, and they are
		/// the same ids the files carry as their category.
		/// </summary>
		private static IAsyncEnumerable<Legacy.DocumentGroup> DocumentGroups(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.DocumentGroup { Id = 7, Position = 1, IsSeparator = false }, new Legacy.DocumentGroup { Id = 8, Position = 2, IsSeparator = false } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.DocumentGroupLexicon> DocumentGroupNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.DocumentGroupLexicon { Id = 1, ForItemId = 7, LexiconId = 1, Subject = "Motions" }, new Legacy.DocumentGroupLexicon { Id = 2, ForItemId = 8, LexiconId = 1, Subject = "Orders" } }.ToAsyncEnumerable();

		/// <summary>
		/// Every event is in time zone 2 and category 140, is authored by user 3, and runs from
		/// 09:00 to 10:00 local time on the same day. Zone 2's offset is -6 hours, so the expected
		/// UTC start is 09:00 + 6 h = 15:00. This holds both for the calendar entry's start and for
		/// the task's due time.
		/// </summary>
		private static Legacy.EventEntry Event(long Id, Legacy.EventEntryType Type, string Subject) => new()
		{
			Id = Id, Type = Type, Priority = Legacy.EventEntryPriority.High, TimeZoneEntryId = 2, EventCategoryId = 140, AuthorId = 3, DayModifier = 0, Progress = 0,
			Subject = Subject, Description = "", Location = "Court", Date_From_Local = new(2024, 6, 1, 9, 0, 0), Date_Till_Local = new(2024, 6, 1, 10, 0, 0),
			Created_At_Utc = null, Updated_At_Utc = null,
		};

		/// <summary>
		/// The Type decides which packet kind each row becomes: 170 becomes a calendar entry and
		/// 171 a task. Both rows share category 140.
		/// </summary>
		private static IAsyncEnumerable<Legacy.EventEntry> Events(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Event(170, Legacy.EventEntryType.CalendarEntry, "Hearing"), Event(171, Legacy.EventEntryType.TaskEntry, "File brief") }.ToAsyncEnumerable();

		/// <summary>
		/// Entry 170 names contact 2 and entry 171 names id 3. Because 3 is also a user's id, the
		/// test expects it as that user, assigned to the task. Id 2 belongs to no user and stays a
		/// contact participant.
		/// </summary>
		private static IAsyncEnumerable<Legacy.EventEntryParticipatingContact> EventPeople(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.EventEntryParticipatingContact { Id = 180, EventEntryId = 170, ContactId = 2, Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.EventEntryParticipatingContact { Id = 181, EventEntryId = 171, ContactId = 3, Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Relates entry 170 to matter 1 and entry 171 to matter 2; each link is expected as that
		/// entry's related entity.
		/// </summary>
		private static IAsyncEnumerable<Legacy.EventEntryRelatedMatter> EventMatters(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.EventEntryRelatedMatter { Id = 190, EventEntryId = 170, MatterId = 1, Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.EventEntryRelatedMatter { Id = 191, EventEntryId = 171, MatterId = 2, Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Categories 140 and 141 each become both a calendar category and a task category. Only
		/// 140 has entries, so only 140 gets participants.
		/// </summary>
		private static IAsyncEnumerable<Legacy.EventCategory> EventCategories(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.EventCategory { Id = 140, Position = 1, IsSeparator = false, Created_At_Utc = null, Updated_At_Utc = null }, new Legacy.EventCategory { Id = 141, Position = 2, IsSeparator = false, Created_At_Utc = null, Updated_At_Utc = null } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.EventCategoryLexicon> EventCategoryNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.EventCategoryLexicon { Id = 1, ForItemId = 140, LexiconId = 1, Subject = "Court" }, new Legacy.EventCategoryLexicon { Id = 2, ForItemId = 141, LexiconId = 1, Subject = "Office" } }.ToAsyncEnumerable();

		/// <summary>
		/// Every time entry is by user 3 on billing code 310, one hour at rate 150 for a total of
		/// 150. It is tagged with task billing code 312 and UTBMS activity 130. The packet id joins
		/// the entry id and the matter id with a comma, so entry 320 on matter 1 gives 320,1.
		/// </summary>
		private static Legacy.ActivityTimeEntry Time(long Id, long MatterId, long? InvoiceId) => new()
		{
			Id = Id, MatterId = MatterId, UserId = 3, InvoiceId = InvoiceId, BillingCodeId = 310, Date = new(2024, 7, 1), Total = 150, Description = $"Research {Id}",
			ReversingStatusId = 0, ReversingTargetEntityId = null, Created_By = 3, Created_At_Utc = null, Updated_At_Utc = null,
			Duration = TimeSpan.FromHours(1), Rate = 150, UtmbsTaskBillingCodeId = 312, UtbmsActivityId = 130,
		};

		/// <summary>
		/// Entry 320 is billed on invoice 70. Entry 321 has no invoice, which the test expects as
		/// an empty invoice id.
		/// </summary>
		private static IAsyncEnumerable<Legacy.ActivityTimeEntry> Times(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Time(320, 1, 70), Time(321, 2, null) }.ToAsyncEnumerable();

		/// <summary>
		/// Every expense is on billing code 311: ten units at 0.1 each, for a total of 1. The test
		/// reads Quantity and UnitAmount back as the unit count and rate.
		/// </summary>
		private static Legacy.ActivityExpenseEntry Expense(long Id, long MatterId, long? InvoiceId) => new()
		{
			Id = Id, MatterId = MatterId, UserId = 3, InvoiceId = InvoiceId, BillingCodeId = 311, Date = new(2024, 7, 2), Total = 1, Description = $"Copies {Id}",
			ReversingStatusId = 0, ReversingTargetEntityId = null, Created_By = 3, Created_At_Utc = null, Updated_At_Utc = null, Quantity = 10, UnitAmount = 0.1m,
		};

		/// <summary>
		/// Same invoice split as the time entries: 330 on invoice 70, and 331 with none.
		/// </summary>
		private static IAsyncEnumerable<Legacy.ActivityExpenseEntry> Expenses(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Expense(330, 1, 70), Expense(331, 2, null) }.ToAsyncEnumerable();

		/// <summary>
		/// Table 114 is the contact table and 58 the matter table. The custom object rows and the
		/// dblink rows point at these ids, and the expected custom field ids end in the contact or
		/// matter suffix to match.
		/// </summary>
		private static IAsyncEnumerable<Legacy.Table> Tables(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.Table { Id = 114, Subject = "Contacts", IsCustom = false }, new Legacy.Table { Id = 58, Subject = "Matters", IsCustom = false } }.ToAsyncEnumerable();

		/// <summary>
		/// Instance 300 of definition 200 hangs off contact 2 through table 114, and instance 301
		/// of definition 201 hangs off matter 1 through table 58. Values stored on an instance are
		/// expected under that parent, so value 240 lands on contact 2 and value 241 on matter 1.
		/// </summary>
		private static IAsyncEnumerable<Legacy.CustomObjectInstance> CustomObjects(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.CustomObjectInstance { Id = 300, CustomObjectDefinitionId = 200, ParentId = 2, ParentTableId = 114, Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.CustomObjectInstance { Id = 301, CustomObjectDefinitionId = 201, ParentId = 1, ParentTableId = 58, Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Both items belong to field 221, the pick-list field. Each becomes a preset whose id
		/// joins the field id, the matter suffix and the item id, for example
		/// 221,mm_mat_Matter,260.
		/// </summary>
		private static IAsyncEnumerable<Legacy.CustomFieldPickItem> PickItems(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.CustomFieldPickItem { Id = 260, CustomFieldId = 221, DisplayOrder = 1, IsSeparator = false, Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.CustomFieldPickItem { Id = 261, CustomFieldId = 221, DisplayOrder = 2, IsSeparator = false, Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Names items 260 and 261 through ForItemId. Value 241 stores 260 as text, and the test
		/// expects it to resolve to that item's preset id.
		/// </summary>
		private static IAsyncEnumerable<Legacy.CustomFieldPickItemLexicon> PickItemNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.CustomFieldPickItemLexicon { Id = 1, ForItemId = 260, LexiconId = 1, Subject = "District", Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.CustomFieldPickItemLexicon { Id = 2, ForItemId = 261, LexiconId = 2, Subject = "County", Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Every event names zone 2, whose offset is -6 hours; no event names zone 1.
		/// </summary>
		private static IAsyncEnumerable<Legacy.TimeZoneEntry> TimeZones(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.TimeZoneEntry { Id = 1, Offset = TimeSpan.Zero }, new Legacy.TimeZoneEntry { Id = 2, Offset = TimeSpan.FromHours(-6) } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.TimeZoneEntryLexicon> TimeZoneNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.TimeZoneEntryLexicon { Id = 1, ForItemId = 1, LexiconId = 1, Subject = "UTC" }, new Legacy.TimeZoneEntryLexicon { Id = 2, ForItemId = 2, LexiconId = 1, Subject = "Central" } }.ToAsyncEnumerable();

		/// <summary>
		/// Gives definitions 220 and 221 their subjects and descriptions. The customfield table's
		/// _RenderedTitle becomes the reference code instead, which is why Birthday and Date of
		/// birth are expected side by side.
		/// </summary>
		private static IAsyncEnumerable<Legacy.CustomFieldDefinitionLexicon> CustomFieldNames(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				new Legacy.CustomFieldDefinitionLexicon { Id = 250, ForItemId = 220, LexiconId = 1, Subject = "Date of birth", Description = "When born", DefaultValue = "", Created_At_Utc = null, Updated_At_Utc = null },
				new Legacy.CustomFieldDefinitionLexicon { Id = 251, ForItemId = 221, LexiconId = 2, Subject = "Court", Description = "Which court", DefaultValue = "", Created_At_Utc = null, Updated_At_Utc = null },
			}.ToAsyncEnumerable();

		/// <summary>
		/// Registers each local reader method group in the invokers collection, then appends the
		/// base class's readers after them.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Matters }, { Invoices }, { Documents }, { MatterDocuments }, { Assignments }, { Firms },
				{ Notes }, { Participants }, { Roles }, { Users }, { WebAddresses }, { WebLabels }, { PostalAddresses }, { PostalLabels },
				{ PracticeAreas }, { PracticeAreaNames }, { UtbmsActivities }, { UtbmsNames }, { DocumentGroups }, { DocumentGroupNames },
				{ Events }, { EventPeople }, { EventMatters }, { EventCategories }, { EventCategoryNames },
				{ Times }, { Expenses }, { Tables }, { CustomObjects }, { PickItems }, { PickItemNames }, { TimeZones }, { TimeZoneNames }, { CustomFieldNames } };
			// The base readers are kept by appending, not replacing. These are the ones that query
			// the people, phone, communication, note link, billing code and custom field tables in
			// the SQLite file.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// A fresh file name for each instance under the temp folder, so no two test instances share a
	/// database. The first SQLite open in CreateSource creates the file.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"fentenia-{Guid.NewGuid():N}.sqlite");
	/// <summary>
	/// CreateTempSubdirectory creates the folder at once, with a random suffix. It is the document
	/// content cache that the run writes media bytes into, and Dispose deletes it with everything
	/// in it.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("fentenia-cache-").FullName;

	/// <summary>
	/// Person 3 names no company (0): they are related to none; phone 42 has no number; custom
	/// field 222 is a label, 223 is in the full-id set and value 242 is blank.
	/// </summary>
	private void CreateSource()
	{
		// Opening creates the empty file named by Source. The connection is pooled, which is why
		// Dispose clears all pools before it deletes the file.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		// In the billing categories below, CategoryType decides the packet: type 2 gives code 310
		// a time template, type 3 gives 311 an expense template, and type 1 makes 312 an activity
		// tag. Code 313 is a group and gives none. Only LEXICONS rows for table 41 name codes, so
		// row 4, for table 40, does not rename 310.
		using var Command = Connection.CreateCommand();
		// The columns are untyped, so SQLite keeps each value's own type. The ids tie back to the
		// fixed rows: people 1 to 3 are contacts, communications 50 and 51 cite documents 11 and
		// 12 and matters 1 and 2, and Chronology rows 90 to 92 are notes while 100 and 101 are
		// participants. Each deliberate oddity also sits here: phone 42 has no number, colleague
		// row 3 names no colleague, recipient '2,x' only partly parses, field 222 is a label,
		// field 223 is in the full-id set, and value 242 is blank.
		Command.CommandText = """
			CREATE TABLE People (ID, Person_Type, Pointer_to_Owner, Company_Name, sTitle, Name, First_Name, Middle_Initial, Last_Name, Pre_Title, Suffix, ATTN, Memo, CreatedDate, LastUpdatedDate);
			INSERT INTO People VALUES
				(1, 2, 0, 'Lee & Co', '', 'Lee & Co', '', '', '', '', '', '', '', '2024-01-01 00:00:00', NULL),
				(2, 1, 1, 'Lee & Co', 'Partner', 'Ms Ann Lee', 'Ann', 'J', 'Lee', 'Ms', '', 'Dear Ann', 'Prefers mail', '2024-01-02 00:00:00', NULL),
				(3, 1, 0, '', '', 'Bo Ray', 'Bo', '', 'Ray', '', 'Jr', '', '', NULL, NULL);
			CREATE TABLE hd_contacts_extra_phone_rec (ROW_ID, CONTACT_REC_ID, IS_PRIMARY, PHONE_LABEL, PHONE_TYPE, COUNTRY_CODE, AREA_CODE, PHONE, EXTENSION_3);
			INSERT INTO hd_contacts_extra_phone_rec VALUES (40, 2, 1, 1, 1, '1', '512 ', '555-0101', '7'), (41, 3, 0, 2, 2, '', '', '555-0199', ''), (42, 3, 0, 1, 1, '', ' ', '', '');
			CREATE TABLE hd_contacts_extra_phonelabels (ROW_ID, POSITION, LEXICON_REC_ID, PHONE_LABEL, LABEL);
			INSERT INTO hd_contacts_extra_phonelabels VALUES (1, 1, 1, 1, 'Work'), (2, 2, 1, 2, 'Home');
			CREATE TABLE hd_contacts_extra_phonetypes (ROW_ID, POSITION, LEXICON_REC_ID, PHONE_TYPE, LABEL);
			INSERT INTO hd_contacts_extra_phonetypes VALUES (1, 1, 1, 1, 'Phone'), (2, 2, 1, 2, 'Fax');
			CREATE TABLE Media (ID, Title, Type, MediaType, IsODBCLink, ParentID, ParentType, ContentIS);
			INSERT INTO Media VALUES (1, 'a.txt', 0, 0, 0, 1, 0, X'6869'), (2, 'b.txt', 0, 0, 0, 2, 0, X'686f');
			CREATE TABLE utpplAssistants (Id, Ass_People_ID, MP_People_ID, CreatedDate, LastUpdatedDate);
			INSERT INTO utpplAssistants VALUES (1, 3, 2, NULL, NULL), (2, 2, 3, NULL, NULL);
			CREATE TABLE utpplColleagues (Id, Col_People_ID, MP_People_ID, CreatedDate, LastUpdatedDate);
			INSERT INTO utpplColleagues VALUES (1, 3, 2, NULL, NULL), (2, 2, 3, NULL, NULL), (3, NULL, 2, NULL, NULL);
			CREATE TABLE communication (communicationseq, psidseq, callnoseq, fromuseridseq, fromuserdesc, fromuserphone, touseridseq, touserdesc, touserphone,
				cc1useridseq, cc1userdesc, cc1userphone, cc2useridseq, cc2userdesc, cc2userphone, subject, description, indate, callduration, telupd);
			INSERT INTO communication VALUES
				(50, 3, 1, '2', 'Ann Lee', 'ann@lee.test', '3', 'Bo Ray', 'bo@ray.test', '', '', '', '', '', '', 'Hearing date', 'The hearing is set.', '2024-04-01 10:00:00', 15, NULL),
				(51, 3, 1, '3', 'Bo Ray', 'bo@ray.test', '2,x', 'Ann Lee', 'ann@lee.test', '1', 'Lee & Co', 'office@lee.test', '', '', '', 'Reply', 'Noted.', '2024-04-02 11:00:00', 5, NULL);
			CREATE TABLE utPPLType (id);
			INSERT INTO utPPLType VALUES (1), (2);
			CREATE TABLE utPPLRelations (id, pptype_id);
			INSERT INTO utPPLRelations VALUES (1, 1);
			CREATE TABLE communicationmembers (communicationmembersseq, membertype, psidseq, communicationseq);
			INSERT INTO communicationmembers VALUES (60, 1, 2, 50), (61, 2, 3, 51);
			CREATE TABLE communicationdocuments (communicationdocumentsseq, communicationseq, documentseq);
			INSERT INTO communicationdocuments VALUES (70, 50, 11), (71, 51, 12);
			CREATE TABLE utPPLRelatedFile (id, file_id, peoplerelations_id);
			INSERT INTO utPPLRelatedFile VALUES (80, 1, 50), (81, 2, 51), (82, 2, NULL);
			CREATE TABLE hd_cntct_note_rec (ROW_ID, CONTACT_REC_ID, NOTES_REC_ID, ADD_DATE, CHANGE_DATE);
			INSERT INTO hd_cntct_note_rec VALUES (140, 2, 91, NULL, NULL), (141, 3, 91, NULL, NULL);
			CREATE TABLE hd_mttr_note_rec (ROW_ID, MATTER_REC_ID, NOTES_REC_ID, ADD_DATE, CHANGE_DATE);
			INSERT INTO hd_mttr_note_rec VALUES (150, 1, 90, NULL, NULL), (151, 2, 91, NULL, NULL);
			CREATE TABLE hd_doc_note_rec (ROW_ID, DOC_REC_ID, NOTES_REC_ID, ADD_DATE, CHANGE_DATE);
			INSERT INTO hd_doc_note_rec VALUES (160, 12, 92, NULL, NULL), (161, 11, 90, NULL, NULL);
			CREATE TABLE matterconnections (masterid, cousinid, dt_created, dt_updated);
			INSERT INTO matterconnections VALUES (1, 2, NULL, NULL), (2, 1, NULL, NULL);
			CREATE TABLE Chronology (id, ChronologyID, file_no, people_id, matter_id, comment, date, people_roleid, representedpeopleID, represented);
			INSERT INTO Chronology VALUES (90, 90, 1, NULL, 1, 'Filed the motion', '2024-05-01 00:00:00', NULL, NULL, NULL), (91, 91, 2, NULL, 2, 'Called Ann', '2024-05-02 00:00:00', NULL, NULL, NULL),
				(92, 92, 2, NULL, 2, 'Order came', '2024-05-03 00:00:00', NULL, NULL, NULL), (100, 100, 1, 2, 1, '', '2024-05-04 00:00:00', 1, 0, ''), (101, 101, 2, 3, 2, '', '2024-05-05 00:00:00', 2, 2, 'Ann Lee');
			CREATE TABLE Lexicon (id, lexicon, key_value, lexicon_char);
			INSERT INTO Lexicon VALUES (1, 'Lex_MatterParticipatingContactRole', 1, 'Client'), (2, 'Lex_MatterParticipatingContactRole', 2, 'Witness'), (3, 'Lex_Other', 1, 'Other');
			CREATE TABLE BILLINGCATEGORY (BillingCategoryId, ParentBillingCategoryId, CategoryType, GroupFlag, SeparatorFlag, Billable, DisplayOrder, InsertTime, ModifyTime, ReferenceCode, Description, Rate);
			INSERT INTO BILLINGCATEGORY VALUES (310, 0, 2, 0, 0, 1, 1, NULL, NULL, 'L110', 'Research', 150), (311, 0, 3, 0, 0, 1, 2, NULL, NULL, 'E101', 'Copies', 0.1),
				(312, 0, 1, 0, 0, 1, 3, NULL, NULL, 'L100', 'Case work', 0), (313, 0, 2, 1, 0, 1, 4, NULL, NULL, 'G1', 'Group', 0);
			CREATE TABLE LEXICONS (Id, LexiconId, ForItemId, ForItemTableId, Locale, Subject);
			INSERT INTO LEXICONS VALUES (1, 1, 310, 41, 'en', 'Legal research'), (2, 1, 311, 41, 'en', 'Photocopies'), (3, 1, 312, 41, 'en', 'Case assessment'), (4, 1, 310, 40, 'en', 'Other table');
			CREATE TABLE customfieldgroup (Id, Install_Name, Is_Custom_Page, UtcCreationDateTime, UtcLastModifiedDateTime);
			INSERT INTO customfieldgroup VALUES (200, 'Personal', 0, NULL, NULL), (201, 'Case', 0, NULL, NULL);
			CREATE TABLE dblink (Id, _Owner_Collection_Id, _Parent_Table_ID, _Dimension_ID, Position, UtcCreationDateTime, UtcLastModifiedDateTime);
			INSERT INTO dblink VALUES (210, 200, 114, 0, 1, NULL, NULL), (211, 201, 58, 0, 2, NULL, NULL);
			CREATE TABLE customfield (Id, _RenderedTitle, _Type, _Is_Label, IsSeparator, Position, _Custom_Field_Id, UtcCreationDateTime, UtcLastModifiedDateTime);
			INSERT INTO customfield VALUES (220, 'Birthday', 8, 0, 0, 1, 0, NULL, NULL), (221, 'Court', 3, 0, 0, 2, 0, NULL, NULL), (222, 'Header', 1, 1, 0, 3, 0, NULL, NULL), (223, 'Hidden', 1, 0, 0, 4, 0, NULL, NULL);
			CREATE TABLE FullCustomFieldIdSet (id);
			INSERT INTO FullCustomFieldIdSet VALUES (223);
			CREATE TABLE Company_Custom_Field_Groups_Participating_Custom_Field_Definitions (Id, Custom_Field_Group_ID, Custom_Field_Definition_ID, Is_Required, Created_At_Utc, Updated_At_Utc);
			INSERT INTO Company_Custom_Field_Groups_Participating_Custom_Field_Definitions VALUES (230, 200, 220, 0, NULL, NULL), (231, 201, 221, 1, NULL, NULL);
			CREATE TABLE Company_Custom_Field_Values (Id, Custom_Object_Instance_ID, Custom_Field_Definition_ID, Value, MemoValue, Created_At_Utc, Updated_At_Utc);
			INSERT INTO Company_Custom_Field_Values VALUES (240, 300, 220, '1980-01-02', NULL, NULL, NULL), (241, 301, 221, '260', NULL, NULL, NULL), (242, 301, 220, '', NULL, NULL, NULL);
			""";
		// Microsoft.Data.Sqlite runs each statement of the text in turn, so one call builds the
		// whole source. A failing statement throws, and the test stops before the run.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		// The store goes first, while the temp file and folder still exist.
		Store.Dispose();
		// Closes the pooled connections left by CreateSource and the run; an open handle would
		// make the delete below fail on Windows.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		// Recursive, because the run writes cache entries into nested folders.
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// A file gives its document under its matter, in the folder above it, with its group as its
	/// category, and its version under the firm's indexing path; a folder gives no document.
	/// </summary>
	[Fact]
	public async Task Extract_ContactsMattersInvoicesAndDocuments()
	{
		// Has to come before the run, since the base readers query these tables.
		CreateSource();
		// EveryInclude turns every include on over these options. The target and blob databases
		// both point at the source file, and the content cache is enabled at Cache, where the
		// media bytes are later looked for.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_BlobDatabase = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});
		// The Database instance is given the target connection, so its base readers query the file
		// CreateSource built while the local readers return their fixed rows. The predicate marks
		// SqliteException among the exceptions the run sees.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		// One context serves every read below. Each assertion orders its tuples by id or with
		// Order, so the store's row order does not matter.
		using var Context = Store.Connect();
		// A company is an organization that employs its people; a person of no company (0) is
		// related to none. Each contact's memo is its note, an empty one too.
		Assert.Equal([("1", ContactPacketKind.Organization, "Lee & Co"), ("2", ContactPacketKind.Person, "Ms Ann Lee"), ("3", ContactPacketKind.Person, "Bo Ray")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		// Company 1 employs person 2 through Pointer_to_Owner, and person 2's sTitle becomes the
		// role. Persons 1 and 3 point at 0, so neither gets an employer link.
		var Related = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("1", "2", "Partner")], Related.Where(x => x.Parent.Kind == ContactRelatedEntityPacketKind.Employer).Select(x => (x.Parent.Id, x.Child.Id, x.Child.Role)));
		// Assistants and colleagues of a contact, each under its own prefix; a colleague row without
		// a colleague is left out by its query.
		Assert.Equal([("ID_PREFIX,1", "2", "3"), ("ID_PREFIX,2", "3", "2"), ("PREFIX,1", "2", "3"), ("PREFIX,2", "3", "2")],
			(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Where(x => x.Final.Parent.Kind != ContactRelatedEntityPacketKind.Employer).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Child.Id)).Order());
		// Read once, because contact, matter and chronology notes are all checked from this list,
		// each picked out by its parent type or its author.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("1", ""), ("2", "Prefers mail"), ("3", "")],
			Notes.Where(x => x.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Parent.Id, x.Description.Text ?? "")).Order());
		// A phone joins its area code and number, names its label and type by their lexicon rows and
		// names its contact; one with neither gives no packet.
		Assert.Equal([("40", "2", "512 555-0101", "Work,Phone", true), ("41", "3", "555-0199", "Home,Fax", false)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.Subject, x.Final.IsPrimary)));
		// The media bytes go to the content cache (test code is on).
		Assert.Equal(["hi", "ho"], Directory.GetFiles(Cache, "index", SearchOption.AllDirectories).Select(x => File.ReadAllText(x)).Order());

		// An inactive matter is closed; the matter number is its reference.
		Assert.Equal([("1", "M-1", PacketStatus.Active), ("2", "M-2", PacketStatus.Closed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		// The responsible attorney is a participant; a matter without an originating one has none.
		// A matter's contacts take their role's name, and whom they represent.
		Assert.Equal([("1", "2", "Client"), ("1", "3", "ResponsibleAttorney"), ("2", "3", "ResponsibleAttorney"), ("2", "3", "Witness representing Ann Lee")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// Blank memo, extra info and status report texts give no note.
		Assert.Equal([("", "Called Ann"), ("Matter memo", "Call the court"), ("Matter Status Report", "Waiting")],
			Notes.Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).OrderBy(x => x.Subject).Select(x => (x.Subject, x.Description.Text)));

		// Communications with their senders and recipients (as contacts and as addresses; an id that
		// does not parse is dropped), their members, attached documents and matters.
		Assert.Equal([("50", "Hearing date"), ("51", "Reply")], (await Context.DbSet<CommunicationPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Packets whose id has a comma come from the sender, recipient and cc columns.
		// Communication 50 gives sender 2 and recipient 3. Communication 51 gives sender 3, 2 from
		// '2,x' with the x part dropped, and 1 from cc1.
		Assert.Equal([("50", "2"), ("50", "3"), ("51", "1"), ("51", "2"), ("51", "3")],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Where(x => x.Id.Contains(',')).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		// Packets without a comma are the communicationmembers rows, kept under their own
		// sequence: 60 puts person 2 on communication 50, and 61 puts 3 on 51.
		Assert.Equal([("60", "50", "2"), ("61", "51", "3")],
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Where(x => !x.Id.Contains(',')).Select(x => (x.Id, x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		// The *phone columns of communication hold e-mail addresses. Each filled sender, recipient
		// and cc column gives an address participant: two for 50 and three for 51.
		Assert.Equal([("50", "ann@lee.test"), ("50", "bo@ray.test"), ("51", "ann@lee.test"), ("51", "bo@ray.test"), ("51", "office@lee.test")],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		// From communicationdocuments: each communication names the document file packet with the
		// same id as documentseq.
		Assert.Equal([("50", "11"), ("51", "12")], (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id)).Order());
		// From utPPLRelatedFile, file_id is the matter and peoplerelations_id the communication.
		// Row 82 names no communication and gives nothing.
		Assert.Equal([("50", "1"), ("51", "2")], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());

		// Total takes Billed and Outstanding takes the row's own figure, so 120 and 70 for invoice
		// 70, and 40 and 0 for invoice 71.
		Assert.Equal([("70", "INV-70", 120m, 70m), ("71", "INV-71", 40m, 0m)],
			(await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)).Order());
		// Each invoice relates to the matter its MatterId names.
		Assert.Equal([("70", "1"), ("71", "2")], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());

		// Document 11's folder path is the joined title of its parent folder 10, and document 12,
		// with no parent, joins an empty list. The file name is the title, the extension comes
		// from File_Name without its dot, and the category is the group from the assignment rows.
		Assert.Equal([("11", "1", FolderNames.JoinFolderName(["Pleadings"]), "Motion", "docx", "7"), ("12", "2", FolderNames.JoinFolderName([]), "Order", "pdf", "8")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.DocumentCategory.Id)).Order());
		// The expected path is built with the same JoinPath, so the check does not depend on the
		// platform's separator.
		Assert.Equal([("11", new[] { "/idx", "2024", "abc.bin" }.JoinPath()), ("12", new[] { "/idx", "2024", "def.bin" }.JoinPath())],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath)).Order());

		// Notes, each under the parent its relation rows name: a document before a matter before a
		// contact (note 91 is related to a matter and to two contacts). Their query names no author:
		// each is by user 0.
		Assert.Equal([("Called Ann", MigrationDbContextTables.MatterPacket, "2"), ("Filed the motion", MigrationDbContextTables.DocumentFilePacket, "11"), ("Order came", MigrationDbContextTables.DocumentFilePacket, "12")],
			Notes.Where(x => x.Created.By.Id == "0").Select(x => (x.Description.Text, x.Parent.Type, x.Parent.Id)).Order());
		// A matter connection makes the parent matter a category with itself and the child as participants.
		Assert.Equal([("MatterCategory,1", "1", "Parent"), ("MatterCategory,1", "2", "Child"), ("MatterCategory,2", "1", "Child"), ("MatterCategory,2", "2", "Parent")],
			(await Context.DbSet<MatterCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.MatterCategory.Id, x.Final.Participant.Id, x.Final.Participant.Kind)).Order());
		// User 4's middle name B puts three names into its full name. Its IsActive false gives
		// Archived, where the inactive matter above is Closed.
		Assert.Equal([("KP", "Kim Park", PacketStatus.Active), ("AC", "Al B Cho", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.ReferenceCode, x.Final.FullName, x.Final.Status)));
		// One field of two e-mail addresses gives two; an address of no known type gives none.
		Assert.Equal([("2", "al@lee.test", "Work"), ("2", "ann@lee.test", "Work")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.Subject)).Order());
		// Only website row 111 gives a web address, under contact 1 with label 2's name.
		Assert.Equal([("1", "https://lee.test", "Home")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.Subject)));
		// Each address keeps its row id and is placed under the contact its ContactId names.
		Assert.Equal([("120", "2", "Austin", "78701"), ("121", "3", "Waco", "76701")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.City, x.Final.PostalCode)).Order());
		// Each area keeps its own id and takes its lexicon name as its subject.
		Assert.Equal([("4", "Probate"), ("5", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject)));
		// UTBMS activities and task billing codes are activity tags.
		Assert.Equal([("A101", "Plan"), ("A102", "Research"), ("L100", "Case assessment")], (await Context.DbSet<ActivityTagPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Subject)).Order());
		// Groups 7 and 8 are the same ids the document files carry as their category above.
		Assert.Equal([("7", "Motions"), ("8", "Orders")], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());

		// Billing codes by their type, named by their lexicon rows of the billing-code table (41);
		// a group code gives none.
		Assert.Equal([("BillingCode,310", "L110", "Legal research")], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)));
		// Code 311, CategoryType 3, is the only expense template. Group code 313 gives no template
		// of any kind.
		Assert.Equal([("BillingCode,311", "E101", "Photocopies")], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)));
		// Time and expense entries under their matters, with their invoice, template and tags.
		Assert.Equal([("320,1", "1", "70", "BillingCode,310", 150m), ("321,2", "2", "", "BillingCode,310", 150m)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.TimeActivityTemplate.Id, x.Final.Total.Override)).Order());
		// Count and rate are Quantity and UnitAmount, 10 and 0.1. Entry 331 has no invoice, so its
		// invoice id is empty.
		Assert.Equal([("330,1", "1", "70", 10m, 0.1m), ("331,2", "2", "", 10m, 0.1m)],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Unit.Count, x.Final.Unit.Rate)).Order());
		// Each time entry is tagged twice: with its task billing code 312 and with its UTBMS
		// activity 130, each id prefixed by its source. No expense entry carries a tag.
		Assert.Equal([("320,1", "BillingCode,312"), ("320,1", "UtbmsActivity,130"), ("321,2", "BillingCode,312"), ("321,2", "UtbmsActivity,130")],
			(await Context.DbSet<ActivityTagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.RelatedTo.Id, x.Final.ActivityTag.Id)).Order());

		// A calendar entry and a task, at their time zone's offset (-6 h), with category, matter
		// and people; a participant whose id is a user's is taken as that user.
		Assert.Equal([("170", "Hearing", new DateTimeOffset(2024, 6, 1, 15, 0, 0, TimeSpan.Zero))], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.From!.Value)));
		// The task's due time is its local start shifted the same way: 09:00 at -6 h gives 15:00
		// UTC.
		Assert.Equal([("171", "File brief", new DateTimeOffset(2024, 6, 1, 15, 0, 0, TimeSpan.Zero))], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Due.At!.Value)));
		// Both categories are present as calendar categories, and the next line shows them again
		// as task categories.
		Assert.Equal([("140", "Court"), ("141", "Office")], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("140", "Court"), ("141", "Office")], (await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Only category 140 holds an entry: 170 among calendar entries and, below, 171 among
		// tasks.
		Assert.Equal([("140", "170")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)));
		Assert.Equal([("140", "171")], (await Context.DbSet<TaskEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntryCategory.Id, x.Final.Participant.Id)));
		// The related matter comes from the EventMatters row for each entry.
		Assert.Equal([("170", "1")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([("171", "2")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// Contact 2 is no user's id, so the calendar participant stays a contact.
		Assert.Equal([("170", MigrationDbContextTables.ContactPacket, "2")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Type, x.Final.Participant.Id)));
		// Id 3 is also user 3, so task 171's participant becomes the user it is assigned to.
		Assert.Equal([("171", MigrationDbContextTables.UserPacket, "3")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Type, x.Final.AssignedTo.Id)));

		// Custom field groups on the contact and matter tables become categories holding their
		// definitions (a label field and one of the full-id set give none), a pick list gives its
		// presets, and values go to their objects' parents (a blank one gives none).
		Assert.Equal([("200,mm_cnt_Contact", "Personal"), ("201,mm_mat_Matter", "Case")], (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Definitions with an empty reference code are left out of the comparison. Label field 222
		// and full-id field 223 must not appear among the rest.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Where(x => x.Final.ReferenceCode != "").ToList();
		// The reference code is the rendered title and the subject is the lexicon name. Field type
		// 8 gives a date kind. Field 221, which has pick items, takes a kind naming the preset
		// table.
		Assert.Equal([("220,mm_cnt_Contact", "Birthday", "Date of birth", CustomFieldDefinitionPacketKind.Date), ("221,mm_mat_Matter", "Court", "Court", MigrationDbContextTables.CustomFieldPresetPacket)],
			Definitions.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Kind)).Order());
		// Rows 230 and 231 put definition 220 in group 200 and definition 221 in group 201, each
		// with the same table suffix as its group.
		Assert.Equal([("200,mm_cnt_Contact", "220,mm_cnt_Contact"), ("201,mm_mat_Matter", "221,mm_mat_Matter")],
			(await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CustomFieldCategory.Id, x.Final.Participant.Id)).Order());
		// Each preset takes its pick item's lexicon name as its subject.
		Assert.Equal([("221,mm_mat_Matter,260", "District"), ("221,mm_mat_Matter,261", "County")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Packets with a comma in their id are left out. Value 240 stays as text on contact 2.
		// Value 241's text 260 is a pick item id and becomes that item's preset id, on matter 1.
		// Blank value 242 gives no packet.
		Assert.Equal([("240", "2", "220,mm_cnt_Contact", "1980-01-02"), ("241", "1", "221,mm_mat_Matter", "221,mm_mat_Matter,260")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => !x.Id.Contains(',')).Select(x => (x.Id, x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
	}
}
