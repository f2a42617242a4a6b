/*
 * Lists one name's email addresses from Names/{NameId}/EmailAddresses/, stamped with NameId.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class NameEmailAddressEndpoint
	: NameMemberEndpoint<EmailAddressJson,EmailAddressJson>
{
	protected override string ListUriFragment() =>
		"Names/"+NameId+"/EmailAddresses/";
}
