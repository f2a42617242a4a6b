/*
 * Collection response whose items are routing form summaries, adding nothing of its own.
 */
namespace UniversalMigrator.Connectivity.Calendly;

public record RoutingFormResultJson : CollectionResponseJson<RoutingFormSummaryJson>
{
}
