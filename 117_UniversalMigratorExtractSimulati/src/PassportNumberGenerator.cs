namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Builds one letter, from a set that leaves out I, O and Q, followed by dice.Next(1, 100000000)
/// padded to eight digits.
/// </summary>
public static class PassportNumberGenerator
{
	private static readonly char[] Letters =
	[
		'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'R', 'S', 'T', 'U', 'V',
		'W', 'X', 'Y', 'Z',
	];

	public static string Generate(Dice dice)
	{
		var letter = dice.Pick(Letters);
		var number = dice.Next(1, 100000000);
		return $"{letter}{number:D8}";
	}
}
