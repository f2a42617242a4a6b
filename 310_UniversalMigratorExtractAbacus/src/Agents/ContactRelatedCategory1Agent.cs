/*
 * Plugs the Class1 contact property into the shared related-category base, which reads each
 * contact's Class1 value.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactRelatedCategory1Agent : ContactRelatedCategoryAgentBase
{
	public ContactRelatedCategory1Agent() : base(Legacy.Contact.Properties.Class1)
	{
	}

	protected override string? GetValue(Contact Input)
	{
		return Input.Class1;
	}
}
