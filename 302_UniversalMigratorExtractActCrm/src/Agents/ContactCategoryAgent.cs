/*
 * Emits one contact category packet per distinct subject among picklist items in the contact
 * status picklists, using that subject string as both packet id and subject.
 */
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Extract.ActCrm.Agents;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Namespace.")]
class ContactCategoryAgent : Agent<string, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required PicklistItemCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        // Include_Any is this agent's own include type, so this separate flag gates output; while
        // it is not enabled, every input subject yields no packet.
        if (!FlagOptions.IsEnabled(Include_ContactCategory, false)) yield break;

        yield return new Frame<ContactCategoryPacket>
        {
            Original =
            {
                Id = Input,
                Subject = Input,
            },
        }
        .Create();
    }

    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Distinct collapses a subject repeated across matching picklists, so two items both
        // titled "Prospect" give one category; ToList snapshots the filtered set before it is
        // exposed as an async sequence.
        return Cache.SafeValues.Where(_ => Legacy.Picklists.ContactIdStatus.Contains(_.PicklistId))
            .Select(_ => _.Subject)
            .Distinct()
            .ToList()
            .ToAsyncEnumerable();
    }
}
