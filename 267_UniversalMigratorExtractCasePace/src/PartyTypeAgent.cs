/*
 * Turns each party type record into a contact category packet whose subject is the type name, only
 * when the contact category flag is on.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.CasePacer.Agents;
internal class PartyTypeAgent : Agent<PartyTypeJson, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required Common.CasePacer.PartyTypeApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PartyTypeJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        // The destination id comes from the record id, so one category per party type.
        var DestinationId = AgentHelpers.GetPartyTypeId(Input.Id);
        // With the flag off, nothing is yielded for this record.
        if (FlagOptions.IsEnabled(Include_ContactCategory))
        {
            yield return new Frame<ContactCategoryPacket>()
            {
                Original = { Id = DestinationId, Subject = Input.PartyTypeName ?? Nil<string>.String },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            }.WithMeta(Input).Create();
        }
    }
    /// <summary>
    /// Items come straight from the query object; the token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<PartyTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
