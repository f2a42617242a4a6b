/*
 * Sends unbilled expense activities from the migration store to the ZenleVik API as upserts. The
 * filter override narrows the base query to unbilled frames. Each remaining frame goes through
 * InjectItemAsync, which resolves the matter, staff user and template from lookups of earlier
 * migrated results, builds an expense command and sends it. The four lookups are required
 * init-only properties, so they are set when the agent is created.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Inject.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.ZenleVik;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

/// <summary>
/// Upserts ZenleVik expense activities (unbilled only).
/// </summary>
class ExpenseActivityAgent : Agent<ExpenseActivityPacket, Include_ExpenseActivity_Unbilled, JsonBase<long>>
{
    /// <summary>
    /// Lookup of already migrated matter packets by source key.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, long> MatterResults
    {
        protected get;
        init;
    }

    /// <summary>
    /// Lookup of already migrated user packets by source key.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, long> Users
    {
        protected get;
        init;
    }

    /// <summary>
    /// Lookup of already migrated A/R invoice packets by source key.
    /// </summary>
    public required Map_Id_To_Result<ArInvoicePacket, long> InvoiceResults
    {
        protected get;
        init;
    }

    /// <summary>
    /// Lookup of expense activity templates by source key.
    /// </summary>
    public required Map_Id_To_Final<ExpenseActivityTemplatePacket> Templates
    {
        protected get;
        init;
    }

    /// <summary>
    /// Keeps whatever filtering the base agent applies and adds the unbilled condition on top.
    /// </summary>
    protected override IQueryable<Frame<ExpenseActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ExpenseActivityPacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIsUnbilled();
    }

    protected override async Task<JsonBase<long>> InjectItemAsync(Frame<ExpenseActivityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        long CaseId = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
        // When the activity has no user, the lookup yields null and the entry is attributed to the
        // user the injection runs as.
        long StaffId = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id) ?? User.Id;
        _ = StorageAccess.GetIfPresentOrThrow(Input, InvoiceResults, x => x.Final.ArInvoice.Id, x => x.Final.ArInvoice.Id);

        ExpenseActivityTemplatePacket? Template = Templates.Id_To_Value.GetIfPresentOrThrow(Input.Final.ExpenseActivityTemplate.Id, FrameExceptions.MissingExpenseActivityTemplate);

        // Takes the first non-blank of the template subject and NoTemplateName, so a missing
        // template or a blank subject falls back to NoTemplateName.
        string ActivityName = new[] { Template?.Subject_Computed(), NoTemplateName }.WhereIsNotBlank().Coalesce();
        Input.Final.Values_Computed(out decimal Hours, out decimal Amount, out _);

        // A zero hour count is sent as one unit, while the amount is kept. For example, 0 hours
        // and 25 becomes Units 1 and Cost 25.
        if (Hours == 0)
        {
            Hours = 1;
        }

        ExpenseActivityCommand Request = new ExpenseActivityCommand
        {
            Activity_Name = ActivityName,
            Entry_Date = Input.Final.Date ?? Input.Final.Created_At_Computed() ?? DateTimeOffsets.UnknownMin,
            Billable = Input.Final.IsBillable,
            Description = Input.Final.SubjectAndDescription_Computed(),
            Units = Hours,
            Cost = Amount,
            Case = new IdCommand
            {
                Id = CaseId
            },
            Staff = new IdCommand
            {
                Id = StaffId
            }
        }.WithMeta(Context.Logger, Input.Final, Users);

        // Upserts under the frame's existing result id, and the call is routed through
        // Concurrent_Http_Requests.
        return await Concurrent_Http_Requests.InvokeAsync(
            () => ApiClient.ExpenseActivity.UpsertAsync(Input.Result.Id, Request)
        ).DefaultAwait();
    }
}
