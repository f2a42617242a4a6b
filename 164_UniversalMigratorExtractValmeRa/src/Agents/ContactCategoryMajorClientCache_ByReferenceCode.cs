/*
 * Looks up the ContactCategoryMajorClient records of ContactCategoryMajorClientCache by their
 * ReferenceCode, which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCategoryMajorClientCache_ByReferenceCode : AsyncLookup<string, ContactCategoryMajorClient, ContactCategoryMajorClient>.FromQuery<ContactCategoryMajorClientCache>
{
	protected override string GetId(ContactCategoryMajorClient Input) => Input.ReferenceCode;
}
