/*
 * Runs the ObleLin extraction end to end through the engine into a throwaway test store, then
 * reads back every packet kind and checks its ids, links, statuses and amounts. The constructor
 * writes a temporary SQLite file with one two-row table, which the run reads through the options'
 * target database. The nested Database subclass supplies every other source from memory, ahead of
 * the invokers its base class returns. Each row ties to the others by shared ids, so the
 * assertions show how records are linked across kinds. Dispose releases the store and the pooled
 * SQLite connections before the file is deleted.
 */
using System.Data;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.ObleLin.Legacy;
using Module = UniversalMigrator.Extract.ObleLin;

namespace UniversalMigrator.Tests.Extract.ObleLin;

/// <summary>
/// The ObleLin extractor, every include on. The rate classes are read by their own query from a SQLite database
/// holding the table and columns that its name table gives; the key fields, sign-ins, offices
/// and practice areas, whose queries are SQL Server's or sit in tables not in this repository, are handed to the legacy
/// database in place of those queries as records; every other kind's rows are handed to its record's own parser in place of
/// its query (a SQL Server one, or one held in Sqlator, LegacyQueries or a text table), except the vendor types and ledger
/// transactions, whose column names sit in a.bv (empty text here), which are handed as records.
/// </summary>
public sealed class ExtractObleLinTests : IDisposable
{
	/// <summary>
	/// Store the run writes packets into and the test reads back through Store.Connect; it is
	/// disposed first in Dispose.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A new GUID in the file name gives each test instance its own SQLite file, so instances
	/// cannot read each other's rows.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"oblelin-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// Opening the connection creates the file at Source. The table's columns carry no types, which
	/// SQLite accepts, so each value keeps the type of its literal.
	/// </summary>
	public ExtractObleLinTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Both rows point at matter key fields (1 and 3) and users 5 and 6. The creator and
		// updater names differ in case from the sign-in names, and one updater names no sign-in at
		// all, which the rate class assertions depend on.
		Command.CommandText = """
			CREATE TABLE TableName (Id, RateCategoryID, UserCategoryID, KeyFieldId, UserId, ReferenceCode, Description, Date_From, Date_Till, HourlyRate,
				OfficeId, DepartmentId, ProcessCodeId, TriggerCodeId, TaskCodeId, TowId, Notes, Cateogry, Created_At, Created_By, Updated_At, Updated_By);
			INSERT INTO TableName VALUES (30, 0, 0, 1, 5, 'STD', 'Standard', NULL, NULL, 250, 0, 0, 0, 0, 0, 0, '', '', '2024-03-01', 'ANN', NULL, 'nobody'),
				(31, 0, 0, 3, 6, 'PRE', 'Premium', NULL, NULL, 400, 0, 0, 0, 0, 0, 0, '', '', '2024-03-02', 'bob', NULL, 'ann');
			""";
		// A single command runs both statements. This runs before the engine starts, so the table
		// and its rows already exist when the extraction's query reads them.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// The order matters: the store goes first, then the pools are cleared. Pooled SQLite
	/// connections can keep the file open, and File.Delete could then fail.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// Builds a key field with every optional field null and every text field empty. The matter
	/// description repeats the matter code, and the contact full name repeats the last name.
	/// Matters here pass an empty last name and contacts an empty matter code.
	/// </summary>
	private static Legacy.KeyField KeyField(long Id, Legacy.RecordType Type, string ClientCode, string MatterCode, string LastName) => new()
	{
		Id = Id, RecordType = Type, ClientCode = ClientCode, MatterCode = MatterCode, MatterDescription = MatterCode, ContactFullName = LastName,
		FirstName = "", MiddleName = "", LastName = LastName, Title = "", Suffix = "", Salutation = "", Note = "", BillingNote = "",
		PracticeAreaId = null, Date_Opened = null, Date_Closed = null, OfficeId = null, DepartmentId = null, BillCycleId = null, InterestRate = null,
		IsBillable = true, IsExpenseBillable = true, IsTaxable = false, PrintStatement = false,
		BillableStatus = Legacy.EntityStatus.Active, Status = Legacy.EntityStatus.Active,
		Created_At = null, Updated_At = null, Created_By_Login = "", Updated_By_Login = "",
	};

	/// <summary>
	/// The legacy database with the key fields, sign-ins, offices and practice areas in place of their queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Two client groups, C1 and C2, each with a matter (ids 1 and 3) and a contact (ids 2 and
		/// 4). The assertions expect each matter's client to be the contact sharing its client
		/// code, for example matter 1 with contact 2. The connection arguments and token are
		/// ignored.
		/// </summary>
		private static IAsyncEnumerable<Legacy.KeyField> KeyFields(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[]
			{
				KeyField(1, Legacy.RecordType.Matter, "C1", "001", ""), KeyField(2, Legacy.RecordType.Contact, "C1", "", "Dow"),
				KeyField(3, Legacy.RecordType.Matter, "C2", "001", ""), KeyField(4, Legacy.RecordType.Contact, "C2", "", "Poe"),
			}.ToAsyncEnumerable();

		/// <summary>
		/// Sign-ins for users 5 and 6. Their user names are what rate class, transaction and
		/// payment authors are matched against.
		/// </summary>
		private static IAsyncEnumerable<Legacy.UserLogin> Logins(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { new Legacy.UserLogin { Id = 5, UserId = 5, UserName = "ann", Password = "secret" }, new Legacy.UserLogin { Id = 6, UserId = 6, UserName = "Bob", Password = "" } }.ToAsyncEnumerable();

		/// <summary>
		/// Offices 1 and 2 are the ids that the user rows' OfficeId values refer to.
		/// </summary>
		private static IAsyncEnumerable<Legacy.Office> Offices(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { new Legacy.Office { Id = 1, ReferenceCode = "NY", Description = "New York", Created_At = null }, new Legacy.Office { Id = 2, ReferenceCode = "LA", Description = "Los Angeles", Created_At = null } }.ToAsyncEnumerable();

		/// <summary>
		/// Builds a practice area with only its id and description set; every date is null and
		/// every login empty.
		/// </summary>
		private static Legacy.PracticeArea PracticeArea(long Id, string Description) => new()
		{
			Id = Id, Description = Description, InActiveDate = null, Created_At = null, Created_By_Login = "", Updated_At = null, Updated_By_Login = "",
		};

		/// <summary>
		/// Two practice areas, whose descriptions come back as the packets' descriptions.
		/// </summary>
		private static IAsyncEnumerable<Legacy.PracticeArea> PracticeAreas(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { PracticeArea(1, "Litigation"), PracticeArea(2, "Family") }.ToAsyncEnumerable();

		/// <summary>
		/// Rows handed to the record's own parser in place of its query, each an object whose properties are columns;
		/// a column that the parser reads and no row gives is null.
		/// </summary>
		private static PolymorphicDatabaseInvokerFunc<T> Rows<T>(params object[] Rows) => (_, _, _) =>
		{
			// Looks up T's static non-public Parser method by reflection and binds it as a parser
			// factory. The null-forgiving operator means a record type without such a method
			// throws here, when the invoker is called rather than when it is built.
			var Parser = typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>();
			// The table's columns are the union of the property names over all row objects, in
			// first-seen order. For the tag categories that gives five columns: the second row's
			// Date_Inactivated is added after the first row's four.
			var Table = new DataTable();
			foreach (var Name in Rows.SelectMany(x => x.GetType().GetProperties()).Select(x => x.Name).Distinct())
				Table.Columns.Add(Name, typeof(object));
			// A column that a row's object lacks is filled with DBNull. In the tag categories, the
			// first row gets DBNull for Date_Inactivated and the second for Date_Entered and
			// User_Created.
			foreach (var Row in Rows)
				Table.Rows.Add(Table.Columns.Cast<DataColumn>().Select(x => Row.GetType().GetProperty(x.ColumnName)?.GetValue(Row) ?? DBNull.Value).ToArray());
			// The loop retries the whole parse until every column the parser asks for exists. Each
			// retry adds one new column, and the filter below lets a name through only when it is
			// absent. A repeated failure on the same name therefore escapes instead of looping
			// forever.
			while (true)
			{
				// A fresh reader is made on each pass, so it sees any column added by the previous
				// failed pass.
				using var Reader = Table.CreateDataReader();
				var Context = DataReaderParserContext.Create(Reader);
				try
				{
					// Rows are collected in a list before any is returned. A missing column then
					// fails the whole pass, and no partial sequence is handed back.
					var Parsed = new List<T>();
					while (Reader.Read())
						Parsed.Add(Parser(Context));
					// The parsed records are wrapped as an async sequence, matching the shape of
					// the real query invokers.
					return Parsed.ToAsyncEnumerable();
				}
				catch (IndexOutOfRangeException Error) when (Error.Message.Split('\'') is [_, { Length: > 0 } Name, _] && Table.Columns.Contains(Name) == false)
				{
					// The exception message must split on single quotes into exactly three parts,
					// with a non-empty name in the middle. That quoted name becomes a new column,
					// which existing rows hold as DBNull, so the parser then reads it as a null
					// value.
					Table.Columns.Add(Name, typeof(object));
				}
			}
		};

		/// <summary>
		/// Builds a ledger transaction posted against key field 1 and user 5. Only the id, bank
		/// account, category and the debit or credit amount vary. The assertions expect a debit of
		/// 100 to become activity of -100 and a credit of 40 to stay 40.
		/// </summary>
		private static Legacy.GLTransaction GLTransaction(long Id, long? BankAccountId, long? CategoryId, decimal? Debit, decimal? Credit) => new()
		{
			Id = Id, Description = $"Entry {Id}", ReferenceTo = $"GL-{Id}", CheckNumber = "", PostedUser = "ann", CategoryId = CategoryId, DisplayOrder = Id, CurrencyId = null, BankAccountId = BankAccountId,
			VendorId = null, TransactionTypeId = null, InvoiceId = null, KeyFieldId = 1, EmployeeId = 5, TransDate = new(2024, 5, 1), PostedDate = null, MergeDate = null, ClearedDate = null,
			DebitAmount = Debit, CreditAmount = Credit, ClearedFlag = false, Created_At = new(2024, 5, 1), Created_By_Login = "ann", Updated_At = null, Updated_By_Login = "",
		};

		/// <summary>
		/// Builds this test's invokers first, then appends the base class's. Each entry serves the
		/// record type of its delegate.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			// Reads the two transaction type values from the helper classes. The transaction rows
			// then carry exactly the values that tell time entries from expense entries.
			var (Time, Expense) = (global::ObleLin.Support.Helpers.TimeEntry.TransactionType, global::ObleLin.Support.Helpers.ExpenseEntryBase.TransactionType);
			// The transaction rows link to key fields 1 and 3, users 5 and 6, template 30 or 31,
			// and invoice 60. The vendors point at states 160 and 161, vendor type 1, currency 110
			// and return type 2. The assertions below trace each of these links.
			var Sources = new LegacyDatabaseInvokers
			{
				{ KeyFields }, { Logins }, { Offices }, { PracticeAreas },
				{ Rows<Legacy.ActivityTagCategory>(new { IDTagCategory = 1, Description = "Litigation", Date_Entered = "2024-01-01", User_Created = "ann" }, new { IDTagCategory = 2, Description = "Admin", Date_Inactivated = "2024-06-01" }) },
				{ Rows<Legacy.ActivityTagActivityCode>(new { IDTagActivityCode = 10, IDTagCategory = 1, Code = "CALL", Description = "Call" }, new { IDTagActivityCode = 11, IDTagCategory = 2, Code = "MEET", Description = "Meeting" }) },
				{ Rows<Legacy.ActivityTagTaskCode>(new { IDTagTaskCode = 20, IDTagCategory = 1, TaskCode = "L100", Description = "Assessment" }, new { IDTagTaskCode = 21, IDTagCategory = 2, TaskCode = "L200", Description = "Pleadings" }) },
				{ Rows<Legacy.ActivityTemplate>(new { IDPresetActivityEntry = 30, PresetCode = "TRV", Description = "Travel" }, new { IDPresetActivityEntry = 31, PresetCode = "CPY", Description = "Copies" }) },
				// The second address's key field (9) is no key field: the mistake.
				{ Rows<Legacy.Address>(new { KeyField = 2, AddressType = "Home", Street_1 = "1 Main St", City = "Austin", Region = "TX", Zip = "78701" }, new { KeyField = 9, AddressType = "Work", Street_1 = "2 Elm St", City = "Dallas" }) },
				{ Rows<Legacy.APInvoice>(new { sourceID = 40, sortOrder = 1, InvoiceDate = "2024-02-01", Date_Due = "2024-03-01", VendorId = 90, TotalWithVoid = 100.5m, Total = 50m, Name = "AP-1", Description = "Paper", dateRecorded = "2024-02-01", userRecorded = "ann" },
					new { sourceID = 41, sortOrder = 2, VendorId = 91, VendorRemitToId = 90, TotalWithVoid = 20m, Total = 0m, Name = "AP-2", Description = "Ink" }) },
				{ Rows<Legacy.ArPayment>(new { InvoiceId = 60, KeyField = 1, originalKeyField = 1, IsReversed = false, PaymentDate = "2024-04-01", Amount = 100m, entryType = "Payment", ReferenceTo = "CHK-1", userRecorded = "Bob" },
					new { InvoiceId = 61, KeyField = 3, originalKeyField = 3, IsReversed = true, PaymentDate = "2024-04-02", Amount = 30m, entryType = "refund dep", ReferenceTo = "CHK-2" }) },
				{ Rows<Legacy.BankAccount>(new { Id_ = 70, Account_Number_ = "111", Account_Name_ = "Operating", Check_Book_Code_ = "OP", Bank_Name_ = "First Bank", Chart_Of_Account_Id_ = 80, Bank_Account_Type_ = "R" },
					new { Id_ = 71, Account_Number_ = "222", Account_Name_ = "Client trust", Check_Book_Code_ = "TR", Bank_Name_ = "First Bank", Bank_Account_Type_ = "T" }) },
				{ Rows<Legacy.ChartOfAccount>(new { Chart_Of_Account_Id_ = 80, GLBA__ = 1, Category_Account_Type_ = "A", Ref_Number_ = "1000", Description_ = "Cash", Chart_Of_Account_Type_Id_ = 85, Currency_Id_ = 110 },
					new { Chart_Of_Account_Id_ = 81, GLBA__ = 0, Category_Account_Type_ = "I", Ref_Number_ = "4000", Description_ = "Fees", Chart_Of_Account_Type_Id_ = 86 }) },
				{ Rows<Legacy.ChartOfAccountCategory>(new { Chart_Of_Account_Type_Id_ = 85, Ref_Id_ = "CA", Desc_ = "Current assets", GLBA__ = 1 }, new { Chart_Of_Account_Type_Id_ = 86, Ref_Id_ = "IN", Desc_ = "Income", GLBA__ = 1 }) },
				{ Rows<Legacy.Contact>(new { ContactId_ = 95, Key_Field_Id_ = 2, Name_ = "Amy Dow", Title_ = "Ms", Phone_ = "555-0100", Extension_ = "12", Email_ = "amy@dow.test" },
					new { ContactId_ = 96, Key_Field_Id_ = 1, Name_ = "Ed Poe", Title_ = "", Phone_ = "", Extension_ = "", Email_ = "" }) },
				{ Rows<Legacy.CustomFieldDefinition>(new { CUSTOMFIELDID = 100, CODE = "AGE", SUBJECT = "Age", CUSTOMFIELDTYPEID = "KeyFieldMisc" }, new { CUSTOMFIELDID = 101, CODE = "HIRED", SUBJECT = "Hired", CUSTOMFIELDTYPEID = "EmployeeDate" }) },
				{ Rows<Legacy.CustomFieldValue>(new { CUSTOMFIELDVALUEID = 102, CODE = "AGE", DATATYPE = "TEXT", TEXTVALUE = "42", KEYFIELDVALUEID = 1 }, new { CUSTOMFIELDVALUEID = 103, CODE = "HIRED", DATATYPE = "DATE", DATAVALUE = "2020-01-01", USERID = 5 }) },
				{ Rows<Legacy.CustomPresetBillingCycle>(new { CUSTOMID = 1, REFERENCECODE = "M", Description = "Monthly" }, new { CUSTOMID = 2, REFERENCECODE = "Q", Description = "Quarterly" }) },
				{ Rows<Legacy.CustomPresetCurrency>(new { CUSTOMID = 110, REFERENCECODE = "USD", Description = "US dollar" }, new { CUSTOMID = 111, REFERENCECODE = "EUR", Description = "Euro" }) },
				{ Rows<Legacy.CustomPresetDepartment>(new { CUSTOMID = 1, REFERENCECODE = "LIT", Description = "Litigation", CREATEDAT = "2024-01-01" }, new { CUSTOMID = 2, REFERENCECODE = "TAX", Description = "Tax" }) },
				{ Rows<Legacy.CustomPresetTaxReturnType>(new { CUSTOMID = 1, CODE = "1099", LABEL = "Form 1099" }, new { CUSTOMID = 2, CODE = "W2", LABEL = "Form W-2" }) },
				{ (_, _, _) => new[] { new Legacy.CustomPresetVendorType { Id = 1, ReferenceCode = "SUP", Description = "Supplier" }, new Legacy.CustomPresetVendorType { Id = 2, ReferenceCode = "SVC", Description = "Services" } }.ToAsyncEnumerable() },
				{ (_, _, _) => new[] { GLTransaction(170, 70, 80, 100m, null), GLTransaction(171, null, 81, null, 40m) }.ToAsyncEnumerable() },
				{ Rows<Legacy.Invoice>(new { Invoice_Id = 60, Invoice_InvoiceStatus = "", Invoice_KeyFieldId = 1, Invoice_InvoiceNumber = 5001, Invoice_Date_Issued = "2024-03-01", Invoice_Total_Outstanding = 100m, Invoice_Total_Override = 250m, Invoice_IsReversed = false },
					new { Invoice_Id = 61, Invoice_InvoiceStatus = "Final", Invoice_KeyFieldId = 4, Invoice_InvoiceNumber = 5002, Invoice_Date_Reversed = "2024-03-05", Invoice_Total_Outstanding = 0m, Invoice_Total_Override = 30m, Invoice_IsReversed = true }) },
				{ Rows<Legacy.Transaction>(new { cid = 120, TransTypesCID = 30, TransactionType = Time, Description = "Call", Time_CID = 1, Date = "2024-03-01", TimeKeeperCID = 5, TaskCodeCID = 20, ActivityCodeCID = 10, BillRate = 250m, BillHours = 1.5, BillAmount = 375m, Billable = true, IsActive = true, LinkedItemCID = 60, CreatedBy = "ann", ModUser = "Bob" },
					new { cid = 121, TransTypesCID = 31, TransactionType = Expense, Description = "Copies", Time_CID = 3, Date = "2024-03-02", TimeKeeperCID = 6, BillRate = 0.5m, BillQuantity = 20m, BillAmount = 10m, Billable = false, IsActive = false }) },
				{ Rows<Legacy.TransactionSession>(new { TransactionSessionCID = 130, TransTypesCID = 30, TrxStatus = 1, TransactionType = Time, Description = "Draft call", Time_CID = 1, TimeKeeperCID = 5, BillHours = 0.5, Billable = true, IsActive = true, CreatedBy = "ann", ModUser = "Bob" },
					new { TransactionSessionCID = 131, TransTypesCID = 31, TrxStatus = 3, TransactionType = Expense, Description = "Draft copies", Time_CID = 3, TimeKeeperCID = 6, BillAmount = 4m, IsActive = true }) },
				{ Rows<Legacy.TypeOfExpense>(new { __RowId = 140, Code = "MIL", Description = "Mileage", Active = true, MarkupPerc = 10m }, new { __RowId = 141, Code = "PST", Description = "Postage", Active = false }) },
				{ Rows<Legacy.User>(new { Id = 5, EmployeeTypeId = 150, OfficeId = 1, DepartmentId = 1, Initials = "AL", FirstName = "Ann", LastName = "Lee", FullName = "Ann Lee", Active = true, WorkIdNumber = "123-45-6789", CreatedBy = "ann", LastModifiedBy = "Bob" },
					new { Id = 6, EmployeeTypeId = 151, OfficeId = 2, Initials = "BR", FirstName = "Bob", LastName = "Ray", FullName = "Bob Ray", Active = false }) },
				{ Rows<Legacy.UserCategory>(new { Id = 150, Reference_Code = "PARTNER", Name = "Partner", Created = "2024-01-01" }, new { Id = 151, Reference_Code = "ASSOC", Name = "Associate" }) },
				{ Rows<Legacy.Vendor>(new { Id = 90, IsActive = true, FullName = "Paper Co", ReferenceCode = "PAPER", Street_1 = "9 Mill Rd", City = "Austin", StateId = 160, Phone = "555-0900", Custom_VendorTypeId = 1, EmployeeId = 5, KeyFieldId = 1, Custom_CurrencyId = 110 },
					new { Id = 91, IsActive = false, FullName = "Ink Ltd", ReferenceCode = "INK", Street_1 = "3 Oak Av", StateId = 161, Fax = "555-0901", Custom_TaxReturnTypeId = 2, Custom_W9 = true }) },
				{ Rows<Legacy.State>(new { StateID = 160, Reference_code = "TX", Description = "Texas" }, new { StateID = 161, Reference_code = "CA", Description = "California" }) },
			};
			// The base class's own invokers are added after this test's, including the one that
			// queries the rate class table in the SQLite file.
			Sources.AddRange(base.GetSources());
			// Returns the combined list of invokers.
			return Sources;
		}
	}

	/// <summary>
	/// Every read builds a new options object with every include turned on. Its target database is
	/// the SQLite file, so the run call gets two separate objects with the same connection
	/// settings.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_EveryKind()
	{
		// The run reads the rate classes from the file through Database's connection, and every
		// other kind from the in-memory sources above.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		// A new context on the same store reads back what the run wrote.
		using var Context = Store.Connect();
		// A key field of the matter kind is a matter whose client is the contact key field with its
		// client code; the contact one a contact. The contact rows and the vendors are contacts too.
		Assert.Equal([("KeyField,2", "C1", "Dow"), ("KeyField,4", "C2", "Poe"), ("KeyFieldContact,95", "", "Amy Dow"), ("KeyFieldContact,96", "", "Ed Poe"), ("Vendor,90", "PAPER", "Paper Co"), ("Vendor,91", "INK", "Ink Ltd")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode ?? "", x.Final.FullName)).Order());
		// Ordering by id gives matter KeyField,1 first and KeyField,3 second; the rate class
		// assertion indexes them in that order.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("KeyField,1", "KeyField,2"), ("KeyField,3", "KeyField,4")], Matters.Select(x => (x.Id, x.Final.ClientContact.Id)));
		// A contact row of a contact key field is in its group, one of a matter key field takes part
		// in the matter; a vendor takes part in its key field's matter, under its employee.
		Assert.Equal([("KeyField,2", "KeyFieldContact,95"), ("Vendor,90", "User,5")], (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Child.Id)).Order());
		// Contact row 96 and vendor 90 both name key field 1, a matter, so both become
		// participants in that matter rather than contact relations.
		Assert.Equal([("KeyField,1", "KeyFieldContact,96"), ("KeyField,1", "Vendor,90")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// Contact row 96 has an empty phone and makes no phone entry. Vendor 91 has only a fax,
		// which still yields a phone entry.
		Assert.Equal([("KeyFieldContact,95", "555-0100"), ("Vendor,90", "555-0900"), ("Vendor,91", "555-0901")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// Only contact row 95 has an e-mail, so Single expects exactly one e-mail packet.
		Assert.Equal(("KeyFieldContact,95", "amy@dow.test"), (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Single());
		// An address of an unknown key field (the mistake) goes under the matter kind; a vendor's
		// region is its state's code.
		Assert.Equal([("KeyField,2", MigrationDbContextTables.ContactPacket, "1 Main St", "TX"), ("KeyField,9", MigrationDbContextTables.MatterPacket, "2 Elm St", ""), ("Vendor,90", MigrationDbContextTables.ContactPacket, "9 Mill Rd", "TX"), ("Vendor,91", MigrationDbContextTables.ContactPacket, "3 Oak Av", "CA")],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Street1, x.Final.Region ?? "")).Order());

		// One table stands here for both the rate classes' and their categories' hidden tables, so
		// each row is a category too. A rate class's author is the user who signs in under its
		// creator's name, in any case; an updater whom no sign-in names is no user.
		var RateClasses = (await Context.DbSet<RateClassPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// Each of the two rows yields both a rate class and a rate class category, with the same
		// reference code and description.
		Assert.Equal([("RateClass,30", "STD", "Standard"), ("RateClass,31", "PRE", "Premium"), ("RateClassCategory,30", "STD", "Standard"), ("RateClassCategory,31", "PRE", "Premium")],
			RateClasses.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)));
		// The user ids as the packets store them, built the same way the extraction prefixes its
		// ids.
		var (Ann, Bob) = (Frame.PrefixId(MigrationDbContextTables.User, 5L), Frame.PrefixId(MigrationDbContextTables.User, 6L));
		// Row 30's creator ANN matches sign-in ann regardless of case, giving user 5, and its
		// updater nobody matches no sign-in, giving an empty id. Row 31 gives user 6 as creator
		// and user 5 as updater.
		Assert.Equal([(Ann, ""), (Bob, Ann)], RateClasses.Take(2).Select(x => (x.Final.Created.By.Id, x.Final.Updated.By.Id ?? "")));
		// Each rate class is assigned to the matter named by its KeyFieldId: 1 gives Matters[0]
		// and 3 gives Matters[1].
		Assert.Equal([("RateClass,30", Matters[0].Id, MigrationDbContextTables.MatterPacket), ("RateClass,31", Matters[1].Id, MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.AssignedTo.Id, x.Final.AssignedTo.Type)).Order());
		// Offices keep their reference codes and descriptions.
		Assert.Equal([("LA", "Los Angeles"), ("NY", "New York")], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Description)).Order());
		// Practice areas keep their descriptions.
		Assert.Equal(["Family", "Litigation"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Final.Description).Order());

		// Users take their sign-ins' names and passwords, their category, office and custom values.
		Assert.Equal([(Ann, PacketStatus.Active, "ann", "Ann Lee", "secret"), (Bob, PacketStatus.Archived, "Bob", "Bob Ray", "")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.UserName, x.Final.FullName, x.Final.Password)).Order());
		// A row's updater is its last modifying user, not its creator.
		Assert.Equal((Ann, Bob), (await Context.DbSet<UserPacket>().ToListAsync()).Where(x => x.Id == Ann).Select(x => (x.Final.Created.By.Id, x.Final.Updated.By.Id)).Single());
		// User categories take their ids from the UserCategory rows and their codes from
		// Reference_Code.
		Assert.Equal([("UserCategory,150", "PARTNER", "Partner"), ("UserCategory,151", "ASSOC", "Associate")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)).Order());
		// Each user joins the category given by its EmployeeTypeId: 150 for user 5 and 151 for
		// user 6.
		Assert.Equal([("UserCategory,150", Ann), ("UserCategory,151", Bob)], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		// Each user joins the office given by its OfficeId: 1 for user 5 and 2 for user 6.
		Assert.Equal([("Office,1", Ann), ("Office,2", Bob)], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)).Order());

		// Activity codes and task codes are tags of their categories; a category with an inactive
		// date is deleted.
		Assert.Equal([("1", "Litigation", PacketStatus.Active, Ann), ("2", "Admin", PacketStatus.Deleted, "")],
			(await Context.DbSet<ActivityTagCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Status, x.Final.Created.By.Id ?? "")).Order());
		// Tag ids carry a prefix that tells activity codes from task codes. The category they
		// point at is the category's bare id.
		Assert.Equal([("ActivityTag_ActivityCode,10", "CALL", "1"), ("ActivityTag_ActivityCode,11", "MEET", "2"), ("ActivityTag_TaskCode,20", "L100", "1"), ("ActivityTag_TaskCode,21", "L200", "2")],
			(await Context.DbSet<ActivityTagPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ActivityTagCategory.Id)).Order());
		// The preset activity rows become time templates keyed by their preset ids.
		Assert.Equal([("TypeOfWorkTemplate,30", "TRV"), ("TypeOfWorkTemplate,31", "CPY")], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode)).Order());
		// The same preset rows also become expense templates, next to the expense types. An
		// expense type with Active false becomes Deleted.
		Assert.Equal([("TypeOfExpense,140", "MIL", PacketStatus.Active), ("TypeOfExpense,141", "PST", PacketStatus.Deleted), ("TypeOfWorkTemplate,30", "TRV", PacketStatus.Active), ("TypeOfWorkTemplate,31", "CPY", PacketStatus.Active)],
			(await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)).Order());

		// Transactions are time or expense entries of their key field, user, invoice and template,
		// tagged by their task and activity codes; of the sessions only the unposted one is read.
		Assert.Equal([("Transaction,120", "KeyField,1", Ann, "Invoice,60", "TypeOfWorkTemplate,30", 375m), ("TransactionSession,130", "KeyField,1", Ann, "", "TypeOfWorkTemplate,30", 0m)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.ArInvoice.Id ?? "", x.Final.TimeActivityTemplate.Id, x.Final.Total.Override)).Order());
		// Both time entries resolve CreatedBy and ModUser through the sign-in names, giving user 5
		// as creator and user 6 as updater.
		Assert.Equal([(Ann, Bob), (Ann, Bob)], (await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Final.Created.By.Id, x.Final.Updated.By.Id)));
		// Transaction 121 takes key field 3 from Time_CID, user 6 from TimeKeeperCID and template
		// 31 from TransTypesCID, with its bill amount of 10. The only expense session has
		// TrxStatus 3 and makes no entry.
		Assert.Equal(("Transaction,121", "KeyField,3", Bob, "TypeOfWorkTemplate,31", 10m),
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Total.Override)).Single());
		// Only transaction 120 names a task code and an activity code, so it alone is tagged, once
		// by each.
		Assert.Equal([("ActivityTag_ActivityCode,10", "Transaction,120"), ("ActivityTag_TaskCode,20", "Transaction,120")],
			(await Context.DbSet<ActivityTagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ActivityTag.Id, x.Final.RelatedTo.Id)).Order());

		// An invoice with a blank status (the hidden draft status is empty text here) is a draft, a
		// reversed one deleted; each relates to its key field, a matter or a contact. Payments and
		// their allocations are of their invoices.
		Assert.Equal([("Invoice,60", PacketStatus.Draft, "5001", 250m, 100m), ("Invoice,61", PacketStatus.Deleted, "5002", 30m, 0m)],
			(await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Outstanding.Override)).Order());
		// Invoice 61's key field 4 is a contact, so its related entity is typed as a contact
		// rather than a matter.
		Assert.Equal([("Invoice,60", "KeyField,1", MigrationDbContextTables.MatterPacket), ("Invoice,61", "KeyField,4", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());
		// A payment id joins its invoice id and key field, as in Payment,60,1. The entry type
		// refund dep maps to RefundDEP, and a reversed payment becomes Deleted. The second payment
		// has no userRecorded and so no creator.
		Assert.Equal([("Payment,60,1", PacketStatus.Active, "Payment", 100m, Bob), ("Payment,61,3", PacketStatus.Deleted, "RefundDEP", 30m, "")],
			(await Context.DbSet<ArPaymentPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.Kind, x.Final.Amount, x.Final.Created.By.Id ?? "")).Order());
		// Each payment is allocated in full to its own invoice.
		Assert.Equal([("Payment,60,1", "Invoice,60", 100m), ("Payment,61,3", "Invoice,61", 30m)],
			(await Context.DbSet<ArPaymentAllocationPacket>().ToListAsync()).Select(x => (x.Final.ArInvoicePayment.Id, x.Final.ArInvoice.Id, x.Final.Amount)).Order());
		// A payable invoice's vendor is its remit-to vendor first.
		Assert.Equal([("APInvoice,40", "AP-1", "Vendor,90", 100.5m, 50m, Ann), ("APInvoice,41", "AP-2", "Vendor,90", 20m, 0m, "")],
			(await Context.DbSet<ApInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.VendorContact.Id, x.Final.Total.Override, x.Final.Outstanding.Override, x.Final.Created.By.Id ?? "")).Order());

		// The chart of accounts: categories, bank accounts under their account, and ledger
		// transactions with their activity (a debit counts negative).
		Assert.Equal([("ChartOfAccount,80", "1000", "Cash"), ("ChartOfAccount,81", "4000", "Fees")], (await Context.DbSet<GlCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)).Order());
		// Bank account type R maps to Regular and T to Trust. Account 71 names no chart account,
		// so it has no parent.
		Assert.Equal([("BankAccount,70", "Regular", "OP", "ChartOfAccount,80"), ("BankAccount,71", "Trust", "TR", "")],
			(await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.ReferenceCode, x.Final.Parent.Id ?? "")).Order());
		// Ledger transaction reference codes come from ReferenceTo.
		Assert.Equal([("GLTransaction,170", "GL-170"), ("GLTransaction,171", "GL-171")], (await Context.DbSet<GlTransactionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode)).Order());
		// Transaction 170's debit of 100 gives -100 against bank account 70 and category 80.
		// Transaction 171's credit of 40 gives 40 with no bank account.
		Assert.Equal([("GLTransaction,170", -100m, "BankAccount,70", "ChartOfAccount,80"), ("GLTransaction,171", 40m, "", "ChartOfAccount,81")],
			(await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.GlTransaction.Id, x.Final.Amount, x.Final.GlBankAccount.Id ?? "", x.Final.GlCategory.Id)).Order());

		// Custom field definitions of key fields are the contacts' and the matters', of employees the
		// users'; the presets are of their definitions. The custom field value rows make nothing
		// (their agent yields no record); the vendors' and users' own fields are values.
		Assert.Equal([(MigrationDbContextTables.ContactPacket, "Age"), (MigrationDbContextTables.MatterPacket, "Age"), (MigrationDbContextTables.UserPacket, "Hired")],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Where(x => string.IsNullOrEmpty(x.Final.ReferenceCode) == false).Select(x => (x.Final.Parent.Type, x.Final.Subject)).Order());
		// Presets are grouped by definition id, each group listing its reference codes. Vendor
		// types, currencies, return types and expense types appear only under the contact
		// definitions, and departments under all three.
		Assert.Equal(["mm_cnt_Contact,BillCycle: M Q", "mm_cnt_Contact,Currency: EUR USD", "mm_cnt_Contact,Department: LIT TAX", "mm_cnt_Contact,ReturnType: 1099 W2", "mm_cnt_Contact,TypeOfExpense: MIL PST",
				"mm_cnt_Contact,VendorType: SUP SVC", "mm_mat_Matter,BillCycle: M Q", "mm_mat_Matter,Department: LIT TAX", "mm_usr_User,Department: LIT TAX"],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).GroupBy(x => x.Final.CustomFieldDefinition.Id).Select(x => $"{x.Key}: {string.Join(" ", x.Select(y => y.Final.ReferenceCode).Order())}").Order());
		// ToDictionary throws if two value packets share an id, so the value ids must be unique.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final.Value);
		// A value's id joins its definition id and its owner's id. Values backed by presets hold
		// the preset's id, such as VendorType,1 for vendor 90. Vendor 91's W9 flag is stored as
		// True, and user 5's work id number becomes its SocialSecurityNumber value.
		Assert.Equal(("mm_cnt_Contact,VendorType,1", "mm_cnt_Contact,Currency,110", "mm_cnt_Contact,ReturnType,2", "True", "mm_usr_User,Department,1", "123-45-6789"),
			(Values["mm_cnt_Contact,VendorType,Vendor,90"], Values["mm_cnt_Contact,Currency,Vendor,90"], Values["mm_cnt_Contact,ReturnType,Vendor,91"], Values["mm_cnt_Contact,W9,Vendor,91"], Values["mm_usr_User,Department,User,5"], Values["mm_usr_User,SocialSecurityNumber,User,5"]));
	}
}
