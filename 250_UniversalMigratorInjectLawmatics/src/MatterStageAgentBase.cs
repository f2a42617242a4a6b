/*
 * Resolves a matter packet's subject to a stage status and, where possible, a sub-status id. When
 * the parent stage has a stored result, its status limits which answers are accepted. The subject
 * is first looked up among cached sub-statuses, then compared with the names of three top-level
 * statuses. A subject that still has no match raises an error instead of returning null.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal abstract class MatterStageAgentBase : Agent<MatterStagePacket, Include_MatterStage, MatterStageResult>
{
    public required MatterSubStatusApiCache_ByName StatusCache { protected get; init; }
    public required Map_Id_To_Result<MatterStagePacket, MatterStageResult> ParentResults { protected get; init; }
    protected override async Task<MatterStageResult> InjectItemAsync(Frame<MatterStagePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        MatterStageResult? ret = null;
        MatterJsonStatus? RequiredStatus=null;

        // The parent stage's result is found through the packet's parent id and sets the required
        // status; with no parent result, any status is accepted.
        var expected_result= this.StorageAccess.GetIfPresentOrThrow(Input, ParentResults, x=>x.Final.ParentMatterStage.Id);
        if (expected_result is not null)
            RequiredStatus=expected_result.MatterStage_Status;

        if (ret is null)
        {        
            // The sub-statuses cached under this subject name are the candidates.
            if (StatusCache.ByIds.TryGetValue(Input.Final.Subject) is var parent_substatuses && parent_substatuses != null)
            {
                var filtered = parent_substatuses.ToList();
                if (RequiredStatus.HasValue)
                {
                    filtered = filtered.Where(x => x.Attributes?.Status == RequiredStatus).ToList();
                }
                
                var last = filtered.FirstOrDefault();                
                // A match is used only when exactly one candidate remains, so two sub-statuses
                // with the same name and status fall through to the top-level name check.
                if (last != null && filtered.Count == 1)
                {                        
                    ret = MatterStageResult.Create(last.Attributes?.Status, last.Id);
                }                    
            }
        }
                
        if (ret is null)
        {
            (MatterJsonStatus Item1, string Item2)[] pairs = [(MatterJsonStatus.Billing, $"{MatterJsonStatus.Billing}"), (MatterJsonStatus.Collections, $"{MatterJsonStatus.Collections}"), (MatterJsonStatus.Open, $"{MatterJsonStatus.Open}")];

            // For example, subject "Open" with no parent result gives Open with a null id, but if
            // the parent requires Billing, only Billing is tried and "Open" reaches the throw.
            if (RequiredStatus.HasValue)
            {
                pairs = pairs.Where(x => x.Item1 == RequiredStatus).ToArray();
            }

            foreach (var pair in pairs)
            {
                if (pair.Item2.AsText().Equals(Input.Final.Subject))
                {
                    ret = MatterStageResult.Create(pair.Item1, null);
                    break;
                }
            }
        }
        
        if(ret == null)
        {
            throw new System.InvalidOperationException($"Get Stage Rule Can't Be found for \"{Input.Final.Subject}\"");
        }
        
        return ret;
    }
}
