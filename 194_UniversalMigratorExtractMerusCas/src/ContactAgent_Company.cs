/*
 * Contact agent over the company cache that labels every item it reads as a company, whatever the
 * record holds.
 */
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class ContactAgent_Company
	: ContactAgent<
		CompanyItemApiCache
	>
{
	protected override ContactPacketKind GetContactType(ContactItemJson Input)
		=> ContactPacketKind.Company;
}
