namespace UniversalMigrator.Connectivity.DynamicsBase;

public record PicklistAttributeMetadataJson : EnumAttributeMetadataJson
{
}
