/*
 * Groups the participating contacts from DiaryParticipatingContactCache by their DiaryId, so that
 * one diary's contacts can be looked up together.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.PcLaw2014.Agents
{
    internal class DiaryParticipatingContactCache_ByDiaryId : AsyncLookup<long, Legacy.DiaryParticipatingContact>
    {
        public required DiaryParticipatingContactCache Cache { protected get; init; }

        protected override long GetId(Legacy.DiaryParticipatingContact Input) => Input.DiaryId;
        /// <summary>
        /// The injected cache is enumerated directly as the async source.
        /// </summary>
        protected override IAsyncEnumerable<Legacy.DiaryParticipatingContact> GetValuesAsync() => Cache;
    }
}
