/*
 * Binds PaymentAllocationJson and ApiClient to the PaymentAllocation entry of EndpointTables
 * through the base constructor.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class PaymentAllocationEndpoint : TableEndpointBase<PaymentAllocationJson, ApiClient>
{

	public PaymentAllocationEndpoint() : base(EndpointTables.PaymentAllocation)
	{
	}

}
