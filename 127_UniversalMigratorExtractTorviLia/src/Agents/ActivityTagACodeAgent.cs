/*
 * Emits an activity tag packet for each custom option definition of the ACodes field, as long as
 * the activity tag include switch is enabled. GetItemsAsync supplies the items from the
 * CustomOptions cache, and ConvertItemAsync maps each one to a frame keyed by
 * GetActivityTagACodeId.
 */
namespace UniversalMigrator.Extract.TorviLia.Agents;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;


internal class ActivityTagACodeAgent
    : Agent<CustomOptionDefinition,Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }
    public required CustomOptionDefinitionCache CustomOptions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync( CustomOptionDefinition Input, QueryExtractorInputContext InputContext )
    {
        var CurrentActivityTagId = GetActivityTagACodeId(Input.Id);

        // With the switch off nothing is yielded, though the id is still computed.
        if ( Include_ActivityTag.IsEnabled() == true )
            {
            var CurrentFrame = new Frame<ActivityTagPacket>()
                {
                Original =
                    {
                    Id = CurrentActivityTagId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    }
                }.Create();

            yield return CurrentFrame;
            }
    }

    protected override IAsyncEnumerable<CustomOptionDefinition> GetItemsAsync( CancellationToken Token )
    {
        // Definitions of any other field are filtered out here, so they never reach
        // ConvertItemAsync.
        return CustomOptions.Values.Where(x => x.Field_Id == CustomOptionDefinitions.ACodes).ToAsyncEnumerable();
    }
}
