namespace UniversalMigrator.Connectivity.DynamicsBase;

public record EntityNameAttributeMetadataJson : EnumAttributeMetadataJson
{
}
