/*
 * Caches email address frames whose parent is a contact, indexed through the shared base.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class ContactEmailAddress_Rows : ContactMember_Rows<EmailAddressPacket>
{
	public ContactEmailAddress_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
