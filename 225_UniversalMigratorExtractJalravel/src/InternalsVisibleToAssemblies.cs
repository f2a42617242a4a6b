/*
 * Keeps two assembly names as constants so other code can share one spelling of each.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Jalravel;

internal static class InternalsVisibleToAssemblies
{
    public const string Tests = "UniversalMigrator.Extract.Jalravel(Tests).Custom";

    public const string PracticeEvolve = "UniversalMigrator.Extract.PracticeEvolve";
}
