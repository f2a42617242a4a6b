/*
 * Turns each fee activity template record into at most one fee activity template packet. The
 * packet holds the record's id, subject, description and amount, plus the serialized record and
 * its view URL. Nothing is yielded when Include_FeeActivityTemplate is disabled.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class FeeActivityTemplateAgent : QueryAgent<FeeActivityTemplateJson, Include_Any>
{
    public required Include_FeeActivityTemplate Include_FeeActivityTemplate
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        FeeActivityTemplateJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient
    )
    {
        var FeeActivityTemplate_Id = Input.Id ?? Defaults.String;

        if (Include_FeeActivityTemplate.IsEnabled())
        {
            // Amount goes to the total override as is, with no fallback applied here, unlike the
            // Amount_Used/Amount/0 chain used for fee activities.
            Frame<FeeActivityTemplatePacket> NewFeeActivityTemplatePacket = new Frame<FeeActivityTemplatePacket>()
            {
                Original =
                {
                    Id = FeeActivityTemplate_Id,
                    Subject = Input.Subject ?? Defaults.String,
                    Description = Input.Description ?? Defaults.String,
                    Total =
                    {
                        Override = Input.Amount,
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input);

            yield return NewFeeActivityTemplatePacket.CreateIfValid();
        }
    }
}
