namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultInvoiceDefinition
	: DefaultObjectDefinition<DefaultInvoiceFieldSet>
{
}
