/*
 * Upserts each contact-owned postal address to the Lawmatics API and attaches it to the contact's
 * id and type, found through ContactResults. It follows the same filter, label and retry path as
 * the phone-number agent. Here the label list is built from display order, subject and location
 * only, with no kind.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class ContactPostalAddressAgent : Agent<PostalAddressPacket, Include_ContactPostalAddress, JsonBase>
{
    required public Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    protected override IQueryable<Frame<PostalAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PostalAddressPacket>> DbSet)
    {
        IQueryable<Frame<PostalAddressPacket>> QuerySet = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Non-contact parents are excluded, since ContactResults only maps contact packets.
        return QuerySet.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }

    protected override async Task<JsonBase> InjectItemAsync(Frame<PostalAddressPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        var(ContactId, ContactType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Parent.Id, x => x.Final.Parent.Id, ContactResults);
        // Candidate labels come from these fields; each retry takes the next entry.
        List<string> Labels = AgentHelpers.GetContactAddressLabel(MaxAttempts, Input.Final.DisplayOrder, Input.Final.Subject, Input.Final.Location);
        async Task<JsonBase> InjectOne(Int32 Attempt, CancellationToken Token)
        {
            PostalAddressCommand Command = new PostalAddressCommand
            {
                Street = Input.Final.Street1,
                Street2 = Input.Final.Street2,
                City = Input.Final.City,
                State = Input.Final.Region,
                Zipcode = Input.Final.PostalCode,
                Country = Input.Final.Country,
                Addressable_Id = ContactId,
                Addressable_Type = ContactType,
                Label = Labels[Attempt]
            };
            // The existing result id selects the record to upsert, and a null reply becomes an
            // exception, which fails that attempt.
            PostalAddressJson Output = await AgentContext.ApiClient.PostalAddress.UpsertItemAsync(Input.Result!.Id, Command).DefaultAwait() ?? throw new InvalidOperationException();
            return Output;
        }
        var PreparedAction = Retry.WithActionAsync(InjectOne);
        // Retrying at most once per label keeps the Labels[Attempt] index valid.
        var RetryPolicy = PreparedAction.Try(Labels.Count);
        return await RetryPolicy.InvokeAsync().DefaultAwait();
    }
}
