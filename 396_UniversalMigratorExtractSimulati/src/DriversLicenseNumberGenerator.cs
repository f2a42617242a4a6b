namespace UniversalMigrator.Extract.Simulation.AI;

public static class DriversLicenseNumberGenerator
{
	/// <summary>
	/// The result is always one capital letter and seven digits, from A0000000 to Z9999999.
	/// </summary>
	public static String Generate(Dice dice)
	{
		// The first letter is random. The digits that follow are a serial number, padded
		// on the left with zeroes to seven digits.
		//
		Char letter = (Char)('A' + dice.Next(26));

		return $"{letter}{dice.Next(10_000_000):0000000}";
	}
}
