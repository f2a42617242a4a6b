/*
 * Converts each related-contact record into a relationship frame between two contacts. The
 * from-contact is the parent, the to-contact is the child, and both are typed as contact packets.
 * Records come from the injected query, and each yields one frame when the include flag is on and
 * nothing otherwise. The raw record is serialized into the frame's source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedContactJson, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required ContactRelatedContactApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContactJson Input, QueryExtractorInputContext InputContext)
    {
        // A record with no Id takes the value of a.ba.vp() as its frame id.
        string FrameId = Input.Id
            ?? a.ba.vp();

        // A null Links or missing link id interpolates to an empty string, so parent and child ids
        // are never null.
        string ParentId = (
            $"{Input.Links?.FromContact}"
        );
        string ParentType = MigrationDbContextTables.ContactPacket;

        string ChildId = (
            $"{Input.Links?.ToContact}"
        );
        string ChildType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
        {
            // Role falls back to a.ba.vp() when Relationship is null. The created and updated
            // times are copied as they stand, with no fallback between them.
            var Entry = new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = FrameId,
                    Parent =
                    {
                        Type = ParentType, Id = ParentId
                    },
                    Child =
                    {
                        Type = ChildType, Id = ChildId,
                        Role = Input.Relationship ?? a.ba.vp()
                    },
                    Created = { At = Input.CreatedTimestamp },
                    Updated = { At = Input.ModifiedTimestamp }
                },
                Source = { Content = Serialize(Input) }
            }
            .Create();

            yield return Entry;
        }
    }

    protected override IAsyncEnumerable<ContactRelatedContactJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
