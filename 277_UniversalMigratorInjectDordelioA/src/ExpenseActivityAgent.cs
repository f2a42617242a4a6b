/*
 * Turns each expense activity packet into an insert command and sends it through the default API
 * client. The command goes under the office that the Matters map resolves from the item's parent
 * id. The incurring user comes from the Users map. When no default client is set, nothing is sent
 * and the result is null.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

// -------------------------------------------------------------------------
//  WARNING! This file is generated. Edits made here will be overwritten.
//  Edit the file with the same name, without the ~~.cs extension.
// -------------------------------------------------------------------------

#nullable enable

internal class ExpenseActivityAgent: Agent<ExpenseActivityPacket, Include_ExpenseActivity> {
    /// <summary>
    /// Keyed by the expense's parent id, and yields the office id passed to ExpenseActivities when
    /// inserting.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, string> Matters {
        protected get;
        init;
    }

    /// <summary>
    /// Keyed by the expense's user id; the lookup uses GetIfPresentOrThrow, unlike the GetOrThrow
    /// used for Matters.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, string> Users {
        protected get;
        init;
    }

    #nullable disable warnings
    /// <summary>
    /// Returns the insert result, or null when ApiClients.DefaultClient is null.
    /// </summary>
    protected override async Task<object?> InjectItemAsync(Frame<ExpenseActivityPacket> Input, ConcurrentInjectorAgent9Context Context) {
        var Client = ApiClients.DefaultClient;

        if (Client is not null) {
            var OfficeId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
            // I don't expect this lookup to ever fail, but when it does, I don't expect it's the script's fault
            var UserId   = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id);
            var Subject  = Input.Final.SubjectAndDescription_Computed();
            var UnitName = Input.Final.Unit.Kind;
            // The third computed output is discarded; only count and price reach the command.
            Input.Final.Values_Computed(out var UnitCount, out var UnitPrice, out _);
            var BillableStatus = Input.Final.IsBillable ? ExpenseActivityJsonClientBillable.Billable : ExpenseActivityJsonClientBillable.Not_Billable;
            // A blank ArInvoice id gives Incomplete, and any other id gives Complete.
            var PaymentStatus  = Input.Final.ArInvoice.Id.IsBlank() ? ExpenseActivityJsonPaymentCompleted.Incomplete : ExpenseActivityJsonPaymentCompleted.Complete;
            // A null Date yields a null InvoiceDate, which goes into DateIncurred through
            // ToOptional.
            var InvoiceDate    = Input.Final.Date?.Date.ToDateOnly();
            // A blank UserId is filtered out, so "" gives an empty IncurredBy and "u1" gives
            // ["u1"].
            var IncurredBy     = new[] { UserId }.WhereIsNotBlank().ToImmutableArray();

            var Command        = new ExpenseActivityCommand {
                Description      = Subject,
                UnitName         = UnitName,
                UnitCount        = UnitCount,
                UnitPrice        = UnitPrice,
                DateIncurred     = InvoiceDate.ToOptional().NotNullable(),
                ClientBillable   = BillableStatus,
                PaymentCompleted = PaymentStatus,
                IncurredBy       = IncurredBy
            }.WithMeta(Input);

            var Result = await Client.ExpenseActivities(OfficeId).InsertAsync(Command).DefaultAwait();

            return Result;
        }

        return null;
    }
    #nullable restore warnings

    /// <summary>
    /// Applies the base filter first, then narrows by WhereActivityIs with this agent's Options.
    /// </summary>
    protected override IQueryable<Frame<ExpenseActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ExpenseActivityPacket>> DbSet) {
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIs(Options);
    }
}
