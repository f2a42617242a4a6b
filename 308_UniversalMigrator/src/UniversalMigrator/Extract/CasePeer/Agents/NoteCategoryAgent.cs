/*
 * Turns each note category record from the Cache query into a note category frame, one for one.
 * GetItemsAsync hands the query over as the item stream, and ConvertItemAsync yields nothing while
 * the note category flag is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Common.CasePeer.Agents.Requests;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class NoteCategoryAgent : Agent<NoteCategoryJson, Include_Any>
{
    public required Include_NoteCategory Include_NoteCategory { protected get; init; }

    public required NoteCategoryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteCategoryJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string catagoryAgentId = GetNoteCategoryId(Input.Id);

        if (FlagOptions.IsEnabled(Include_NoteCategory))
        {
            // Subject falls back to an empty string when Attributes or Name is null, and Source
            // keeps the serialized record together with its view URL.
            yield return new Frame<NoteCategoryPacket>()
            {
                Original =
                {
                    Id = catagoryAgentId,
                    Subject = Input.Attributes?.Name /* NOT Null */ ?? "",
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }
            .WithMeta(Input)
            .Create();
        }
    }

    protected override IAsyncEnumerable<NoteCategoryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
