/*
 * Holds one office payment item as a JsonRecord: its own, invoice item, tax code and supplier card
 * GUIDs, payee addressee and name, date, transaction number, billing description, three amounts,
 * tax code text and three Int64 counters. Every property has a public setter, so an instance can
 * be filled in or changed after construction. ToString, PrintMembers, GetHashCode, Equals and the
 * copy constructor are spelled out by hand. Each covers the same sixteen properties after the
 * base, so a property added to one must be added to all five.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record OfficePaymentItemJson : JsonRecord
{
	/// <summary>
	/// Unlike the required members of AdjustmentJson, these strings may be left out of an
	/// initializer and then stay null.
	/// </summary>
	public string? OfficePaymentItemGUID { get; set; }

	public string? InvoiceItemGUID { get; set; }

	public string? TaxCodeGUID { get; set; }

	public string? SupplierCardGuid { get; set; }

	public string? PayToAddressee { get; set; }

	public string? PayToName { get; set; }

	public DateTimeOffset TransactionDate { get; set; }

	public string? TransactionNumber { get; set; }

	public string? BillingDescription { get; set; }

	public decimal AmountIncTax { get; set; }

	public decimal AmountExTax { get; set; }

	public decimal AmountTax { get; set; }

	public String? TaxCode { get; set; }

	/// <summary>
	/// RowVers, AbsSeqNum and SeqNum take part in equality and hashing. Two items with identical
	/// payment data but different counters are therefore not equal.
	/// </summary>
	public Int64 RowVers { get; set; }

	public Int64 AbsSeqNum { get; set; }

	public Int64 SeqNum { get; set; }

	/// <summary>
	/// Shows the item GUID as identifier and the billing description as data, with only the
	/// tax-inclusive amount as postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(OfficePaymentItemGUID).Data.Add(BillingDescription).Postfix.Add(AmountIncTax);

	/// <summary>
	/// Yields "OfficePaymentItemJson { ... }" with a space before the closing brace every time,
	/// since PrintMembers never returns false.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new();

		builder.Append(nameof(OfficePaymentItemJson));
		builder.Append(" {");
		if (PrintMembers(builder)) builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		// The separator is added only when the base printed members, keeping the list free of a
		// leading comma.
		if (base.PrintMembers(builder)) builder.Append(", ");

		builder.Append(nameof(OfficePaymentItemGUID));
		builder.Append(" = ");
		// Null GUIDs and names append nothing, so the output reads "OfficePaymentItemGUID = "
		// followed directly by the next separator.
		builder.Append(OfficePaymentItemGUID);
		builder.Append(", ");

		builder.Append(nameof(InvoiceItemGUID));
		builder.Append(" = ");
		builder.Append(InvoiceItemGUID);
		builder.Append(", ");

		builder.Append(nameof(TaxCodeGUID));
		builder.Append(" = ");
		builder.Append(TaxCodeGUID);
		builder.Append(", ");

		builder.Append(nameof(SupplierCardGuid));
		builder.Append(" = ");
		builder.Append(SupplierCardGuid);
		builder.Append(", ");

		builder.Append(nameof(PayToAddressee));
		builder.Append(" = ");
		builder.Append(PayToAddressee);
		builder.Append(", ");

		builder.Append(nameof(PayToName));
		builder.Append(" = ");
		builder.Append(PayToName);
		builder.Append(", ");

		builder.Append(nameof(TransactionDate));
		builder.Append(" = ");
		// The date, amounts and counters use parameterless ToString(), so their text depends on
		// the current culture.
		builder.Append(TransactionDate.ToString());
		builder.Append(", ");

		builder.Append(nameof(TransactionNumber));
		builder.Append(" = ");
		builder.Append(TransactionNumber);
		builder.Append(", ");

		builder.Append(nameof(BillingDescription));
		builder.Append(" = ");
		builder.Append(BillingDescription);
		builder.Append(", ");

		builder.Append(nameof(AmountIncTax));
		builder.Append(" = ");
		builder.Append(AmountIncTax.ToString());
		builder.Append(", ");

		builder.Append(nameof(AmountExTax));
		builder.Append(" = ");
		builder.Append(AmountExTax.ToString());
		builder.Append(", ");

		builder.Append(nameof(AmountTax));
		builder.Append(" = ");
		builder.Append(AmountTax.ToString());
		builder.Append(", ");

		builder.Append(nameof(TaxCode));
		builder.Append(" = ");
		builder.Append(TaxCode);
		builder.Append(", ");

		builder.Append(nameof(RowVers));
		builder.Append(" = ");
		builder.Append(RowVers.ToString());
		builder.Append(", ");

		builder.Append(nameof(AbsSeqNum));
		builder.Append(" = ");
		builder.Append(AbsSeqNum.ToString());
		builder.Append(", ");

		builder.Append(nameof(SeqNum));
		builder.Append(" = ");
		// SeqNum is printed last, so no separator follows it.
		builder.Append(SeqNum.ToString());

		return true;
	}

	/// <summary>
	/// Setters are public, so changing any listed property after the item is stored as a dictionary
	/// key or set member changes its hash and it can no longer be found there.
	/// </summary>
	public override Int32 GetHashCode()
	{
		Int32 hashCode = base.GetHashCode();
		// The running value is multiplied by -1521134295 before each member hash is added. For
		// example, a base hash of 2 and a GUID hash of 5 give -3042268585 wrapped into Int32 range
		// plus 5, which depends on both values and their order.
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(OfficePaymentItemGUID);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(InvoiceItemGUID);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(TaxCodeGUID);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(SupplierCardGuid);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(PayToAddressee);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(PayToName);
		hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(TransactionDate);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(TransactionNumber);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(BillingDescription);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(AmountIncTax);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(AmountExTax);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(AmountTax);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(TaxCode);
		hashCode = (hashCode * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(RowVers);
		hashCode = (hashCode * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(AbsSeqNum);
		hashCode = (hashCode * -1521134295) + EqualityComparer<Int64>.Default.GetHashCode(SeqNum);
		return hashCode;
	}

	/// <summary>
	/// Same pattern as the adjustment record: identical references short-circuit to true, and
	/// base.Equals must succeed before other is dereferenced with ! for the sixteen member
	/// comparisons.
	/// </summary>
	public virtual Boolean Equals(OfficePaymentItemJson? other) => (object)this == other || (base.Equals(other) && EqualityComparer<String?>.Default.Equals(OfficePaymentItemGUID, other!.OfficePaymentItemGUID) && EqualityComparer<String?>.Default.Equals(InvoiceItemGUID, other.InvoiceItemGUID) && EqualityComparer<String?>.Default.Equals(TaxCodeGUID, other.TaxCodeGUID) && EqualityComparer<String?>.Default.Equals(SupplierCardGuid, other.SupplierCardGuid) && EqualityComparer<String?>.Default.Equals(PayToAddressee, other.PayToAddressee) && EqualityComparer<String?>.Default.Equals(PayToName, other.PayToName) && EqualityComparer<DateTimeOffset>.Default.Equals(TransactionDate, other.TransactionDate) && EqualityComparer<String?>.Default.Equals(TransactionNumber, other.TransactionNumber) && EqualityComparer<String?>.Default.Equals(BillingDescription, other.BillingDescription) && EqualityComparer<decimal>.Default.Equals(AmountIncTax, other.AmountIncTax) && EqualityComparer<decimal>.Default.Equals(AmountExTax, other.AmountExTax) && EqualityComparer<decimal>.Default.Equals(AmountTax, other.AmountTax) && EqualityComparer<String?>.Default.Equals(TaxCode, other.TaxCode) && EqualityComparer<Int64>.Default.Equals(RowVers, other.RowVers) && EqualityComparer<Int64>.Default.Equals(AbsSeqNum, other.AbsSeqNum) && EqualityComparer<Int64>.Default.Equals(SeqNum, other.SeqNum));

	/// <summary>
	/// Used by with-expressions: every property is copied from original after the base copy, and
	/// the expression then overwrites only the properties it names.
	/// </summary>
	protected OfficePaymentItemJson(OfficePaymentItemJson original) : base(original)
	{
		OfficePaymentItemGUID = original.OfficePaymentItemGUID;
		InvoiceItemGUID = original.InvoiceItemGUID;
		TaxCodeGUID = original.TaxCodeGUID;
		SupplierCardGuid = original.SupplierCardGuid;
		PayToAddressee = original.PayToAddressee;
		PayToName = original.PayToName;
		TransactionDate = original.TransactionDate;
		TransactionNumber = original.TransactionNumber;
		BillingDescription = original.BillingDescription;
		AmountIncTax = original.AmountIncTax;
		AmountExTax = original.AmountExTax;
		AmountTax = original.AmountTax;
		TaxCode = original.TaxCode;
		RowVers = original.RowVers;
		AbsSeqNum = original.AbsSeqNum;
		SeqNum = original.SeqNum;
	}

	public OfficePaymentItemJson() { }
}
