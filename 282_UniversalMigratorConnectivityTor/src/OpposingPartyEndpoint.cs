/*
 * Binds OpposingPartyJson and ApiClient to the OpposingParty entry of EndpointTables through the
 * base constructor.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class OpposingPartyEndpoint : TableEndpointBase<OpposingPartyJson, ApiClient>
{

	public OpposingPartyEndpoint() : base(EndpointTables.OpposingParty)
	{
	}

}
