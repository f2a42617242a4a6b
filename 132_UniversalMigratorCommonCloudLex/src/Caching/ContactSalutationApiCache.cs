/*
 * Streams the contact salutation entries from Matter_Contact_Salutations in the shared
 * configuration, with EmptyIfNull applied before the list becomes an async sequence.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class ContactSalutationApiCache : ConfigurationCache<long, ConfigurationJsonMatterContactSalutation>
{
    protected override IAsyncEnumerable<ConfigurationJsonMatterContactSalutation> GetValuesAsync(ConfigurationJson Input)
         =>  Input.Matter_Contact_Salutations.EmptyIfNull().ToAsyncEnumerable();
}
