/*
 * Turns each cached pairing of a table with a custom field group into custom field category
 * packets. For each pair it walks the custom table entries, each an id with a category. It keeps
 * the entries whose category one of three include settings accepts as a parent and whose id equals
 * the pair's table id. It then yields one packet per kept entry, carrying the group's name and
 * timestamps and the category as the parent type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class CustomFieldGroupAgent : Agent<
    (
        Table Table,
        CustomFieldGroup CustomFieldGroup
    ),
    Include_Any>
{
    public required Include_ContactCustomFieldCategory
        Include_ContactCustomFieldCategory { protected get; init; }
    public required Include_MatterCustomFieldCategory
        Include_MatterCustomFieldCategory { protected get; init; }
    public required Include_DocumentFileCustomFieldCategory
        Include_DocumentFileCustomFieldCategory { protected get; init; }

    public required CustomFieldGroupTableCache
        Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        (
            Table Table,
            CustomFieldGroup CustomFieldGroup
        ) Input,
        QueryExtractorInputContext InputContext)
    {
        (Table table, CustomFieldGroup customFieldGroup) = Input;

        using IEnumerator<(long id, string category)> customTableEnumerator =
            GetCustomTables().GetEnumerator();

        while (customTableEnumerator.MoveNext())
        {
            (long id, string category) = customTableEnumerator.Current;

            // A category passes when the contact, matter or document file include accepts it. An
            // entry rejected by all three yields nothing, even if its table matches.
            if (!(Include_ContactCustomFieldCategory.Includes_Parent(category)
                || Include_MatterCustomFieldCategory.Includes_Parent(category)
                || Include_DocumentFileCustomFieldCategory.Includes_Parent(category)))
                continue;

            // Only entries for this pair's own table go on, so a pair whose table id appears in no
            // entry produces no packet at all.
            if (table.Id != id)
                continue;

            // The packet id comes from the group id and category through the same call the
            // participating definition agent uses for its category reference, which lets the two
            // records refer to each other.
            Frame<CustomFieldCategoryPacket> frame = new()
            {
                Original =
                {
                    Id = GetCustomFieldGroupId(customFieldGroup.Id, category),
                    Subject = customFieldGroup.Name,
                    Parent =
                    {
                        Type = category
                    },
                    Created =
                    {
                        At = customFieldGroup.Created_At_Utc
                    },
                    Updated =
                    {
                        At = customFieldGroup.Updated_At_Utc
                    }
                }
            };
            yield return frame.Create();
        }
    }

    /// <summary>
    /// Every cached pair is handed out as it is, and the token is not consulted here.
    /// </summary>
    protected override IAsyncEnumerable<(
        Table Table,
        CustomFieldGroup CustomFieldGroup
    )> GetItemsAsync(CancellationToken Token) =>
        Cache.Values.ToAsyncEnumerable();
}
