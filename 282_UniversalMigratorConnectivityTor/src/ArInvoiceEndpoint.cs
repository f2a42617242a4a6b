/*
 * Binds the EndpointTables.ArInvoice table to the ArInvoiceJson record type and the ApiClient
 * client type.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public class ArInvoiceEndpoint : DynamicsBase.TableEndpointBase<ArInvoiceJson, ApiClient>
{
	#region Constructors

	public ArInvoiceEndpoint()
	: base(EndpointTables.ArInvoice)
	{
	}

	#endregion
}
