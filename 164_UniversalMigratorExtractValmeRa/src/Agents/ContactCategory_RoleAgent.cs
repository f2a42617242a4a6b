/*
 * Turns each cached role record into a contact category packet frame carrying its id, reference
 * code and subject. Nothing is yielded when the contact category include is disabled, and items
 * come from the injected cache via GetItemsAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
namespace UniversalMigrator.Extract.ValmeRa.Agents;
internal class ContactCategory_RoleAgent : Agent<ContactCategory_Role, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required ContactCategory_RoleCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ContactCategory_Role Input, QueryExtractorInputContext InputContext)
    {
        // Gives the async iterator an await even though the body does no asynchronous work.
        await Task.CompletedTask;
        var id = GetContactCategoryId_Role(Input.Id);
        if (Include_ContactCategory.IsEnabled())
        {
            var frame = new Storage.Frame<Storage.ContactCategoryPacket>()
            {
                Original = new()
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,

                }
            }.Create();
            yield return frame;
        }
    }
    protected override IAsyncEnumerable<ContactCategory_Role> GetItemsAsync(CancellationToken Token) => Cache;
}
