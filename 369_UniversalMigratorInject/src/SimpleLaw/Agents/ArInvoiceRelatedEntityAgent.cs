/*
 * Attaches already-migrated AR invoices to the contact or matter they relate to by sending an
 * update to the target invoice. The filter keeps only relation frames whose related type has its
 * include enabled. For each frame, InjectItemAsync looks up the target invoice id, then the target
 * client or matter id, in the result maps from earlier agents. Because it only updates, those
 * invoices and related records must have been injected first.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Interfaces;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ArInvoiceRelatedEntityAgent : Agent<ArInvoiceRelatedEntityPacket, Include_Any, object>
{
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required Map_Id_To_Result<ArInvoicePacket, string> ArInvoices { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override IQueryable<Frame<ArInvoiceRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ArInvoiceRelatedEntityPacket>> DbSet)
    {
        // Disabled includes contribute "", which WhereIsNotBlank drops. If only contacts are
        // enabled, Types is [ContactPacket]; if both are disabled, the list is empty and no frame
        // passes.
        var Types = new List<string> { Include_ArInvoiceRelatedContact.IsEnabled() ? MigrationDbContextTables.ContactPacket : "", Include_ArInvoiceRelatedMatter.IsEnabled() ? MigrationDbContextTables.MatterPacket : "" }.WhereIsNotBlank().ToList();
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => Types.Contains(x.Final.RelatedTo.Type));
    }

    protected override async Task<object> InjectItemAsync(Frame<ArInvoiceRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        object? ret = default(object);
        ArInvoiceRequestJson Data = new ArInvoiceRequestJson();

        // The target invoice id comes from the ArInvoices map, keyed on the packet's invoice id.
        var Id = StorageAccess.GetOrThrow(Input, ArInvoices, x => x.Final.ArInvoice.Id);

        // Only one of ClientId or MatterId is set. A related type matching neither branch would
        // send an empty request, but the filter only admits these two types.
        if (Input.Final.RelatedTo.Type == MigrationDbContextTables.ContactPacket)
        { Data = Data with { ClientId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.RelatedTo.Id) }; }
        else
        if (Input.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket)
        { Data = Data with { MatterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id) }; }

        var DataReq = Data.AsDataReqest();

        // ret is still null here, so every frame results in an update call.
        if (ret is null) { ret = await ApiClient.ArInvoice.UpdateAsync(Id, DataReq); }

        return ret!;
    }
}
