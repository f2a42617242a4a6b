/*
 * Turns each contact status record from the Clio Grow query into a contact category packet frame,
 * with the record's name as its subject and its serialized form as the source content. The base
 * agent pulls records through GetItemsAsync and passes each one to ConvertItemAsync.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Caching;

internal class ContactCategoryAgent
    : Agent<ContactStatusJson, Include_Any>
{
    /// <summary>
    /// This must be set when the agent is built, and its IsEnabled result decides whether this
    /// agent yields any packet at all.
    /// </summary>
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    public required ContactStatusApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactStatusJson Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        // When this switch is off, the iterator ends without yielding, so the status record
        // produces no output.
        if (Include_ContactCategory.IsEnabled())
        {
            yield return new Frame<ContactCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Name.Coalesce()
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }
            .Create();
        };
    }

    protected override IAsyncEnumerable<ContactStatusJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
