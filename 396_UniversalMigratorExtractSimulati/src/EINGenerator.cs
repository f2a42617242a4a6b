namespace UniversalMigrator.Extract.Simulation.AI;

public static class EINGenerator
{
	// The prefixes that are assigned.
	//
	static readonly Int32[] Prefixes =
	[
		 1,  2,  3,  4,  5,  6, 10, 11, 12, 13, 14, 15, 16,
		20, 21, 22, 23, 24, 25, 26, 27, 30, 31, 32, 33, 34,
		35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47,
		48, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61,
		62, 63, 64, 65, 66, 67, 68, 71, 72, 73, 74, 75, 76,
		77, 80, 81, 82, 83, 84, 85, 86, 87, 88, 90, 91, 92,
		93, 94, 95, 98, 99,
	];

	public static String Generate(Dice dice)
	{
		// Every prefix in the list is equally likely.
		Int32 prefix = dice.Pick(Prefixes);

		// The last seven digits run from 0000001 to 5999999 and then from 8000000 to
		// 9999999, so that the block between them is never used.
		//
		Int32 serial = Serial(dice.Next(7_999_999));

		return $"{prefix:00}-{serial:0000000}";
	}

	/// <summary>
	/// The index runs from 0 to 7,999,998. Indexes 0 to 5,999,998 map to 1 to 5,999,999. From
	/// 5,999,999 on, they map to 8,000,000 through 9,999,999.
	/// </summary>
	static Int32 Serial(Int32 index)
	{
		return index < 5_999_999 ? index + 1 : index + 2_000_001;
	}
}
