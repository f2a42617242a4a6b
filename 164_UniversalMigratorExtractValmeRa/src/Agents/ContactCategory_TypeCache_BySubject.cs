/*
 * Looks up the ContactCategory_Type records of ContactCategory_TypeCache by their Subject text,
 * which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCategory_TypeCache_BySubject : AsyncLookup<string, ContactCategory_Type, ContactCategory_Type>.FromQuery<ContactCategory_TypeCache>
{
	protected override string GetId(ContactCategory_Type Input) => Input.Subject;
}
