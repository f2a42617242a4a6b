/*
 * Turns each expense type record from the injected query into at most one expense activity
 * template packet. GetItemsAsync hands the query object itself to the base agent as the item
 * stream, and ConvertItemAsync runs once per item, yielding a packet only while the expense
 * activity template include is enabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Shared;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Common.SalesForceBase;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class DeprecatedExpenseActivityTemplateAgent : Agent<ExpenseTypeJson, Include_Any>
{

    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
    public required ExpenseTypeApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ExpenseTypeJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient
    )
    {
        // A missing Id becomes the literal "BLANK", so every packet has a non-null Id;
        // ReferenceCode and Subject below take the Name with the same fallback.
        var id = Input.Id ?? "BLANK";

        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            var frame = new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input),
                    Id = id,
                    ReferenceCode = Input.Name ?? "BLANK",
                    Subject = Input.Name ?? "BLANK",
                }
            };
            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);
            yield return frame.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<ExpenseTypeJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
