/*
 * Cost agreement state: whether one is required and its optional received date.
 */
namespace UniversalMigrator.Connectivity.Leap;

public record CostAgreementJson : DisplayRecord
{
    public bool Required { get; init; }

    public DateTimeOffset? ReceivedDate { get; init; }
}
