/*
 * Turns cached calendar entry category records into packets: GetItemsAsync streams the cache's
 * SafeValues, and ConvertItemAsync yields one packet per record while the category include is
 * enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Extensions;
using System.Threading;

#nullable disable

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class CalendarEntryCategoryAgent: Agent<CalendarEntryCategoryJson, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required CalendarEntryCategoryApiCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategoryJson Input,
                                                                       AgentContext InputContext)
    {
        // Cat_Id is formatted as text through interpolation so it can serve as the packet Id.
        string id = $"{Input.Cat_Id}";
        // When this include is disabled the iterator yields nothing, so the record produces no
        // output.
        if(Include_CalendarEntryCategory.IsEnabled())
        {
            // Subject falls back to an empty string when Cat_Type is null, and Source keeps the
            // serialized record alongside its view URL.
            var Packet = new Frame<CalendarEntryCategoryPacket>() {
                Original = {
                    Id = id,
                    Subject = Input.Cat_Type ?? "",
                }
                , Source = {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
            yield return Packet;
        }
    }

    protected override IAsyncEnumerable<CalendarEntryCategoryJson> GetItemsAsync(CancellationToken Token) => Cache.SafeValues.ToAsyncEnumerable();

}
