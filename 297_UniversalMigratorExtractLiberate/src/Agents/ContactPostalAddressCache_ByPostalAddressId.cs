/*
 * Indexes the cached contact postal addresses by each entry's postal address id.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactPostalAddressCache_ByPostalAddressId
	: AsyncLookup<long, ContactPostalAddress, ContactPostalAddress>.FromQuery<ContactPostalAddressCache>
{
	protected override long GetId(ContactPostalAddress Input)
		=> Input.PostalAddressId;
}
