/*
 * Plugs the Class3 contact property into the shared related-category base, which reads each
 * contact's Class3 value.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactRelatedCategory3Agent : ContactRelatedCategoryAgentBase
{
	public ContactRelatedCategory3Agent() : base(Legacy.Contact.Properties.Class3)
	{
	}

	protected override string? GetValue(Contact Input)
	{
		return Input.Class3;
	}
}
