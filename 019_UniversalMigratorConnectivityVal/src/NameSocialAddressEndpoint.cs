/*
 * Lists one name's social addresses from Names/{NameId}/SocialAddresses/, stamped with NameId.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class NameSocialAddressEndpoint
	: NameMemberEndpoint<SocialAddressJson,SocialAddressJson>
{
	protected override string ListUriFragment() =>
		"Names/"+NameId+"/SocialAddresses/";
}
