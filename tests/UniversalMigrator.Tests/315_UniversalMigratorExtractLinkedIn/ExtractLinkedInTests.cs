using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.LinkedIn.Caching;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using LinkedInOptions = UniversalMigrator.Extract.LinkedIn.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.LinkedIn;

/// <summary>
/// The LinkedIn extractor, as its engine joins its agents with every include on. Its client cannot
/// read here (it sends a placeholder Accept header that no HTTP request takes, and its converter for
/// typed entries calls itself), so the run signs in no client and the contacts are handed in place
/// of its contact query: the sign-in and client-info phases run with nothing to sign in, and the
/// contact agent writes contacts with their e-mail, phone, web and social addresses. The contact
/// search and profile routes stay unserved.
/// </summary>
public sealed class ExtractLinkedInTests : IDisposable
{
    private readonly TestStore Store = new();

    public void Dispose() => Store.Dispose();

    /// <summary>
    /// Ann has an e-mail address, two phone entries (one without a number), a website and a
    /// messenger; Bob has a messenger and none of the others.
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
                InstantMessengers = [new() { Provider = "Skype", Id = "ann.lee" }],
            },
            new() { DynamicJsonId = "urn:li:fs_profile:BOB", PublicIdentifier = "bob", FirstName = "Bob", LastName = "Ray", InstantMessengers = [new() { Provider = "Skype", Id = "bob.ray" }] },
        }.ToAsyncEnumerable();
    }

    [Fact]
    public async Task Extract_TheContacts_WithTheirAddresses()
    {
        await EngineRun.RunAsync(EngineRun.EveryInclude(new LinkedInOptions()), Store, new RunLog(), new ServedContacts { ApiClients = new() });

        using var Context = Store.Connect();
        Assert.Equal([("urn:li:fs_profile:ANN", "Lee"), ("urn:li:fs_profile:BOB", "Ray")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)).Order());
        // Each address hangs under its contact; an entry without a number makes no phone, and a
        // contact without lists makes no addresses (Bob's missing e-mail included).
        Assert.Equal([("ann@example.org", "Work", "urn:li:fs_profile:ANN")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Subject, x.Final.Parent.Id)));
        Assert.Equal(["555-0100"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber));
        Assert.Equal([("https://ann.example.org", "Blog", "urn:li:fs_profile:ANN")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Subject, x.Final.Parent.Id)));
        Assert.Equal([("Skype", "ann.lee", "urn:li:fs_profile:ANN"), ("Skype", "bob.ray", "urn:li:fs_profile:BOB")], (await Context.DbSet<SocialAddressPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Alias, x.Final.Parent.Id)).Order());
    }
}
