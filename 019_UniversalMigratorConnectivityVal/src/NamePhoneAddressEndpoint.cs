/*
 * Lists one name's phone addresses from Names/{NameId}/PhoneAddresses/, stamped with NameId.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class NamePhoneAddressEndpoint
	: NameMemberEndpoint<PhoneAddressJson,PhoneAddressJson>
{
	protected override string ListUriFragment() =>
		"Names/"+NameId+"/PhoneAddresses/";
}
