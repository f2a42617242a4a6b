// Stands in for the Intuit.Ipp.Data entities (IppDotNetSdkForQuickBooksApiV3, not served) that the tree reads: the
// members it uses, read from the Accounting API's JSON. A value that the JSON carries marks its "…Specified" flag, as
// the SDK's reader does.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Intuit.Ipp.Data;

internal static class IntuitJson
{
	public static JsonSerializerOptions Options { get; } = new(JsonSerializerDefaults.Web)
	{
		Converters = { new JsonStringEnumConverter() },
		NumberHandling = JsonNumberHandling.AllowReadingFromString,
	};
}

public enum EntityStatusEnum
{
	Pending,
	InProgress,
	SyncError,
	Synchronized,
	Deleted,
	Voided,
	Edited,
	New,
	Normal,
}

public enum BillableStatusEnum
{
	Billable,
	NotBillable,
	HasBeenBilled,
}

public enum LineDetailTypeEnum
{
	PaymentLineDetail,
	DiscountLineDetail,
	TaxLineDetail,
	SalesItemLineDetail,
	DescriptionOnly,
	ItemBasedExpenseLineDetail,
	AccountBasedExpenseLineDetail,
	ReimburseLineDetail,
	DepositLineDetail,
	PurchaseOrderItemLineDetail,
	SalesOrderItemLineDetail,
	ItemReceiptLineDetail,
	JournalEntryLineDetail,
	GroupLineDetail,
	SubTotalLineDetail,
	TDSLineDetail,
}

public class ReferenceType
{
	public string? name { get; set; }
	public string? type { get; set; }
	public string? Value { get; set; }
}

public class ModificationMetaData
{
	private DateTime createTime;
	private DateTime lastUpdatedTime;

	public DateTime CreateTime { get => createTime; set { createTime = value; CreateTimeSpecified = true; } }
	[JsonIgnore] public bool CreateTimeSpecified { get; set; }
	public DateTime LastUpdatedTime { get => lastUpdatedTime; set { lastUpdatedTime = value; LastUpdatedTimeSpecified = true; } }
	[JsonIgnore] public bool LastUpdatedTimeSpecified { get; set; }
	public ReferenceType? CreatedByRef { get; set; }
	public ReferenceType? LastModifiedByRef { get; set; }
}

public class IntuitEntity
{
	private bool Sparse;
	private EntityStatusEnum Status;

	public string? Id { get; set; }
	public string? SyncToken { get; set; }
	public ModificationMetaData? MetaData { get; set; }
	public bool sparse { get => Sparse; set { Sparse = value; sparseSpecified = true; } }
	[JsonIgnore] public bool sparseSpecified { get; set; }
	public EntityStatusEnum status { get => Status; set { Status = value; statusSpecified = true; } }
	[JsonIgnore] public bool statusSpecified { get; set; }
}

public abstract class NameBase : IntuitEntity
{
	private bool active;

	public string? DisplayName { get; set; }
	public bool Active { get => active; set { active = value; ActiveSpecified = true; } }
	[JsonIgnore] public bool ActiveSpecified { get; set; }
}

public class LinkedTxn
{
	public string? TxnId { get; set; }
	public string? TxnType { get; set; }
	public string? TxnLineId { get; set; }
}

public abstract class Transaction : IntuitEntity
{
	private DateTime txnDate;

	public string? DocNumber { get; set; }
	public DateTime TxnDate { get => txnDate; set { txnDate = value; TxnDateSpecified = true; } }
	[JsonIgnore] public bool TxnDateSpecified { get; set; }
	public string? PrivateNote { get; set; }
	public LinkedTxn[]? LinkedTxn { get; set; }
	public Line[]? Line { get; set; }
}

/// <summary>
/// One transaction line; its detail, named after DetailType in the JSON, stands in AnyIntuitObject.
/// </summary>
public class Line
{
	private decimal amount;

	public string? Id { get; set; }
	public string? Description { get; set; }
	public decimal Amount { get => amount; set { amount = value; AmountSpecified = true; } }
	[JsonIgnore] public bool AmountSpecified { get; set; }
	public LineDetailTypeEnum DetailType { get; set; }
	public LinkedTxn[]? LinkedTxn { get; set; }
	[JsonIgnore] public object? AnyIntuitObject { get; set; }

	/// <summary>
	/// Only a SalesItemLineDetail is read into AnyIntuitObject; for every other DetailType it stays
	/// null, where the SDK holds the matching detail object.
	/// </summary>
	[JsonPropertyName("SalesItemLineDetail")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public SalesItemLineDetail? SalesItemLineDetailJson { get => AnyIntuitObject as SalesItemLineDetail; set => AnyIntuitObject = value; }
}

/// <summary>
/// The unit price stands in AnyIntuitObject, as the SDK reads it.
/// </summary>
public class SalesItemLineDetail
{
	private decimal qty;
	private DateTime serviceDate;

	public ReferenceType? ItemRef { get; set; }
	public decimal Qty { get => qty; set { qty = value; QtySpecified = true; } }
	[JsonIgnore] public bool QtySpecified { get; set; }
	public DateTime ServiceDate { get => serviceDate; set { serviceDate = value; ServiceDateSpecified = true; } }
	[JsonIgnore] public bool ServiceDateSpecified { get; set; }
	[JsonIgnore] public object? AnyIntuitObject { get; set; }

	/// <summary>
	/// Only UnitPrice is taken into AnyIntuitObject; the SDK also gives a line's RatePercent there,
	/// which this stub drops.
	/// </summary>
	[JsonPropertyName("UnitPrice")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public decimal? UnitPrice { get => AnyIntuitObject as decimal?; set => AnyIntuitObject = value; }
}

public class Invoice : Transaction
{
	public ReferenceType? CustomerRef { get; set; }
	public decimal Balance { get; set; }
	public decimal TotalAmt { get; set; }
}

public class CreditMemo : Transaction
{
	public ReferenceType? CustomerRef { get; set; }
	public decimal Balance { get; set; }
	public decimal TotalAmt { get; set; }
}

public class Payment : Transaction
{
	public ReferenceType? CustomerRef { get; set; }
	public decimal TotalAmt { get; set; }
}

/// <summary>
/// A time entry; the employee or vendor it is for stands in AnyIntuitObject.
/// </summary>
public class TimeActivity : Transaction
{
	private BillableStatusEnum billableStatus;

	public ReferenceType? CustomerRef { get; set; }
	public ReferenceType? ItemRef { get; set; }
	public string? Description { get; set; }
	public int Hours { get; set; }
	public int Minutes { get; set; }
	public decimal HourlyRate { get; set; }
	public BillableStatusEnum BillableStatus { get => billableStatus; set { billableStatus = value; BillableStatusSpecified = true; } }
	[JsonIgnore] public bool BillableStatusSpecified { get; set; }
	[JsonIgnore] public ReferenceType? AnyIntuitObject { get; set; }

	/// <summary>
	/// Reading either EmployeeRef or VendorRef fills AnyIntuitObject, but nothing records which one
	/// it was, which the SDK keeps in a separate element-name field; when written, the reference
	/// always goes out as EmployeeRef.
	/// </summary>
	[JsonPropertyName("EmployeeRef")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public ReferenceType? EmployeeRef { get => AnyIntuitObject; set => AnyIntuitObject = value; }

	[JsonPropertyName("VendorRef")]
	[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
	public ReferenceType? VendorRef { get => null; set => AnyIntuitObject = value; }
}

public class ReimburseCharge : Transaction
{
	public ReferenceType? CustomerRef { get; set; }
	public decimal Amount { get; set; }
	public bool HasBeenInvoiced { get; set; }
}

public class Customer : NameBase
{
	public decimal Balance { get; set; }
}

public class Vendor : NameBase
{
	public decimal Balance { get; set; }
}

public class Employee : NameBase
{
}

public class Item : NameBase
{
	public string? Name { get; set; }
}

public class Department : NameBase
{
	public string? Name { get; set; }
}

public class Attachable : IntuitEntity
{
	public string? FileName { get; set; }
	public string? ContentType { get; set; }
	public string? TempDownloadUri { get; set; }
}
