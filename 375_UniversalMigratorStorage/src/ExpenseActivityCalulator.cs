/*
 * Settles an expense from nullable units, unit price and total: Caluclate returns a consistent
 * triple. A given total is always kept, and units and price are kept only when they fit it.
 */
namespace UniversalMigrator.Storage;

public record ExpenseActivityCalulator : DisplayRecord
{
	public decimal? Units { get; init; }
	public decimal? UnitPrice { get; init; }
	public decimal? Total { get; init; }

	public ExpenseActivityCalulation Caluclate()
	{
		decimal resultUnits;
		decimal resultUnitPrice;
		decimal resultTotal;
		if (Total is decimal total)
		{
			if (total == 0)
			{
				resultTotal = total;
				// With a zero total, units and price are both kept when either one is zero;
				// otherwise units drop to zero, so 3 at 5 with total 0 gives 0 at 5.
				if (Units is 0M || UnitPrice is 0M)
				{
					resultUnits = Units ?? 0;
					resultUnitPrice = UnitPrice ?? 0;
				}
				else
				{
					resultUnits = 0;
					resultUnitPrice = UnitPrice ?? 0;
				}
			}
			else
			{
				// A nonzero total starts as one unit at the whole total; with no usable units or
				// price, 120 gives 1 at 120.
				resultTotal = total;
				resultUnits = 1;
				resultUnitPrice = total;

				// Units given alone split the total, so total 120 with 4 units gives a price of
				// 30; a price given alone works the other way.
				if (Units is decimal units and not 0M && UnitPrice is null)
				{
					resultUnits = units;
					resultUnitPrice = resultTotal / resultUnits;
				}
				else if (Units is null && UnitPrice is decimal unitPrice and not 0)
				{
					resultUnitPrice = unitPrice;
					resultUnits = resultTotal / resultUnitPrice;
				}
				else if (Units is decimal _units && UnitPrice is decimal _unitPrice && _units * _unitPrice == resultTotal)
				{
					resultUnits = _units;
					resultUnitPrice = _unitPrice;
				}
			}
		}
		else if (Units is decimal units && UnitPrice is decimal unitPrice)
		{
			resultUnits = units;
			resultUnitPrice = unitPrice;
			resultTotal = units * unitPrice;
		}
		else
		{
			resultUnits = 0;
			resultUnitPrice = 0;
			resultTotal = 0;
		}
		return new()
		{
			Units = resultUnits,
			UnitPrice = resultUnitPrice,
			Total = resultTotal,
		};
	}

	#region Debugger Display ToString()
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("ExpenseActivityCalulator { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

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
