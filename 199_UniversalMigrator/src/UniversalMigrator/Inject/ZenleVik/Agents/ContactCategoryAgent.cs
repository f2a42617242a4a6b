/*
 * Injects contact categories one at a time. It looks for an existing category whose name equals
 * the packet's computed subject, and only when none matches does it upsert a new category with
 * metadata attached. HTTP calls are wrapped by Concurrent_Http_Requests.InvokeAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Json;
namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class ContactCategoryAgent : Agent<ContactCategoryPacket, Include_ContactCategory, JsonBase<long>>
{
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
    protected override int Maximum_Concurrent_Groups()
    {
        return AgentConcurrency.None;
    }
    // Include_ContactCategory
    protected override async Task<JsonBase<long>> InjectItemAsync(Frame<ContactCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        var Result = default(JsonBase<long>);
        var Subject = Input.Final.Subject_Computed();
        // Result is always null here, so the lookup of existing records always runs.
        if (Result is null) // Existing Record
        {
            // Fetches the full category list for each item and takes the first name that is
            // exactly equal to the subject.
            Result = (await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.ContactCategory.ListAsync().ToListAsync()))
                .Where(x => x.Name.AsText().Equals(Subject))
                .FirstOrDefault();
        }
        if (Result is null) // New Record
        {
            var Request = new ContactCategoryCommand()
            {
                Name = Subject
            }.WithMeta(Context.Logger, Input.Final, Users);

            // The upsert is keyed on Input.Result.Id, the result id already held on this frame.
            Result = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.ContactCategory.UpsertAsync(Input.Result.Id, Request));
        }

        return Result;
    }
}
