/*
 * Caches web address frames whose parent is a contact, indexed through the shared base.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class ContactWebAddress_Rows : ContactMember_Rows<WebAddressPacket>
{
	public ContactWebAddress_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
