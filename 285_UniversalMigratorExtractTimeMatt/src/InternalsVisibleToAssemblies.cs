/*
 * Holds a compile-time constant assembly name built from namespace segments.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.TimeMatters;

internal static class InternalsVisibleToAssemblies
{
    /// <summary>
    /// Each nameof yields only the last identifier, giving
    /// "UniversalMigrator.Extract.TimeMatters(Tests).Custom".
    /// </summary>
    public const string Tests = nameof(UniversalMigrator) + "." + nameof(UniversalMigrator.Extract) + "." + nameof(TimeMatters) + "(Tests).Custom";
}
