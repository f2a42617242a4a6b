/*
 * Turns each ContactCategory row into at most one ContactCategoryPacket, emitted only when
 * Include_ContactCategory is enabled. The packet keeps the row's id and reference code. Its
 * subject comes from the row's Subjects through the shared GetLanguageValue helper.
 */
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class ContactCategoryAgent : Agent<ContactCategory, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        ContactCategory Input,
        QueryExtractorInputContext InputContext
    )
    {
        // The packet id is just the source id as text, so the category stays keyed the same way as
        // its source row.
        var inputId = $"{Input.Id}";

        /*
         * Category
         */

        if (Include_ContactCategory.IsEnabled())
        {
            var language = GetLanguageValue(Input.Subjects);

            var category =
                new Frame<ContactCategoryPacket>
                {
                    Original =
                        new ContactCategoryPacket
                        {
                            Id = inputId,
                            ReferenceCode = Input.ReferenceCode,
                            Subject = language
                        }
                }.CreateIfValid();

            yield return category;
        }
    }
}
