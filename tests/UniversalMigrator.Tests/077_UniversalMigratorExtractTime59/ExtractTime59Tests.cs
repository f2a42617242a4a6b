using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Time59;

namespace UniversalMigrator.Tests.Extract.Time59;

/// <summary>
/// The Time59 extractor. Its exports are CSV files, whose database provider is not available here,
/// so the users, contacts and time entries are read by the exports' own record parsers from a
/// SQLite database the test builds; the agents run through the engine's phases into the store.
/// </summary>
public sealed class ExtractTime59Tests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"time59-{Guid.NewGuid():N}.sqlite");

	public ExtractTime59Tests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE user (UserId, FirstName, LastName, UserName, Password, Email, Phone_Work, Phone_Fax);
			INSERT INTO user VALUES (7, 'Ann', 'Lee', 'alee', '', 'ann@lee.test', '555-0100', '');
			CREATE TABLE contact (IDINTContactsID, IDINTUserID, FullName, PointOfContact, Phone_Work, Phone_Fax, Phone_Cell, Email,
				BillingAddress1_To1, BillingAddress1_To2, BillingAddress1_Street1, BillingAddress1_Street2, BillingAddress1_City,
				BillingAddress1_Region, BillingAddress1_PostalCode, BillingAddress1_Country, BillingAddress1_Other, IsActive, "Group", LedesClientId);
			INSERT INTO contact VALUES
				(1, 7, 'Smith Holdings', 'John Smith', '555-0111', '', '', 'office@smith.test', 'Accounts', '', '1 Main St', '', 'Springfield', 'IL', '62701', 'US', '', 1, 'Corporate', ''),
				(2, 7, 'Old Client', '', '', '', '', '', '', '', '', '', '', '', '', '', '', 0, '', '');
			CREATE TABLE activity (ActivityId, UserId, ContactId, MatterId, TimekeeperId, Date, Description, Overriden, Taxable, Free, TimerUserId, Timestamp, Duration, Utbms_Activity, Utbms_Task);
			INSERT INTO activity VALUES (30, 7, 1, 0, 0, '2024-03-01', 'Drafting', 250, 0, 0, 0, 1, 90, '', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Users(string Db) : UserCsvQuery
	{
		protected override IAsyncEnumerable<User> GetValuesAsync(CancellationToken Token) => User.ListAsync($"Data Source={Db}", DatabaseConnectionType.Sqlite, Token);
	}

	private sealed class Contacts(string Db) : ContactCsvCache
	{
		protected override IAsyncEnumerable<Contact> GetValuesAsync() => Contact.ListAsync($"Data Source={Db}", DatabaseConnectionType.Sqlite);
	}

	private sealed class TimeActivities(string Db) : TimeActivityCsvQuery
	{
		protected override IAsyncEnumerable<TimeActivity> GetValuesAsync(CancellationToken Token) => TimeActivity.ListAsync($"Data Source={Db}", DatabaseConnectionType.Sqlite, Token);
	}

	/// <summary>
	/// Payments come from the export's record type; their query text is not in this repository, so
	/// the test hands the rows to the cache that the payment agent reads.
	/// </summary>
	private sealed class Payments : PaymentCsvCache
	{
		private static Payment Row(long Id, PaymentType Type, decimal Amount) => new()
		{
			Id = Id, UserId = 7, ContactId = 1, Type = Type, Date = new(2024, 3, 2), ReferenceCode = $"P-{Id}",
			Amount = Amount, Amount_Unapplied = 0, Amount_Refund = 0, Amount_Disbursement = 0, Timestamp = 1,
		};

		protected override IAsyncEnumerable<Payment> GetValuesAsync() => new[]
		{
			Row(40, PaymentType.Check, 100), Row(41, PaymentType.CashRefund, 20), Row(42, PaymentType.MoveIn, 5), Row(43, PaymentType.WriteOff, 1),
		}.ToAsyncEnumerable();
	}

	private void Sources(ContainerBuilder Builder)
	{
		Builder.RegisterInstance(new Payments { ApiClients = new() }).As<PaymentCsvCache>();
		Builder.RegisterInstance(new Users(Source) { ApiClients = new() }).As<UserCsvQuery>();
		Builder.RegisterInstance(new Contacts(Source) { ApiClients = new() }).As<ContactCsvCache>();
		Builder.RegisterInstance(new TimeActivities(Source) { ApiClients = new() }).As<TimeActivityCsvQuery>();
	}

	private Module.MigrationEngineOptions Options(Include_TimeActivity TimeActivity) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactRelatedContact = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_ContactCategory = new() { Include = true },
		Include_ContactCategoryParticipatingContact = new() { Include = true },
		Include_TimeActivity = TimeActivity,
		Include_ArPayment = new() { Include = true },
	};

	private Task<List<object>> ExtractAsync(Include_TimeActivity TimeActivity) => EngineRun.RunAsync(Options(TimeActivity), new Module.Localizer(), Store, new RunLog(), Sources,
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.Create(
			IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.ContactCategoryAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.TimeActivityAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.InvoicePaymentAgent>()));

	[Fact]
	public async Task Extract_UsersContactsAndTimeEntries()
	{
		await ExtractAsync(new(Unbilled: new() { Include = true }));

		using var Context = Store.Connect();
		Assert.Equal([("7", "Lee", "alee")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName, x.Final.UserName)));
		// The company, its point of contact (a contact of its own, linked as employee) and the
		// inactive client, kept as deleted.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("John Smith", PacketStatus.Active), ("Old Client", PacketStatus.Deleted), ("Smith Holdings", PacketStatus.Active)], Contacts.Select(x => (x.Final.FullName, x.Final.Status)));
		var Link = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("1", Contacts[0].Id), (Link.Final.Parent.Id, Link.Final.Child.Id));
		// Blank phone and e-mail slots make nothing; the address joins its attention lines.
		Assert.Equal(["555-0111"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
		Assert.Equal(["office@smith.test"], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Equal([("Accounts", "Springfield", "1")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.AttentionTo, x.Final.City, x.Final.Parent.Id)));
		// The group becomes a category that the company takes part in; the blank group makes none.
		Assert.Equal(["Corporate"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject));
		Assert.Equal([("Corporate", "1")], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
	}

	/// <summary>
	/// A time entry on no invoice stands against the unassigned invoice, a blank invoice id: the
	/// unbilled half of the option takes it, the billed half does not.
	/// </summary>
	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 0)]
	public async Task UnbilledTimeEntry_FollowsTheUnbilledOption(bool Unbilled, int Expected)
	{
		await ExtractAsync(Unbilled ? new(Unbilled: new() { Include = true }) : new(Billed: new() { Include = true }));

		using var Context = Store.Connect();
		var Entries = await Context.DbSet<TimeActivityPacket>().ToListAsync();
		Assert.Equal(Expected, Entries.Count);
		Assert.All(Entries, x => Assert.Equal(("", "Drafting", 250m, TimeSpan.FromMinutes(90)), (x.Final.ArInvoice.Id ?? "", x.Final.Description, x.Final.Total.Override, x.Final.Duration)));
	}

	/// <summary>
	/// Each payment becomes a receivable payment whose kind follows its type: a refund takes its
	/// method's kind, moves in and out share one, and a type the agent does not list takes the
	/// refund kind.
	/// </summary>
	[Fact]
	public async Task Payments_TakeTheKindOfTheirType()
	{
		await ExtractAsync(new(Unbilled: new() { Include = true }));

		using var Context = Store.Connect();
		var Received = (await Context.DbSet<ArPaymentPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.Amount, x.Final.ReferenceCode));
		Assert.Equal([("40", PaymentPacketKind.Check, 100m, "P-40"), ("41", PaymentPacketKind.Cash, 20m, "P-41"), ("42", "Move", 5m, "P-42"), ("43", PaymentPacketKind.Refund, 1m, "P-43")], Received);
	}
}
