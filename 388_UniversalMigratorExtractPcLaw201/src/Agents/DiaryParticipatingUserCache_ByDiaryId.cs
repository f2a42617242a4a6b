/*
 * Groups the participating users from DiaryParticipatingUserCache by their DiaryId, so that one
 * diary's users can be looked up together.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.PcLaw2014.Agents
{
    internal class DiaryParticipatingUserCache_ByDiaryId : AsyncLookup<long, Legacy.DiaryParticipatingUser>
    {
        public required DiaryParticipatingUserCache Cache { protected get; init; }

        protected override long GetId(Legacy.DiaryParticipatingUser Input) => Input.DiaryId;
        /// <summary>
        /// The injected cache is enumerated directly as the async source.
        /// </summary>
        protected override IAsyncEnumerable<Legacy.DiaryParticipatingUser> GetValuesAsync() => Cache;
    }
}
