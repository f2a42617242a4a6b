/*
 * Search request record whose only own member is its pagination setting.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public record SearchRequestJson : DisplayRecord
{
    public SearchPageJson pagination { get; init; }
}
