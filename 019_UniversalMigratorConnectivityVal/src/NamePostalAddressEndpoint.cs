/*
 * Lists one name's postal addresses from Names/{NameId}/PostalAddresses/, stamped with NameId.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class NamePostalAddressEndpoint
	: NameMemberEndpoint<PostalAddressJson,PostalAddressJson>
{
	protected override string ListUriFragment() =>
		"Names/"+NameId+"/PostalAddresses/";
}
