namespace UniversalMigrator.Connectivity.DynamicsBase;

public record StateAttributeMetadataJson : EnumAttributeMetadataJson
{
}
