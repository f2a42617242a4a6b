/*
 * Emits one matter-stage record per group of legacy case-status rows, reading the groups from the
 * injected cache rather than from a query. Each group's key becomes the record id, and its first
 * row supplies the subject and description. Any later rows in a group are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

using Legacy = Legacy;

/// <summary>
/// Extracts <see cref="MatterStage_CaseStatusTypes"/> into <see cref="MatterStagePacket"/>.
/// </summary>
internal class MatterStageAgent_CaseStatusTypes(
    ) : Agent<IGrouping<string, Legacy.MatterStage_CaseStatusTypes>,
        Include_MatterStage>
{
    public required MatterStage_CaseStatusTypes_Cache Cache { protected get; init; }

    /// <summary>
    /// The items handed to ConvertItemAsync are the cache's ByIds groups, wrapped as an async
    /// sequence.
    /// </summary>
    protected override IAsyncEnumerable<IGrouping<string, Legacy.MatterStage_CaseStatusTypes>> GetItemsAsync(
        CancellationToken Token) =>
        Cache.ByIds.ToAsyncEnumerable();

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        IGrouping<string, Legacy.MatterStage_CaseStatusTypes> Input,
        QueryExtractorInputContext InputContext)
    {
        string id = Id_MatterStage_CaseStatusTypes(Input.Key);
        var participantEntityFrame = new Storage.Frame<MatterStagePacket>();
        participantEntityFrame.Original.Id = id;
        participantEntityFrame.Original.Subject = Input.First().Subject;
        participantEntityFrame.Original.Description = Input.First().Description;
        yield return participantEntityFrame.Create();
    }
}
