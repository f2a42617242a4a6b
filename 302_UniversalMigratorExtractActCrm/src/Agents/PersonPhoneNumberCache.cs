/*
 * Groups the contact phone numbers from ContactPhoneNumberCache by their nullable PersonId, using
 * LegacyDatabaseLookup rather than AsyncLookup as its base.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonPhoneNumberCache : LegacyDatabaseLookup<LegacyDatabase, Guid?, ContactPhoneNumber>
{
	public required ContactPhoneNumberCache Cache { protected get; init; }

	protected override Guid? GetId(ContactPhoneNumber Input)
	{
		return Input.PersonId;
	}

	protected override IAsyncEnumerable<ContactPhoneNumber> GetValuesAsync()
	{
		return Cache;
	}
}
