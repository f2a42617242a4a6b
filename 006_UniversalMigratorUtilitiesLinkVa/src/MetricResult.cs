/*
 * Carries every link metric row produced by one agent run.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Utilities.LinkValidation.Agents;

public record MetricResult : DisplayRecord
{
    public required ImmutableArray<MetricItem> Metrics { get; init; }
}
