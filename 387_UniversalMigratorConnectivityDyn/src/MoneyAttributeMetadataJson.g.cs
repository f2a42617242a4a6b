namespace UniversalMigrator.Connectivity.DynamicsBase;

public record MoneyAttributeMetadataJson : AttributeMetadataJson
{
}
