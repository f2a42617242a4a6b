/*
 * Maps a code to ExpenseActivityType ignoring case: "HC" and "SC" map, while anything else,
 * including null, gives Unknown.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal static class ExpenseActivityTypes
	{
		public static ExpenseActivityType Parse(string? Input) => Input?.ToUpperInvariant() switch
		{
			"HC" => ExpenseActivityType.HardCost,
			"SC" => ExpenseActivityType.SoftCost,
			_ => ExpenseActivityType.Unknown,
		};
	}
}
