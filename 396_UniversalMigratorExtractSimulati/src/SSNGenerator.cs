/*
 * Builds a number as three, two and four zero-padded digits joined by hyphens, with the area value
 * passed through Area.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class SSNGenerator {
    #region Methods

    public static string Generate (Dice dice) {
        int area   = Area(dice.Next(898)),
            group  = dice.Next(1, 100),
            serial = dice.Next(1, 10000);
        return $"{area:000}-{group:00}-{serial:0000}";
    }

    /// <summary>
    /// Adds one below 665 and two from 665 on: 0 gives 1, 664 gives 665, and 665 gives 667.
    /// </summary>
    private static int Area (int index) {
        //---------------------------------------------------------------------
        //  Skip 666
        //---------------------------------------------------------------------
        return index >= 665 ? index + 2 : index + 1;
    }

    #endregion
}
