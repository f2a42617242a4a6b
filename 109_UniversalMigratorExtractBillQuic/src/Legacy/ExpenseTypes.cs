/*
 * Maps code 0 or 1 to its own ExpenseType; null and every other value give Unknown.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class ExpenseTypes
{
	public static ExpenseType Parse(long? Input) => Input switch
	{
		0 => ExpenseType.Unknown_0,
		1 => ExpenseType.Unknown_1,
		_ => ExpenseType.Unknown
	};
}
