/*
 * Draws an integer from a bell curve whose center and spread depend on gender, using the
 * Box–Muller transform, then rounds it and clamps it to the range 80 through 450.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class WeightGenerator {
    public static int Generate (Dice dice, Gender gender) {
        var (center, spread) = gender switch {
            Gender.Female => (170.8, 45),
            Gender.Male   => (199.8, 48),
            _             => throw new SwitchExpressionException(gender)
        };
        return Measure(dice, center, spread, 80, 450);
    }

    private static int Measure (Dice dice, double center, double spread, int low, int high) {
        var        u1    = dice.NextDouble();
        // Log(0) is negative infinity; with Double.Epsilon, Log gives about -744.4, so the bell
        // value tops out near 38.6, and the clamp absorbs that.
        if (u1 == 0) {
            u1 = Double.Epsilon;
        }
        var        u2    = dice.NextDouble();
        var        bell  = Math.Sqrt(-2 * Math.Log(u1)) * Math.Cos(2 * Math.PI * u2);
        // For a bell value of 1, Female gives 170.8 + 45 = 215.8, which rounds to 216; for -1,
        // Male gives 199.8 - 48 = 151.8, which rounds to 152.
        return Math.Clamp((int)Math.Round(center + spread * bell), low, high);
    }
}
