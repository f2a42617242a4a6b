/*
 * Formats one letter offset from 'A' and a seven-digit, zero-padded number.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class DriversLicenseNumberGenerator
{
	public static string Generate(Dice dice)
	{
		var letter = (char)('A' + dice.Next(26));
		return $"{letter}{dice.Next(10000000):D7}";
	}
}
