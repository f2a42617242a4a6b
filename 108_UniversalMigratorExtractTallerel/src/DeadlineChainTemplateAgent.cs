/*
 * Turns each cached deadline chain template into task entry category frames: one for the template
 * itself, then one per chain date type that names the template's category as its parent. Both
 * blocks check the same Include_TaskEntryCategory switch, so when it is off nothing is yielded for
 * any template.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class DeadlineChainTemplateAgent : Agent<DeadlineChainTemplateJson, Include_Any>
{
  public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(DeadlineChainTemplateJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
  {
    // Computed once so every child frame below can reference the template's category as its
    // parent.
    var deadline_chain_template_id = GetDeadlineChainTemplateId(Group.Id);

    if (Include_TaskEntryCategory.IsEnabled())
    {
      var sCategory = Group;
      var frame = new Frame<TaskEntryCategoryPacket>()
      {
        Original =
                {
                  Id = deadline_chain_template_id,
                  Subject = sCategory.Name ?? "",
                  Description = sCategory.Notes ?? ""
                },
        Source =
                {
                  Content = Serialize(sCategory),
                  View_Url = GetViewUrl(sCategory)
                }
      }.Create();
      yield return frame;
    }

    if (Include_TaskEntryCategory.IsEnabled())
    {
      // Children are yielded in the order ChainDateTypes holds them; SortOrder is only carried
      // along as DisplayOrder, not used to reorder them.
      foreach (var sChainDateType in Group.ChainDateTypes.EmptyIfNull())
      {
        var deadline_chain_template_date_id = GetDeadlineChainTemplateDateId(sChainDateType.Id);

        var frame = new Frame<TaskEntryCategoryPacket>()
        {
          Original =
                {
                  Id = deadline_chain_template_date_id,
                  DisplayOrder = sChainDateType.SortOrder,
                  Subject = sChainDateType.Name ?? "",
                  Description = sChainDateType.Notes ?? "",
                  ParentTaskEntryCategory =
                  {
                    Id = deadline_chain_template_id
                  }
                },
          Source =
                  {
                    Content = Serialize(sChainDateType),
                    View_Url = GetViewUrl(sChainDateType)
                  }
        }.Create();
        yield return frame;
      }
    }
  }

  protected override IAsyncEnumerable<DeadlineChainTemplateJson> GetItemsAsync(CancellationToken Token)
  {
    // The token is not used here; items come straight from the injected query.
    return Cache;
  }

  public required DeadlineChainTemplateApiQuery Cache { protected get; init; }
}
