using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// The API limits
/// </summary>
public static class ApiLimits
{
    /// <summary>
    /// Gets the maximum batch query size
    /// </summary>
    public static int MaxPageSize { get; } = 2000;
}
