namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPaymentDefinition
	: DefaultObjectDefinition<DefaultPaymentFieldSet>
{
}
