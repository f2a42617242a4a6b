/*
 * Builds the distinct (table, custom field definition) pairs that say which definitions apply to
 * which tables. Group tables are joined to group participation rows on group id. Each
 * participation's definition id is then resolved through the definition cache. Each pair serves as
 * its own key.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

internal class CustomFieldDefinitionTableCache
    : AsyncDictionary<(Table Table, CustomFieldDefinition Definition), (Table Table, CustomFieldDefinition Definition), (Table Table, CustomFieldDefinition Definition)>
{
    public required CustomFieldGroupTableCache GroupTables
    {
        protected get;
        init;
    }

    public required CustomFieldGroupParticipatingCustomFieldDefinitionCache GroupDefinitions
    {
        protected get;
        init;
    }

    public required CustomFieldDefinitionCache Definitions
    {
        protected get;
        init;
    }

    /// <summary>
    /// The pair is its own key, so equal pairs map to one entry.
    /// </summary>
    protected override (Table Table, CustomFieldDefinition Definition) GetId((Table Table, CustomFieldDefinition Definition) Input) => Input;

    /// <summary>
    /// Participation rows whose definition id is absent from the cache are dropped. Distinct
    /// collapses repeats: a definition in groups 1 and 2, both attached to table 3, yields the pair
    /// for table 3 twice but keeps one. The result is materialized before being exposed as an async
    /// sequence.
    /// </summary>
    protected override IAsyncEnumerable<(Table Table, CustomFieldDefinition Definition)> GetValuesAsync() =>
        (
            from x in GroupTables.Values
            from y in GroupDefinitions.Values
            where x.Group.Id == y.CustomFieldGroupId
            let Definition = Definitions.ById.TryGetValue(y.CustomFieldDefinitionId)
            where Definition is not null
            select (x.Table, Definition!)
        )
            .Distinct()
            .ToList()
            .ToAsyncEnumerable();
}
