/*
 * Looks up ContactCache's contacts by ReferenceCode; contacts whose ReferenceCode is null share
 * the null key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ContactCache_ByReferenceCode : AsyncLookup<long?, Contact, Contact>.FromQuery<ContactCache>
{
	protected override long? GetId(Contact Input) => Input.ReferenceCode;
}
