/*
 * Injects one expense activity as an object instance of the billing-entry type held by Model. It
 * resolves the matter, user and invoice that the other agents already injected through their
 * result maps, and derives units, rate and total from the packet. It then upserts a field-to-value
 * command through the chosen API client.
 */
#pragma warning disable format
#pragma warning disable CS8019
using System;
using System.Linq.Expressions;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Framework;
using Framework.Diagnostics.Monitoring;
using Framework.Results;
using Framework.Validation;
using UniversalMigrator;
using UniversalMigrator.Agents;   
using UniversalMigrator.Repository;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;   
using UniversalMigrator.Storage;
using ArgsType = UniversalMigrator.Agents.NoAgentArgs;
using ContextType = UniversalMigrator.Agents.ConcurrentInjectorAgent9Context;
using IncType = UniversalMigrator.Agents.Include_ExpenseActivity;
#pragma warning restore format
namespace UniversalMigrator.Inject.CenterBase.Agents;
internal class ExpenseActivityAgent:Agent<ExpenseActivityPacket,string,IncType>
{
    public required BillingEntryDefinitionApiCache Model {protected get; init;}
    public required Storage.InMemory.Map_Id_To_Result<MatterPacket,string> MatterResults {protected get; init;}
    public required Storage.InMemory.Map_Id_To_Result<UserPacket,string> UserResults {protected get; init;}
    public required Storage.InMemory.Map_Id_To_Result<ArInvoicePacket,string> InvoiceResults {protected get; init;}
    public required BillingCodeInstanceApiCache BillingCodes {protected get; init;}
    protected override async Task<string> InjectItemAsync(Frame<ExpenseActivityPacket> Input,ContextType Context)
    {
        // Both an API client and the model's type id are needed; if either is null, nothing is
        // written and the method returns null.
        if(ApiClients.BestOrAny([Input]) is {} api&&Model.ObjectDefinition_TypeId is {} typeId)
        {
            // The matter, user and invoice values come from the maps filled when those packets
            // were injected, so those agents must have run first.
            var matter=StorageAccess.GetIfPresentOrThrow(Input, MatterResults, x=>x.Final.Parent.Id, x=>x.Final.Parent.Id);
            var user=StorageAccess.GetIfPresentOrThrow(Input, UserResults, x=>x.Final.User.Id, x=>x.Final.User.Id);
            var bill=StorageAccess.GetIfPresentOrThrow(Input, InvoiceResults, x=>x.Final.ArInvoice.Id, x=>x.Final.ArInvoice.Id);
            // Only an explicit false zeroes the total, and the same flag sets the non-billable
            // field below.
            Input.Final.Values_Computed(out var units, out var rate, out var total); if(Input.Final.IsBillable is false) total=0;
            // Any kind other than SoftCost, including unknown kinds, gets the hard-cost billing
            // code.
            var code=Input.Final.Kind switch
            {
                ExpenseActivityPacketKind.HardCost=>BillingCodes.HardCost,
                ExpenseActivityPacketKind.SoftCost=>BillingCodes.SoftCost,
                _=>BillingCodes.HardCost,
            };
            // The billable units and rate copy the actual ones, and a missing billing code yields
            // a null BillingCode value.
            var insertCommand=new CommandBuilder
            {
                {Model.Field_Matter,matter},{Model.Field_User,user},{Model.Field_Bill,bill},
                {Model.Field_Class,Model.Field_Class_Expense},{Model.Field_Type,Model.Field_Type_Expense},
                {Model.Field_Date,Input.Final.Date_Computed()},{Model.Field_Description,Input.Final.Description_Computed()},
                {Model.Field_BillingCode,code?.Id},
                {Model.Field_Actual_Units,units},{Model.Field_Actual_Rate,rate},
                {Model.Field_Billable_Units,units},{Model.Field_Billable_Rate,rate},
                {Model.Field_Expected_Total,total},{Model.Field_IsNonBillable,!Input.Final.IsBillable},
            }.WithMeta(Model,Input);
            // The frame's own result id is passed to the upsert, and its awaited result is the
            // string this agent returns.
            return await api.ObjectInstances.UpsertAsync(typeId,Input.Result.Id,insertCommand).DefaultAwait();
        }
        return null;
    }
}
#pragma warning restore CS8019
#pragma warning restore format
