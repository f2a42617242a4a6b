/*
 * Binds the EndpointTables.BankAccount table to the BankAccountJson record type and the ApiClient
 * client type.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public class BankAccountEndpoint : DynamicsBase.TableEndpointBase<BankAccountJson, ApiClient>
{
	#region Constructors

	public BankAccountEndpoint()
	: base(EndpointTables.BankAccount)
	{
	}

	#endregion
}
