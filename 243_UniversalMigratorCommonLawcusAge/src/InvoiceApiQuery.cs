/*
 * Query type for invoice records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class InvoiceApiQuery : 
	ApiQuery<InvoiceJson>
{
}
