/*
 * Caches phone address frames whose parent is a contact, indexed through the shared base.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class ContactPhoneAddress_Rows : ContactMember_Rows<PhoneAddressPacket>
{
	public ContactPhoneAddress_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
