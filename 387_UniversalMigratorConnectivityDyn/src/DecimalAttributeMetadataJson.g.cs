namespace UniversalMigrator.Connectivity.DynamicsBase;

public record DecimalAttributeMetadataJson : AttributeMetadataJson
{
}
