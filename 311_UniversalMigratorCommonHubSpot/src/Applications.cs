/*
 * Defines one HubSpot application registration as a static property. The property is built once,
 * when the class is first used, and every read returns that same instance. It carries a name, one
 * redirect address taken from the OAuth proxy's default host, one required scope, a longer list of
 * optional scopes, the NA shard, an id, a key and a secret.
 */
namespace UniversalMigrator.Common.HubSpot {
    public static class Applications {
        /// <summary>
        /// The sales-email-read scope is in both the required list and the optional list.
        /// </summary>
        public static global::UniversalMigrator.Connectivity.HubSpot.Application UniversalMigrator { get; } = new() { Name = @"UniversalMigrator", RedirectUris = global::System.Collections.Immutable.ImmutableArray.ToImmutableArray([global::OAuthProxy.ProxyHosts.Default.RedirectUri, ]), Scopes_Required = global::System.Collections.Immutable.ImmutableArray.ToImmutableArray([@"sales-email-read", ]), Scopes_Optional = global::System.Collections.Immutable.ImmutableArray.ToImmutableArray([@"automation.sequences.read", @"automation.sequences.enrollments.write", @"automation.sequences.write", @"crm.lists.read", @"crm.lists.write", @"crm.objects.companies.read", @"crm.objects.companies.write", @"crm.objects.contacts.read", @"crm.objects.contacts.write", @"crm.objects.custom.read", @"crm.objects.deals.read", @"crm.objects.deals.write", @"crm.objects.owners.read", @"crm.objects.users.read", @"crm.objects.users.write", @"crm.owners.write", @"crm.schemas.companies.read", @"crm.schemas.companies.write", @"crm.schemas.contacts.read", @"crm.schemas.contacts.write", @"crm.schemas.custom.read", @"crm.schemas.deals.read", @"crm.schemas.deals.write", @"oauth", @"scheduler.meetings.meeting-link.read", @"sales-email-read", @"tickets", @"timeline", ]), Shard = global::UniversalMigrator.Connectivity.HubSpot.Shards.NA, Id = 0L, Key = @"YOUR_APPLICATION_KEY", Secret = @"YOUR_APPLICATION_SECRET" };
    }
}
