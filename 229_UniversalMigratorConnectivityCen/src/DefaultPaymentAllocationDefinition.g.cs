namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPaymentAllocationDefinition
	: DefaultObjectDefinition<DefaultPaymentAllocationFieldSet>
{
}
