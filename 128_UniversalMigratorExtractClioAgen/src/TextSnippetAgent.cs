/*
 * Pages through the text snippets visible to each per-user API client and turns each one into up
 * to two packets, depending on which include options are enabled. The first is a snippet packet
 * with mapped fields, serialized source content and a view URL. The second links the snippet to
 * the user who owns that client. ConvertItemAsync passes each produced item through unchanged.
 */
using System.Runtime.CompilerServices;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

/// <summary>
/// Use of Iterators to enumerate items to process into a source format.
/// </summary>
internal class TextSnippetAgent : Agent<object, UniversalMigrator.Agents.Include_Any>
{
    /// <summary>
    /// Switch checked for every snippet to decide whether a snippet packet is emitted.
    /// </summary>
    public required Include_TextSnippet Include_TextSnippet { protected get; init; }

    /// <summary>
    /// Independent switch for the snippet-to-user assignment packet, so either packet kind can be
    /// produced without the other.
    /// </summary>
    public required Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        yield return Input;
    }    

    /// <summary>
    /// The EnumeratorCancellation attribute lets a token given through WithCancellation reach
    /// Token, which is then passed into the paged API enumeration.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        foreach (var (ApiClientOwner, ApiClient) in ApiClients.ByUser)
        {
            await foreach (var TextSnippet in ApiClient.TextSnippets.AdaptiveSearch.AsPages().EnumerateItemsAsync(Token).DefaultAwait())
            {
                if (Include_TextSnippet.IsEnabled())
                {
                    // Null Snippet or Phrase values become empty strings, and the owning user is
                    // recorded as creator.
                    var SourcePacket = new Frame<TextSnippetPacket>
                    {
                        Original =
                        {
                            Id = $"{TextSnippet.Id}",
                            ReferenceCode = TextSnippet.Snippet ?? "",
                            Description = TextSnippet.Phrase ?? "",
                            WholeWord = TextSnippet.Whole_Word,
                            Created = { By = PolymorphicIds.FromUser($"{ApiClientOwner.Id}") },
                        },
                        Source =
                        {
                            Content = Serialize(TextSnippet),
                            View_Url = GetViewUrl(TextSnippet),
                        }
                    };
                    yield return SourcePacket.WithMeta(TextSnippet).Create();
                }

                if (Include_TextSnippetAssignedToUser.IsEnabled())
                {
                    var SourcePacket = new Frame<TextSnippetAssignedToEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId($"{TextSnippet.Id}", $"{ApiClientOwner.Id}"),
                            TextSnippet = { Id = $"{TextSnippet.Id}" },
                            AssignedTo = PolymorphicIds.FromUser($"{ApiClientOwner.Id}"),
                            Created = { By = PolymorphicIds.FromUser($"{ApiClientOwner.Id}") }
                        }
                    };
                    yield return SourcePacket.WithMeta(TextSnippet).Create();
                }
            }
        }
    }
}
