/*
 * Caches messenger address frames whose parent is a contact, indexed by contact through the shared
 * base.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class ContactMessengerAddresss_Rows : ContactMember_Rows<SocialAddressPacket>
{
	public ContactMessengerAddresss_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
