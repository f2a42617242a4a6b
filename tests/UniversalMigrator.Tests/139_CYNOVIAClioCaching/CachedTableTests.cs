/*
 * Writes records through a caching TableAccessor into a SQLite file of its own and reads them back
 * through a CachedTableOperation built over that accessor. Each test instance gets a new file
 * whose schema the constructor creates. Dispose closes the context, empties the connection pools
 * and deletes the file, so no test sees another's rows.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Tests.Clio.Caching;

/// <summary>
/// Contacts stored through the caching layer into a temporary SQLite file and read back.
/// </summary>
public sealed class CachedTableTests : IDisposable
{
	/// <summary>
	/// The GUID in the name keeps each test instance's database apart from every other run.
	/// </summary>
	private readonly string FullPath = Path.Combine(Path.GetTempPath(), $"clio-cache-{Guid.NewGuid():N}.sqlite");

	private readonly StorageContext Context;

	private readonly TableAccessor<long, ContactJson, ContactStorage> Table;

	public CachedTableTests()
	{
		Context = new StorageContext(new DbContextOptionsBuilder<StorageContext>().UseSqlite($"Data Source={FullPath}").Options);
		Context.Database.EnsureCreated();
		Table = new TableAccessor<long, ContactJson, ContactStorage>(Context, EnableCaching: true);
	}

	public void Dispose()
	{
		Context.Dispose();
		// A pooled connection can keep the file open, which would make the delete that follows
		// fail.
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		File.Delete(FullPath);
	}

	/// <summary>
	/// Only id 2 gets a Client_Connect_User_Id, so the column query in the first test matches
	/// exactly one contact.
	/// </summary>
	private static ContactJson Contact(long Id, string ETag, string Name) => new()
	{
		Id = Id,
		ETag = ETag,
		Name = Name,
		Type = ContactType.Person,
		Client_Connect_User_Id = Id == 2 ? 7 : null,
	};

	[Fact]
	public async Task Stored_contacts_come_back_by_id_and_by_column()
	{
		await Table.UpsertAsync(false, [Contact(1, "a", "Ann"), Contact(2, "b", "Bob"), Contact(3, "c", "Cid")]);
		var Cache = new CachedTableOperation<long, ContactJson, ContactStorage>(Table);

		Assert.Equal("Bob", (await Cache.WhereJsonAsync(2L))?.Name);
		Assert.Equal("b", (await Cache.WhereJsonAsync(2L))?.ETag);
		Assert.Null(await Cache.WhereJsonAsync(4L));
		// Id 4 was never stored, so only 1 and 3 come back. The keys are sorted because only the
		// set of ids is checked, not the dictionary's order.
		Assert.Equal([1L, 3L], (await Cache.WhereJsonAsync([3L, 1L, 4L])).Keys.Order());
		Assert.Equal([2L], (await Cache.WhereJsonAsync(x => x.Client_Connect_User_Id == 7)).Keys);
	}

	[Fact]
	public async Task Upsert_against_the_cache_keeps_an_unchanged_etag_and_replaces_a_changed_one()
	{
		var Areas = new TableAccessor<long, PracticeAreaJson, PracticeAreaStorage>(Context, EnableCaching: true);
		await Areas.UpsertAsync(false, [new PracticeAreaJson { Id = 1, ETag = "a", Name = "Tax" }, new PracticeAreaJson { Id = 2, ETag = "b", Name = "Tort" }]);

		// Id 1 comes back with the same ETag and keeps its stored name. Id 2 comes with a new ETag
		// and is replaced.
		await Areas.UpsertAsync(true, [new PracticeAreaJson { Id = 1, ETag = "a", Name = "Tax (same tag)" }, new PracticeAreaJson { Id = 2, ETag = "b2", Name = "Tort (new tag)" }]);

		var Stored = await new CachedTableOperation<long, PracticeAreaJson, PracticeAreaStorage>(Areas).WhereJsonAsync();
		Assert.Equal("Tax", Stored[1].Name);
		Assert.Equal("Tort (new tag)", Stored[2].Name);
	}

	[Fact]
	public async Task Upsert_against_the_cache_replaces_records_whose_etag_is_not_reliable()
	{
		await Table.UpsertAsync(false, [Contact(1, "a", "Ann")]);

		// Contacts carry custom field values, whose changes leave the ETag as it was.
		await Table.UpsertAsync(true, [Contact(1, "a", "Ann (same tag)")]);

		// The practice area with an unchanged ETag kept its old name, but this contact with an
		// unchanged ETag is still overwritten.
		Assert.Equal("Ann (same tag)", (await new CachedTableOperation<long, ContactJson, ContactStorage>(Table).WhereJsonAsync(1L))?.Name);
	}

	[Fact]
	public async Task Deleted_ids_are_gone_from_the_table_and_the_memory_cache()
	{
		await Table.UpsertAsync(false, [Contact(1, "a", "Ann"), Contact(2, "b", "Bob")]);
		var Cache = new CachedTableOperation<long, ContactJson, ContactStorage>(Table);
		Assert.Equal(2, (await Cache.WhereJsonAsync()).Count);

		await Table.DeleteAsync([1L]);

		// The same CachedTableOperation that counted two rows before the delete now sees one, so
		// the delete reaches what it holds in memory as well as the table.
		Assert.Equal([2L], (await Cache.WhereJsonAsync()).Keys);
	}
}
