using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class HeightGenerator
{
	public static Int32 Generate(Dice dice, Gender gender)
	{
		// These are the means of adult height in the United States, in inches, and their
		// common spread.
		//
		(Double center, Double spread) = gender switch
		{
			Gender.Female => (63.7, 2.7),
			Gender.Male => (69.1, 2.9),
			var unknown => throw new SwitchExpressionException(unknown),
		};

		// The result is whole inches, held between 54 and 84.
		return Measure(dice, center, spread, low: 54, high: 84);
	}

	static Int32 Measure(Dice dice, Double center, Double spread, Int32 low, Int32 high)
	{
		Double u1 = dice.NextDouble();

		// Log(0) is negative infinity, which would give an infinite deviation, so zero is replaced
		// with the smallest positive double.
		if (u1 == 0.0)
		{
			u1 = Double.Epsilon;
		}

		Double u2 = dice.NextDouble();

		// The Box-Muller transform turns two uniformly random numbers into a normally
		// distributed one.
		//
		Double deviation = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);

		// The result is rounded before clamping. For example, a male with a deviation of 1.0 gives
		// 69.1 + 2.9 = 72.0, which is 72 inches.
		return Math.Clamp((Int32)Math.Round(center + spread * deviation), low, high);
	}
}
