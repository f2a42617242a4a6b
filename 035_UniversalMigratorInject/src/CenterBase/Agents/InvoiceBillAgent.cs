/*
 * Reconciles migrated invoices with their source figures by posting corrective records against the
 * existing bill. For each invoice frame, InvoiceAdjustmentAgent reads the bill's total, balance,
 * client and matter from the bill cache and compares the two amounts with the frame's override
 * values. A total difference becomes one expense billing entry, which also raises the working
 * outstanding figure. Any outstanding difference left after that becomes a credit plus a credit
 * distribution that ties the credit to the bill. The options record links the agent's Include flag
 * to an engine setting, and the CommandBuilder extensions add legacy id and timestamp fields to
 * each request body.
 */
namespace UniversalMigrator.Inject.CenterBase.Agents;

using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using Common.CenterBase;
using Connectivity.CenterBase;
using Storage;

/// <summary>
/// Processes one invoice frame at a time through a chain of checks. Every definition cache must
/// have a type id, the bill must be cached and the SoftCost code must exist; if anything is
/// missing, the frame is skipped with no request sent.
/// </summary>
internal class InvoiceAdjustmentAgent
    : Agent<ArInvoicePacket, string, InvoiceAdjustmentAgentOptions>
{
    /// <summary>
    /// Field names from this definition locate the total, balance, client and matter on the cached
    /// bill. WithMeta also uses them for the legacy and timestamp fields on every request body.
    /// </summary>
    public required BillDefinitionApiCache Model { protected get; init; }

    /// <summary>
    /// Existing bills keyed by id; the frame's Result.Id must already be present, or nothing is
    /// posted for that frame.
    /// </summary>
    public required BillInstanceApiCache Cache { protected get; init; }

    public required BillingEntryDefinitionApiCache BillingModel { protected get;
        init; }

    /// <summary>
    /// Its SoftCost entry supplies the billing code on every total adjustment entry.
    /// </summary>
    public required BillingCodeInstanceApiCache BillingCodes { protected get;
        init; }
    public required CreditDefinitionApiCache CreditModel { protected get;
        init; }
    
    public required CreditDistributionDefinitionApiCache CreditDistributionModel { protected get;
        init; }
    

    
    /// <summary>
    /// Keeps the base filtering and adds WhereCanUpdate(true), so only frames passing that check
    /// reach InjectItemAsync.
    /// </summary>
    protected override IQueryable<Frame<ArInvoicePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ArInvoicePacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereCanUpdate(true);
    }

    /// <summary>
    /// Defers to the base limit; overriding here is where this agent's concurrency would be tuned.
    /// </summary>
    protected override int Maximum_Concurrent_Groups()
    {
        return base.Maximum_Concurrent_Groups();
    }

    /// <summary>
    /// Posts up to three records per invoice, in order: a billing entry for any total gap, a credit
    /// for any remaining outstanding gap, and a distribution of that credit. It reads only the
    /// cached bill; the posts do not refresh that cache.
    /// </summary>
    protected override async Task<string?> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? ret = default;

        // When no client is available for this frame, every step is skipped.
        var ApiClient = ApiClients.BestOrAny(Input);

        if (ApiClient is not null)
        {
     
            if (Model.ObjectDefinition_TypeId is { } ModelTypeId && Cache.ById.TryGetValue(Input.Result.Id) is { } ExistingBill)
            {
                if (BillingModel.ObjectDefinition_TypeId is { } BillingModelTypeId && BillingCodes.SoftCost is { } DefaultBillingCodes)
                {
                  

                    if (CreditModel.ObjectDefinition_TypeId is { } CreditModelTypeId)
                    {
                        if (CreditDistributionModel.ObjectDefinition_TypeId is { } CreditDistributionModelTypeId)
                        {
                            // Issue date falls back from computed creation time to the due date,
                            // then to the UnknownMin sentinel.
                            var Issued_At = Input.Final.Created_At_Computed() ?? Input.Final.Due.At ?? DateTimeOffsets.UnknownMin;
                            decimal? Total = default;
                            decimal? Outstanding = default;
                            string? ContactId = default;
                            string? MatterId = default;

                            // Total and balance are read as text and parsed; missing or
                            // unparseable text leaves the value null, which later skips the whole
                            // frame.
                            if (ExistingBill.TryGetString(Model.Field_Total) is { } CurrentTotalText && CurrentTotalText.Parse().AsDecimal().TryGetValue() is { } TotalValue)
                            {
                                Total = TotalValue;
                            }

                            if (ExistingBill.TryGetString(Model.Field_Balance) is { } CurrentOutstandingText && CurrentOutstandingText.Parse().AsDecimal().TryGetValue() is { } OutstandingValue)
                            {
                                Outstanding = OutstandingValue;
                            }

                            // Blank client or matter text is treated the same as missing.
                            if (ExistingBill.TryGetString(Model.Field_Client) is { } CurrentContactText && CurrentContactText.IsNotBlank())
                            {
                                ContactId = CurrentContactText;
                            }

                            if (ExistingBill.TryGetString(Model.Field_Matter) is { } CurrentMatterText && CurrentMatterText.IsNotBlank())
                            {
                                MatterId = CurrentMatterText;
                            }


                            // All four bill values must be known before any adjustment is
                            // attempted.
                            if (Total is { } KnownTotal)
                            {
                                if (Outstanding is { } KnownOutstanding)
                                { 
                                    if (ContactId is { } KnownContactId)
                                    {
                                        if (MatterId is { } KnownMatterId)
                                        {
                                            // Working copies that track what the bill will show
                                            // once each adjustment posts, so the outstanding check
                                            // sees the effect of the total adjustment.
                                            decimal AdjustedTotal = KnownTotal;
 
                                            decimal AdjustedOutstanding = KnownOutstanding;

                                    
                                            string? BillingEntry = default;
                                            string? OutstandingAdjustmentEntry = default;
                                            string? OutstandingDistributionEntry = default;
                                            decimal AdjustmentAmount;

                                            // Example: bill total 100, balance 40, target total
                                            // 120 and target outstanding 50. The totals differ, so
                                            // AdjustmentAmount is 20.
                                            if (AdjustedTotal != Input.Final.Total.Override)
                                            {
                                                AdjustmentAmount = Input.Final.Total.Override - AdjustedTotal;

                                                var Command = new CommandBuilder();

                                                Command.Add(BillingModel.Field_Matter, KnownMatterId);
                                                Command.Add(BillingModel.Field_Bill, Input.Result.Id);
                                                Command.Add(BillingModel.Field_Class, BillingModel.Field_Class_Expense);
                                                Command.Add(BillingModel.Field_Type, BillingModel.Field_Type_Expense);
                                                Command.Add(BillingModel.Field_Date, Issued_At);
                                                Command.Add(BillingModel.Field_Description, "Adjustment");
                                                Command.Add(BillingModel.Field_BillingCode, DefaultBillingCodes.Id);
                                                // One unit at a rate equal to the gap makes the
                                                // entry worth exactly the gap; the amount is
                                                // negative when the target total is lower.
                                                Command.Add(BillingModel.Field_Actual_Units, 1);
                                                Command.Add(BillingModel.Field_Actual_Rate, AdjustmentAmount);
                                                Command.Add(BillingModel.Field_Billable_Units, 1);
                                                Command.Add(BillingModel.Field_Billable_Rate, AdjustmentAmount);
                                                Command.Add(BillingModel.Field_Expected_Total, AdjustmentAmount);
                                                Command.Add(BillingModel.Field_IsNonBillable, false);

                                                var Body = Command.WithMeta(Model, Input);

                                                Context.Logger.Information("Updating Total {Total} with {Adjustment}", Total, Input.Final.Total.Override);

                                                // No existing instance id is passed, so each run
                                                // posts a fresh entry.
                                                BillingEntry = await ApiClient.ObjectInstances.UpsertAsync(BillingModelTypeId, default, Body);

                                                Context.Logger.Information("Added billing entry {EntryId} for amount {AdjustmentAmount}", BillingEntry, AdjustmentAmount);

                                                // The billing entry also raises the amount owed, so
                                                // outstanding moves with the total: in the example
                                                // both become 120 and 60.
                                                AdjustedTotal += AdjustmentAmount;
                                                AdjustedOutstanding += AdjustmentAmount;

                                                Context.Logger.Information("Adjusting Outstanding");

                                                Context.Logger.Information("Updated Total {AdjustedTotal} with {Adjustment}.", AdjustedTotal, Total);
                                                Context.Logger.Information("Updated Outstanding {AdjustedOutstanding} with {Adjustment}.", AdjustedOutstanding, Outstanding);
                                            }

                                            // Runs even when the total matched. Continuing the
                                            // example, 60 differs from 50, so AdjustmentAmount
                                            // becomes 50 - 60 = -10.
                                            if (AdjustedOutstanding != Input.Final.Outstanding.Override)
                                            {
                                                AdjustmentAmount = Input.Final.Outstanding.Override - AdjustedOutstanding;
                                                // Negating the gap gives a positive credit of 10 in
                                                // the example; a gap with the opposite sign yields a
                                                // negative credit amount.
                                                var CreditAmount = AdjustmentAmount * decimal.MinusOne; // should be a credit
                                                var Notes = "Adjustment";

                                                var Command = new CommandBuilder();

                                                Command.Add(CreditModel.Field_Client, ContactId);
                                                Command.Add(CreditModel.Field_Matter, MatterId);
                                                Command.Add(CreditModel.Field_Type, CreditDefinitionApiCache.Field_Name_Log);
                                                Command.Add(CreditModel.Field_Name, Notes);
                                                Command.Add(CreditModel.Field_Notes, Notes);
                                                Command.Add(CreditModel.Field_DisplayNumber, Input.Id);
                                                Command.Add(CreditModel.Field_DateIssued, Issued_At);
                                                Command.Add(CreditModel.Field_Amount, CreditAmount);

                                                var Envelope = Command.WithMeta(Model, Input);

                                                Context.Logger.Information("Updating Outstanding {Outstanding} with {Adjustment}", AdjustedOutstanding, Input.Final.Outstanding.Override);

                                                // The id variable is still null here, so this
                                                // upserts without an existing credit id.
                                                OutstandingAdjustmentEntry = await ApiClient.ObjectInstances.UpsertAsync(CreditModelTypeId, OutstandingAdjustmentEntry, Envelope);
                                                Context.Logger.Information("Added outstanding entry {EntryId} for amount {AdjustmentAmount}", OutstandingAdjustmentEntry, AdjustmentAmount);

                                                var Command2 = new CommandBuilder();

                                                Command2.Add(CreditDistributionModel.Field_Invoice, Input.Result.Id);
                                                Command2.Add(CreditDistributionModel.Field_Matter, MatterId);
                                                // Links to the credit id returned just above, so the
                                                // credit must be posted before this distribution is
                                                // built.
                                                Command2.Add(CreditDistributionModel.Field_Credit, OutstandingAdjustmentEntry);
                                                Command2.Add(CreditDistributionModel.Field_Name, Notes);
                                                Command2.Add(CreditDistributionModel.Field_Amount, CreditAmount);
                                                Command2.Add(CreditDistributionModel.Field_DateDistributed, Issued_At);

                                                var Envelope2 = Command2.WithMeta(Model, Input);
                                                OutstandingDistributionEntry = await ApiClient.ObjectInstances.UpsertAsync(CreditDistributionModelTypeId, OutstandingDistributionEntry, Envelope2);
                                                Context.Logger.Information("Added outstanding distribution entry {EntryId}", OutstandingDistributionEntry);
                                             
                                                
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return ret;
    }


}

/// <summary>
/// Options for InvoiceAdjustmentAgent; the parameterless constructor leaves Include at its
/// inherited default.
/// </summary>
internal record InvoiceAdjustmentAgentOptions : ActivateEngineOption
{
    public InvoiceAdjustmentAgentOptions()
    {
    }

    public InvoiceAdjustmentAgentOptions(MigrationEngineOptions Options)
    {
        // The agent's inclusion follows the engine's DANGEROUS_Invoices_MatchBalances setting.
        Include = Options.DANGEROUS_Invoices_MatchBalances;
    }
}


internal static class CommandBuilderExtensions
{
    /// <summary>
    /// Extension members on CommandBuilder that return the same builder, so calls can be chained.
    /// </summary>
    extension(CommandBuilder This)
    {
        // Writes the inverse of Value to the definition's inactive field, so passing true records
        // the item as not inactive.
        public CommandBuilder IsActive(DefinitionApiCache Model, bool Value = true)
        {
            This.Add(Model.Field_IsInactive, !Value);
            return This;
        }

        // Always adds the frame id as the legacy id. Creation and update times are added only when
        // they can be computed.
        public CommandBuilder WithMeta<TPacket>(DefinitionApiCache Model, Frame<TPacket> Input)
            where TPacket : Packet, new()
        {
            This.Add(Model.Field_LegacyId, Input.Id);

            // Timestamps at or below the UnknownMin sentinel are left out rather than written as
            // real dates.
            if(Input.Final.Created_At_Computed() is { } Created_At && Created_At > DateTimeOffsets.UnknownMin)
            {
                This.Add(Model.Field_Created_At, Created_At);
            }

            if (Input.Final.Updated_At_Computed() is { } Updated_At && Updated_At > DateTimeOffsets.UnknownMin)
            {
                This.Add(Model.Field_Updated_At, Updated_At);
            }

            return This;
        }
    }
}
