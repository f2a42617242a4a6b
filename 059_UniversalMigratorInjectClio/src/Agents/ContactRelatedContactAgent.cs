/*
 * Links a contact to its employer in Clio by updating the child contact with the parent's Clio id
 * as Company_Id and the child's role as Title. The Contacts map must resolve both ids. Only the
 * Employer kind is handled, and any other kind throws before any lookup. The contact returned by
 * the update is the item's result.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class ContactRelatedContactAgent : Agent<ContactRelatedEntityPacket,
                                                  ContactJson,
                                                  Include_ContactRelatedContact>
{
    public required Map_Id_To_Result<ContactPacket,long> Contacts { protected get; init; }

    protected override async Task<ContactJson?> InjectItemAsync( 
        Frame<ContactRelatedEntityPacket> Input , 
        ConcurrentInjectorAgent9Context Context 
    )
    {
        ContactJson? R = null;

        // The kind is compared as text against the Employer name.
        if ( !Input .Final .Parent .Kind .AsText() .Equals(ContactRelatedEntityPacketKind .Employer) )
        {
            throw new NotImplementedException($"Inability to handle contact related entity of kind \"{Input .Final .Parent .Kind}\"");
        }
        // The parent is the company; its Clio id becomes Company_Id.
        long Company_Id = StorageAccess .GetOrThrow
        (
            Input                          ,
            Contacts                       ,
            x => x .Final .Parent .Id      ,
            x => x .Final .Parent .Id
        );
        // The child contact is the one being updated.
        long Ref = StorageAccess .GetOrThrow
        (
            Input                          ,
            Contacts                       ,
            x => x .Final .Child .Id       ,
            x => x .Final .Child .Id
        );

        string? Role = Input .Final .Child .Role;

        ContactRequest req = new()
        {
            Company_Id = Company_Id , 
            Title      = Role
        };
        if ( ApiClients .BestOrAny([Input]) is not { } Api ) { throw new NoValidApiClientException(); }
        // R is still null here, so the request always runs. A null response leaves the result
        // null.
        R ??= await Api .WithoutCaching .Contacts .UpdateItem .WithId(Ref) .ByData(req)
                       .AsDataOrExceptionAsync() .DefaultAwait();
        return R;
    }

}
