/*
 * Turns the phases of every cached project into matter-stage packets. Phases are gathered across
 * all projects, merged by phase Id so each Id appears once, and ordered by their sort order before
 * each one is converted to a single packet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class MatterStageAgent : Agent<ProjectPhaseJson, Include_MatterStage>
{
    public required ProjectApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectPhaseJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        Frame<MatterStagePacket> @in = new();
        @in.Original.Id = $"{Input.Id}";
        @in.Original.DisplayOrder = Input.SortOrder;
        // Unnamed phases fall back to the shared untitled label, so every packet has a subject.
        @in.Original.Subject = Input.Name ?? R.Untitled;
        @in.Source.Content = Serialize(Input);
        @in.Source.View_Url = GetViewUrl(Input);

        yield return @in.Create();
    }

    protected override IAsyncEnumerable<ProjectPhaseJson> GetItemsAsync(CancellationToken Token)
    {
        var oo =

            Cache.Values.
            SelectMany(x => x.Phases.EmptyIfNull(), (x, y) => new { x, y, }).
            GroupBy(x => x.y.Id, x => x.y).
            Select(G => new { G, V = G.First(), }).
            OrderBy(x => x.V.SortOrder);
        IEnumerable<ProjectPhaseJson>
            yy = oo.
            Select(x => x.V);
        List<ProjectPhaseJson>
            zz = yy.
            ToList();
        // The list is built here, so the cache is read once, when items are requested.
        return zz.ToAsyncEnumerable();
    }
}
