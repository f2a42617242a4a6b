/*
 * Turns each queried rate-class record into one packet that carries its id, subject and
 * description. The full serialized input and a view URL are attached as source data. Nothing is
 * yielded unless the rate-class include flag is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.DynamicsBase;

namespace UniversalMigrator.Extract.Tornedex.Agents;

class RateClassAgent : QueryAgent<RateClassJson, Include_Any>
{
    required public Include_RateClass Include_RateClass { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Null id, subject and description all become empty strings, so the packet fields are
        // never null.
        var id = Input.Id ?? "";

        if (FlagOptions.IsEnabled(Include_RateClass, false))
        {
            var Output = new Frame<RateClassPacket>()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject ?? "",
                    Description = Input.Description ?? ""
                },
            };

            // The mapped fields are a subset, so the source content keeps the whole input record
            // beside them.
            Output.Source.Content = Serialize(Input);
            Output.Source.View_Url = GetViewUrl(Input);
                
            // The packet is built with Create and is not passed through a validity check.
            yield return Output.WithMeta(Input).Create();
        }
    }
}
