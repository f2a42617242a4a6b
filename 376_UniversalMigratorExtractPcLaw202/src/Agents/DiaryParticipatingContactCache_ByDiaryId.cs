/*
 * Groups diary participating contacts by the diary they belong to, so callers can fetch every
 * contact for one diary entry. GetValuesAsync hands back the injected contact cache itself as the
 * source sequence.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    /// <summary>
    /// Uses <see cref="DiaryParticipatingContactCache" /> as its source.
    /// </summary>
    internal class DiaryParticipatingContactCache_ByDiaryId : AsyncLookup<long, DiaryParticipatingContact>
    {
        [AgentOption]
        public required DiaryParticipatingContactCache Cache { protected get; init; }

        /// <summary>
        /// The key is the diary, not the row's own Id, so several rows can share one key.
        /// </summary>
        protected override long GetId(DiaryParticipatingContact Input)
        {
            return Input.DiaryId;
        }

        protected override IAsyncEnumerable<DiaryParticipatingContact> GetValuesAsync()
        {
            return Cache;
        }
    }
}
