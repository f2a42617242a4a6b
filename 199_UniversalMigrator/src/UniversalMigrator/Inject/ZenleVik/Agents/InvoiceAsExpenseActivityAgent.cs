/*
 * Turns an invoice into a single expense activity for its outstanding amount, charged to the
 * migrated case of the invoice's first related matter. The staff is the calling user rather than
 * anyone on the invoice. If the invoice is deleted or has no positive outstanding amount, nothing
 * is sent and the item's result is null.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class InvoiceAsExpenseActivityAgent : Agent<ArInvoicePacket, Include_ArInvoiceAsExpenseActivity, JsonBase<long>>
{
    public required Map_InvoiceId_To_MatterId InvoiceId_To_MatterIds { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

    protected override async Task<JsonBase<long>> InjectItemAsync
    (
        Frame<ArInvoicePacket> Input,
        ConcurrentInjectorAgent9Context Context,
        ApiClient ApiClient,
        UserJson User
    )
    {
        var MatterResultId = null as JsonBase<long>;
        // If an invoice maps to several matters, only the first one is used.
        var MatterId = InvoiceId_To_MatterIds.Key_To_Values[Input.Id].FirstOrDefault();

        // A blank matter ID throws a missing-join error for RelatedMatter.Id, so no lookup is
        // attempted.
        if (MatterId.IsBlank())
        {
            throw FrameExceptions.MissingJoin<ArInvoiceRelatedEntityPacket>.WithId(Input.Id,
                "RelatedMatter.Id");
        }

        var CaseId = MatterResults.Id_To_Value.GetOrThrow(MatterId, FrameExceptions.MissingMatter);
        Context.Logger.Information(nameof(InvoiceId_To_MatterIds));
        Context.Logger.Information(nameof(MatterId) + ": {Value}", MatterId);
        Context.Logger.Information(nameof(CaseId) + ": {Value}", CaseId);
        var StaffId = User.Id;
        var Description = Input.Final.TimeEntry_Description_Computed();
        var ActivityName = "Invoice Expense";
        // One unit is priced at the whole outstanding amount, so the total cost equals what is
        // still owed.
        var Units = 1M;
        var Cost = Input.Final.Outstanding.Override;
        // The entry date falls back from the due date to the issued date and then to the creation
        // time.
        var Request = new ExpenseActivityCommand
        {
            Activity_Name = ActivityName,
            Entry_Date = Input.Final.Due.At ??
                         Input.Final.Issued.At ??
                         Input.Final.Created_At_Computed(),
            Billable = true,
            Description = Description,
            Units = Units,
            Cost = Cost,
            Case = new() {Id = CaseId},
            Staff = new() {Id = StaffId},
        } .WithMeta(Context.Logger, Input.Final, Users);

        // The request is built even when it is skipped; for example, an outstanding amount of 0 or
        // a deleted invoice sends nothing.
        if (Input.Final.Status != PacketStatus.Deleted && Cost > 0)
        {
            MatterResultId = await Concurrent_Http_Requests.InvokeAsync
            (
                () => ApiClient.ExpenseActivity.UpsertAsync(Input.Result.Id, Request)
            ).DefaultAwait();
        }

        // This stays null whenever the guard above skipped the upsert.
        return MatterResultId;
    }
}
