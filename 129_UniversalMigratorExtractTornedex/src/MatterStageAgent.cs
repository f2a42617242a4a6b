/*
 * Extracts matter stages from the option set of a status field definition held in the matter
 * custom field cache. GetItemsAsync supplies that field's options, and ConvertItemAsync turns each
 * option into one stage packet when the matter stage include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;
internal class MatterStageAgent : Agent<OptionSetDefinitionJsonOption, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required MatterCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(OptionSetDefinitionJsonOption Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The stage id is the option's value written as text.
        string Id = $"{Input.Value}";

        if (Include_MatterStage.IsEnabled())
        {
            // A missing label or description becomes an empty string, not null.
            Frame<MatterStagePacket> Result = new()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Label?.UserLocalizedLabel?.Label ?? "",
                    Description = Input.Description?.UserLocalizedLabel?.Label ?? "",
                }
            };

            Result.Source.Content = Serialize(Input);
            Result.Source.View_Url = GetViewUrl(Input);
            yield return Result.Create();
        }
    }

    protected override IAsyncEnumerable<OptionSetDefinitionJsonOption> GetItemsAsync(CancellationToken Token)
    {
        // Only the first status field whose option set name matches the localized matter stage
        // name is used; any later match is ignored.
        StatusAttributeMetadataJson? MatterStage = CustomFieldDefinitions.Values.OfType<StatusAttributeMetadataJson>().Where(x => (x.OptionSet?.Name).AsText().Equals(Localized.MatterStage)).FirstOrDefault();
        return (MatterStage?.OptionSet).GetOptions().ToAsyncEnumerable();
    }
}
