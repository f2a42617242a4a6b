/*
 * Contact query body whose defaults start at the earliest allowed date and ask for the first page
 * at the largest page size.
 */
namespace UniversalMigrator.Connectivity.LeadDocket;

public record ContactRequestJson : DisplayRecord
{
    public DateTimeOffset Date { get; init; } = ApiLimits.MinDate;
    public Int32 Page { get; init; } = ApiLimits.MinPage;
    public Int32 PageSize { get; init; } = ApiLimits.MaxPageSize;
    public ContactRequestJsonSort? Sort { get; init; }
}
