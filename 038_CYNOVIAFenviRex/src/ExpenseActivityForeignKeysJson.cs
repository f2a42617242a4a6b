/*
 * An immutable record of the Int64 foreign-key ids attached to an expense activity. It has value
 * equality, hashing and a ToString built over Action, EnteredByParticipant, Uom, TaxCode and
 * IncomeAccount, with the base ForeignKeysJson members handled first. The first three keys are
 * non-nullable and always hold a number. TaxCode and IncomeAccount may be null.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.FenviRex
{
	public record ExpenseActivityForeignKeysJson : ForeignKeysJson
	{
		/// <summary>
		/// Equality checks on records compare EqualityContract, so this record never equals another
		/// ForeignKeysJson subtype that has the same values.
		/// </summary>
		protected override Type EqualityContract => typeof(ExpenseActivityForeignKeysJson);
		
		public Int64 Action { get; init; }
		
		public Int64 EnteredByParticipant { get; init; }
		
		/// <summary>
		/// EQ $ (equals row in 'misc options' table with type = 'Unit Measure (UOM) for Expense Item Activity')
		/// </summary>
		public Int64 Uom { get; init; }
		
		public Int64? TaxCode { get; init; }
		
		public Int64? IncomeAccount { get; init; }
		
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("ExpenseActivityForeignKeysJson");
			stringBuilder.Append(" { ");
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// Appends base members first, then a ", " separator only if the base wrote something. A
		/// null TaxCode or IncomeAccount prints as an empty value, for example "TaxCode = ". The
		/// method always returns true, so ToString adds the space before "}".
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("Action = ");
			builder.Append(Action.ToString());
			builder.Append(", EnteredByParticipant = ");
			builder.Append(EnteredByParticipant.ToString());
			builder.Append(", Uom = ");
			builder.Append(Uom.ToString());
			builder.Append(", TaxCode = ");
			builder.Append(TaxCode.ToString());
			builder.Append(", IncomeAccount = ");
			builder.Append(IncomeAccount.ToString());
			return true;
		}
		
		/// <summary>
		/// Combines the base hash with the five keys, in the same order as Equals, using h = h *
		/// -1521134295 + hash(key), wrapping on overflow in an unchecked context. A null TaxCode
		/// hashes as 0.
		/// </summary>
		public override Int32 GetHashCode()
		{
			return ((((base.GetHashCode() * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(Action)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(EnteredByParticipant)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(Uom)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(TaxCode)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(IncomeAccount);
		}
		
		/// <summary>
		/// Returns true for the same instance. Otherwise the members of other are read only after
		/// base.Equals returns true, so a null other has to be rejected there. A null TaxCode
		/// equals only another null TaxCode, never 0.
		/// </summary>
		public virtual bool Equals(ExpenseActivityForeignKeysJson? other)
		{
			return (object)this == other || (base.Equals(other) && EqualityComparer<Int64>.Default.Equals(Action, other.Action) && EqualityComparer<Int64>.Default.Equals(EnteredByParticipant, other.EnteredByParticipant) && EqualityComparer<Int64>.Default.Equals(Uom, other.Uom) && EqualityComparer<Int64?>.Default.Equals(TaxCode, other.TaxCode) && EqualityComparer<Int64?>.Default.Equals(IncomeAccount, other.IncomeAccount));
		}
	}
}
