using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;

/// <summary>
/// A Cost Recovery transaction item (Sales_Item_Cost_Recovery)
/// </summary>
public record GlobalCostRecoveryJson : JsonRecord
{
    /// <summary>
    /// FK: Guid. Reference to the parent Cost Recovery group (transaction).
    /// </summary>
    public string? TransactionNumber { get; init; }

    /// <summary>
    /// DateTime.  Date of the Cost Recovery transaction.
    /// </summary>
    public DateTimeOffset TransactionDate { get; init; }
    /// <summary>
    /// FK: string
    /// </summary>
    public string? FileNumberString { get; init; }
    /// <summary>
    /// String  MaxLength = 1
    /// </summary>
    public string? BillingDescription { get; init; }
    /// <summary>
    /// Decimal  DefaultValue = '1.0000'
    /// </summary>
    public decimal Quantity { get; init; }
    /// <summary>
    /// Unique ID  MaxLength = 38
    /// </summary>
    public string? CostRecoveryGUID { get; init; }
    /// <summary>
    /// FK: Matter Guid
    /// </summary>
    public string? MatterGUID { get; init; }
    /// <summary>
    /// FK: Staff member guid who incurred this work item  MaxLength = 38
    /// </summary>
    public string? StaffGUID { get; init; }
    /// <summary>
    /// String - Staff database Initials  MaxLength = 4
    /// </summary>
    public string? StaffInitials { get; init; }
    /// <summary>
    /// Long / Integer  DefaultValue = '0'
    /// </summary>
    public long BillingMode { get; init; }
    /// <summary>
    /// Fk: Invoice Item GUID pointer to the actual invoice item/ line in the AR ledger.
    /// </summary>
    public string? InvoiceItemGUID { get; init; }
    /// <summary>
    /// Number of the actual date item centred for this value. (A snap shot of the InvoiceNumber at time of the last save of this record) Note this will be TransactionNumber if NOT invoiced and can be manually set by the user if
    /// </summary>
    public string? InvoiceNumber { get; init; }
    /// <summary>
    /// Decimal  DefaultValue = '0.0'
    /// </summary>
    public decimal TotalIncTax { get; init; }
    /// <summary>
    /// Decimal  DefaultValue = '0.0'
    /// </summary>
    public decimal TotalExTax { get; init; }
    /// <summary>
    /// Deletion flag
    /// </summary>
    public bool Deleted { get; init; }
    /// <summary>
    /// A Synchronisation Version Number / Index. Note after this transaction is complete this value will become the primary key of the Cor_Global_Estate_Repository table and the cached value here wont get updated... So its is important that any function that needs the row version used after a save / update of subrecords is re-queried from Cor_Global_Estate_Repository (Service_RowVersionsAndRepositoryIDs)  DefaultValue = '9223372036854775807'
    /// </summary>
    public long RowVersion { get; init; }
    /// <summary>
    /// A Custom linking property for an external system that uses an object link construct to place custom hyperlinks that relate uniquely to this row. Note these custom functions are not implemented by default and require external integration clients to fully work.  MaxLength = 1000
    /// </summary>
    public string? ExternalURL { get; init; }
    /// <summary>
    /// A Custom linking property for an external system that uses an json structure to store various key value pairs that can dynamically add functionality to this row / data. Note these custom functions are not implemented by default and require external integration clients to fully work.
    /// </summary>
    public object? ExternalJSON { get; init; }
    /// <summary>
    /// The Guid of the Purchase Order that this line item relates to. Note if its not filled then its a standard line item.  MaxLength = 38
    /// </summary>
    public string? PurchaseOrderGUID { get; init; }

    /// <summary>
    /// FK: (NOT ACTIVE ANYMORE). String.  MaxLength = 10
    /// </summary>
    public string? FunctionGroupId { get; init; }
    /// <summary>
    /// FK: Client name String (escape marco calculation)
    /// </summary>
    public string? ClientName { get; init; }
    /// <summary>
    /// String.  MaxLength = 255
    /// </summary>
    public string? CustomDescription { get; init; }
    /// <summary>
    /// String.  MaxLength = 100
    /// </summary>
    public string? TaskCodeId { get; init; }
    /// <summary>
    /// String Custom Field - Sub Query (Quoted Description)  MaxLength = 220
    /// </summary>
    public string? TaskCodeName { get; init; }

    /// <summary>
    /// Shows CostRecoveryGUID as the identity and both descriptions as data, after whatever the
    /// base record contributes, so lines can be told apart in the debugger without opening every
    /// field.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(CostRecoveryGUID)
            .Data.Add(BillingDescription, CustomDescription);

    /// <summary>
    /// Mirrors the record text format, giving output such as "GlobalCostRecoveryJson {
    /// TransactionNumber = A1, TransactionDate = ..., TaskCodeName = X }".
    /// </summary>
    public override string ToString()
    {
        // Built by hand with one StringBuilder, so the layout stays fixed however many members the
        // base adds.
        var builder = new StringBuilder();
        builder.Append(nameof(GlobalCostRecoveryJson));
        builder.Append(" { ");
        // PrintMembers returns true once it has written members, and the space keeps the closing
        // brace apart from the last value.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    
    /// <summary>
    /// Writes every member as "Name = value" in declaration order, separated by ", ". It always
    /// returns true because this type always writes at least one member.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base has already written members. Otherwise the text
        // would begin with a stray separator or run two names together.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(TransactionNumber));
        builder.Append(" = ");
        // Appending a null reference writes nothing, so a missing value shows as
        // "TransactionNumber = ," rather than the word null.
        builder.Append((object?) TransactionNumber);
        builder.Append(", ");
        builder.Append(nameof(TransactionDate));
        builder.Append(" = ");
        // DateTimeOffset.ToString() uses the current culture, so the same date reads differently
        // on machines with different regional settings.
        builder.Append(TransactionDate.ToString());
        builder.Append(", ");
        builder.Append(nameof(FileNumberString));
        builder.Append(" = ");
        builder.Append((object?) FileNumberString);
        builder.Append(", ");
        builder.Append(nameof(BillingDescription));
        builder.Append(" = ");
        builder.Append((object?) BillingDescription);
        builder.Append(", ");
        builder.Append(nameof(Quantity));
        builder.Append(" = ");
        // decimal.ToString() is culture-sensitive too, so 1.5 can print as "1,5". Use this text
        // for display and logs, not for reparsing.
        builder.Append(Quantity.ToString());
        builder.Append(", ");
        builder.Append(nameof(CostRecoveryGUID));
        builder.Append(" = ");
        builder.Append((object?) CostRecoveryGUID);
        builder.Append(", ");
        builder.Append(nameof(MatterGUID));
        builder.Append(" = ");
        builder.Append((object?) MatterGUID);
        builder.Append(", ");
        builder.Append(nameof(StaffGUID));
        builder.Append(" = ");
        builder.Append((object?) StaffGUID);
        builder.Append(", ");
        builder.Append(nameof(StaffInitials));
        builder.Append(" = ");
        builder.Append((object?) StaffInitials);
        builder.Append(", ");
        builder.Append(nameof(BillingMode));
        builder.Append(" = ");
        builder.Append(BillingMode.ToString());
        builder.Append(", ");
        builder.Append(nameof(InvoiceItemGUID));
        builder.Append(" = ");
        builder.Append((object?) InvoiceItemGUID);
        builder.Append(", ");
        builder.Append(nameof(InvoiceNumber));
        builder.Append(" = ");
        builder.Append((object?) InvoiceNumber);
        builder.Append(", ");
        builder.Append(nameof(TotalIncTax));
        builder.Append(" = ");
        builder.Append(TotalIncTax.ToString());
        builder.Append(", ");
        builder.Append(nameof(TotalExTax));
        builder.Append(" = ");
        builder.Append(TotalExTax.ToString());
        builder.Append(", ");
        builder.Append(nameof(Deleted));
        builder.Append(" = ");
        builder.Append(Deleted.ToString());
        builder.Append(", ");
        builder.Append(nameof(RowVersion));
        builder.Append(" = ");
        // Unset rows print 9223372036854775807, the documented default, rather than 0. The cached
        // value here can lag behind the repository after a save.
        builder.Append(RowVersion.ToString());
        builder.Append(", ");
        builder.Append(nameof(ExternalURL));
        builder.Append(" = ");
        builder.Append((object?) ExternalURL);
        builder.Append(", ");
        builder.Append(nameof(ExternalJSON));
        builder.Append(" = ");
        // ExternalJSON is typed as object, so its text is whatever that object's own ToString
        // returns. A JSON element prints its raw text, while another type may print only its type
        // name.
        builder.Append((object?) ExternalJSON);
        builder.Append(", ");
        builder.Append(nameof(PurchaseOrderGUID));
        builder.Append(" = ");
        builder.Append((object?) PurchaseOrderGUID);
        builder.Append(", ");
        builder.Append(nameof(FunctionGroupId));
        builder.Append(" = ");
        builder.Append((object?) FunctionGroupId);
        builder.Append(", ");
        builder.Append(nameof(ClientName));
        builder.Append(" = ");
        builder.Append((object?) ClientName);
        builder.Append(", ");
        builder.Append(nameof(CustomDescription));
        builder.Append(" = ");
        builder.Append((object?) CustomDescription);
        builder.Append(", ");
        builder.Append(nameof(TaskCodeId));
        builder.Append(" = ");
        builder.Append((object?) TaskCodeId);
        builder.Append(", ");
        builder.Append(nameof(TaskCodeName));
        builder.Append(" = ");
        // There is no trailing separator after the last member, because ToString adds the space
        // before the closing brace.
        builder.Append((object?) TaskCodeName);
        return true;
    }
}
