/*
 * Pushes each contact web address into Clio by updating its parent contact with a one-item website
 * list. The item either adds a new website or updates the one whose id an earlier run stored as
 * the frame's result. Frames are first narrowed to those whose parent is a contact. The parent's
 * Clio id comes from the Contacts map. The website in the response is located through FindResult,
 * and its id is recorded as the result.
 */
using CsvHelper;
using Framework.Storage;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Entries;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class ContactWebAddressAgent : Agent<WebAddressPacket, string, Include_ContactWebAddress>
{
    /// <summary>
    /// Maps a source contact to the Clio contact id it was injected as. It must be set at
    /// construction and is read to find the parent contact that the update targets.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

    /// <inheritdoc />
    protected override IQueryable<Frame<WebAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<WebAddressPacket>> DbSet)
    {
        var q = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // Do not migrate WebAddresses linked to Organizations (AccountPackets)
        //  Normally this should never be a problem because the frame data tables will never get populated
        //  when Organization is excluded from Agent.
        var r = q.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
        
        return r;
    }

    /// <inheritdoc />
    protected override async Task<string> InjectItemAsync(Frame<WebAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string Output = null;

        // The trimmed value is sent in the request and is also used to pick the website out of the
        // response by its address text.
        string Value = Input.Final.Value.TrimSafe();

        // Despite its name, this holds the Clio id of the parent contact, looked up through
        // Contacts by the frame's parent id; the update call targets this contact.
        var WebAddressId = this.StorageAccess.GetOrThrow(Input, Contacts, _ => _.Final.Parent.Id, x => x.Final.Parent.Id);

        var IsDefault = Input.Final.IsPrimary;

        // Personal and Work map to their own website names; every other location becomes Other.
        var Name = Input.Final.Location switch
        {
            AddressPacketLocation.Personal => WebsiteJsonNames.Personal,
            AddressPacketLocation.Work => WebsiteJsonNames.Work,
            _ => WebsiteJsonNames.Other,
        };

        long? Output_WebAddress_Id = null;
        WebsiteRequest WebAddressRequest = null;

        // A blank result id builds an add request. Otherwise the stored id must parse to a long:
        // "123" gives an update of website 123, while a non-numeric id throws.
        if (Input.Result.Id.IsBlank())
        {
            WebAddressRequest = new AddWebsiteRequest
            {
                Name = Name,

                Value = Value,

                Default = IsDefault,
            };
        }
        else
        {
            if (Input.Result.Id.Parse().AsLong().TryGetValue() is long OutputId)
            {
                Output_WebAddress_Id = OutputId;
                WebAddressRequest = new UpdateWebsiteRequest
                {
                    Id = OutputId,

                    Name = Name,
                    
                    Value = Value,

                    Default = IsDefault,
                };
            }
            else
            {
                throw new UnparsableResultIdException();
            }
        }

        // Websites are changed through a contact update that carries only this single entry.
        var Request = new ContactRequest
        {
            Web_Sites = new List<WebsiteRequest>()
            {
                WebAddressRequest
            },
        };

        if (ApiClients.BestOrAny(Input) is CachedApiClient ApiClient)
        {
            // Caching is bypassed for this update, and a null response is turned into an error.
            var Response = await ApiClient
                .WithoutCaching.Contacts.UpdateItem.WithId(WebAddressId).ByData(Request).AsDataOrExceptionAsync()
                .ErrorIfNullAsync();

            // The stored website id is null for new websites, so FindResult also gets a match on
            // address text.
            var WebAddress = FindResult(Response?.Web_Sites?.EmptyIfNull(), Output_WebAddress_Id, _ => _.Address.AsText().Equals(Value));

            // The first non-blank of the found website's id and SuccessResult becomes the stored
            // result.
            Output = new string[] { $"{WebAddress?.Id}", Agent<WebAddressPacket, string, Include_ContactWebAddress>.SuccessResult }.WhereIsNotBlank().Coalesce();
        }
        else
        {
            throw new NoValidApiClientException();
        }

        return Output;
    }
}
