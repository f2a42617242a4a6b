using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

/// <summary>
/// Base for the checks of a contact's addresses: only addresses whose parent is a contact reach
/// the agent (a user's addresses travel with the user), and the contact must already have a result.
/// </summary>
internal abstract class ContactAddressAgent<TPacket, TOptions> : Agent<TPacket, TOptions>
    where TPacket : AddressPacket, new()
    where TOptions : class
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
    {
        string Table = MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == Table);
    }

    /// <summary>
    /// Throws when the owning contact has no result.
    /// </summary>
    protected void RequireContact(Frame<TPacket> Input)
    {
        StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
    }
}
