using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Liberate.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Liberate;

namespace UniversalMigrator.Tests.Extract.Liberate;

/// <summary>
/// The Liberate extractor over a SQLite database holding the tables that its given queries name;
/// the rows of the generated tables, whose query texts are not in this repository, are put in place
/// of their caches.
/// </summary>
public sealed class ExtractLiberateTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"liberate-{Guid.NewGuid():N}.sqlite");

	public ExtractLiberateTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE dmtype (TypCode, TypName);
			INSERT INTO dmtype VALUES ('CONV ', 'Conveyancing'), ('FAM', 'Family');
			CREATE TABLE dmstage2 (StaID, CseCode, StaName);
			INSERT INTO dmstage2 VALUES ('CONV', 'S1', 'Exchange'), ('FAM', 'S1', 'Hearing');
			CREATE TABLE xLayout (LayID, LayDescription);
			INSERT INTO xLayout VALUES (3, 'Home');
			CREATE TABLE Address (Id, TypeId, SAO, PAO, Street, Locality, City, CountyId, CountryId, CompanyName, DX, Closed, PostalCode);
			INSERT INTO Address VALUES (40, 3, 'Flat 2', '', '1 High St', '', 'Leeds', 5, 0, '', '', 0, 'LS1 1AA');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Links : ContactPostalAddressCache
	{
		protected override async IAsyncEnumerable<ContactPostalAddress> GetValuesAsync()
		{
			yield return new() { Id = 7, ContactId = 70, PostalAddressId = 40, IsMailing = true, DisplayOrder = 1 };
		}
	}

	private sealed class Counties : CountyCache
	{
		protected override async IAsyncEnumerable<County> GetValuesAsync()
		{
			yield return new() { Id = 5, Subject = "West Yorkshire", RefrerenceCode = "WY", CountryCode = "UK" };
		}
	}

	private sealed class Countries : CountryCache
	{
		protected override IAsyncEnumerable<Country> GetValuesAsync() => AsyncEnumerable.Empty<Country>();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_PracticeArea = new() { Include = true },
		Include_MatterStage = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
	};

	[Fact]
	public async Task Extract_PracticeAreasStagesAndAddresses()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder =>
			{
				Builder.RegisterInstance(new Links { LegacyDb = null! }).As<ContactPostalAddressCache>();
				Builder.RegisterInstance(new Counties { LegacyDb = null! }).As<CountyCache>();
				Builder.RegisterInstance(new Countries { LegacyDb = null! }).As<CountryCache>();
			},
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterStageAgent>(),
				IMigrationEngineActions.InvokeAgent<ContactPostalAddressAgent>()));

		using var Context = Store.Connect();
		// The rows are read by position, row after row: each practice area keeps its own (trimmed)
		// code and name.
		Assert.Equal([("Conveyancing", true), ("Family", true)],
			(await Context.DbSet<PracticeAreaPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Id.Contains("CONV") != x.Id.Contains("FAM"))));
		// One stage code under two practice areas gives two stages.
		Assert.Equal(2, (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => x.Id).Distinct().Count());
		// The address goes to the contact that links to it, with its layout as subject, its county,
		// and the county's country code where the address names no country.
		var Address = Assert.Single(await Context.DbSet<PostalAddressPacket>().ToListAsync());
		Assert.Equal(("Home", "Flat 2", "Leeds", "West Yorkshire", "UK", MigrationDbContextTables.ContactPacket),
			(Address.Final.Subject, Address.Final.AttentionTo, Address.Final.City, Address.Final.County, Address.Final.Country, Address.Final.Parent.Type));
	}
}
