/*
 * Sends each phone-number packet whose parent is a contact to the API as an update of that
 * contact, either adding a new number or changing one by its stored id. The remote contact id
 * comes from the Contacts map, the number's label comes from the packet's location and kind, and
 * the value includes any extension. The number id found in the response, or SuccessResult when
 * none is found, becomes the stored result for the packet.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage.Extensions;
using System.Runtime.CompilerServices;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Inject.Clio.Agents;

namespace UniversalMigrator.Inject.Clio.Agents
{
    class ContactPhoneNumberAgent : Agent<PhoneAddressPacket, string, Include_ContactPhoneNumber>
    {
        /// <summary>
        /// Maps contact packet ids to remote contact ids; every phone number is attached to its
        /// contact through this lookup.
        /// </summary>
        public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

        protected override IQueryable<Frame<PhoneAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PhoneAddressPacket>> DbSet)
        {
            // Only packets owned by a contact are processed, so the Contacts lookup below always
            // applies to the right kind of parent.
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
        }

        protected override async Task<string?> InjectItemAsync(Frame<PhoneAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            // Both selectors use the parent id, so the map is keyed by the owning contact packet.
            var contact_id = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

            // should it be a primary phone number?
            var is_default = Input.Final.IsPrimary;

            // determine the name of the phone number value
            var name =
                Input.Final.Location == AddressPacketLocation.Home && Input.Final.Kind == PhoneAddressPacketKind.Fax ? PhoneNumberJsonNames.Fax :
                Input.Final.Location == AddressPacketLocation.Home ? PhoneNumberJsonNames.Home :
                Input.Final.Location == AddressPacketLocation.Work && Input.Final.Kind == PhoneAddressPacketKind.Fax ? PhoneNumberJsonNames.Fax :
                Input.Final.Location == AddressPacketLocation.Work ? PhoneNumberJsonNames.Work :
                Input.Final.Location == AddressPacketLocation.Mobile && Input.Final.Kind == PhoneAddressPacketKind.Fax ? PhoneNumberJsonNames.Fax :
                Input.Final.Location == AddressPacketLocation.Mobile ? PhoneNumberJsonNames.Mobile :
                Input.Final.Kind == PhoneAddressPacketKind.Fax ? PhoneNumberJsonNames.Fax :
                Input.Final.Kind == PhoneAddressPacketKind.Pager ? PhoneNumberJsonNames.Pager :
                PhoneNumberJsonNames.Other;

            // format the phone number with its extension
            var value = Input.Final.PhoneAndExtension();

            // prepare the phone number request
            PhoneNumberRequest? field = null;
            // Stays null for new numbers, so the lookup after the call must match by value instead
            // of by id.
            long? field_id = null;

            // A blank result id means the number has not been injected yet. In the label chain
            // below, Fax wins over any location: a Home pager is labelled Home, while a pager with
            // no Home, Work or Mobile location is labelled Pager.
            if (Input.Result.Id.IsBlank())
            {
                field = new AddPhoneNumberRequest()
                {
                    Name = name,
                    Value = value,
                    Default = is_default
                };
            }
            else
            {
                // A stored id that does not parse as a long yields null.
                var xfield_id = Input.Result.Id.Parse().AsLong().TryGetValue(default(long?));
                if (xfield_id.HasValue)
                {
                    field = new UpdatePhoneNumberRequest()
                    {
                        Id = xfield_id.Value,
                        Name = name,
                        Value = value,
                        Default = is_default
                    };
                    field_id = xfield_id;
                }
                else
                {
                    // An unreadable stored id stops the item rather than adding a second copy of
                    // the number.
                    throw new UnparsableResultIdException();
                }
            }

            var request = new ContactRequest();
            // The contact update carries only this single phone number.
            request.Phone_Numbers = new List<PhoneNumberRequest>() { field };

            var client =
                ApiClients.BestOrAny([Input]);

            // No client usable for this input means the item cannot be sent.
            if (client is null)
            {
                throw new NoValidApiClientException();
            }

            // The cache is bypassed, and a null response is turned into an error instead of a null
            // result.
            var result = await
                client
                .WithoutCaching
                .Contacts
                .UpdateItem
                .WithId(contact_id)
                .ByData(request)
                .AsDataOrExceptionAsync()
                .ErrorIfNullAsync()
                .DefaultAwait();

            // find the specified or matching phone number to return its id
            IEnumerable<PhoneNumberJson>? phones = result?.Phone_Numbers?.EmptyIfNull();
            // When an id was sent, the number is matched by that id; otherwise it is matched by
            // its text equalling the sent value.
            var field_final = FindResult(phones, field_id, x => x.Number.AsText().Equals([value]));
            // If no number matched, the interpolated id is empty, so the blank filter leaves
            // SuccessResult as the result.
            return new string[] { $"{field_final?.Id}", SuccessResult }.WhereIsNotBlank().Coalesce();
        }
    }
}
