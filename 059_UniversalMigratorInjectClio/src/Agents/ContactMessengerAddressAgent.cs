/*
 * Copies one stored social or messenger alias onto its already-migrated parent contact as an
 * instant-messenger entry, sent through a contact update. The platform becomes the entry name and
 * the alias its value. A blank stored result id adds a new entry, and a numeric one updates that
 * entry. The returned contact is searched for the entry, and its id is kept as the result.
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
    class ContactMessengerAddressAgent : Agent<SocialAddressPacket, string, Include_ContactSocialAddress>
    {
        public required Map_Id_To_Result<ContactPacket, long> Contacts
        {
            protected get;
            init;
        }

        /// <summary>
        /// Only aliases whose parent is a contact packet are handled by this agent.
        /// </summary>
        protected override IQueryable<Frame<SocialAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<SocialAddressPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);

        protected override async Task<string?> InjectItemAsync(Frame<SocialAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            string? ReturnValue = null;
            _ = Input.Final.IsPrimary;
            string address = Input.Final.Alias.TrimSafe();
            string provider = Input.Final.Platform.TrimSafe();
            // Looks up the contact's migrated id in Contacts, so the parent contact must have been
            // injected first.
            var ParentId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);

            InstantMessengerRequest? target = null;
            long? targetId = null;
            // A blank result id means the entry does not exist yet; for example, "45" instead
            // updates entry 45.
            if (Input.Result.Id.IsBlank())
            {
                target = new AddInstantMessengerRequest
                {
                    Name = provider,
                    Value = address,
                };
            }
            else if (Input.Result.Id.Parse().AsLong().TryGetValue() is { } id)
            {
                targetId = id;
                target = new UpdateInstantMessengerRequest
                {
                    Id = id,
                    Name = provider,
                    Value = address,
                };
            }
            else
            {
                // A result id that is neither blank nor a long ends this item with an exception.
                throw new UnparsableResultIdException();
            }

            // The contact update carries only this single messenger entry.
            ContactRequest updater = new ContactRequest
            {
                Instant_Messengers = new List<InstantMessengerRequest> { target }
            };

            if (ApiClients.BestOrAny([Input]) is { } best)
            {
                var ParentResult = await best
                    .WithoutCaching
                    .Contacts
                    .UpdateItem
                    .WithId(ParentId)
                    .ByData(updater)
                    .InvokeAsync()
                    .AsDataOrExceptionAsync()
                    .ErrorIfNullAsync()
                    .DefaultAwait();

                // Matches the returned messenger entries by targetId, which is null for new
                // entries, or by alias text.
                var Found = FindResult(ParentResult?.Instant_Messengers?.EmptyIfNull(), targetId, x => x.Address.AsText().Equals(address));

                // The matched entry's id is stored; SuccessResult is stored when no id was found.
                ReturnValue = new[] { $"{Found?.Id}", SuccessResult }
                    .WhereIsNotBlank()
                    .Coalesce()
                    ;
            }
            else
            {
                throw new NoValidApiClientException();
            }

            return ReturnValue;
        }
    }
}
