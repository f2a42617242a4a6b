/*
 * Sorts matter reference codes by how they pair with clients and returns the counts as a
 * validation check. The database counts each raw code and client pair, and those counts are merged
 * in memory after normalization. They are then split into blank, linked, duplicated and remaining
 * buckets and handed to Bars. A second query counts participant type and role pairs.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using App.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static Microsoft.EntityFrameworkCore.EntityFrameworkQueryableExtensions;

namespace UniversalMigrator.Utilities.DataValidation.Agents
{
    sealed partial class AuditAgent : Agent<Include_Any>
    {
        public async Task<DataValidationCheck> Matters_ReferenceCodesAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information(StringTable.GetString100());

            // Grouping runs in the database, so only one row for each distinct raw code and client
            // comes back.
            var List = await All<MatterPacket>(Context).
                GroupBy(x => new { Code = x.Final.ReferenceCode, Client = x.Final.ClientContact.Id }).
                Select(x => new CodeClientCount { Code = x.Key.Code, Client = x.Key.Client, Count = x.LongCount() }).
                ToListAsync(Token).DefaultAwait();

            // Rows whose raw values differ but normalize alike are merged here, and their counts
            // are summed.
            var Data = List.GroupBy(x => (Normalize(x.Code), Normalize(x.Client))).Select(x => new CodeClientCount
            {
                Code = x.Key.Item1,
                Client = x.Key.Item2,
                Count = x.Sum(y => y.Count)
            }).ToList();

            var Blanks = Data.Where(x => x.Code.Length == 0).Sum(x => x.Count);
            long Linked = 0;
            long Duplicated = 0;

            foreach (var Group in Data.Where(x => x.Code.Length > 0).GroupBy(x => x.Code, StringComparer.Ordinal))
            {
                var GroupTotal = Group.Sum(x => x.Count);
                // Only a code and client pairing seen more than once counts as linked. For
                // example, code A with client X three times and no client once gives a total of 4,
                // linked 3 and a remainder of 1, which counts as duplicated because the total is
                // over 1.
                var GroupLinked = Group.Where(x => x.Client.Length > 0 && x.Count > 1).Sum(x => x.Count);

                Linked += GroupLinked;

                var Remainder = GroupTotal - GroupLinked;

                // A code used only once is neither linked nor duplicated, so it stays in the last
                // bucket.
                if (GroupTotal > 1)
                {
                    Duplicated += Remainder;
                }
            }

            var Total = Data.Sum(x => x.Count);

            // The last bucket is what Rest derives from the total and the three counted buckets.
            return Bars(MigrationDbContextTables.MatterPacket, StringTable.GetString100(), StringTable.GetString101(),
            [
                (StringTable.GetString102(), Blanks),
                (StringTable.GetString103(), Linked),
                (StringTable.GetString104(), Duplicated),
                (StringTable.GetString105(), Rest(Total, Blanks + Linked + Duplicated))
            ]);
        }

        /// <summary>
        /// Counts participant entries for each type and role pair, grouped in the database.
        /// </summary>
        async Task<List<RoleCount>> ParticipatingRolesAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information("Loading potential role assignments");

            return await All<MatterParticipatingEntityPacket>(Context).
                GroupBy(x => new { Type = x.Final.Participant.Type, Role = x.Final.Participant.Role }).
                Select(x => new RoleCount { Type = x.Key.Type, Role = x.Key.Role, Count = x.LongCount() }).
                ToListAsync(Token).DefaultAwait();
        }
    }
}
