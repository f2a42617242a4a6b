/*
 * Queries ValueAddressTypeJson entries from a fixed value-list path with PartyTypeId set to 1.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class ValueAddressTypeEndpoint : QueryEndpoint<ValueAddressTypeJson>
{
	protected override string GetDefaultPath() {
		return "ValueList/GetValueAddressLocation?PartyTypeId=1";
	}
}
