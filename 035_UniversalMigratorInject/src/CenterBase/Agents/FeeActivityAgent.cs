/*
 * Sends one fee activity record to the remote service as an object instance and returns the id the
 * service reports. It first resolves the already-injected ids of the fee's matter, user and
 * invoice from earlier result maps. It then gets units, rate and expected total from the packet,
 * forcing the total to zero when the fee is marked not billable. Nothing is sent, and null is
 * returned, when no API client is found or the model has no object type id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using CommandBuilder = UniversalMigrator.Connectivity.CenterBase.CommandBuilder;

namespace UniversalMigrator.Inject.CenterBase.Agents;

internal class FeeActivityAgent : Agent<FeeActivityPacket, string, Include_FeeActivity>
{
    public required BillingEntryDefinitionApiCache Model { protected get; init; }

    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

    public required Map_Id_To_Result<ArInvoicePacket, string> InvoiceResults { protected get; init; }
    public required BillingCodeInstanceApiCache BillingCodes { protected get; init; }

    protected override async Task<string?> InjectItemAsync(Frame<FeeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? InjectedId = null;

        ApiClient? Client = ApiClients.BestOrAny(Input);

        // Both are needed: the client sends the request, and the type id says which object
        // definition the record belongs to.
        if (Client is not null && Model.ObjectDefinition_TypeId.HasValue)
        {
            long TypeId = Model.ObjectDefinition_TypeId.Value;

            // Each id comes from the result map of an earlier injection step, keyed by the
            // reference that the fee packet holds.
            string MatterId = StorageAccess.GetIfPresentOrThrow(Input, MatterResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
            string UserId = StorageAccess.GetIfPresentOrThrow(Input, UserResults, x => x.Final.User.Id, x => x.Final.User.Id);
            string InvoiceId = StorageAccess.GetIfPresentOrThrow(Input, InvoiceResults, x => x.Final.ArInvoice.Id, x => x.Final.ArInvoice.Id);

            ActivityPacketExtensions.Values_Computed(Input.Final, out decimal ActualUnits, out decimal ActualRate, out decimal TotalExpected);

            // Comparing with false, rather than negating, means that an unset value (where the
            // property allows one) counts as billable.
            bool NonBillable = Input.Final.IsBillable == false;

            // Only the expected total is zeroed, so units and rate are still sent for a
            // non-billable fee.
            if (NonBillable)
                TotalExpected = 0m;

            CommandBuilder CommandBuilder = new CommandBuilder()
            {
                { Model.Field_Matter, MatterId },
                { Model.Field_User, UserId },
                { Model.Field_Bill, InvoiceId },
                { Model.Field_Class, Model.Field_Class_Fee },
                { Model.Field_Type, Model.Field_Type_Fee },
                { Model.Field_Date, Input.Final.Date_Computed() },
                { Model.Field_Description, Input.Final.Description_Computed() },
                { Model.Field_BillingCode, BillingCodes.TimeEntry?.Id },
                { Model.Field_Actual_Units, ActualUnits },
                { Model.Field_Actual_Rate, ActualRate },
                { Model.Field_Billable_Units, ActualUnits },
                { Model.Field_Billable_Rate, ActualRate },
                { Model.Field_Expected_Total, TotalExpected },
                { Model.Field_IsNonBillable, NonBillable },
            }.WithMeta(Model, Input);

            // The packet's existing result id is passed along, so a record already injected for
            // this packet can be matched.
            InjectedId = await Client.ObjectInstances.UpsertAsync(TypeId, Input.Result!.Id, CommandBuilder).DefaultAwait();
        }
        return InjectedId;
    }
}
