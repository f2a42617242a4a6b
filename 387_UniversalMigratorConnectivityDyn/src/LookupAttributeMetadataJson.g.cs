namespace UniversalMigrator.Connectivity.DynamicsBase;

public record LookupAttributeMetadataJson : AttributeMetadataJson
{
}
