/*
 * Joins area, group and serial, zero-padded to 3, 2 and 4 digits, with separators between them.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class SSNGenerator
{
	public static string Generate(Dice dice)
	{
		var area = Area(dice.Next(898));
		var group = dice.Next(1, 100);
		var serial = dice.Next(1, 10000);
		return $"{area:D3}{d.kh.asy()}{group:D2}{d.kh.asy()}{serial:D4}";
	}

	/// <summary>
	/// Area skips 666: index 664 gives 665, and index 665 gives 667.
	/// </summary>
	private static int Area(int index) => index < 665 ? index + 1 : index + 2;
}
