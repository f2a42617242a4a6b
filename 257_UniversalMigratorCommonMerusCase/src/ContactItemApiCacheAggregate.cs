/*
 * Gathers every contact reachable from several caches and fetches each one through the contact
 * item endpoint. Seed ids come from contact searches, person and company syncs, matter
 * participants, and matter applicant, invoice-attention and bill-to links. Each fetched contact
 * can name further contact and company ids, and the loop repeats on those until a pass finds
 * nothing new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class ContactItemApiCacheAggregate : DictionaryApiCache<Int64, ContactItemJson>
{
	public required ContactSearchApiCache Cache1 { protected get; init; }

	public required PersonSyncApiCache Cache2 { protected get; init; }

	public required CompanySyncApiCache Cache3 { protected get; init; }

	public required MatterParticipatingContactApiCache Cache4 { protected get; init; }

	public required MatterItemApiCache Cache5 { protected get; init; }

	protected override async IAsyncEnumerable<ContactItemJson> GetValuesAsync
	(
		ApiClient ApiClient
	)
	{
		// Holds every id ever queued across passes, so each id is fetched at most once even when
		// many links point to it.
		HashSet<Int64> Found = [];

		var ContactIds = new List<Int64?>();
		ContactIds.Add(Cache1.SafeValues.Select(x => x.Id).AsNullable<Int64>());
		ContactIds.Add(Cache2.SafeValues.Select(x => x.Id).AsNullable<Int64>());
		ContactIds.Add(Cache3.SafeValues.Select(x => x.Id).AsNullable<Int64>());
		ContactIds.Add(Cache4.SafeValues.Select(x => x.ContactId));
		ContactIds.Add(Cache5.SafeValues.Select(x => x.Applicant?.Contact?.Id));
		ContactIds.Add(Cache5.SafeValues.Select(x => x.CaseFile?.Invoice_Attn_Contact_Id));
		ContactIds.Add(Cache5.SafeValues.Select(x => x.CaseFile?.BillTo_Contact_Id));

		while (true)
		{
			// Nulls are dropped and Found.Add rejects repeats, so seeds 5, 3, 5, null yield 5 then
			// 3, ordered highest first.
			var Remaining = ContactIds.WhereIsNotNull().Where(Found.Add).Distinct().OrderDescending().ToList();
			// Cleared before fetching so the next pass sees only ids found in this pass.
			ContactIds = [];

			if (!Remaining.Any())
				break;

			await foreach (var Item in ApiCacheHelper.GetItemsAsync(Remaining, x => ApiClient.ContactItem.SafeGetAsync(x)).DefaultAwait())
			{
				yield return Item;

				// Each item is yielded before its links are read; ids already fetched get filtered
				// out next pass, which ends the loop.
				ContactIds.Add(Item.Contact?.Id);
				ContactIds.Add(Item.Company.EmptyIfNull().Select(x => x.Id).AsNullable<Int64>());
			}
		}
	}
}
