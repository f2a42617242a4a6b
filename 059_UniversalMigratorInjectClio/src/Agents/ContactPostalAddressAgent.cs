/*
 * Injects one postal address belonging to a contact into Clio by updating the parent contact with
 * a one-element address list. The parent's Clio id comes from the Contacts map, so that contact
 * must already have a recorded id. A blank stored result id produces an add request; otherwise the
 * stored id is parsed and sent as an update. The contact returned by the update is searched for
 * the address just written, and that address's id becomes the item's result.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System.Text.Json;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class ContactPostalAddressAgent : Agent<PostalAddressPacket,
                                                    string,
                                                    Include_ContactPostalAddress>
{
    /// <summary>
    /// Maps contact packet ids to Clio contact ids; here it resolves the parent contact of each
    /// address.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket,long> Contacts { protected get; init; }

    protected override IQueryable<Frame<PostalAddressPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<PostalAddressPacket>> DbSet
    )
    {
        // Keeps only addresses whose parent is a contact packet, on top of whatever the base
        // filter already removes.
        return base .ActionPlanBuilder_ApplyFilter(DbSet) 
                    .Where( x => x .Final .Parent .Type == MigrationDbContextTables.ContactPacket );
    }

    protected override async Task<string?> InjectItemAsync( 
        Frame<PostalAddressPacket> Input , 
        ConcurrentInjectorAgent9Context Context 
    )
    {
        string? R = null;

        // The parent id serves as both lookup key selectors, so a parent missing from Contacts
        // stops this item here.
        long Ref = StorageAccess .GetOrThrow
        (
            Input                          ,
            Contacts                       ,
            x => x .Final .Parent .Id      ,
            x => x .Final .Parent .Id
        );

        bool IsPrimary = Input .Final .IsPrimary;
        string Name;
        {
            // Any location other than Home, Work or Billing is sent as Other. The chosen name is
            // also the key used later to find the address in the response.
            Name = Input .Final .Location switch
            {
                AddressPacketLocation .Home    => PostalAddressJsonNames .Home    ,
                AddressPacketLocation .Work    => PostalAddressJsonNames .Work    ,
                AddressPacketLocation .Billing => PostalAddressJsonNames .Billing ,
                _                              => PostalAddressJsonNames .Other
            };            
        }

        // Blank street lines are dropped before joining. For example, Street1 "1 Main St", a null
        // Street2 and Street3 "Suite 4" contribute only two lines.
        string Street = new string?[] { Input .Final .Street1 , Input .Final .Street2 , Input .Final .Street3 , Input .Final .Street4 }
                        .WhereIsNotBlank() .JoinLine(1) !;
        string City   = Input .Final .City;
        string? State = Input .Final .Region;
        string PostC  = Input .Final .PostalCode;
        string? Cuntr = Input .Final .Country;

        PostalAddressRequest? AddressRequestBody = null;
        // A blank result id means no address id was recorded for this item, so a new address is
        // added.
        if ( Input .Result .Id .IsBlank() )
        {
            AddressRequestBody = new AddPostalAddressRequest
            {
                Name        = Name        ,
                Street      = Street      ,
                City        = City        , 
                Region      = State       , 
                Postal_Code = PostC       , 
                Country     = Cuntr       , 
                Default     = IsPrimary
            };
        }
        else
        {
            // A result id that does not parse to a long throws instead of falling back to an add.
            if ( Input .Result .Id .Parse() .AsLong() .TryGetValue() is not long PA_Id ) { throw new UnparsableResultIdException(); }
            AddressRequestBody = new UpdatePostalAddressRequest
            {
                Id          = PA_Id       , 
                Name        = Name        ,
                Street      = Street      ,
                City        = City        , 
                Region      = State       , 
                Postal_Code = PostC       , 
                Country     = Cuntr       , 
                Default     = IsPrimary
            };
        }

        // The address is written through a contact update whose Addresses list holds only this one
        // entry.
        ContactRequest ReqBody = new(){ Addresses = new List<PostalAddressRequest>{ AddressRequestBody } };

        // Picks an API client for this input and throws when none is available.
        if ( ApiClients .BestOrAny([Input]) is not { } Api ) { throw new NoValidApiClientException(); }
        ContactJson Contact = await Api.WithoutCaching .Contacts .UpdateItem .WithId(Ref) .ByData(ReqBody)
                                       .AsDataOrExceptionAsync() .ErrorIfNullAsync() .DefaultAwait();

        // The response lists the contact's addresses, so the most recently updated one carrying
        // the same name is taken as ours.
        PostalAddressJson? QueriedAddress =       Contact .Addresses .EmptyIfNull()
                                                          .Where( x => x .Name .AsText() .Equals(Name) ) 
                                                          .OrderByDescending( x => x .Updated_At )
                                                          .FirstOrDefault();
        // If no address matches by name, this falls back to the most recently updated address of
        // any name.
        if ( QueriedAddress is null )
            QueriedAddress = Contact .Addresses .EmptyIfNull() 
                                               .OrderByDescending( x => x .Updated_At )
                                               .FirstOrDefault();

        // When no address was found the id text is blank and is filtered out, so SuccessResult
        // becomes the result.
        R = new string [] 
        {
            $"{QueriedAddress?.Id}"            , 

            SuccessResult 
        } .WhereIsNotBlank() .Coalesce();
        return R;
    }

}
