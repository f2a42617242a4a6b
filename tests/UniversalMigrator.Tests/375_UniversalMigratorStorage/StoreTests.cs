/*
 * Round-trips frames through a temporary SQLite file. Each helper write opens its own context,
 * creates the schema and saves, and every read uses a fresh context, so the assertions see only
 * what was persisted. The tests cover relations followed by id, including a polymorphic parent
 * made of an id and a table type. They also cover the in-memory row caches built from stored rows,
 * the grouping and ordering of an action plan, and the rejection of a repeated id. Dispose clears
 * the SQLite pools before it deletes the file.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Tests.Storage;

/// <summary>
/// A store in a temporary SQLite file: frames written through one context and read back through others.
/// </summary>
public sealed class StoreTests : IDisposable
{
	/// <summary>
	/// A new GUID for each test instance gives every test its own file, so no rows carry over
	/// between tests.
	/// </summary>
	private readonly string FullPath = Path.Combine(Path.GetTempPath(), $"store-{Guid.NewGuid():N}.sqlite");

	private MigrationDbContext Connect() => MigrationDbConnection.Sqlite.ConnectToFile(FullPath);

	public void Dispose()
	{
		// Pooled connections can keep the file open after the contexts are disposed; clearing the
		// pools first lets the delete go through.
		Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
		File.Delete(FullPath);
	}

	/// <summary>
	/// All frames go through one SaveChangesAsync, so one bad frame makes the whole call throw.
	/// EnsureCreatedAsync lets whichever write comes first create the schema.
	/// </summary>
	private async Task WriteAsync(params Frame[] Frames)
	{
		using var Context = Connect();
		await Context.EnsureCreatedAsync();
		Context.AddRange(Frames);
		await Context.SaveChangesAsync();
	}

	/// <summary>
	/// The reference code is the id upper-cased, so "c2" gets "C2"; the case-insensitive
	/// display-number lookup below still finds it from "c2".
	/// </summary>
	private static Frame<ContactPacket> Contact(string Id, string First, string Last) => new Frame<ContactPacket>
	{
		Original = new() { Id = Id, Kind = ContactPacketKind.Person, FirstName = First, LastName = Last, ReferenceCode = Id.ToUpperInvariant() },
	}.Create();

	/// <summary>
	/// Only the client's id is set on the matter, and the test later resolves the contact by
	/// reading that id back.
	/// </summary>
	private static Frame<MatterPacket> Matter(string Id, string ClientId) => new Frame<MatterPacket>
	{
		Original = new() { Id = Id, Subject = $"Matter {Id}", ClientContact = { Id = ClientId } },
	}.Create();

	[Fact]
	public async Task Packets_WrittenAndReadBack_KeepTheirRelations()
	{
		var Address = new Frame<PostalAddressPacket>
		{
			Original = new() { Id = "a1", Street1 = "1 Main St", City = "Austin", Parent = PolymorphicIds.From("c1", MigrationDbContextTables.ContactPacket) },
		}.Create();
		await WriteAsync(Contact("c1", "John", "Smith"), Matter("m1", "c1"), Address);

		using var Context = Connect();
		var Matter1 = await Context.DbSet<MatterPacket>().SingleAsync(x => x.Id == "m1");
		var Client = await Context.DbSet<ContactPacket>().SingleAsync(x => x.Id == Matter1.Final.ClientContact.Id);
		// The address is matched on both parts of its polymorphic parent, the id and the table
		// type, not on the id alone.
		var Addresses = await Context.DbSet<PostalAddressPacket>().Where(x => x.Final.Parent.Id == Client.Id && x.Final.Parent.Type == MigrationDbContextTables.ContactPacket).ToListAsync();

		Assert.Equal("Smith", Client.Final.LastName);
		Assert.Equal("Austin", Assert.Single(Addresses).Final.City);
		Assert.False(string.IsNullOrEmpty(Matter1.Hash));
	}

	[Fact]
	public async Task InMemoryCaches_IndexTheStoredRows()
	{
		await WriteAsync(Contact("c1", "John", "Smith"), Contact("c2", "Ann", "Lee"), Matter("m1", "c1"), Matter("m2", "c1"));

		var Contacts = new Contact_Rows(Connect);
		var Matters = new Matter_Rows(Connect);
		// Both caches load at once, each from its own context, and their indexes are read only
		// after both initializations complete.
		await Task.WhenAll(Contacts.WaitForInitializationAsync(), Matters.WaitForInitializationAsync());

		Assert.Equal(["m1", "m2"], Matters.ByClientId.SafeGetValue("c1").Select(x => x.Id).Order());
		Assert.Empty(Matters.ByClientId.SafeGetValue("c2"));
		// The name key here is the last name, a comma, then the first name, matched without regard
		// to case.
		Assert.Equal("c1", Assert.Single(Contacts.ByName_CaseInsensitive.SafeGetValue("SMITH, JOHN")).Id);
		Assert.Equal("c2", Assert.Single(Contacts.ByDisplayNumber_CaseInsensitive.SafeGetValue("c2")).Id);
	}

	[Fact]
	public async Task ActionPlan_GroupsRowsByParent_HighestPriorityFirst()
	{
		Frame<PostalAddressPacket> Address(string Id, string ContactId, long Priority)
		{
			var Output = new Frame<PostalAddressPacket>
			{
				Original = new() { Id = Id, Street1 = Id, Parent = PolymorphicIds.From(ContactId, MigrationDbContextTables.ContactPacket) },
			}.Create();
			Output.Action.Priority = Priority;
			return Output;
		}
		await WriteAsync(Address("a1", "c1", 5000), Address("a2", "c1", 5000), Address("a3", "c2", 5000), Address("a4", "c2", 9000));

		var Plan = new ActionPlanBuilder<PostalAddressPacket>
		{
			ContextFactory = Connect,
			Action_Group = 5000,
			ApplyFilter = x => x,
			ApplyOrder = x => x.OrderBy(y => y.Row),
			GroupBy = [ActionPlanBuilderGrouping.GroupByParent<PostalAddressPacket>()],
		}.CreateActionPlan().Freeze();

		// Rows are numbered 1 to 4 in write order. Only row 4 has priority 9000, so that level
		// comes first. At 5000, parent c1 groups rows 1 and 2 and parent c2 holds row 3, each
		// group ordered by row.
		Assert.Equal([9000L, 5000L], Plan.Priorities.Select(x => x.Priority));
		Assert.Equal([[4L], [1L, 2L], [3L]], Plan.Priorities.SelectMany(x => x.Groups).Select(x => x.ChildRows.ToArray()));
		Assert.Equal(4, Plan.RecursiveRowCount);
	}

	[Fact]
	public async Task DuplicateId_IsRejected()
	{
		await WriteAsync(Contact("c1", "John", "Smith"));

		// The second write uses a new context, so the clash with the stored id shows only when
		// SaveChangesAsync reaches the database.
		await Assert.ThrowsAsync<DbUpdateException>(() => WriteAsync(Contact("c1", "Johnny", "Smith")));
	}
}
