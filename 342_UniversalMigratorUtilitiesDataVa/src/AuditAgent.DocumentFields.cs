/*
 * Audits DocumentFilePacket rows three ways, and each audit returns a bar-style
 * DataValidationCheck built by Bars. The extension audit counts rows per raw extension in the
 * database, then merges those counts in memory by normalized key. The folder and name audits each
 * run two count queries on the same query: one for all rows and one for rows with a blank value.
 * Each then reports the blank count beside Rest of the total and that count.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

using App.Text;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Utilities.DataValidation.Agents
{
    internal sealed partial class AuditAgent : Agent<Include_Any>
    {
        private async Task<DataValidationCheck> Documents_ExtensionsAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information("Auditing SQL server by extension");

            // Grouping and LongCount run in the database, so only one KeyCount per distinct raw
            // extension is loaded.
            var document = await All<DocumentFilePacket>(Context)
                .GroupBy(x => x.Final.File.Extension)
                .Select(x => new KeyCount
                {
                    Key = x.Key,
                    Count = x.LongCount()
                })
                .ToListAsync(Token)
                .DefaultAwait();

            // Regroups by Normalize with ordinal comparison and sums the counts, so raw keys
            // sharing a normalized key become one row: counts 3 and 5 become 8. A group whose
            // normalized key is empty gets an empty label; any other group is labelled with
            // DisplayName of its raw keys, in lower case.
            var keys = document
                .GroupBy(x => Normalize(x.Key), StringComparer.Ordinal)
                .Select(x => (x.Key.Length == 0 ? string.Empty : DisplayName(x.Select(y => y.Key), string.Empty).ToLowerInvariant(), x.Sum(y => y.Count)))
                .OrderBy(x => x.Item1 == string.Empty ? 0 : 1)
                .ThenByDescending(x => x.Item2)
                .ThenBy(x => x.Item1, StringComparer.OrdinalIgnoreCase)
                .ToList();

            var result = Bars(MigrationDbContextTables.DocumentFilePacket, "Auditing SQL server by extension", "Sql", keys);

            return result;
        }

        private async Task<DataValidationCheck> Documents_NoFolderAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information("Auditing SQL server by folder");

            var Query = All<DocumentFilePacket>(Context);
            // Both counts come from the same query, so the two bars describe the same set of rows.
            var DocumentCount = await Query
                .LongCountAsync(Token)
                .DefaultAwait();

            var EmptyName = FolderNames.EmptyFolderName;

            // A folder counts as empty when its path is null, or when the trimmed path is blank or
            // equals the shared empty-folder name.
            var EmptyFolderCount = await Query
                .LongCountAsync(x => x.Final.Folder.RelativePath == null
                                  || x.Final.Folder.RelativePath.Trim() == EmptyName
                                  || x.Final.Folder.RelativePath.Trim() == string.Empty, Token)
                .DefaultAwait();

            var keys = new CountMetricList<(string, long)>(new (string, long)[]
            {
                (StringTable.GetString60(), EmptyFolderCount),
                (StringTable.GetString61(), Rest(DocumentCount, EmptyFolderCount))
            });

            var result = Bars(MigrationDbContextTables.DocumentFilePacket, "Auditing SQL server by folder", "Sql", keys);

            return result;
        }

        private async Task<DataValidationCheck> Documents_NoNameAsync(MigrationDbContext Context, CancellationToken Token)
        {
            AgentLogger.Information("Auditing SQL server by name");

            var Query = All<DocumentFilePacket>(Context);
            var DocumentCount = await Query
                .LongCountAsync(Token)
                .DefaultAwait();

            // A name counts as missing when it is null or blank after trimming; whitespace-only
            // names therefore fall here.
            var EmptyNameCount = await Query
                .LongCountAsync(x => x.Final.File.Name == null
                         || x.Final.File.Name.Trim() == string.Empty, Token)
                .DefaultAwait();

            var keys = new CountMetricList<(string, long)>(new (string, long)[]
            {
                (StringTable.GetString64(), EmptyNameCount),
                (StringTable.GetString65(), Rest(DocumentCount, EmptyNameCount))
            });

            var result = Bars(MigrationDbContextTables.DocumentFilePacket, "Auditing SQL server by name", "Sql", keys);

            return result;
        }
    }
}
