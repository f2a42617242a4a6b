/*
 * Sends contact email addresses to the Lawmatics API. Frames are filtered to those whose parent is
 * a contact. The contact's id and type are looked up in ContactResults, and the value is reduced
 * to one parsed address. An upsert keyed by the frame's result id is then retried once per
 * candidate label.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage;
using System.Linq;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

class ContactEmailAddressAgent : Agent<EmailAddressPacket, Include_ContactEmailAddress, JsonBase>
{
    /// <summary>
    /// Results of the earlier contact injection, keyed by source id; supplies the contact id and
    /// type the email is attached to.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    protected override IQueryable<Frame<EmailAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<EmailAddressPacket>> DbSet)
    {
        IQueryable<Frame<EmailAddressPacket>> x = base.ActionPlanBuilder_ApplyFilter(DbSet);

        return x.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }

    protected override async Task<JsonBase> InjectItemAsync(Frame<EmailAddressPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        (string ContactId, JsonType ContactType) = StorageAccess.GetContactJsonType(Input, x => x.Final.Parent.Id, x => x.Final.Parent.Id, ContactResults);

        List<string?> Labels = AgentHelpers.GetContactAddressLabel(MaxAttempts, Input.Final.DisplayOrder, Input.Final.Subject, Input.Final.Location);

        // Only the first address parsed from the trimmed value is sent; any further addresses in
        // the same field are dropped.
        string? Value = Input.Final.Value.Trim().Parse().AsEmailAddresses().FirstOrDefault()?.Address;
        // Checked before the retry loop so a bad address fails without any API call.
        if (Value!.IsBlank())
        {
            throw new FormatException($"Email address '{Value}' cannot be blank.");
        }

        // Each attempt sends Labels[Attempt], so with three labels up to three upserts run, each
        // with a different label.
        return await Retry.WithActionAsync<JsonBase>(InjectAsync_).Try(Labels.Count).InvokeAsync(default).DefaultAwait();

        async Task<JsonBase> InjectAsync_(int Attempt, CancellationToken Token)
        {
            EmailAddressCommand Body = new()
            {
                Info = Value,

                Informationable_Id = ContactId,
                Informationable_Type = ContactType,

                Label = Labels[Attempt],
            };

            EmailAddressJson Response = await AgentContext.ApiClient.EmailAddress.UpsertItemAsync(Input.Result.Id, Body).DefaultAwait();
            if (Response is null)
            {
                throw new Exception();
            }

            return Response;
        }
    }
}
