/*
 * Immutable result of the expense calculator: settled units, unit price and total, with a
 * hand-written record string form.
 */
namespace UniversalMigrator.Storage;

public record ExpenseActivityCalulation : DisplayRecord
{
	public decimal Units { get; init; }
	public decimal UnitPrice { get; init; }
	public decimal Total { get; init; }

	#region Debugger Display ToString()
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("ExpenseActivityCalulation { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the base members first, adding a comma only if the base wrote any. It always returns
	/// true, so ToString puts a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Units = ");
		builder.Append(Units.ToString());
		builder.Append(", UnitPrice = ");
		builder.Append(UnitPrice.ToString());
		builder.Append(", Total = ");
		builder.Append(Total.ToString());
		return true;
	}
	#endregion
}
