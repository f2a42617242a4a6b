/*
 * Declares one query or cache class per record type, each binding a generic base to that type
 * without adding members. ContactCsvCache_ByGroup regroups an existing contact cache by each
 * contact's Group string.
 */
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Common.Time59.Caching;

public class ContactNoteCsvQuery : ApiQuery<ContactNote>;

public class ExpenseActivityCsvQuery : ApiQuery<ExpenseActivity>;

public class ExpenseActivityTemplateCsvQuery : ApiQuery<ExpenseActivityTemplate>;

public class FeeActivityCsvQuery : ApiQuery<FeeActivity>;

public class InvoiceCsvQuery : ApiQuery<Invoice>;

public class MatterCsvQuery : ApiQuery<Matter>;

public class MatterNoteCsvQuery : ApiQuery<MatterNote>;

public class TextSnippetCsvQuery : ApiQuery<TextSnippet>;

public class TimeActivityCsvQuery : ApiQuery<TimeActivity>;

public class TimeActivityNoteCsvQuery : ApiQuery<TimeActivityNote>;

public class UserCsvQuery : ApiQuery<User>;

public class TimekeeperCsvCache : DictionaryApiCache<Timekeeper>;

public class ContactCsvCache : DictionaryApiCache<Contact>;

public class InvoiceItemCsvCache : DictionaryApiCache<InvoiceItem>;

public class PaymentCsvCache : DictionaryApiCache<Payment>;

public class PaymentAllocationCsvCache : DictionaryApiCache<PaymentAllocation>;

/// <summary>
/// This one is filled by running a MatterCsvQuery, not by going through DictionaryApiCache and its
/// default client.
/// </summary>
public class MatterCsvCache : AsyncDictionary<Int64, Matter, Matter>.FromQuery<MatterCsvQuery>;

public class ContactCsvCache_ByGroup : AsyncLookup<String, Contact>
{
	public required ContactCsvCache Cache { protected get; init; }

	/// <summary>
	/// Contacts with the same Group value are placed under the same lookup key.
	/// </summary>
	protected override String GetId(Contact Input) => Input.Group;

	protected override IAsyncEnumerable<Contact> GetValuesAsync()
	{
		// Reads the values the injected contact cache exposes instead of calling an API client
		// itself.
		return Cache.Values.ToAsyncEnumerable();
	}
}
