/*
 * Base class for the extractor agents: each agent streams rows of its data type from the shared
 * legacy database into the query-extractor pipeline. It also supplies fixed label strings for
 * calendar memo, contact custom and note originator fields. It builds matter ids from a contact id
 * and a practice-area id, and maps user names to user ids through a cache.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ProTempus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus
{
    internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
    {
        /// <summary>
        /// Each label is a prefix joined with its number, so CalendarMemo_1 ends in "memo 1".
        /// </summary>
        protected static string CalendarMemo_1 { get; } = "Legacy Source 'Calendar Entry': memo " + "1";
        protected static string CalendarMemo_2 { get; } = "Legacy Source 'Calendar Entry': memo " + "2";
        protected static string CalendarMemo_3 { get; } = "Legacy Source 'Calendar Entry': memo " + "3";
        protected static string CalendarMemo_4 { get; } = "Legacy Source 'Calendar Entry': memo " + "4";
        protected static string ContactCustom_1 { get; } = "Legacy Source 'Contact': custom " + "1";
        protected static string ContactCustom_2 { get; } = "Legacy Source 'Contact': custom " + "2";
        protected static string ContactCustom_3 { get; } = "Legacy Source 'Contact': custom " + "3";
        protected static string ContactCustom_4 { get; } = "Legacy Source 'Contact': custom " + "4";
        protected static string Originator { get; } = "Legacy Source 'Note': originator ";

        public required LegacyDatabase LegacyDb { protected get; init; }

        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

        /// <summary>
        /// LegacyDb.ListAsync&lt;TData&gt; uses the lister registered for TData in
        /// LegacyDatabase.GetSources, so every concrete TData needs an entry there.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
            => this.LegacyDb.ListAsync<TData>(Token: Token);

        protected static string MatterId(string ContactId, string PracticeAreaId)
            => Frame.AggregateId(
                ContactId,
                PracticeAreaId);

        /// <summary>
        /// Returns the matched user's Id as text, or else the user name itself. For example, "jdoe"
        /// cached with Id 7 gives "7", and an unmatched "jdoe" gives "jdoe".
        /// </summary>
        protected static string GetUserIdByUserName(
            string UserName,
            UserCache_ByUserName Cache)
        {
            string cacheKey = UserName;
            // A null name falls back to "" when no user matches.
            if (cacheKey.IsNullOrEmpty())
            {
                cacheKey = "";
            }

            // If several cached users share the name, the first one wins.
            User? user = Cache.ByIds[UserName].FirstOrDefault();
            if (user != null)
            {
                cacheKey = $"{user.Id}";
            }

            return cacheKey;
        }
    }
}
