/*
 * Carries the statement ID for a statement report download.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public record StatementReportRequest : DisplayRecord
{
    public required string StatementId { get; init; }
}
