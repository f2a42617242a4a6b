/*
 * Builds two audit checks over migrated document data, each aggregating packet rows in the
 * database through All<T> and turning the results into labelled bar segments with Bars. The
 * category check pairs every document category with its file count via CategorySegments. The
 * duplicate-name check groups files by parent, folder, name and extension, then compares the total
 * file count with the number of distinct FileIdentity values.
 */
using App.Text;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;


namespace UniversalMigrator.Utilities.DataValidation.Agents;


internal sealed partial class AuditAgent : Agent<Include_Any>
{
    private async Task<DataValidationCheck> Documents_CategoriesAsync(MigrationDbContext Context, CancellationToken Token)
    {
        AgentLogger.Information("Document category");

        // Loads only Id and Subject for every category, so CategorySegments can match them against
        // the per-category counts below.
        List<CategoryRow> y = await All<DocumentCategoryPacket>(Context).Select(x => new CategoryRow
            {
                Id = x.Final.Id,
                Subject = x.Final.Subject
            }).ToListAsync(Token).DefaultAwait();

        // Counting happens in the database, one KeyCount per category Id, with LongCount keeping
        // totals as long.
        List<KeyCount> z = await All<DocumentFilePacket>(Context).GroupBy(x => x.Final.DocumentCategory!.Id).Select(x => new KeyCount
        {
            Key = x.Key,
            Count = x.LongCount()
        }).ToListAsync(Token).DefaultAwait();

        return Bars(MigrationDbContextTables.DocumentCategoryPacket, $"Document category", StringTable.GetString51(), CategorySegments(y, z));
    }

    private async Task<DataValidationCheck> Documents_DuplicateNamesAsync(MigrationDbContext Context, CancellationToken Token)
    {
        AgentLogger.Information("Document file");

        // Each resulting row is one distinct parent, folder, name and extension combination with
        // its file count.
        List<FileCount> x = await All<DocumentFilePacket>(Context).GroupBy(x => new
        {
            ParentType = x.Final.Parent!.Type,
            ParentId = x.Final.Parent.Id,
            Folder = x.Final.Folder.RelativePath,
            Name = x.Final.File.Name,
            Extension = x.Final.File.Extension
        }).Select(x => new FileCount
        {
            ParentType = x.Key.ParentType,
            ParentId = x.Key.ParentId,
            Folder = x.Key.Folder,
            Name = x.Key.Name,
            Extension = x.Key.Extension,
            Count = x.LongCount()
        }).ToListAsync(Token).DefaultAwait();

        // Relevant is the total number of files across all groups.
        long Relevant = x.Sum(x => x.Count);
        // Regroups the rows by FileIdentity and counts the distinct identities; e.g. counts 2, 1
        // and 3 give Unique 2 when 1 and 3 share an
        // identity.
        long Unique = x.GroupBy(x => FileIdentity(x)).LongCount();

        // Both figures go to Rest; with Relevant 6 and Unique 2, Rest receives 6 and 2.
        return Bars(MigrationDbContextTables.DocumentFilePacket, $"Document file", StringTable.GetString53(), new ValueTuple<string, long>[]
        {
            ("Unique", Unique),
            ("Rest", Rest(Relevant, Unique))
        });
    }
}
