using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.LinkedIn.Caching;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using LinkedInContactAgent = UniversalMigrator.Extract.LinkedIn.Agents.ContactAgent;
using LinkedInLocalizer = UniversalMigrator.Extract.LinkedIn.Localizer;
using LinkedInOptions = UniversalMigrator.Extract.LinkedIn.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.LinkedIn;

/// <summary>
/// The LinkedIn extractor. Its client cannot read here (it sends a placeholder Accept header that no
/// HTTP request takes, and its converter for typed entries calls itself), so the contacts are put in
/// place of its contact query; the contact agent runs through the engine's phases into the store.
/// </summary>
public sealed class ExtractLinkedInTests : IDisposable
{
    private readonly TestStore Store = new();

    public void Dispose() => Store.Dispose();

    /// <summary>
    /// Ann has an e-mail address, two phone entries (one without a number) and a website; Bob has
    /// none of them.
    /// </summary>
    private sealed class ServedContacts : ContactDetailApiQuery
    {
        protected override IAsyncEnumerable<ContactJson> GetValuesAsync(CancellationToken Token) => new ContactJson[]
        {
            new()
            {
                DynamicJsonId = "urn:li:fs_profile:ANN", PublicIdentifier = "ann-lee", FirstName = "Ann", LastName = "Lee",
                EmailAddress = new() { Type = "Work", EmailAddress = "ann@example.org" },
                PhoneNumbers = [new() { PhoneNumber = new() { Number = "555-0100" } }, new()],
                Websites = [new() { Label = "Blog", Url = "https://ann.example.org" }],
            },
            new() { DynamicJsonId = "urn:li:fs_profile:BOB", PublicIdentifier = "bob", FirstName = "Bob", LastName = "Ray" },
        }.ToAsyncEnumerable();
    }

    private LinkedInOptions Options() => new()
    {
        Project_Database = Store.Connection,
        Project_Create = new() { Include = true },
        Include_Contact = new() { Include = true },
        Include_ContactEmailAddress = new() { Include = true },
        Include_ContactPhoneNumber = new() { Include = true },
        Include_ContactWebAddress = new() { Include = true },
    };

    [Fact]
    public async Task Extract_TheContacts_WithTheirAddresses()
    {
        await EngineRun.RunAsync(Options(), new LinkedInLocalizer(), Store, new RunLog(),
            x => x.RegisterInstance(new ServedContacts { ApiClients = new() }).As<ContactDetailApiQuery>(),
            IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
            IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<LinkedInContactAgent>()));

        using var Context = Store.Connect();
        Assert.Equal([("urn:li:fs_profile:ANN", "Lee"), ("urn:li:fs_profile:BOB", "Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)).Order());
        // Each address hangs under its contact; an entry without a number makes no phone, and a
        // contact without lists makes no addresses (Bob's missing e-mail included).
        Assert.Equal([("ann@example.org", "Work", "urn:li:fs_profile:ANN")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Subject, x.Final.Parent.Id)));
        Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
        Assert.Equal([("https://ann.example.org", "Blog", "urn:li:fs_profile:ANN")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Subject, x.Final.Parent.Id)));
    }
}
