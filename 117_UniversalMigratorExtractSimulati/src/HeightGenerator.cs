/*
 * Samples a whole-number height from a normal curve chosen by gender, then clamps it to 54–84; any
 * other Gender value throws.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class HeightGenerator
{
	public static int Generate(Dice dice, Gender gender)
	{
		var (center, spread) = gender switch
		{
			Gender.Female => (63.7, 2.7),
			Gender.Male => (69.1, 2.9),
			_ => throw new SwitchExpressionException(gender),
		};
		return Measure(dice, center, spread, 54, 84);
	}

	private static int Measure(Dice dice, double center, double spread, int low, int high)
	{
		var u1 = dice.NextDouble();
		// Log(0) is negative infinity, which would make the sample infinite or undefined, so a
		// zero draw is nudged to the smallest positive double.
		if (u1 == 0) u1 = double.Epsilon;
		var u2 = dice.NextDouble();
		var normal = Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
		return Math.Clamp((int)Math.Round(center + spread * normal), low, high);
	}
}
