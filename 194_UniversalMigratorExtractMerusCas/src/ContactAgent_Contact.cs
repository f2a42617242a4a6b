/*
 * Contact agent over the contact cache that decides, record by record, whether each contact is a
 * person or a company.
 */
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class ContactAgent_Contact
	: ContactAgent<
		ContactItemApiCache
	>
{
	protected override ContactPacketKind GetContactType(ContactItemJson Input)
	{
		// A non-blank first, middle or last name makes a person; no names, or a missing Contact
		// section, falls to company.
		if(
			(new string?[]
			{
				Input.Contact?.First_Name,
				Input.Contact?.Middle_Name,
				Input.Contact?.Last_Name,
			})
			.WhereIsNotBlank()
			.Any()
		)
		{
			return ContactPacketKind.Person;
		}
		else
		{
			return ContactPacketKind.Company;
		}
	}
}
