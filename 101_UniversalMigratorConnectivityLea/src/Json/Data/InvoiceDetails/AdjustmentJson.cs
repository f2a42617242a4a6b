/*
 * Holds one adjustment's date, memo, tax-inclusive, tax-exclusive and tax amounts, GUID, reversal
 * flag, balance due and transaction number as a JsonRecord with init-only properties. Text output,
 * hashing, equality and copying are written out by hand. Each of them defers to the base record
 * first and then walks the same nine properties. A property added later must go into PrintMembers,
 * GetHashCode, Equals and the copy constructor together, or two records that differ only in it
 * would compare equal.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record AdjustmentJson : JsonRecord
{
	public DateTimeOffset TransactionDate { get; init; }

	/// <summary>
	/// required makes every object initializer set Memo, but null is still accepted; AdjustmentGUID
	/// and TransactionNumber follow the same rule.
	/// </summary>
	public required string? Memo { get; init; }

	public decimal AmountIncTax { get; init; }

	public decimal AmountExTax { get; init; }

	public decimal AmountTax { get; init; }

	public required string? AdjustmentGUID { get; init; }

	public bool ReversedOrReversal { get; init; }

	public decimal BalanceDue { get; init; }

	public required string? TransactionNumber { get; init; }

	/// <summary>
	/// Adds the GUID as identifier and the memo as data, with a postfix of balance due over
	/// tax-inclusive amount, so a balance of 12.5 and an amount of 100 show as "12.5 / 100".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(AdjustmentGUID).Data.Add(Memo).Postfix.Add($"{BalanceDue} / {AmountIncTax}");

	/// <summary>
	/// Produces "AdjustmentJson { ... }". PrintMembers here always returns true, so a space always
	/// comes before the closing brace.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new();

		builder.Append(nameof(AdjustmentJson));
		builder.Append(" {");
		if (PrintMembers(builder)) builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		// The ", " separator goes in only when the base printed something, so the first own member
		// never starts with a stray comma.
		if (base.PrintMembers(builder)) builder.Append(", ");

		builder.Append(nameof(TransactionDate));
		builder.Append(" = ");
		// DateTimeOffset, decimal and bool values are formatted with parameterless ToString(), so
		// the text follows the current culture.
		builder.Append(TransactionDate.ToString());
		builder.Append(", ");

		builder.Append(nameof(Memo));
		builder.Append(" = ");
		// A null string appends nothing, which leaves "Memo = " with an empty value.
		builder.Append(Memo);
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

		builder.Append(nameof(AdjustmentGUID));
		builder.Append(" = ");
		builder.Append(AdjustmentGUID);
		builder.Append(", ");

		builder.Append(nameof(ReversedOrReversal));
		builder.Append(" = ");
		builder.Append(ReversedOrReversal.ToString());
		builder.Append(", ");

		builder.Append(nameof(BalanceDue));
		builder.Append(" = ");
		builder.Append(BalanceDue.ToString());
		builder.Append(", ");

		builder.Append(nameof(TransactionNumber));
		builder.Append(" = ");
		builder.Append(TransactionNumber);

		return true;
	}

	public override Int32 GetHashCode()
	{
		Int32 hashCode = base.GetHashCode();
		// Each step multiplies the running value by -1521134295 and adds one member's hash, so
		// member order matters. With a base hash of 1 and a date hash of 0, the value becomes
		// -1521134295.
		hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset>.Default.GetHashCode(TransactionDate);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(Memo);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(AmountIncTax);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(AmountExTax);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(AmountTax);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(AdjustmentGUID);
		hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(ReversedOrReversal);
		hashCode = (hashCode * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(BalanceDue);
		hashCode = (hashCode * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(TransactionNumber);
		return hashCode;
	}

	/// <summary>
	/// The reference check returns true at once for the same instance. Otherwise the member
	/// comparisons run only after base.Equals succeeds, which is the condition under which other is
	/// dereferenced with !.
	/// </summary>
	public virtual Boolean Equals(AdjustmentJson? other) => (object)this == other || (base.Equals(other) && EqualityComparer<DateTimeOffset>.Default.Equals(TransactionDate, other!.TransactionDate) && EqualityComparer<String?>.Default.Equals(Memo, other.Memo) && EqualityComparer<decimal>.Default.Equals(AmountIncTax, other.AmountIncTax) && EqualityComparer<decimal>.Default.Equals(AmountExTax, other.AmountExTax) && EqualityComparer<decimal>.Default.Equals(AmountTax, other.AmountTax) && EqualityComparer<String?>.Default.Equals(AdjustmentGUID, other.AdjustmentGUID) && EqualityComparer<bool>.Default.Equals(ReversedOrReversal, other.ReversedOrReversal) && EqualityComparer<decimal>.Default.Equals(BalanceDue, other.BalanceDue) && EqualityComparer<String?>.Default.Equals(TransactionNumber, other.TransactionNumber));

	/// <summary>
	/// Backs with-expressions by copying every property from original after the base copy; string
	/// properties end up sharing the same references.
	/// </summary>
	protected AdjustmentJson(AdjustmentJson original) : base(original)
	{
		TransactionDate = original.TransactionDate;
		Memo = original.Memo;
		AmountIncTax = original.AmountIncTax;
		AmountExTax = original.AmountExTax;
		AmountTax = original.AmountTax;
		AdjustmentGUID = original.AdjustmentGUID;
		ReversedOrReversal = original.ReversedOrReversal;
		BalanceDue = original.BalanceDue;
		TransactionNumber = original.TransactionNumber;
	}

	public AdjustmentJson() { }
}
