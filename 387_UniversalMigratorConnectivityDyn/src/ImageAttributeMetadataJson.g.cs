namespace UniversalMigrator.Connectivity.DynamicsBase;

public record ImageAttributeMetadataJson : AttributeMetadataJson
{
}
