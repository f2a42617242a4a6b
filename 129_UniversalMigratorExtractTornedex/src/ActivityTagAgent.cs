/*
 * Turns one UTBMS code record from the query into a single activity-tag frame, carrying its id,
 * reference code, subject, serialized source and view URL. The frame is yielded only while the
 * activity-tag include switch reports enabled. Otherwise the input yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

using UniversalMigrator.Extract.DynamicsBase;

using UniversalMigrator.Storage;

using System.Threading.Tasks;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class ActivityTagAgent : QueryAgent<UtbmsCodeJson, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(UtbmsCodeJson Input,
        QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A missing source id falls back to UnknownId, so the frame still has an id to key on.
        string Id = Input.Id ?? UnknownId;
        if (this.Include_ActivityTag.IsEnabled())
            yield return new Frame<ActivityTagPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode ?? UnknownString,
                    Subject = Input.Subject ?? UnknownString
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = this.GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();

        // This gives the async iterator an await; it completes at once and adds no delay.
        await Task.CompletedTask;
    }
}
