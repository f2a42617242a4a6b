/*
 * Copies social addresses that belong to contacts into the target system as contact web addresses.
 * The filter keeps only rows whose parent is a contact, so each remaining item's parent id can be
 * resolved through the Contacts map before its insert.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class ContactSocialAddressAgent : Agent<SocialAddressPacket, Include_ContactSocialAddress>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

    protected override IQueryable<Frame<SocialAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<SocialAddressPacket>> DbSet)
    {
        var Instance = base.ActionPlanBuilder_ApplyFilter(DbSet);

        ParameterExpression x = Expression.Parameter(typeof(Frame<SocialAddressPacket>), nameof(x));

        // This expression tree is equivalent to x => x.Final.Parent.Type ==
        // MigrationDbContextTables.ContactPacket. It is applied to the base filter's query, so it
        // narrows that filter rather than replacing it.
        var Result = Instance.Where(Expression.Lambda<Func<Frame<SocialAddressPacket>, bool>>(Expression.Equal(Expression.Property(Expression.Property(Expression.Property(x, nameof(Frame<SocialAddressPacket>.Final)), nameof(PolymorphicPacket.Parent)), nameof(PolymorphicId.Type)), Expression.Property(null, typeof(MigrationDbContextTables).GetProperty(nameof(MigrationDbContextTables.ContactPacket))!)), parameters: x));

        return Result;
    }

    protected override async Task<object?> InjectItemAsync(Frame<SocialAddressPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        object? Result = default;

        // Without a default client nothing is inserted and the method returns null; otherwise it
        // returns the raw insert response.
        if (ApiClients.DefaultClient is { } Dordelio1Client)
        {
            var ContactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);

            // The label is the subject, the location text and the platform joined with spaces
            // after WhereIsNotBlank filtering, and a null platform becomes "Unknown". A null
            // location interpolates to an empty string, so subject "Work" with no location and no
            // platform yields "Work Unknown".
            var Label = new[]
            {
                Input.Final.Subject,
                $"{Input.Final.Location!}",
                Input.Final.Platform ?? "Unknown"
            }.WhereIsNotBlank().JoinSpace();

            // The alias is sent as the web address value itself.
            var CreateCommand = new ContactWebAddressCommand()
            {
                Label = Label,
                Value = Input.Final.Alias!
            }.WithMeta(Input);

            Result = await Dordelio1Client.ContactWebAddresses(ContactId).InsertAsync(CreateCommand).DefaultAwait();
        }

        return Result;
    }
}
