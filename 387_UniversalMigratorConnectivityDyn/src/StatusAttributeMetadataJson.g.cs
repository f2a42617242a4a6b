namespace UniversalMigrator.Connectivity.DynamicsBase;

public record StatusAttributeMetadataJson : EnumAttributeMetadataJson
{
}
