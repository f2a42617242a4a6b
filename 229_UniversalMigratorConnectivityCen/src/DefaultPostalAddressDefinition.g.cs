namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPostalAddressDefinition
	: DefaultObjectDefinition<DefaultPostalAddressFieldSet>
{
}
