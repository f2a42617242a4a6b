/*
 * Extension methods that collect the folder jobs or file jobs of an import tree. Each node
 * contributes its own jobs, and then each child is visited recursively, so a tree of any depth
 * yields one sequence.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo;

public static class ImportTreeExtensions
{


    public static IEnumerable<Frame<DocumentFolderPacket>> FolderJobsRecursive(this ImportTree This)
    {
        var S = This.FolderJobs;
        var C = This.Children.SelectMany(x => x.FolderJobsRecursive(), (x, y) => y);

        return new[] { S, C }.SelectMany();
    }

    public static IEnumerable<Frame<DocumentFilePacket>> FileJobsRecursive(this ImportTree This)
    {
        var S = This.FileJobs;
        var C = This.Children.SelectMany(x => x.FileJobsRecursive(), (x, y) => y);

        return new[] { S, C }.SelectMany();
    }


}
