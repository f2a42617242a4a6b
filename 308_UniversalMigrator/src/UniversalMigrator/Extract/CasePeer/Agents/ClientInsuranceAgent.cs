/*
 * Streams client insurance records from a query cache and turns each one into a custom object
 * instance frame. GetItemsAsync hands the cache straight to the base agent. ConvertItemAsync then
 * runs once per record and yields at most one frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
/// Agent to migrate client insurances.
/// </summary>
internal class ClientInsuranceAgent : Agent<ClientInsuranceJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance
    {
        protected get;

        init;
    }

    /// <summary>
    /// Cache to use.
    /// </summary>
    public required ClientInsuranceApiQuery Cache
    {
        protected get;

        init;
    }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ClientInsuranceJson Input,
        QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The frame's id comes from the record's own Id, so the same insurance record always maps
        // to the same frame id.
        string id = GetClientInsuranceId(Input.Id);

        // When this include is not enabled, the method yields nothing and the record produces no
        // output.
        if (Include_CustomObjectInstance.IsEnabled(false))
        {
            yield return new Frame<CustomObjectInstancePacket>
            {
                Original =
                {
                    Id = id
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<ClientInsuranceJson> GetItemsAsync(
        CancellationToken Token)
    {
        // No filtering or paging happens here. Every item the cache enumerates is passed on to
        // ConvertItemAsync.
        return Cache;
    }
}
