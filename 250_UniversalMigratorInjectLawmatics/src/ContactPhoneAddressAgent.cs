/*
 * Upserts each contact-owned phone number to the Lawmatics API and links it to the contact already
 * resolved through ContactResults. The filter keeps only packets whose parent is a contact.
 * InjectItemAsync then looks up the contact's id and type and builds candidate labels. It retries
 * the upsert, choosing the label by attempt index.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class ContactPhoneAddressAgent : Agent<PhoneAddressPacket, Include_ContactPhoneNumber, JsonBase>
{
    required public Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    protected override IQueryable<Frame<PhoneAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<PhoneAddressPacket>> DbSet)
    {
        IQueryable<Frame<PhoneAddressPacket>> QuerySet = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Only phone numbers owned by a contact pass, because the contact lookup below relies on
        // ContactResults, which is keyed by contact packets.
        return QuerySet.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }

    protected override async Task<JsonBase> InjectItemAsync(Frame<PhoneAddressPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        var(ContactId, ContactType) = AgentHelpers.GetContactJsonType(StorageAccess, Input, x => x.Final.Parent.Id, x => x.Final.Parent.Id, ContactResults);
        List<string> Labels = AgentHelpers.GetContactAddressLabel(MaxAttempts, Input.Final.DisplayOrder, Input.Final.Subject, Input.Final.Location, Input.Final.Kind);
        async Task<JsonBase> InjectOne(Int32 Attempt, CancellationToken Token)
        {
            // Keeps only the digits of the number and the extension, drops blank parts, and joins
            // the rest with JoinDash; for example "(555) 123-4567" contributes "5551234567".
            String Info = new String[] { Input.Final.PhoneNumber.Where(x => x.IsDigit()).Join(), Input.Final.Extension.Where(x => x.IsDigit()).Join() }.WhereIsNotBlank().JoinDash(1);
            // A number with no digits at all falls back to PhoneNumbers.None's number.
            if (Info.IsBlank()) Info = PhoneNumbers.None.Number;
            PhoneAddressCommand Command = new PhoneAddressCommand
            {
                Info = Info,
                Number = Input.Final.PhoneNumber,
                Extension = Input.Final.Extension,
                Informationable_Id = ContactId,
                Informationable_Type = ContactType,
                Label = Labels[Attempt]
            };
            // A null response throws, so that attempt fails instead of returning nothing.
            PhoneAddressJson Output = await AgentContext.ApiClient.PhoneNumber.UpsertItemAsync(Input.Result!.Id, Command).DefaultAwait() ?? throw new InvalidOperationException();
            return Output;
        }
        var PreparedAction = Retry.WithActionAsync(InjectOne);
        // Attempts are capped at the label count so Labels[Attempt] stays inside the list.
        var RetryPolicy = PreparedAction.Try(Labels.Count);
        return await RetryPolicy.InvokeAsync().DefaultAwait();
    }
}
