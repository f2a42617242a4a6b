/*
 * Three binary search operators that differ only in the token each returns from GetOperator: "!=",
 * "contains" and "in".
 */
namespace UniversalMigrator.Connectivity.Google;

public record NotEqualToSearchOperator : BinarySearchOperator
{
	protected override string GetOperator()
	{
		return "!=";
	}
}

public record ContainsSearchOperator : BinarySearchOperator
{
	protected override string GetOperator()
	{
		return "contains";
	}
}

public record InSearchOperator : BinarySearchOperator
{
	protected override string GetOperator()
	{
		return "in";
	}
}
