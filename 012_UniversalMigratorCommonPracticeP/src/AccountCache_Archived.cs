/*
 * Collects the account ids referenced by records in ten other caches: invoices, payments, time,
 * expense and fee activities, email and phone communications, notes, calendar entries and tasks.
 * These ids are handed to the GetCache base as the full id list. The base dependency list is
 * reported only when the contact search option is enabled.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents
{
    /// <summary>
    /// Cache account immutable data.
    /// Always read all data from cache.
    /// </summary>
	public class AccountCache_Archived : GetCache<AccountJson, AccountCache_Active>
	{
        /// <summary>
        /// Each of these ten caches is used only in GetAllIds, which reads the Account_Ref id of
        /// every value it holds.
        /// </summary>
        public required InvoiceCache Cache01 { protected get; init; }

        public required PaymentCache Cache02 { protected get; init; }

        public required TimeActivityCache Cache03 { protected get; init; }

        public required ExpenseActivityCache Cache04 { protected get; init; }

        public required FeeActivityCache Cache05 { protected get; init; }

        public required EmailCommunicationCache Cache06 { protected get; init; }

        public required PhoneCommunicationCache Cache07 { protected get; init; }

        public required NoteCache Cache08 { protected get; init; }

        public required CalendarEntryCache Cache09 { protected get; init; }

        public required TaskEntryCache Cache10 { protected get; init; }

        /// <summary>
        /// Determine if we look to retrieve optional data with API search calls.
        /// </summary>
        public required Include_Contact_Via_Search ShouldSearch { protected get; init; }

        /// <summary>
        /// Dependencies are only needed when searching is enabled.
        /// </summary>
        public override IEnumerable<IAsyncInitializer> GetDependencies()
        {
            // Starts from the base dependency list. When searching is off, the list is replaced
            // with an empty one, so nothing is reported as needing initialization ahead of this
            // cache.
            var x = base.GetDependencies();
            if (!ShouldSearch.IsEnabled(false))
                x = [];
            return x;
        }

        protected override IEnumerable<string> GetAllIds()
        {
            // A HashSet holds each account id once, so an account referenced by three invoices and
            // one note still yields a single entry. A record with no Account_Ref gives a null id
            // at its Select.
            HashSet<string> x = [];
            x.Add(Cache01.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache02.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache03.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache04.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache05.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache06.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache07.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache08.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache09.Values.Select(x => x.Account_Ref?.Id));
            x.Add(Cache10.Values.Select(x => x.Account_Ref?.Id));

            return x;
        }
	}
}
