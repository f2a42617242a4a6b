/*
 * Turns a legacy text snippet into a snippet packet and, if enabled, a link assigning it to a
 * user. The user is found from the snippet's user name, and both packets share the snippet id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class TextSnippetAgent : Agent<TextSnippet, Include_Any>
{
    public required Include_TextSnippet Include_TextSnippet { protected get; init; }
    public required Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TextSnippet Input, QueryExtractorInputContext InputContext)
    {
        var aggregateId = GetTextSnippedId(Input.Id);

        // The lookup runs once, before either gate, so it happens even when only the snippet
        // packet is enabled.
        string userId = GetUserIdByUsername(Input.User_Name);

        if (Include_TextSnippet.IsEnabled())
        {
            var TextSnippetPacket = new Frame<TextSnippetPacket>()
            {
                Original =
                {
                    Id = aggregateId,
                    ReferenceCode = Input.Code,
                    Description = Input.Description
                }
            }.Create();

            yield return TextSnippetPacket;
        }

        if (Include_TextSnippetAssignedToUser.IsEnabled())
        {
            string ownerId = userId;

            var TextSnippetAssignedToEntityPacket = new Frame<TextSnippetAssignedToEntityPacket>()
            {
                Original =
                {
                    Id = aggregateId,
                    TextSnippet =
                    {
                        Id = aggregateId
                    },
                    AssignedTo = PolymorphicIds.FromUser(ownerId)
                }
            }.CreateIfValid();

            yield return TextSnippetAssignedToEntityPacket;
        }
    }
}
