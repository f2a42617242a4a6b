/*
 * Base class for caches of address frames owned by contacts. ContextData limits the query to rows
 * whose parent type is the contact packet table. After the base load, ByContact groups the loaded
 * frames by parent id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Storage.InMemory;

public abstract class ContactMember_Rows<TPacket> : Row_Cache<TPacket> where TPacket : AddressPacket, new()
{
	public ILookup<string, Frame<TPacket>> ByContact { get; private set; }

	protected ContactMember_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
		// Empty until InitializeAsync replaces it.
		ByContact = ILookups<string, Frame<TPacket>>.Empty;
	}

	protected override IQueryable<Frame<TPacket>> ContextData(MigrationDbContext Context)
		=> base.ContextData(Context).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// ToLookup keeps every frame, so a contact with two addresses has both under its id.
		ByContact = ById.Values.ToLookup(x => x.Final.Parent.Id);
	}
}
