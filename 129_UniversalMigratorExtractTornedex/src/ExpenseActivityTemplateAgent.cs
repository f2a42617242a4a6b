/*
 * Turns each expense activity template record from the query into at most one expense activity
 * template packet. The packet carries the record's id and subject, the serialized record and its
 * view URL. ConvertItemAsync runs once per input item and yields nothing when
 * Include_ExpenseActivityTemplate is not enabled.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class ExpenseActivityTemplateAgent : QueryAgent<ExpenseActivityTemplateJson, Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ExpenseActivityTemplateJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient
    )
    {
        // A missing id falls back to Defaults.String, so the packet's id is set even when the
        // record has none.
        var ExpenseActivityTemplate_Id = Input.Id ?? Defaults.String;

        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            Frame<ExpenseActivityTemplatePacket> NewExpenseActivityTemplatePacket = new Frame<ExpenseActivityTemplatePacket>()
            {
                Original =
                {
                    Id = ExpenseActivityTemplate_Id,
                    Subject = Input.Subject ?? Defaults.String,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input);

            yield return NewExpenseActivityTemplatePacket.CreateIfValid();
        }
    }
}
