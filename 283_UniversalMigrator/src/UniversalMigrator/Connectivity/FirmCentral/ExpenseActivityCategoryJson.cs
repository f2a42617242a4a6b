/*
 * A record that adds no members to its activity-category base and passes printing, hashing and
 * equality straight to that base. Only the opening text in ToString is its own.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.FirmCentral;

public record ExpenseActivityCategoryJson : ActivityCategoryJson
{
	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(FC.getJsonBytes());
		builder.Append(FC.getString_Empty());
		// Whether a space is written depends on the base PrintMembers result.
		if (this.PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public virtual bool Equals(ExpenseActivityCategoryJson? other)
	{
		// The reference check lets the same instance return true without calling the base
		// comparison.
		if ((object)this != other)
		{
			return base.Equals(other);
		}

		return true;
	}

	protected ExpenseActivityCategoryJson(ExpenseActivityCategoryJson original) : base(original)
	{
	}

	public ExpenseActivityCategoryJson()
	{
	}
}
