/*
 * Turns each queried time-activity-template record into a single template packet holding its id,
 * subject and description. The serialized input and a view URL are attached as source data.
 * Nothing is yielded when the template include flag is off.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.DynamicsBase;

namespace UniversalMigrator.Extract.Tornedex.Agents;

class TimeActivityTemplateAgent : QueryAgent<TimeActivityTemplateJson, Include_Any>
{
    required public Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityTemplateJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Null id, subject and description are replaced by empty strings.
        var id = Input.Id ?? "";

        if (FlagOptions.IsEnabled(Include_TimeActivityTemplate, false))
        {
            var Output = new Frame<TimeActivityTemplatePacket>()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject ?? "",
                    Description = Input.Description ?? "",
                },
            };

            Output.Source.Content = Serialize(Input);
            Output.Source.View_Url = GetViewUrl(Input);
                
            // Unlike the rate-class agent, this packet is built with CreateIfValid rather than
            // Create.
            yield return Output.WithMeta(Input).CreateIfValid();
        }
    }
}
