/*
 * Turns each cached binder node into a document folder frame, when folder output is enabled, using
 * its resolved folder path and a parent made of its binder and the matter table. The same cache
 * supplies the nodes and resolves their paths.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeDex.Agents;

internal class DocumentFolderAgent : Agent<BinderNodeJson, Include_Any>
{
    public required   Include_DocumentFolder       Include_DocumentFolder          { protected get; init; }
    public required BinderNodeApiCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(BinderNodeJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        var current  = GetBinderNodeId(Input.Id);
        if(Include_DocumentFolder.IsEnabled())
        {
            var binderId = GetBinderId(Input.BinderId);
            var matterId = MigrationDbContextTables.MatterPacket;

            var folder = new Frame<DocumentFolderPacket>
            {
                Original =
                {
                    Id              = current,
                    Folder          = {RelativePath = GetFolderPath(Input.Id, Cache)},
                    Parent          = PolymorphicIds.From(binderId, matterId),
                },
                Source = {Content = Serialize(Input)}
            };

            yield return folder.Create();
        }
    }

    protected override IAsyncEnumerable<BinderNodeJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
