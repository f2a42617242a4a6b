/*
 * Builds an email-to-contact lookup from the contact item cache's SafeValues, matching addresses
 * case-insensitively under invariant culture. SelectMany yields one pair per address, so a contact
 * with several addresses appears under each.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class ContactListApiCache_ByEmail : AsyncLookup<string, ContactItemJson, (string Email, ContactItemJson Value)>
{
	public required ContactItemApiCache Cache
	{
		protected get;
		init;
	}

	protected override IEqualityComparer<string> GetIdsComparer()
	{
		return StringComparer.InvariantCultureIgnoreCase;
	}

	protected override IAsyncEnumerable<(string Email, ContactItemJson Value)> GetValuesAsync()
	{
		return Cache
			.SafeValues
			.SelectMany
			(
				x => x.Email.EmptyIfNull(),
				(x, y) => (y.Email_Address, x)
			)
			.ToAsyncEnumerable();
	}
}
