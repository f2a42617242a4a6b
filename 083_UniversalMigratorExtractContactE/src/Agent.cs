/*
 * Base for the ContactEase extractor agents. Each agent streams one legacy record type and uses
 * these static helpers to turn legacy keys into output ids. Ids come from Frame.AggregateId or
 * Frame.PrefixId with a StringTable prefix. Cache-backed helpers fall back to the raw key as text
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using App;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ContactEase
{
	abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
	{
		public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
		public required LegacyDatabase LegacyDb { protected get; init; }
		public long DefaultFlag { get; }

#region Methods

		/// <summary>
		/// Records come from the source registered for TData in LegacyDatabase.GetSources.
		/// </summary>
		protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>			LegacyDb.ListAsync<TData>(Token);

		protected static string GetContactId(double? Id) => Frame.AggregateId(StringTable.LoadText002(), $"{Id}");
		/// <summary>
		/// Takes the first Contact the cache yields for the GUID and uses its numeric Id; with no
		/// match the GUID string is returned unchanged, unprefixed.
		/// </summary>
		protected static string GetContactId_ByGuidId(ContactCache_ByGuid Cache, string GuidId)
		{
			string OutId = GuidId;
			if(Cache.ByIds[GuidId].FirstOrDefault() is Contact Contact)
				OutId = GetContactId(Contact.Id);
			return OutId;
		}
		/// <summary>
		/// Tuple overload that unpacks the four parts and forwards them to the overload below.
		/// </summary>
		protected static string GetContactLinkId((LinkType LinkType, double ContactId1, double ContactId2, long LinkId) Id) => GetContactLinkId(Id.LinkType, Id.ContactId1, Id.ContactId2, Id.LinkId);
		protected static string GetContactLinkId(LinkType LinkType, double ContactId1, double ContactId2, long LinkId) =>
			Frame.AggregateId(StringTable.LoadText003(), $"{LinkType}", $"{ContactId1}", $"{ContactId2}", $"{LinkId}");

		protected static string GetSettingId(string Id) =>
			Frame.PrefixId(StringTable.LoadText004(), Id);

		protected static string GetMetaTableId(long? Id) =>
			Frame.PrefixId(StringTable.LoadText005(), Id);
		/// <summary>
		/// On a cache match the result is built from the cached row's Id; otherwise it is the bare
		/// number, for example Id 7 with no entry gives "7" with no prefix.
		/// </summary>
		protected static string GetMetaTableId(long Id, MetaGroup MetaType, MetaTableCache_ByType_ById Cache)
		{
			string OutId = $"{Id}";
			if(Cache.ByIds[(MetaType, Id)].FirstOrDefault() is MetaTable MetaValue)
				OutId = GetMetaTableId(MetaValue.Id);
			return OutId;
		}

		protected static string GetMetaValueId((double ContactId, long MetaTableId, SubField SubFieldId) Id) => GetMetaValueId(Id.ContactId, Id.MetaTableId, Id.SubFieldId);
		protected static string GetMetaValueId(double ContactId, long MetaTableId, SubField SubFieldId) =>
			Frame.AggregateId(StringTable.LoadText006(), $"{ContactId}", $"{MetaTableId}", $"{SubFieldId}");

		/// <summary>
		/// Index is zero-based, while the id suffix is one-based: Index 0 yields suffix "1". A null
		/// Index yields a fixed StringTable text instead of an id.
		/// </summary>
		protected static string GetCustomStringCustomFieldId(long? Index) => Index.HasValue ? Frame.AggregateId(StringTable.LoadText008(), StringTable.LoadText009(), $"{(Index.GetValueOrDefault() + 1)}") : StringTable.LoadText007();

		protected static string GetCustomLongCustomFieldId(long? Index) => Index.HasValue ? Frame.AggregateId(StringTable.LoadText008(), StringTable.LoadText010(), $"{(Index.GetValueOrDefault() + 1)}") : StringTable.LoadText007();

		protected static string GetTaskEntry_1Id(long Id) => Frame.PrefixId(StringTable.LoadText011(), Id);

		protected static string GetTaskEntry_2Id(string Id) => Frame.PrefixId(StringTable.LoadText012(), Id);
		/// <summary>
		/// Resolves the id through the cache under the TaskEntryCategory_1 group.
		/// </summary>
		protected static string GetTaskEntryCategoryId(long Id, MetaTableCache_ByType_ById Cache) => GetMetaTableId(Id, MetaGroup.TaskEntryCategory_1, Cache);
		/// <summary>
		/// Returns the matched row's Subject text rather than an id; unmatched keys come back as
		/// the number in text form.
		/// </summary>
		protected static string GetTaskEntryStage(long Id, MetaTableCache_ByType_ById Cache)
		{
			string OutId = $"{Id}";
			if(Cache.ByIds[(MetaGroup.TaskEntryStage, Id)].FirstOrDefault() is MetaTable MetaValue)
				OutId = MetaValue.Subject;
			return OutId;
		}

		/// <summary>
		/// Looks up by Id alone, with no group, and returns a fixed StringTable text when absent.
		/// </summary>
		protected static string GetMetaTableSubject(long Id, MetaTableCache Cache)
		{
			string OutId = StringTable.LoadText007();
			if(Cache.ById.GetValueOrDefault(Id) is MetaTable MetaValue)
				OutId = MetaValue.Subject;
			return OutId;
		}
		/// <summary>
		/// User ids pass through with no prefix or lookup.
		/// </summary>
		protected static string GetUserId(string Id) => Id;
#endregion
	}
}
