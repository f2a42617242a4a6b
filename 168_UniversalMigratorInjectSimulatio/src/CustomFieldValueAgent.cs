/*
 * Checks custom field value packets in a simulated inject. Values are first filtered to those
 * whose parent type matches TParent's table. For each remaining value, its parent and definition
 * are looked up with StorageAccess.GetOrThrow. Depending on the definition's kind, the referenced
 * contact, matter or preset is looked up the same way. The three concrete agents fix the parent
 * type to contacts, matters or document files.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;


namespace UniversalMigrator.Inject.Simulation.Agents;

internal abstract class CustomFieldValueAgent<TParent, TOptions> : Agent<CustomFieldValuePacket, TOptions>
    where TParent : Packet, new()
    where TOptions : class
{
    public required Map_Id_To_Result<TParent, string> Parents { protected get; init; }
    public required Map_Id_To_Result<CustomFieldDefinitionPacket, string> Definitions { protected get; init; }

    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<CustomFieldPresetPacket, string> Presets { protected get; init; }


    protected override IQueryable<Frame<CustomFieldValuePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldValuePacket>> DbSet)
    {
        // The parent's table name is compared with Parent.Type, so one base class serves each
        // parent kind.
        string Table = MigrationDbContextTables.GetTableNameForPacket<TParent>();

        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x =>
                x.Final.Parent.Type == Table);
    }



    protected override Task<string> InjectItemAsync(Frame<CustomFieldValuePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        _ = StorageAccess.GetOrThrow(Input, Parents, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
        _ = StorageAccess.GetOrThrow(Input, Definitions, x => x.Final.CustomFieldDefinition.Id, x => x.Final.CustomFieldDefinition.Id);

        // Kind is read from the definition frame in the database; if no frame matches,
        // FirstOrDefault gives null and the final else branch runs.
        string Kind = Context.DbContext.Set<Frame<CustomFieldDefinitionPacket>>()
            .Where(x => x.Id == Input.Final.CustomFieldDefinition.Id)
            .Select(x => x.Final.Kind)
            .FirstOrDefault();

        if (Kind == MigrationDbContextTables.ContactPacket)
        {
            _ = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Value, x => x.Final.Value);
        }
        else if (Kind == MigrationDbContextTables.MatterPacket)
        {
            _ = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Value, x => x.Final.Value);
        }
        else if (Kind == MigrationDbContextTables.CustomFieldPresetPacket)
        {
            _ = StorageAccess.GetOrThrow(Input, Presets, x => x.Final.Value, x => x.Final.Value);
        }
        else
        {
            // Kinds other than contact, matter or preset have no lookup target, so Value is only
            // checked with Require.
            Require(Input, Input.Final.Value, x => x.Final.Value);
        }

        // Accept's result is wrapped in a completed task, since nothing here is awaited.
        return Task.FromResult(Accept(Input));
    }
}


internal class ContactCustomFieldValueAgent : CustomFieldValueAgent<ContactPacket, Include_ContactCustomFieldValue>
{
}



internal class MatterCustomFieldValueAgent : CustomFieldValueAgent<MatterPacket, Include_MatterCustomFieldValue>
{
}



internal class DocumentFileCustomFieldValueAgent : CustomFieldValueAgent<DocumentFilePacket, Include_DocumentFileCustomFieldValue>
{
}
