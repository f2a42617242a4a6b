/*
 * Declares one cache per legacy lexicon type; the concrete classes add nothing to their shared
 * base. That base groups lexicon rows by the item they describe and streams them in LexiconId
 * order. For a single item it returns the entry with the lowest LexiconId.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class BillingCodeLexiconCache : LexiconCache<BillingCodeLexicon>
	{
	}
	internal class CustomFieldPickItemLexiconCache : LexiconCache<CustomFieldPickItemLexicon>
	{
	}
	internal class CommunicationTypeLexiconCache : LexiconCache<CommunicationTypeLexicon>
	{
	}
	internal class CustomFieldDefinitionLexiconCache : LexiconCache<CustomFieldDefinitionLexicon>
	{
	}
	internal class DocumentGroupLexiconCache : LexiconCache<DocumentGroupLexicon>
	{
	}
	internal class EventCategoryLexiconCache : LexiconCache<EventCategoryLexicon>
	{
	}
	internal class MatterParticipatingContactRoleLexiconCache : LexiconCache<MatterParticipatingContactRoleLexicon>
	{
	}
	internal class PhoneLabelLexiconCache : LexiconCache<PhoneLabelLexicon>
	{
	}
	internal class PhoneTypeLexiconCache : LexiconCache<PhoneTypeLexicon>
	{
	}
	internal class PostalAddressLabelLexiconCache : LexiconCache<PostalAddressLabelLexicon>
	{
	}
	internal class PracticeAreaLexiconCache : LexiconCache<PracticeAreaLexicon>
	{
	}
	internal class UtbmsActivityLexiconCache : LexiconCache<UtbmsActivityLexicon>
	{
	}
	internal class WebAddressLabelLexiconCache : LexiconCache<WebAddressLabelLexicon>
	{
	}
	internal abstract class LexiconCache<TItem> : LegacyDatabaseLookup<LegacyDatabase,long, TItem>
		where TItem : IHasId<long>, IHasLexiconId
	{
		/// <summary>
		/// Takes the group for ItemId and picks the entry with the lowest LexiconId, so entries
		/// with LexiconId 3 and 1 yield the one with 1.
		/// </summary>
		public TItem? GetByItemId(long? ItemId)
		{
			return ByIds.TryGetValue(ItemId)
				.OrderBy(x => x.LexiconId)
				.FirstOrDefault();
		}

		protected override long GetId(TItem Input)
		{
			return GetParentId(Input);
		}

		/// <summary>
		/// Virtual so a subclass can group on another column; GetId defers to it.
		/// </summary>
		protected virtual long GetParentId(TItem Input)
		{
			return Input.ForItemId;
		}

		/// <summary>
		/// Rows are sorted by LexiconId before the lookup consumes them.
		/// </summary>
		protected override IAsyncEnumerable<TItem> GetValuesAsync()
		{
			return
				base.GetValuesAsync()
				.OrderBy(x => x.LexiconId);
		}
	}
}
