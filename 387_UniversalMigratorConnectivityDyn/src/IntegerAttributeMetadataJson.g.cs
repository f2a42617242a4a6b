namespace UniversalMigrator.Connectivity.DynamicsBase;

public record IntegerAttributeMetadataJson : AttributeMetadataJson
{
}
