/*
 * Turns each cached type record into a contact category packet frame with only its id and subject
 * set, yielding it only while the contact category include is enabled and reading items from the
 * injected cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
namespace UniversalMigrator.Extract.ValmeRa.Agents;
internal class ContactCategory_TypeAgent : Agent<ContactCategory_Type, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required ContactCategory_TypeCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ContactCategory_Type Input, QueryExtractorInputContext InputContext)
    {
        await Task.CompletedTask;
        var id = GetContactCategoryId_Type(Input.Id);
        if (Include_ContactCategory.IsEnabled())
        {
            // Unlike the major-client agent, this frame sets no status and calls Create rather
            // than CreateIfValid.
            var frame = new Storage.Frame<Storage.ContactCategoryPacket>()
            {
                Original = new()
                {
                    Id = id,
                    Subject = Input.Subject,
                }
            }.Create();
            yield return frame;
        }
    }
    protected override IAsyncEnumerable<ContactCategory_Type> GetItemsAsync(CancellationToken Token) => Cache;
}
