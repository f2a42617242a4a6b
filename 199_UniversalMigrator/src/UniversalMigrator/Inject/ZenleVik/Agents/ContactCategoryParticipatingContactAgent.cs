/*
 * Assigns person contacts to contact categories. For each participation frame, it checks that the
 * participant's stored kind is Person and maps the participant and category packet ids to the ids
 * already injected. It then updates that person with the category as its group. No new record is
 * created, so the result returned is the contact's id. The plan filter keeps only frames whose
 * participant type is a contact packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Json;
namespace UniversalMigrator.Inject.ZenleVik.Agents;
internal class ContactCategoryParticipatingContactAgent : Agent<ContactCategoryParticipatingEntityPacket, Include_ContactCategoryParticipatingContact, JsonBase<long>>
{
    public required Map_Id_To_Result<ContactPacket, long> ContactResults { protected get; init; }
    public required Map_Id_To_Type<ContactPacket, ContactPacketKind> ContactTypes { protected get; init; }
    public required Map_Id_To_Result<ContactCategoryPacket, long> CategoryResults { protected get; init; }
    protected override async Task<JsonBase<long>> InjectItemAsync(Frame<ContactCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        var Result = default(JsonBase<long>);

        // A missing kind entry throws FrameExceptions.MissingContact, and any kind other than
        // Person throws with Person listed as the only allowed value.
        var ContactType = ContactTypes.Id_To_Value.GetOrThrow(Input.Final.Participant.Id, FrameExceptions.MissingContact);
        if (ContactType != ContactPacketKind.Person)
        {
            throw StorageAccess.InvalidEnumForType<Frame<ContactPacket>, ContactPacketKind>(ContactType, v => v.Final.Kind, [ContactPacketKind.Person]);
        }

        var ContactId = StorageAccess.GetOrThrow(
            Input, 
            ContactResults,
            v => v.Final.Participant.Id);

        var CategoryId = StorageAccess.GetOrThrow(
            Input, 
            CategoryResults, 
            v => v.Final.ContactCategory.Id);
        
        // The update sets only People_Group, to the injected category id.
        var Request = new ContactCommand()
        {
            People_Group = new IdCommand()
            {
                Id = CategoryId
            }
        };
        await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Person.UpdateAsync(ContactId, Request));

        // Result is still null at this point, so the result is always the updated contact's id.
        Result ??= new()
        {
            Id = ContactId
        };
        return Result;
    }
    protected override IQueryable<Frame<ContactCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ContactCategoryParticipatingEntityPacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
    }
}
