/*
 * Holds one project reference together with an optional immutable list of invoices.
 */
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.Tallerel
;
public record InvoiceGroupJson:JsonBase
{
	public IdReferenceJson<long,ProjectJson> Project
	{
		get;init;
	}
	public ImmutableArray<InvoiceJson>? Invoices {get;init;}
};
