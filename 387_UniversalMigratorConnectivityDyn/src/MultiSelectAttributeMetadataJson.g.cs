namespace UniversalMigrator.Connectivity.DynamicsBase;

public record MultiSelectAttributeMetadataJson : EnumAttributeMetadataJson
{
}
