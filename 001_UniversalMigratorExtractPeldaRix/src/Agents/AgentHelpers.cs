/*
 * Finds the company record behind a legal entity contact with no personal name, looking it up in
 * CompanyContacts.
 */
namespace UniversalMigrator.Extract.PeldaRix.Agents;

using UniversalMigrator.Extract.PeldaRix.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class AgentHelpers
{
	public static CompanyContact? GetLegalEntityCompany
	(
		this LegalEntityContact Input,
		CompanyContactCache CompanyContacts
	)
	{
		// Any first or last name marks a person, so no company is returned.
		if (Input.FirstName.IsNotBlank() ||
			Input.LastName.IsNotBlank())
		{
			return null;
		}

		var Z1 =
			Input.CompanyId;

		if (Z1.IsNull(out var Id))
		{
			return null;
		}

		var Output =
			CompanyContacts.ById.TryGetValue(Id, out var Z2)
			? Z2
			: null;

		return
			Output;
	}
}
