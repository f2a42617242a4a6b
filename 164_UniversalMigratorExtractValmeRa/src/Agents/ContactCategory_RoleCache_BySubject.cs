/*
 * Looks up the ContactCategory_Role records of ContactCategory_RoleCache by their Subject text,
 * which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCategory_RoleCache_BySubject : AsyncLookup<string, ContactCategory_Role, ContactCategory_Role>.FromQuery<ContactCategory_RoleCache>
{
	protected override string GetId(ContactCategory_Role Input) => Input.Subject;
}
