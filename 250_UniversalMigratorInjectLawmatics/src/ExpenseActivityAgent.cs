/*
 * Sends expense activities to the API as expenses on their matter. The filter narrows which frames
 * are processed. InjectItemAsync then resolves the matter, user and invoice ids through the four
 * injected maps and upserts a command built from each frame's final values. The maps must be set
 * when the agent is constructed and are only read here.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Extensions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class ExpenseActivityAgent : Agent<ExpenseActivityPacket, Include_ExpenseActivity, JsonBase>
{
    /// <summary>
    /// Each map turns a source packet id into the string id of its injected result; the lookups
    /// below read them through StorageAccess.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    public required Map_Id_To_Result<ArInvoicePacket, string> Invoices { protected get; init; }
    public required Map_Id_To_Result<ExpenseActivityTemplatePacket, string> Templates { protected get; init; }

    protected override IQueryable<Frame<ExpenseActivityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<ExpenseActivityPacket>> DbSet
    )
    {
        // The base filter runs first, so the invoice condition below only narrows what it already
        // allows.
        DbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);

        DbSet = DbSet.Where(x => x.Final.ArInvoice.Id == _.Initial_Import_Id);

        return DbSet;
    }

    protected override async Task<JsonBase> InjectItemAsync(
        Frame<ExpenseActivityPacket> Input,
        ConcurrentInjectorAgent9Context Context,
        AgentContext AgentContext
    )
    {
        // The matter is mandatory here, unlike the user and invoice lookups below.
        var MatterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
        // A null result falls back to the current context user.
        var UserId = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id);
        if (UserId == null)
            UserId = AgentContext.User.Id;
        // The returned id is discarded, so this call matters only for the check
        // GetIfPresentOrThrow makes.
        StorageAccess.GetIfPresentOrThrow(Input, Invoices, x => x.Final.ArInvoice.Id, x => x.Final.ArInvoice.Id);

        // The long cast truncates the cents: an override of 12.349 gives 1234.9, stored as 1234.
        var Request = new ExpenseActivityCommand()
        {
            Contactable_Id = MatterId,
            Contactable_Type = JsonType.Matter,

            User_Id = UserId,

            Expensed_At = Input.Final.Date_Computed().ToOptional().NotNullable(),
            Description = Input.Final.SubjectAndDescription_Computed(),

            Billable = Input.Final.IsBillable,
            Cost_Cents = (long)(Input.Final.Total.Override * 100),
        };
        Request = Request.WithMeta(Input.Final, Users);

        // Note: A Fix in case a User is no longer with this law firm
        Request = Fix(Request, UserId);

        // Upserting by Input.Result.Id lets a rerun target the same remote item.
        return await AgentContext.ApiClient.ExpenseActivity.UpsertItemAsync(Input.Result.Id, Request).DefaultAwait();
    }
}
