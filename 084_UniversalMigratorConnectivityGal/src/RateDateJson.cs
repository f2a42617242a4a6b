/*
 * Record linking an interest rate id to its interest group id.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public partial record RateDateJson
{
    public required string InterestRateId { get; init; }

    public required string InterestGroupId { get; init; }
}
