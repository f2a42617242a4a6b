/*
 * Groups the contact email addresses from ContactEmailAddressCache by their nullable PersonId, so
 * one person's addresses can be fetched together.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonEmailAddressCache : AsyncLookup<Guid?, ContactEmailAddress>
{
	public required ContactEmailAddressCache Cache { protected get; init; }

	protected override Guid? GetId(ContactEmailAddress Input)
	{
		return Input.PersonId;
	}

	protected override IAsyncEnumerable<ContactEmailAddress> GetValuesAsync()
	{
		return Cache;
	}
}
