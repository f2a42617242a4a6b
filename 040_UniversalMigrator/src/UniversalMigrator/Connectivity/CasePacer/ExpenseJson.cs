/*
 * Carries one expense row read from JSON: an Id from the ExpenseId key, nullable ids named for a
 * lawsuit, payee party, expense type, client and attorney, two dates, an amount, two memos, a void
 * flag and Modified. ToString, GetHashCode, Equals and the copy constructor each handle the same
 * twelve fields in the same order on top of JsonRecord's state. A new property therefore has to be
 * added to all four.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;



public record ExpenseJson : JsonRecord<Int64>, IModified
{
	[property: JsonPropertyName("ExpenseId")]
	public override Int64 Id { get; init; }
	public Nullable<Int64> LawsuitId { get; init; } // bigint
	public Nullable<Int64> PayeePartyId { get; init; } // bigint
	public Nullable<Int64> ExpenseTypeId { get; init; } // bigint
	public Nullable<Int64> ClientId { get; init; } // bigint
	public Nullable<Int64> AttorneyId { get; init; } // bigint
	public DateTimeOffset? ExpenseDate { get; init; } // DATETIMEOFFSET
	public Nullable<Decimal> Amount { get; init; } // money
	public String? Memo { get; init; } // varchar(100)
	public String? PayeeMemo { get; init; } // varchar(100)
	public Nullable<Boolean> VoidFlag { get; init; } // bit
	/// <summary>
	/// DueDate is a plain DateTime, so its equality compares ticks and ignores Kind. ExpenseDate
	/// and Modified compare instants, so 10:00+02:00 equals 08:00+00:00.
	/// </summary>
	public DateTime? DueDate { get; init; } // DATETIME
	public DateTimeOffset? Modified { get; init; } // DATETIMEOFFSET

	/// <summary>
	/// Only Memo goes into the debugger display. The ids and the amount stay out of it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base
		.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(this.Memo);

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append(@"ExpenseJson");
		builder.Append(@" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(@", ");

		builder.Append(@"LawsuitId = ");
		// Nullable ToString gives an empty string when there is no value, so a missing id prints
		// as "LawsuitId = , ".
		builder.Append(LawsuitId.ToString());
		builder.Append(@", ");

		builder.Append(@"PayeePartyId = ");
		builder.Append(PayeePartyId.ToString());
		builder.Append(@", ");

		builder.Append(@"ExpenseTypeId = ");
		builder.Append(ExpenseTypeId.ToString());
		builder.Append(@", ");

		builder.Append(@"ClientId = ");
		builder.Append(ClientId.ToString());
		builder.Append(@", ");

		builder.Append(@"AttorneyId = ");
		builder.Append(AttorneyId.ToString());
		builder.Append(@", ");

		builder.Append(@"ExpenseDate = ");
		builder.Append(ExpenseDate.ToString());
		builder.Append(@", ");

		builder.Append(@"Amount = ");
		// Amount uses decimal's own formatting, so 1.0 and 1.00 print differently even though
		// Equals treats them as equal.
		builder.Append(Amount.ToString());
		builder.Append(@", ");

		builder.Append(@"Memo = ");
		// The Object overload appends nothing for a null memo.
		builder.Append((Object?)Memo);
		builder.Append(@", ");

		builder.Append(@"PayeeMemo = ");
		builder.Append((Object?)PayeeMemo);
		builder.Append(@", ");

		builder.Append(@"VoidFlag = ");
		builder.Append(VoidFlag.ToString());
		builder.Append(@", ");

		builder.Append(@"DueDate = ");
		builder.Append(DueDate.ToString());
		builder.Append(@", ");

		builder.Append(@"Modified = ");
		builder.Append(Modified?.ToString());
		return true;
	}

	/// <summary>
	/// Begins with the base hash. For each of the twelve fields in declaration order, the running
	/// value is multiplied by -1521134295 and then that field's default-comparer hash is added. A
	/// null field adds 0.
	/// </summary>
	public override Int32 GetHashCode() => ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.LawsuitId)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.PayeePartyId)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.ExpenseTypeId)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.ClientId)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.AttorneyId)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.ExpenseDate)) * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(this.Amount)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Memo)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.PayeeMemo)) * -1521134295 + EqualityComparer<Boolean?>.Default.GetHashCode(this.VoidFlag)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.DueDate)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Modified));
	/// <summary>
	/// If both refer to the same object, the result is true at once. Otherwise the base comparison
	/// must pass before the twelve fields are compared in order, and the check stops at the first
	/// mismatch.
	/// </summary>
	public virtual Boolean Equals(ExpenseJson? other) => ((Object)this) == other || (base.Equals(((JsonRecord<Int64>?)other)) && EqualityComparer<Int64?>.Default.Equals(this.LawsuitId, other.LawsuitId) && EqualityComparer<Int64?>.Default.Equals(this.PayeePartyId, other.PayeePartyId) && EqualityComparer<Int64?>.Default.Equals(this.ExpenseTypeId, other.ExpenseTypeId) && EqualityComparer<Int64?>.Default.Equals(this.ClientId, other.ClientId) && EqualityComparer<Int64?>.Default.Equals(this.AttorneyId, other.AttorneyId) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.ExpenseDate, other.ExpenseDate) && EqualityComparer<Decimal?>.Default.Equals(this.Amount, other.Amount) && EqualityComparer<String?>.Default.Equals(this.Memo, other.Memo) && EqualityComparer<String?>.Default.Equals(this.PayeeMemo, other.PayeeMemo) && EqualityComparer<Boolean?>.Default.Equals(this.VoidFlag, other.VoidFlag) && EqualityComparer<DateTime?>.Default.Equals(this.DueDate, other.DueDate) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Modified, other.Modified));

	protected override Type EqualityContract { get => typeof(ExpenseJson); }
	/// <summary>
	/// Copy constructor behind with-expressions: the base copies its state, then every field
	/// declared here is assigned from the original.
	/// </summary>
	protected ExpenseJson(ExpenseJson original) : base(original)
	{
		this.LawsuitId = original.LawsuitId;
		this.PayeePartyId = original.PayeePartyId;
		this.ExpenseTypeId = original.ExpenseTypeId;
		this.ClientId = original.ClientId;
		this.AttorneyId = original.AttorneyId;
		this.ExpenseDate = original.ExpenseDate;
		this.Amount = original.Amount;
		this.Memo = original.Memo;
		this.PayeeMemo = original.PayeeMemo;
		this.VoidFlag = original.VoidFlag;
		this.DueDate = original.DueDate;
		this.Modified = original.Modified;
	}
}
