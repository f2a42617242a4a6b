/*
 * Builds an expense activity command from one packet and upserts it through the API client picked
 * for the frame. Matter and invoice ids come from maps of already-migrated results. Status comes
 * from the invoice's outstanding amount and a picklist cache, and the date is clamped to
 * UnknownMin. With no client available the method sends nothing and returns null.
 */
namespace UniversalMigrator.Inject.Seltalio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using UniversalMigrator.Common.Seltalio.Agents;

using static System.DateTimeOffsets;

class ExpenseActivityAgent
    : Agent<
        ExpenseActivityPacket,
        DeprecatedExpenseActivityJson,
        Include_ExpenseActivity
        >
{
    public required Map_Id_To_Result<UserPacket,string>? Users{protected get;init;}

    public required Map_Id_To_Result<MatterPacket,string>? Matters{protected get;init;}

    public required Map_Id_To_Result<ArInvoicePacket,string>? Invoices{protected get;init;}

    public required Invoice_Rows? InvoiceData{protected get;init;}

    public required ExpenseActivityStatusPicklistCache? StatusList{protected get;init;}

    protected override async Task<DeprecatedExpenseActivityJson?> InjectItemAsync(
        Frame<ExpenseActivityPacket> Input,
        ConcurrentInjectorAgent9Context Context
        )
    {
        DeprecatedExpenseActivityJson? ret = null;

        // BestOrAny picks a client for this frame; if it yields none, the method skips to
        // returning null.
        if(ApiClients.BestOrAny(Input) is ApiClient client)
        {
            String? MatterId = StorageAccess.GetOrThrow(
                Input,
                Matters!,
                x => x.Final.Parent.Id
                );

            String? UserId = StorageAccess.GetIfPresentOrThrow(
                Input,
                Users!,
                x => x.Final.User.Id
                );

            String? ArInvoiceId = StorageAccess.GetIfPresentOrThrow(
                Input,
                Invoices!,
                x => x.Final.ArInvoice.Id
                );

            var invoice = InvoiceData!.ById.GetIfPresentOrThrow(
                Input.Final.ArInvoice.Id, FrameExceptions.MissingInvoice);

            // If the invoice or its Final is null, the lifted comparison null == 0 is false, so
            // the activity is marked unpaid; only an outstanding override of exactly 0 gives paid.
            var status = invoice?.Final?.Outstanding.Override == 0
                ? StatusList!.Item_Paid?.Value
                : StatusList!.Item_Unpaid?.Value;

            DateTimeOffset? activityDate = Input.Final.Date;

            // A date earlier than UnknownMin is discarded here, and the next step replaces both
            // that case and a missing date with UnknownMin, so the sent date is never null or
            // earlier than it.
            if(activityDate < UnknownMin)
                activityDate = null;

            activityDate ??= UnknownMin;

            var command = new ExpenseActivityCommand()
                {
                seltalio_pm__Matter__c = MatterId!,
                seltalio_pm__Bill__c = ArInvoiceId!,
                seltalio_pm__Date__c = activityDate,
                seltalio_pm__Amount__c = Input.Final.Total.Override,
                seltalio_pm__Status__c = status,
                seltalio_pm__Note__c = Input.Final.SubjectAndDescription_Computed(),
                };

            // The packet's result id is passed as the upsert key.
            return await client.DeprecatedExpenseActivity.UpsertDynamicAsync(
                Input.Result.Id,
                command
                ).DefaultAwait();
        }

        return ret;
    }
}
