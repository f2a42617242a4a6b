/*
 * Base class for the agents that pull QuickBooks entities through the default API client and turn
 * them into migration packets. GetItemsAsync streams raw items of type TData, and the base
 * pipeline passes each one to the sealed ConvertItemAsync, which hands it to a per-agent override
 * together with the client. When ApiClients.DefaultClient is not an ApiClient, no items are read
 * and none are converted. Static helpers build composite ids, map source types to tables, filter
 * entities by status, and fill time, expense and fee activity frames that subclasses yield.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

using Intuit.Ipp.Data;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

/// <summary>
/// Subclasses pick the QuickBooks entity type TData and override the three-argument
/// ConvertItemAsync to produce output; no agent arguments are taken.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required Target_TimeZone_Resolved Target_TimeZone { protected get; init; }

    /// <summary>
    /// Caps parallel item processing at the same concurrency limit the agents use for web requests,
    /// since each item may call the API.
    /// </summary>
    protected override Int32? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected String Serialize(Object Input) => ApiClientJsonSerializer.Instance.Serialize(Input);
    protected String GetViewUrl(Object Input)
    {
        String Result = "";
        _ = this.ApiClients.DefaultClient;
        return Result;
    }

    /// <summary>
    /// Sealed so every agent gets the same client check. Without a usable default client it returns
    /// an empty sequence instead of failing.
    /// </summary>
    protected sealed override IAsyncEnumerable<Object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<Object> Result = AsyncEnumerable.Empty<Object>();
        if (this.ApiClients.DefaultClient is ApiClient Client)
        {
            Result = this.ConvertItemAsync(Input, InputContext, Client);
        }
        return Result;
    }
    /// <summary>
    /// Default conversion yields nothing, so an agent that does not override it extracts items but
    /// emits no packets.
    /// </summary>
    protected virtual async IAsyncEnumerable<Object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield break;
    }

    /// <summary>
    /// Streams every TData the client's FilterAsync returns, one at a time. With no ApiClient the
    /// sequence is empty.
    /// </summary>
    protected override async IAsyncEnumerable<TData> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        if (this.ApiClients.DefaultClient is ApiClient ApiClient)
        {
            await foreach (TData Item in ApiClient.FilterAsync<TData>().DefaultAwait()) { yield return Item; }
        }
    }

    /// <summary>
    /// Returns an empty string for any type not listed. Customers and vendors both land in the
    /// contact table.
    /// </summary>
    protected static String GetTableType(Type Input)
    {
        String Result = "";
        if (Input == typeof(AccountJson))
        {
            Result = MigrationDbContextTables.GlCategoryPacket;
        }
        else if (Input == typeof(AttachmentJson))
        {
            Result = MigrationDbContextTables.DocumentFilePacket;
        }
        else if (Input == typeof(CustomerJson))
        {
            Result = MigrationDbContextTables.ContactPacket;
        }
        else if (Input == typeof(CustomerTypeJson))
        {
            Result = MigrationDbContextTables.ContactCategoryPacket;
        }
        else if (Input == typeof(EmployeeJson))
        {
            Result = MigrationDbContextTables.UserPacket;
        }
        else if (Input == typeof(TimeActivityJson))
        {
            Result = MigrationDbContextTables.TimeActivityPacket;
        }
        else if (Input == typeof(VendorJson))
        {
            Result = MigrationDbContextTables.ContactPacket;
        }
        return Result;
    }
    /// <summary>
    /// A null RawId becomes empty. Customer and vendor ids are run through PrefixId with their own
    /// JsonType because both share one table; other types keep the raw id.
    /// </summary>
    protected (String Id, String Type) GetId(String RawId, Type RawType)
    {
        String Id = RawId ?? "";
        String Type = GetTableType(RawType);
        if (RawType == typeof(CustomerJson))
        {
            Id = GetCustomerContactId(Id);
        }
        else if (RawType == typeof(VendorJson))
        {
            Id = GetVendorContactId(Id);
        }
        return (Id, Type);
    }
    protected static String GetCustomerContactId(String Id) => Frame.PrefixId(Quickbooks.JsonType.Customer, Id);
    protected static String GetVendorContactId(String Id) => Frame.PrefixId(Quickbooks.JsonType.Vendor, Id);

    protected static ImmutableHashSet<EntityStatusEnum> InvalidStates { get; } = [
        EntityStatusEnum.Deleted,
        EntityStatusEnum.Voided
    ];

    protected static ImmutableHashSet<EntityStatusEnum> ValidStates { get; } = [
        EntityStatusEnum.Edited,
        EntityStatusEnum.New,
        EntityStatusEnum.Normal
    ];

    /// <summary>
    /// An entity whose status is not specified is kept. Otherwise only Edited, New and Normal pass;
    /// Deleted, Voided and any other status are dropped.
    /// </summary>
    protected static Boolean IsIncluded(IntuitEntity entity) => !entity.statusSpecified || Agent<TData, TOptions>.ValidStates.Contains(entity.status);

    protected static String GetInvoiceCustomFieldDefinitionId(String Name, CustomFieldDefinitionType Type) => Frame.PrefixId(Quickbooks.JsonType.Invoice, Name, [$"{Type}"]);
    /// <summary>
    /// Adds a type/id pair for each non-blank part, in a fixed order. For example TimeEntryId "5",
    /// InvoiceId "9" and a blank line id give [TimeActivity, "5", Invoice, "9"] for AggregateId, so
    /// one time activity billed on several invoices or lines gets distinct ids.
    /// </summary>
    protected static String GetTimeEntryId(String TimeEntryId, String InvoiceId = null, String LineItemId = null)
    {
        List<String> Ids = [];
        if (TimeEntryId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.TimeActivity);
            Ids.Add(TimeEntryId ?? "");
        }
        if (InvoiceId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.Invoice);
            Ids.Add(InvoiceId ?? "");
        }
        if (LineItemId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.InvoiceLine);
            Ids.Add(LineItemId ?? "");
        }
        return Frame.AggregateId(Ids);
    }
    /// <summary>
    /// Same scheme as GetTimeEntryId, with the expense part tagged as ReimburseCharge.
    /// </summary>
    protected static String GetExpenseEntryId(String ExpenseEntryId, String InvoiceId = null, String LineItemId = null)
    {
        List<String> Ids = [];
        if (ExpenseEntryId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.ReimburseCharge);
            Ids.Add(ExpenseEntryId ?? "");
        }
        if (InvoiceId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.Invoice);
            Ids.Add(InvoiceId ?? "");
        }
        if (LineItemId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.InvoiceLine);
            Ids.Add(LineItemId ?? "");
        }
        return Frame.AggregateId(Ids);
    }
    /// <summary>
    /// Fee ids have no entry part of their own; they are built from the invoice and line alone.
    /// </summary>
    protected static String GetFeeEntryId(String InvoiceId = null, String LineItemId = null)
    {
        List<String> Ids = [];
        if (InvoiceId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.Invoice);
            Ids.Add(InvoiceId ?? "");
        }
        if (LineItemId.IsNotBlank())
        {
            Ids.Add(Quickbooks.JsonType.InvoiceLine);
            Ids.Add(LineItemId ?? "");
        }
        return Frame.AggregateId(Ids);
    }

    protected static Frame<TimeActivityPacket> CreateTimeEntry(TimeActivity Input, Invoice Invoice = null, Line LineItem = null)
    {
        // Hours and minutes are added, so Hours 1 and Minutes 30 give 1.5 hours; at HourlyRate 100
        // the computed Amount is 150.
        TimeSpan Duration = TimeSpan.FromHours(Input.Hours) + TimeSpan.FromMinutes(Input.Minutes);
        Decimal Rate = Input.HourlyRate;
        Decimal Amount = (Decimal)Duration.TotalHours * Rate;

        // A billed invoice line's amount, when present, replaces the computed amount, so Total can
        // differ from Duration times HourlyRate.
        if (LineItem is not null && LineItem.AmountSpecified)
        {
            Amount = LineItem.Amount;
        }

        String InvoiceId = Invoice?.Id ?? "";
        Frame<TimeActivityPacket> Result = new();
        Result.Original.Id = GetTimeEntryId(Input.Id, Invoice?.Id ?? "", LineItem?.Id ?? "");
        Result.Original.Description = Input.Description ?? "";
        Result.Original.Date = Input.TxnDateSpecified ? Input.TxnDate : null;
        Result.Original.Duration = Duration;
        Result.Original.HourlyRate = Input.HourlyRate;
        // Billable only when a status is given and it is not NotBillable; an unspecified status
        // counts as not billable.
        Result.Original.IsBillable = Input.BillableStatusSpecified && Input.BillableStatus != BillableStatusEnum.NotBillable;
        Result.Original.Total.Override = Amount;
        // The customer reference is stored as the parent matter's id.
        Result.Original.Parent = PolymorphicIds.From(Input.CustomerRef?.Value ?? "", MigrationDbContextTables.MatterPacket);
        Result.Original.ArInvoice.Id = InvoiceId;
        Result.Original.TimeActivityTemplate.Id = Input.ItemRef?.Value ?? "";
        Result.Original.User.Id = Input.AnyIntuitObject?.Value ?? "";
        return Result.WithMeta(Input);
    }
    protected static Frame<ExpenseActivityPacket> CreateExpenseEntry(ReimburseCharge Input, Invoice Invoice = null, Line LineItem = null)
    {
        String InvoiceId = Invoice?.Id ?? "";
        Decimal Amount = Input.Amount;

        if (LineItem is not null && LineItem.AmountSpecified)
        {
            Amount = LineItem.Amount;
        }

        Frame<ExpenseActivityPacket> Result = new();
        // Description comes from PrivateNote, and the date is null when TxnDate is not specified.
        Result.Original.Id = GetExpenseEntryId(Input.Id, Invoice?.Id ?? "", LineItem?.Id ?? "");
        Result.Original.Description = Input.PrivateNote ?? "";
        Result.Original.Date = Input.TxnDateSpecified ? Input.TxnDate : null;
        Result.Original.Total.Override = Amount;
        // Unit rate stays the charge's own amount with a count of 1, even when Total is overridden
        // by the invoice line amount.
        Result.Original.Unit.Rate = Input.Amount;
        Result.Original.Unit.Count = 1;
        Result.Original.Parent = PolymorphicIds.From(Input.CustomerRef?.Value ?? "", MigrationDbContextTables.MatterPacket);
        Result.Original.ArInvoice.Id = InvoiceId;
        return Result.WithMeta(Input);
    }
    protected static Frame<FeeActivityPacket> CreateFeeEntry(SalesItemLineDetail Input, Invoice Invoice, Line LineItem)
    {
        // Date is taken from the line's service date if specified, otherwise from the invoice's
        // creation time, and stays null when neither is available.
        DateTimeOffset? Date = null;
        if (Date is null && Input.ServiceDateSpecified)
        {
            Date = Input.ServiceDate;
        }
        if (Date is null)
        {
            if (Invoice.MetaData?.CreateTimeSpecified == true)
            {
                Date = Invoice.MetaData?.CreateTime;
            }
        }

        Frame<FeeActivityPacket> Result = new();
        Result.Original.Id = GetFeeEntryId(Invoice.Id ?? "", LineItem.Id ?? "");
        Result.Original.Description = LineItem.Description ?? "";
        Result.Original.Date = Date;
        Result.Original.Total.Override = LineItem.Amount;
        Result.Original.Unit.Kind = Input.ItemRef?.name ?? "";
        // The rate is used only when AnyIntuitObject holds a decimal; any other value gives a rate
        // of 0.
        Result.Original.Unit.Rate = Input.AnyIntuitObject as Decimal? ?? 0;
        // Quantity defaults to 1 when not specified.
        Result.Original.Unit.Count = Input.QtySpecified ? Input.Qty : 1;
        Result.Original.Parent = PolymorphicIds.From(Invoice.CustomerRef?.Value ?? "", MigrationDbContextTables.MatterPacket);
        Result.Original.ArInvoice.Id = Invoice.Id ?? "";
        Result.Original.FeeActivityTemplate.Id = Input.ItemRef?.Value ?? "";
        // Metadata is attached from the invoice, not from the line detail.
        return Result.WithMeta(Invoice);
    }
}
