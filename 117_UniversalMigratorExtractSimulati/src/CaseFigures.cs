using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Money figures used in matters.
/// </summary>
public static class CaseFigures
{
    /// <summary>
    /// What someone takes home in a month. For a client it is their net worth spread over four
    /// years, rounded to the dollar and never less than 1,800. For anyone else it is 1,800 plus
    /// a number of hundreds fixed by their name.
    /// </summary>
    public static decimal MonthlyIncome(Person person)
    {
        // Net worth over 48 months, e.g. 240,000 gives 5,000; a net worth of 60,000 gives 1,250,
        // raised to 1,800.
        if (person is Client client) return Math.Max(1800m, Math.Round(client.NetWorth / 48, 0));

        var seed = person.FullName.Sum(c => (int)c);
        // Sum of character codes mod 50, so 1,800 to 6,700; a sum of 1,234 gives 34, so 5,200.
        return 1800m + seed % 50 * 100m;
    }

    /// <summary>
    /// Common insurance policy limits, in whole dollars.
    /// </summary>
    public static readonly decimal[] PolicyLimits = [25000m, 50000m, 100000m, 250000m];
}
