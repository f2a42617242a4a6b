/*
 * Copies one stored email address onto its already-migrated parent contact by sending a contact
 * update whose email list holds only that address. The contact's id comes from the Contacts map. A
 * blank stored result id means a new address is added; a numeric one means that entry is updated.
 * After the update, the returned contact's email list is searched for the entry, and its id
 * becomes the stored result.
 */
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Storage.PolymorphicPacket;

namespace UniversalMigrator.Inject.Clio.Agents
{
    class ContactEmailAddressAgent : Agent<EmailAddressPacket, string, Include_ContactEmailAddress>
    {
        /// <summary>
        /// Lookup from contact packets to their migrated long ids, set once at construction; the
        /// parent id of every email address is resolved through it.
        /// </summary>
        public required Map_Id_To_Result<ContactPacket, long> Contacts
        {
            protected get;
            init;
        }

        /// <summary>
        /// Narrows the base query to email addresses whose parent is a contact packet, so addresses
        /// owned by other packet types are not processed here.
        /// </summary>
        protected override IQueryable<Frame<EmailAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<EmailAddressPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);

        protected override async Task<string?> InjectItemAsync(Frame<EmailAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            string? ReturnValue = null;

            // Resolves the parent contact's migrated id, so the contact must already be in the
            // Contacts map before its addresses can be sent.
            var ParentId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);

            bool isPrimary = Input.Final.IsPrimary;
            string address = Input.Final.Value.TrimSafe();
            string addressType;
            // Home maps to the Home label and Work to the Work label; every other location,
            // including unset ones, maps to Other.
            switch (Input.Final.Location)
            {
                case AddressPacketLocation.Home:
                    addressType = CYNOVIA.Clio.Entities.Json.EmailAddressJsonNames.Home;
                    break;
                case AddressPacketLocation.Work:
                    addressType = CYNOVIA.Clio.Entities.Json.EmailAddressJsonNames.Work;
                    break;
                default:
                    addressType = CYNOVIA.Clio.Entities.Json.EmailAddressJsonNames.Other;
                    break;
            }
            
            EmailAddressRequest? target = null;
            long? targetId = null;
            // A blank result id means a first run, so the address is added; a result id such as
            // "123" parses to 123 and that existing entry is updated.
            if (Input.Result.Id.IsBlank())
            {
                target = new AddEmailAddressRequest
                {
                    Name = addressType,
                    Value = address,
                    Default = isPrimary,
                };
            }
            else if (Input.Result.Id.Parse().AsLong().TryGetValue() is { } id)
            {
                targetId = id;
                target = new UpdateEmailAddressRequest
                {
                    Id = id,
                    Name = addressType,
                    Value = address,
                    Default = isPrimary,
                };
            }
            else
            {
                // A result id that is neither blank nor a long stops this item rather than
                // creating a duplicate address.
                throw new UnparsableResultIdException();
            }

            // The address is sent through a contact update that lists only this one entry.
            ContactRequest updater = new ContactRequest
            {
                Email_Addresses = new List<EmailAddressRequest> { target }
            };

            {

                if (ApiClients.BestOrAny([Input]) is { } best)
                {
                    var ParentResult = await best
                        .WithoutCaching
                        .Contacts
                        .UpdateItem
                        .WithId(ParentId)
                        .ByData(updater)
                        .AsDataOrExceptionAsync()
                        .ErrorIfNullAsync()
                        .DefaultAwait();

                    // Finds the entry in the returned contact, passing both targetId, which is
                    // null for new addresses, and a predicate that compares the address text.
                    var Found = FindResult(ParentResult?.Email_Addresses?.EmptyIfNull(), targetId, x => x.Address.AsText().Equals(address));

                    // Stores the found entry's id as text, or SuccessResult when that id is blank.
                    ReturnValue = new[] { $"{Found?.Id}", SuccessResult }
                        .WhereIsNotBlank()
                        .Coalesce()
                        ;
                }
                else
                {
                    throw new NoValidApiClientException();
                }
            }

            return ReturnValue;
        }
    }
}
