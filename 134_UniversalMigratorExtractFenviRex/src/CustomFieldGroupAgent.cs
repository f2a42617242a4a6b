/*
 * Maps each relationship-type record into a custom field category frame for contacts. Records come
 * from the injected cache and yield one frame each when the category include flag is on. The
 * parent type is always the contact packet table, and no parent id is set. Frames are built with
 * CreateIfValid, and no source content is serialized.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class CustomFieldGroupAgent : Agent<RelationshipTypeJson, Include_Any>
{
    public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }
    public required RelationshipTypeApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelationshipTypeJson Input, QueryExtractorInputContext InputContext)
    {
        // A null Id interpolates to an empty string.
        string CategoryId = (
            $"{Input.Id}"
        );

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldCategory))
        {
            string ParentType = MigrationDbContextTables.ContactPacket;

            // Subject falls back to a.ba.vp() when DisplayName is null.
            var Entry = new Frame<CustomFieldCategoryPacket>
            {
                Original =
                {
                    Id = CategoryId,
                    Subject = Input.DisplayName
                        ?? a.ba.vp(),
                    Parent =
                    {
                        Type = ParentType
                    }
                }
            }.CreateIfValid();

            // Whatever CreateIfValid returns is yielded unchanged.
            yield return Entry;
        }
    }

    protected override IAsyncEnumerable<RelationshipTypeJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
