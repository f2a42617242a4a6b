/*
 * Turns each expert witness type record from the Cache query into a contact category frame, so
 * these types arrive downstream as contact categories. GetItemsAsync hands the query over as the
 * item stream, and ConvertItemAsync yields at most one frame per record.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Common.CasePeer.Agents.Requests;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class ExpertWitnessTypeAgent : Agent<ExpertWitnessTypeJson, Include_Any>
{
    /// <summary>
    /// ConvertItemAsync checks this flag, and while it is disabled no record yields a frame.
    /// </summary>
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    public required ExpertWitnessTypeApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpertWitnessTypeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string catagoryAgentId = GetExpertWitnessTypeId(Input.Id);

        if (FlagOptions.IsEnabled(Include_ContactCategory))
        {
            // Subject becomes an empty string when Attributes or Name is null, and Source keeps
            // the serialized record with its view URL.
            yield return new Frame<ContactCategoryPacket>()
            {
                Original =
                {
                    Id = catagoryAgentId,
                    Subject = Input.Attributes?.Name /* NOT Null */ ?? "",
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }
            .WithMeta(Input)
            .Create();
        }
    }

    protected override IAsyncEnumerable<ExpertWitnessTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
