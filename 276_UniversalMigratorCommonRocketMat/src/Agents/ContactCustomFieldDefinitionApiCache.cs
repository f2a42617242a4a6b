/*
 * Caches contact custom field definitions keyed by Guid, loaded through InitializeAsync from the
 * API client's ContactCustomFieldDefinition source.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ContactCustomFieldDefinitionApiCache : DictionaryApiCache<Guid, CustomFieldDefinitionJson>
{
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync()
    {
        return InitializeAsync(x => x.ContactCustomFieldDefinition);
    }
}
