namespace UniversalMigrator.Connectivity.DynamicsBase;

public record DateTimeAttributeMetadataJson : AttributeMetadataJson
{
    public DateTimeOffset? MinSupportedValue { get; init; }

    public DateTimeOffset? MaxSupportedValue { get; init; }
}
