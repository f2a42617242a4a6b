/*
 * Sends each unbilled fee activity to the target API as a flat-fee time activity on its migrated
 * case. It is built from results that earlier migrations stored: the matter result gives the case
 * ID, the user result gives the staff ID, and the template gives the activity name. If a needed
 * lookup fails, the item throws before any request goes out. The upsert is keyed by the packet's
 * existing result ID, and the service's response becomes the item's result.
 */
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class FeeActivityAgent : Agent<FeeActivityPacket, Include_FeeActivity_Unbilled, JsonBase<long>>
{
    /// <summary>
    /// These are lookups that other agents fill in; they must be populated before this agent
    /// injects items.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
    public required Map_Id_To_Result<ArInvoicePacket, long> InvoiceResults { protected get; init; }
    public required Map_Id_To_Final<FeeActivityTemplatePacket> Templates { protected get; init; }
    /// <summary>
    /// The base filter is kept, and only activities that pass the unbilled filter are narrowed
    /// further.
    /// </summary>
    protected override IQueryable<Frame<FeeActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<FeeActivityPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIsUnbilled();
    protected override async Task<JsonBase<long>> InjectItemAsync
    (
        Frame<FeeActivityPacket> Input,
        ConcurrentInjectorAgent9Context Context,
        ApiClient ApiClient,
        UserJson User
    )
    {
        // The matter and user lookups both throw when no migrated result exists, so the item fails
        // without sending anything.
        var CaseId = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
        var StaffId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id);
        // The return value is discarded, so this call is used only for its check on the invoice
        // reference.
        StorageAccess.GetIfPresentOrThrow(Input, InvoiceResults, x => x.Final.ArInvoice.Id, x => x.Final.ArInvoice.Id);
        var Template = Templates.Id_To_Value.GetIfPresentOrThrow(Input.Final.FeeActivityTemplate.Id, FrameExceptions.MissingFeeActivityTemplate);
        // The template's subject comes first and NoTemplateName is the fallback; a null template
        // yields a null first element.
        var ActivityName = new[] { Template?.Subject_Computed(), NoTemplateName }.WhereIsNotBlank().Coalesce();
        var Request = new TimeActivityCommand
        {
            Activity_Name = ActivityName,
            Flat_Fee = true,
            Entry_Date = Input.Final.Date ?? Input.Final.Created_At_Computed() ?? DateTimeOffsets.UnknownMin,
            Billable = Input.Final.IsBillable,
            Description = Input.Final.SubjectAndDescription_Computed(),
            Rate = Input.Final.Total.Override,
            Case = new() { Id = CaseId },
            Staff = new() { Id = StaffId }
        } .WithMeta(Context.Logger, Input.Final, Users);
        // The upsert goes through the shared concurrency wrapper and is keyed by Input.Result.Id.
        var Response = await Concurrent_Http_Requests.InvokeAsync
        (
            () => ApiClient.TimeActivity.UpsertAsync(Input.Result.Id, Request)
        ).DefaultAwait();
        return Response;
    }
}
