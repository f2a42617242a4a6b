/*
 * Turns each cached custom project type record into one practice area packet, but only while the
 * practice area include option is enabled; otherwise the item yields nothing. GetItemsAsync hands
 * the cache to the base agent as its item source, and the base agent passes each record to
 * ConvertItemAsync, which fills the packet frame and yields it.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

#pragma warning disable CS9113 // Parameter is unread.

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class PracticeAreaAgent : Agent<CustomProjectTypeJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required CustomProjectTypeApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
                                                           CustomProjectTypeJson Input,
                                                           QueryExtractorInputContext InputContext,
                                                           AgentContext AgentContext)
    {
        if (Include_PracticeArea.IsEnabled())
        {
            Frame<PracticeAreaPacket> In = new();
            // Visibility decides status: a visible record becomes Active and a hidden one
            // Archived.
            In.Original.Status   = Input.IsVisible ? PacketStatus.Active : PacketStatus.Archived;
            // The source Id is formatted as text because the packet id is a string.
            In.Original.Id       = $"{Input.Id}";
            In.Original.DisplayOrder   = Input.Position;
            In.Original.ReferenceCode  = Input.Abbreviation.Coalesce() ;
            In.Original.Subject = Input.Name.Coalesce() ;
            In.Source.Content  = Serialize(Input);
            In.Source.View_Url = GetViewUrl(Input);
            yield return In.Create();
        }
    }

    protected override IAsyncEnumerable<CustomProjectTypeJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself is the async sequence, so no extra query happens here.
        return Cache;
    }
}
