/*
 * Reads health lien records from the injected HealthLienApiQuery, which serves as the agent's item
 * sequence, and converts each record into zero or one custom-object-instance frame.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CasePeer.Agents;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class HealthLienAgent : Agent<HealthLienJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required HealthLienApiQuery Cache { protected get; init; }

    /// <summary>
    /// A record missing its Id produces no output, and so does any record while the
    /// custom-object-instance include is disabled.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(HealthLienJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        if (Input.Id is not null && FlagOptions.IsEnabled(Include_CustomObjectInstance))
            yield return new Frame<CustomObjectInstancePacket>
            {
                Original = { Id = GetHealthLienId(Input.Id) },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            }.WithMeta(Input).Create();
    }

    /// <summary>
    /// The query object itself is returned as the item stream.
    /// </summary>
    protected override IAsyncEnumerable<HealthLienJson> GetItemsAsync(CancellationToken Token) => Cache;
}
