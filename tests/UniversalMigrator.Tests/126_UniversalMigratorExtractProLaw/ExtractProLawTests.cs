using Autofac;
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
/// The ProLaw extractor. Users are read by their own query from a SQLite database the test builds;
/// contacts and their postal addresses are read by queries in a text table that is not in this
/// repository, so their rows are put in place of those queries; a real run stops at those queries.
/// </summary>
public sealed class ExtractProLawTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"prolaw-{Guid.NewGuid():N}.sqlite");

	public ExtractProLawTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE [User] (UserId, UserType, UserCategory, Title, FirstName, MiddleName, LastName, Initials, EmailAddress, UserName, PhoneNumber, FaxNumber, Active);
			INSERT INTO [User] VALUES ('U1', 'Staff', 'Partners', 'Esq', 'Ann', '', 'Lee', 'AL', 'ann@firm.test', 'alee', '555-0100', '', 'Y');
			INSERT INTO [User] VALUES ('U2', 'Staff', 'Clerks', '', 'Bob', '', 'Ray', 'BR', '', 'bray', '', '', 'N');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		private static Contact Contact(string Id, string? Category, string? First, string? Last, string? Company) => new()
		{
			Id = Id, ContactCategory = Category, Prefix = null, FullName = $"{First} {Last}".Trim(), FirstName = First, MiddleName = null, LastName = Last,
			Suffix = null, Title = null, Note = null, CompanyName = Company, CompanyId = null, Created_At = new(2024, 1, 2, 0, 0, 0, TimeSpan.Zero), Created_By = "U1",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(Contact("C1", "Client", "Cy", "Doe", null), Contact("C2", "Vendor", null, null, "Acme Ltd"), Contact("C3", "Client", "Di", "Fox", null)) },
				{ (_, _, _) => Rows(new ContactPostalAddress
				{
					Id = "P1", ContactId = "C1", City = "Leeds", State = "", IsMailing = true, Zip = "LS1", Country = "UK", Lines = ["1 Main St", "Floor 2"], Type = "Home",
				}) },
			};
			// Users keep their own reader.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_ContactCategory = new() { Include = true },
		Include_ContactCategoryParticipatingContact = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersContactsCategoriesAndAddresses()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.Legacy.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactPostalAddressAgent>()));

		using var Context = Store.Connect();
		// An inactive user is kept, marked out of use.
		Assert.Equal([("U1", "alee", PacketStatus.Active), ("U2", "bray", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)).OrderBy(x => x.Id));

		// A contact with only a company name is a company; each category text is one category that
		// its contacts link to.
		Assert.Equal([("C1", ContactPacketKind.Person, "Cy Doe"), ("C2", ContactPacketKind.Company, "Acme Ltd"), ("C3", ContactPacketKind.Person, "Di Fox")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).OrderBy(x => x.Id));
		Assert.Equal(["Client", "Vendor"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal([("C1", "Client"), ("C2", "Vendor"), ("C3", "Client")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).OrderBy(x => x.Item1));

		// The address lines fill the streets in order, under the contact.
		var Address = Assert.Single(await Context.DbSet<PostalAddressPacket>().ToListAsync());
		Assert.Equal(("1 Main St", "Floor 2", "Leeds", "C1", true), (Address.Final.Street1, Address.Final.Street2, Address.Final.City, Address.Final.Parent.Id, Address.Final.IsPrimary));
	}
}
