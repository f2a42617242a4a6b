/*
 * Samples a whole-number weight from a normal curve chosen by gender, clamped to 80–450; any other
 * Gender value throws.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class WeightGenerator
{
	public static int Generate(Dice dice, Gender gender)
	{
		var (center, spread) = gender switch
		{
			Gender.Female => (170.8, 45),
			Gender.Male => (199.8, 48),
			_ => throw new SwitchExpressionException(gender),
		};
		return Measure(dice, center, spread, 80, 450);
	}

	private static int Measure(Dice dice, double center, double spread, int low, int high)
	{
		var u1 = dice.NextDouble();
		if (u1 == 0) u1 = double.Epsilon;
		var u2 = dice.NextDouble();
		var normal = Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
		// This is the same Box–Muller step as HeightGenerator.Measure: a male draw with normal = 1
		// gives round(199.8 + 48) = 248.
		return Math.Clamp((int)Math.Round(center + spread * normal), low, high);
	}
}
