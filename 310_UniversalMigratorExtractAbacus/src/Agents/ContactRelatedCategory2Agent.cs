/*
 * Plugs the Class2 contact property into the shared related-category base, which reads each
 * contact's Class2 value.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactRelatedCategory2Agent : ContactRelatedCategoryAgentBase
{
	public ContactRelatedCategory2Agent() : base(Legacy.Contact.Properties.Class2)
	{
	}

	protected override string? GetValue(Contact Input)
	{
		return Input.Class2;
	}
}
