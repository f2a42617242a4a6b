/*
 * Maps each legacy contact category row to a ContactCategoryPacket with its reference code and
 * subject, only when the category include flag is enabled.
 */
namespace UniversalMigrator.Extract.TelteFen.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

class ContactCategoryAgent: Agent<Legacy.ContactCategory, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.ContactCategory Input, QueryExtractorInputContext InputContext)
    {
        // The numeric id becomes its text form, so category 7 becomes "7", the same text
        // CompanyAgent builds from Category_Id.
        var Id = $"{Input.Id}";
        if (Include_ContactCategory.IsEnabled())
            yield return new Frame<ContactCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                }
            }.WithMeta(Input, TargetTimeZone).Create();
    }
}
