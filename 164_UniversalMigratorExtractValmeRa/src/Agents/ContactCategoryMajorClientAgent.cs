/*
 * Turns each cached major-client contact category record into one contact category packet frame,
 * or none when the contact category include is off. The base agent pulls items through
 * GetItemsAsync, which returns the injected cache, and passes each item to ConvertItemAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
namespace UniversalMigrator.Extract.ValmeRa.Agents;
internal class ContactCategoryMajorClientAgent : Agent<ContactCategoryMajorClient,Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required ContactCategoryMajorClientCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ContactCategoryMajorClient Input, QueryExtractorInputContext InputContext)
    {
        await Task.CompletedTask;
        // The id is derived before the include check, so it is computed even when nothing is
        // yielded.
        var id = GetContactCategoryMajorClientId(Input.Id);
        if (Include_ContactCategory.IsEnabled())
        {
            // An active record maps to Active status, and any inactive one maps to Archived rather
            // than being skipped.
            var status = Input.IsActive
                ? Storage.PacketStatus.Active
                : Storage.PacketStatus.Archived;
            var frame = new Storage.Frame<Storage.ContactCategoryPacket>()
            {
                Original = new()
                {
                    Status=status,
                    Id= id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description
                }
            }.CreateIfValid();
            yield return frame;
        }
    }
    protected override IAsyncEnumerable<ContactCategoryMajorClient> GetItemsAsync(CancellationToken Token) => Cache;
}
