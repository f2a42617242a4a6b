/*
 * Groups diary participating users by the diary they belong to, so callers can fetch every user
 * for one diary entry. GetValuesAsync hands back the injected user cache itself as the source
 * sequence.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Uses <see cref="DiaryParticipatingUserCache" /> as its source.
    /// </summary>
    internal class DiaryParticipatingUserCache_ByDiaryId : AsyncLookup<long, DiaryParticipatingUser>
    {
        [AgentOption]
        public required DiaryParticipatingUserCache Cache { protected get; init; }

        /// <summary>
        /// The key is the diary, not the row's own Id, so several rows can share one key.
        /// </summary>
        protected override long GetId(DiaryParticipatingUser Input)
        {
            return Input.DiaryId;
        }

        protected override IAsyncEnumerable<DiaryParticipatingUser> GetValuesAsync()
        {
            return Cache;
        }
    }
}
