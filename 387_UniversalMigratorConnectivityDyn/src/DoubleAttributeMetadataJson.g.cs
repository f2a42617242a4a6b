namespace UniversalMigrator.Connectivity.DynamicsBase;

public record DoubleAttributeMetadataJson : AttributeMetadataJson
{
}
