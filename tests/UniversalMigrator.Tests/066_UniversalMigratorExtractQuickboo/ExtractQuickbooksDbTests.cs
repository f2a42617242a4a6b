using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.QuickbooksDb.Legacy;
using Module = UniversalMigrator.Extract.QuickbooksDb;

namespace UniversalMigrator.Tests.Extract.QuickbooksDb;

/// <summary>
/// The QuickBooks database extractor over a SQLite database holding the account table and the
/// employee table whose queries the records give (the employee columns named as the employee
/// column table names them). The customer and job query names a SQL Server schema and the
/// transaction query a SQL Server table hint, so those rows are handed to the legacy database in
/// place of their queries.
/// </summary>
public sealed class ExtractQuickbooksDbTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"quickbooksdb-{Guid.NewGuid():N}.sqlite");

	public ExtractQuickbooksDbTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Account (listid, level, isactive, istaxaccount, parentlistid, accounttype, specialaccounttype, acctnum, banknumber, name, fullname, description, desc2, timecreated, timemodified);
			INSERT INTO Account VALUES
				('A1', 0, 1, 0, NULL, 'Income', NULL, '4000', NULL, 'Sales', 'Sales', '', '', NULL, NULL),
				('A2', 0, 1, 0, NULL, 'Bank', NULL, '1000', '99', 'Checking', 'Checking', '', '', NULL, NULL);
			CREATE TABLE Employee (City, Class_Id, County, Created_At, Custom_User_AccountNumber, Custom_User_DateHired, Custom_User_DateHired_Original, Custom_User_DateOfBirth, Custom_User_DateReleased, Custom_User_DisabilityDesc, Custom_User_Disabled, Custom_User_EmergencyContactsPrimaryName, Custom_User_EmergencyContactsPrimaryRelation, Custom_User_EmergencyContactsPrimaryValue, Custom_User_EmergencyContactsSecondaryName, Custom_User_EmergencyContactsSecondaryRelation, Custom_User_EmergencyContactsSecondaryValue, Custom_User_Ethnicity, Custom_User_Exempt, Custom_User_Gender, Custom_User_KeyEmployee, Custom_User_Maritalstatus, Custom_User_MilitaryStatus, Custom_User_Ninumber, Custom_User_OnFile, Custom_User_PartOrFullTime, Custom_User_Sex, Custom_User_Sin, Custom_User_Ssn, Custom_User_SupervisorRef_ListId, Custom_User_TargetHours, Custom_User_UsCitizen, Custom_User_UsVeteran, Department_Id, Description, Email, FirstName, FullName, IsActive, JobTitle, LastName, MiddleName, Mobile, Pager, PagerPin, Phone, PhoneAlt, PhoneFax, PostalCode, Province, Salutation, State, Street_1, Street_2, Updated_At, UserCategory_Id, UserName, sEntityId, SqlFieldName1, SqlFieldName2, SqlFieldName3, SqlFieldName4, SqlFieldName5, SqlFieldName6, SqlFieldName7, SqlFieldName8, SqlFieldValue1, SqlFieldValue2, SqlFieldValue3, SqlFieldValue4, SqlFieldValue5, SqlFieldValue6, SqlFieldValue7, SqlFieldValue8);
			INSERT INTO Employee VALUES (NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'LP', 'lee@firm.test', 'Lee', NULL, 1, 'Bookkeeper', 'Park', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'lpark', 'E1', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// A customer entry; one with a parent is a job under that customer.
	/// </summary>
	private static Legacy.Entity Entity(string Id, string Name, string Parent) => new()
	{
		Id = Id,
		Name = Name,
		FullName = Parent.Length == 0 ? Name : $"{Parent}:{Name}",
		ParentEntityId = Parent,
		Class_Id = "",
		ContactCategoryId = "",
		EntityType = Legacy.EntityType.Customer,
		SubLevel = Parent.Length == 0 ? 0 : 1,
		IsActive = true,
		JobStatus = Legacy.JobStatus.InProgress,
		DateJobStarted = Parent.Length == 0 ? null : new DateOnly(2024, 2, 1),
		DateJobEndDateProjected = null,
		DateJobEndDate = null,
		Custom_Contact_CreditCardExpirationMonth = null,
		Custom_Contact_CreditCardExpirationYear = null,
		CompanyName = "",
		Salutation = "",
		FirstName = "",
		MiddleName = "",
		LastName = "",
		JobTitle = "",
		BillAddress_AttentionTo = "",
		BillAddress_Street_2 = "",
		BillAddress_Street_3 = "",
		BillAddress_Street_4 = "",
		BillAddress_Street_5 = "",
		BillAddress_City = "",
		BillAddress_State = "",
		BillAddress_PostalCode = "",
		BillAddress_Country = "",
		BillAddressNote = "",
		BillAddressBlock_AttentionTo = "",
		BillAddressBlock_Line_2 = "",
		BillAddressBlock_Line_3 = "",
		BillAddressBlock_Line_4 = "",
		BillAddressBlock_Line_5 = "",
		ShipAddress_AttentionTo = "",
		ShipAddress_Street_2 = "",
		ShipAddress_Street_3 = "",
		ShipAddress_Street_4 = "",
		ShipAddress_Street_5 = "",
		ShipAddress_City = "",
		ShipAddress_State = "",
		ShipAddress_PostalCode = "",
		ShipAddress_Country = "",
		ShipAddressNote = "",
		ShipAddressBlock_AttentionTo = "",
		ShipAddressBlock_Line_2 = "",
		ShipAddressBlock_Line_3 = "",
		ShipAddressBlock_Line_4 = "",
		ShipAddressBlock_Line_5 = "",
		Phone = "",
		Alt_Phone = "",
		Fax = "",
		Email = "",
		Email_Cc = "",
		AdditionalAddressLabel = "",
		AdditionalAddressValue = "",
		JobDesc = "",
		JobTypeRefList = "",
		Notes = "",
		Custom_Contact_PointOfContact = "",
		Custom_Contact_PointOfContact_Alt = "",
		Custom_Contact_PaymentTerms = "",
		Custom_Contact_SalesRep = "",
		Custom_Contact_SalesTaxCode = "",
		Custom_Contact_ItemSalesTax = "",
		Custom_Contact_ResaleNumber = "",
		Custom_Contact_AccountNumber = "",
		Custom_Contact_PreferredPaymentMethod = "",
		Custom_Contact_PriceLevel = "",
		Custom_Contact_PreferredDeliveryMethod = "",
		Custom_Contact_ExternalGuid = "",
		Custom_Contact_Currency = "",
	};

	private static Legacy.Transaction Line(string Id, string Transaction, string Line, string Entity, string Account, decimal Amount) => new()
	{
		Id = Id, TransactionType = "Deposit", Transaction_Id = Transaction, TransactionLine_Id = Line, Entity_Id = Entity, Account_Id = Account,
		Currency_Id = "", ReferenceCode = "D-1", Notes = "", TransactionDate = new DateOnly(2024, 3, 1), Amount = Amount,
	};

	/// <summary>
	/// The legacy database with the customer, job and transaction rows in place of their queries,
	/// and no sales reps.
	/// </summary>
	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Entity("C1", "Acme", ""), Entity("J1", "Audit 2024", "C1")) },
				{ (Connection, Type, Token) => Rows<Legacy.SalesRep>() },
				// A header row on the bank account for the customer, and a line on the income
				// account for the job.
				{ (Connection, Type, Token) => Rows(Line("H1", "X1", "", "C1", "A2", 100), Line("L1", "X1", "L1", "J1", "A1", 250)) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_GlCategory = new() { Include = true },
		Include_GlTransaction = new() { Include = true },
		Include_GlActivity = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
		Include_User = new() { Include = true },
	};

	[Fact]
	public async Task Extract_AccountsCustomersJobsEmployeesAndTransactions()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Module.Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ChartOfAccountAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.EntityAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.EmployeeAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TransactionAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => x.Error!.ToString()));
		using var Context = Store.Connect();

		// The accounts come from the account table.
		Assert.Equal([(Frame.PrefixId("chart_of_account", "A1"), "Sales"), (Frame.PrefixId("chart_of_account", "A2"), "Checking")],
			(await Context.DbSet<GlCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).OrderBy(x => x.Id));

		// The customer and the job are both contacts; only the job, filed under the customer, is a
		// matter, with the customer as its client.
		Assert.Equal([Frame.PrefixId("contact", "C1"), Frame.PrefixId("contact", "J1")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => x.Id).Order());
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("contact", "J1"), "Audit 2024"), (Matter.Id, Matter.Final.Subject));
		var Client = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(Frame.PrefixId("contact", "C1"), Client.Final.Participant.Id);

		// The employee row comes from the employee table.
		Assert.Equal([(Frame.PrefixId("employee", "E1"), "Lee", "Park", "lpark")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.UserName)));

		// Only the header row makes a ledger transaction; each row makes an activity, under the
		// matter for the job and the contact for the customer, signed by its account's type.
		Assert.Equal(["X1"], (await Context.DbSet<GlTransactionPacket>().ToListAsync()).Select(x => x.Id));
		Assert.Equal(
			[
				(Frame.PrefixId("transaction", "H1"), 100m, MigrationDbContextTables.ContactPacket, Frame.PrefixId("contact", "C1")),
				(Frame.PrefixId("transaction", "L1"), -250m, MigrationDbContextTables.MatterPacket, Frame.PrefixId("contact", "J1")),
			],
			(await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Amount, x.Final.Parent.Type, x.Final.Parent.Id)).OrderBy(x => x.Item1));
	}
}
