/*
 * Contact agent over the person cache that labels every item it reads as a person, whatever its
 * content.
 */
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class ContactAgent_Person
	: ContactAgent<
		PersonItemApiCache
	>
{
	protected override ContactPacketKind GetContactType(ContactItemJson Input)
		=> ContactPacketKind.Person;
}
