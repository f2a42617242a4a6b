using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, Include_CustomFieldDefinition>
{
    /// <summary>
    /// One definition may have produced up to five custom fields, for company contacts, person
    /// contacts, matters, time entries and expenses. Each existing id is deleted in turn.
    /// </summary>
    protected override async Task<object> DeleteItemAsync(Frame<CustomFieldDefinitionPacket> Input,
        ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        if (CustomFieldDefinitionResult.TryParse(Input.Result.Id, provider: null, out var result))
        {
            // Missing targets are dropped, so a definition that only created a matter field issues
            // one delete.
            List<long> gid = new long?[] { result.Contact_Company?.CustomFieldId, result.Contact_Person?.CustomFieldId,
                result.Matter?.CustomFieldId, result.TimeActivity?.CustomFieldId, result.ExpenseActivity?.CustomFieldId }.WhereIsNotNull().ToList();

            foreach (var id in gid)
                await base.DeleteItemSafeAsync(Input, Context, ApiClient, id).ConfigureAwait(false);

            return new ItemDeletedResult();
        }

        // Result ids that do not parse fall back to the default single-item delete.
        return await base.DeleteItemAsync(Input, Context, ApiClient).ConfigureAwait(false);
    }
}
