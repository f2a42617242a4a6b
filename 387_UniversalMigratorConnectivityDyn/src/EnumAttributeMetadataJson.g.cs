namespace UniversalMigrator.Connectivity.DynamicsBase;

public record EnumAttributeMetadataJson : AttributeMetadataJson
{
    public StandardOptionSetDefinitionJson OptionSet { get; init; }
}
