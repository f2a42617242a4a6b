/*
 * Builds a two-digit prefix from a fixed list, then a separator string, then a seven-digit serial.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class EINGenerator
{
	private static readonly int[] Prefixes =
	[
		1, 2, 3, 4, 5, 6, 10, 11, 12, 13, 14, 15, 16, 20, 21, 22, 23, 24, 25, 26, 27, 30, 31, 32, 33,
		34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 50, 51, 52, 53, 54, 55, 56, 57,
		58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68, 71, 72, 73, 74, 75, 76, 77, 80, 81, 82, 83, 84,
		85, 86, 87, 88, 90, 91, 92, 93, 94, 95, 98, 99,
	];

	public static string Generate(Dice dice)
	{
		var prefix = dice.Pick(Prefixes);
		var serial = Serial(dice.Next(7999999));
		return $"{prefix:D2}{d.kh.asy()}{serial:D7}";
	}

	/// <summary>
	/// Serials skip a block: indices 0–5999998 map to 1–5999999, and indices from 5999999 upward
	/// jump by 2000001, so 5999999 becomes 8000000 and 7999998 becomes 9999999.
	/// </summary>
	private static int Serial(int index) => index < 5999999 ? index + 1 : index + 2000001;
}
