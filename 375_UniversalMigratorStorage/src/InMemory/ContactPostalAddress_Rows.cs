/*
 * Caches postal address frames whose parent is a contact, indexed through the shared base.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class ContactPostalAddress_Rows : ContactMember_Rows<PostalAddressPacket>
{
	public ContactPostalAddress_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
